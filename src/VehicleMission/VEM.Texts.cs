/*
 * Returns one player-facing message for a numbered slot, in English or Polish depending on
 * scriptLanguage, and picks at random among the alternative wordings stored for that slot. The
 * method is static, so the scriptLanguage and RND members it reads must also be static members of
 * the partial VEM class. Both tables are rebuilt as local two-dimensional arrays on every call,
 * and then a switch picks one of them. Placeholders stay unformatted in the returned text, so the
 * caller supplies the values. The slot number means the same message in both languages.
 */
using System.Linq;

using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace VehicleMission
{
    public partial class VEM : Script
    {
        // English      = 0
        // Polish       = 1
        // other        = 2, 3, 4 ... (English)
        static public string GetStringToLanguage(int textIndex)
        {
            // Each row is one message slot, and its five columns are alternative wordings of that
            // message. The caller passes the row number as textIndex, so a row must stay at the
            // same position as the matching row in the Polish table. Inserting, removing or
            // reordering a row here shifts which message every later index produces. Empty strings
            // mark unused variant slots. The selection code below relies on filled variants
            // forming an unbroken run starting at column 0, because it stops at the first empty
            // one among columns 1 to 4. A wording placed after an empty column in that range is
            // never chosen. Placeholders such as {0}, {1}, {2} and {3} are left in the text for
            // the caller to fill. Every wording in a row should use the same set of placeholder
            // numbers, because any of them may be returned for the same arguments. The ~y~ and ~w~
            // sequences are inline colour codes in the game's text formatting and must stay paired
            // around the highlighted word.
            string[,] englishTextTable = new string[,]
            {
                {
                    "Got some tasks coming up. Reach out if you're interested.",
                    "There's work on the table. Call me for more info.",
                    "There's a job to be done. If you are in, call me for details",
                    "Gig on the radar. Call me up if you're ready for some real work.",
                    "There's a job on the horizon. Dial me for the rundown."
                },
                {
                    "Make a call to ~y~Vlad ~w~to open garage doors. ",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Vlad is looking for this vehicle. Deliver it to ~y~chop shop ~w~for a reward.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Lose the cops!",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "We don't need that vehicle right now.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Beautiful! Not a single scratch! You've earned {0}.",
                    "Damn! Not a single ding! You earned {0} for that.",
                    "No scratches at all? Impressive! You've definitely earned {0}.",
                    "",
                    ""
                },
                {
                    "Well, the car is a little damaged. I can give you {0} for that.",
                    "You've beat it up a bit. The most I can offer is {0} for it.",
                    "It's not in perfect condition. The highest I can go is {0}.",
                    "",
                    ""
                },
                {
                    "What happened? Renovation will be expensive. It's {0} and that's all I can give you.",
                    "What's up with it? The repair is gonna cost a lot. Here's {0}, and don't ask for more. Watch out next time.",
                    "What happened to it? The repair will be expensive. Here's {0}, and don't expect any more. Be more careful next time.",
                    "",
                    ""
                },
                {
                    "What happened to this thing? Best I can give you for it is {0}.",
                    "Did you find this at a junkyard? You'll only get a maximum of {0} for this crap.",
                    "What is this? I can only give you {0} for this garbage.",
                    "",
                    ""
                },
                {
                    "Are you kidding me? I can't resell this piece of junk! You owe me $500 because I had to have it towed away!",
                    "You could have taken it straight to the junkyard. It's not even fit for parts! You'll pay for the removal so you learn your lesson.",
                    "Is this a joke? I can't do anything with this. Give me $500 for a tow truck!",
                    "",
                    ""
                },
                {
                    "I'm Vlad. Find one from the following vehicles and bring it here.",
                    "Hey, I'm Vlad. Find a car on the list, deliver it here and I'll pay well.",
                    "They call me Vlad. If you find a car on the list for me, I'll pay well.",
                    "",
                    ""
                },
                {
                    "Nothing to do, comrade. Call me later.",
                    "It's quiet for now. I'll let you know if I got anything to do.",
                    "I haven't found anything yet. I'll contact you.",
                    "Quiet vibes for now. I'll buzz you if I come across anything to tackle.",
                    "Chillin', my friend. Hit me up later if you need something."
                },
                {
                    "Nice! This is what I'm looking for! Now bring it to me and I will pay you well.",
                    "That's the one! I'll be waiting for you in the garage. The money is ready :)",
                    "That's the car I've been looking for! Take it to the garage.",
                    "",
                    ""
                },
                {
                    "Come in.",
                    "Come on in, man.",
                    "What do you got for me?",
                    "Show me what you got!",
                    ""
                },
                {
                    "Who the hell are you? If you want something from me, you can find me in one of my garages. I'll send you details.",
                    "Who are you? Come to my garage and we'll talk. I'll send you the directions right away.",
                    "Who the fuck are you? Where did you get this number? If you want something from me, come to one of my garages. I'll send you the directions.",
                    "",
                    ""
                },
                {
                    "You can make some extra money. I saw a nice {0} on {1}. Find it and I pay you well. \nLicense Plate: {2}.",
                    "You can make some extra cash. I saw a sweet {0} on {1}. Find it and I'll pay you well. \nLicense Plate: {2}.",
                    "If you're interested in making some extra money, try finding the {0} I saw on {1}. I'll pay you well for it. \nLicense Plate: {2}.",
                    "",
                    ""
                },
                {
                    "Yo! I've got special mission for you. Find {0} (Plate: {1}) in {2} and bring it to my garage for a reward!",
                    "Hello! I have a specific request for you. If you can locate {0} (Plate: {1}) in {2} and bring it to my garage, I'll make sure to compensate you for your efforts.",
                    "Yo! I've got a special job for you, bro. Find {0} (Plate: {1}) in {2} and bring it to my garage for a reward!",
                    "",
                    ""
                },
                {
                    "Just got back from {0}. I saw a great {1} on {2}. Bring it to me and I will pay very well. Oh, and I noted plate number: {3}.",
                    "I just got back from {0} and I saw a dope {1} on {2}. If you can bring it to me, I'll pay you very well.",
                    "I just came back from {0} and I saw a fantastic {1} on {2}. If you can bring it to me, I'll pay you well. The license plate number is: {3}.",
                    "",
                    ""
                },
                {
                    "I just saw a nice {0}. Some guy drives around {1}. Come quickly and get it to the garage. You will get a great bonus for it!",
                    "I just saw a {0} being driven around {1} and I think it would be a good addition to the garage. If you can bring it to me quickly, I'll make sure to give you a generous bonus.",
                    "I just spotted a nice {0} being driven around {1}. If you can bring it to the garage quickly, I'll reward you with a nice bonus.",
                    "",
                    ""
                },
                {
                    "One loser doesn't pay his debts. You have to take his car from him. He can usually be found on {0}. He drives a {1}, plate number: {2}.",
                    "One dude hasn't paid his debts on time. You gotta seize his ride. You can find him on {0}. It's a {1}.\nPlates: {2}.",
                    "Some guy hasn't paid his debts on time. You gotta repossess his ride. You can find him on {0}. It's a {1}.\nPlates: {2}.",
                    "",
                    ""
                },
                {
                    "I'm just looking at the new {0}. I'm on {1}, but I have to go now. Come here and bring it to my garage. I'll pay more than it's worth.",
                    "I'm just checking out a sweet {0}. I'm on {1}, but I gotta get back to the garage. Come here and bring this car to me. I'll pay you well.",
                    "I'm just looking at a sick {0}. I'm on {1}, but I gotta head back to the garage. Come here and bring this car to me. I'll pay you well.",
                    "",
                    ""
                },
                {
                    "Privet! Some rich guy bought new {0}. Go to {1} and steal it for me. You can earn some good money! You should take a gun :)",
                    "Yo, some wealthy guy just bought a new {0}. Drive to {1} and get it for me. I'll pay you well! Bring a weapon :)",
                    "Some wealthy person just bought a new {0}. Go to {1} and get it for me. I'll pay you well! Bring a gun!",
                    "",
                    ""
                },
                {
                    "I got a tip about {0} yesterday. Go to {1} in {2} and look for it. It's probably well guarded.",
                    "I recently received information about a nice {0}. Head to {1} in {2} and search for it. It could be guarded, so bring a weapon.",
                    "I just got a tip about a dope {0}. Go to {1} in {2} and look for it. It might have security, so bring a weapon.",
                    "",
                    ""
                },
                {
                    "One asshole from {0} pissed me off last week! He left country, so you have to get his {1} for me! He lives on {2}.",
                    "Some jerk from {0} has been really pissing me off lately! I heard he left town yesterday. You have to get his {1} for me. He lives on {2}.",
                    "",
                    "",
                    ""
                },
                {
                    "Call Vlad for mission details.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "What are you doing, man? You were supposed to bring the car to me, not wreck it. Next time, think twice before I send you something.",
                    "Damn, I was so stoked for that beauty. What's the deal? Whatever. Wrap it up.",
                    "Next time, try not to trash the car I've been eyeing for so long! What are you doing?",
                    "You were supposed to bring that whip, not wreck it! No point in talking...",
                    ""
                },
                {
                    "Vehicle found.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "It's a trap! Get the hell out of there! If you lose the cops, come to the garage.",
                    "Fucking hell, it's a trap! Get out of there! Head to the hideout as soon as you shake them.",
                    "Crap, they were waiting for us! Get out of there! When it's safe, come to the garage.",
                    "",
                    ""
                },
                {
                    "It looks like it's not around anymore. Get out of there. We are in touch.",
                    "Looks like he's not in the area anymore. Tough luck. I'll get in touch when something new comes up.",
                    "Seems like he's not in the area anymore. I'll get in touch when something new comes up.",
                    "",
                    ""
                },
                {
                    "Heads up, amigo! There's this joker in {0} acting like he's a drifting legend, showcasing a dope {1}. Snatch the right set of wheels, roll up on {2}, and once you defeat him, that car is ours, got it?",
                    "Yo, check it! Some guy in {0} is talking big as a drifting legend, flexing a smooth {1}. Grab the right wheels, hit {2}, and when you defeat him, that car belongs to us, capisce?",
                    "Yo, my man! Some dude in {0} thinks he's the drift king in a {1}. Grab the right wheels, hit {2}, defeat him, and the car is ours. Good payday once you deliver, capisce?",
                    "Listen, partner! Dude in {0} is actin' like he's the drift king, pushin' a flashy {1}. Secure the right ride, hit {2}, prove who the real boss is, and the car is our undisputed trophy. A generous payout awaits you when you drop it off, got it?",
                    "Hey, pal! Word is spreading about this guy in {0} flaunting a sleek {1}, boasting to be the drift boss. Snatch some nice ride, cruise down {2}, show him who's boss, and the car is ours. Expect a sweet bonus when you bring it in!"
                },
                {
                    "The driver is dead, without him the race cannot go on. We are in touch.",
                    "No driver, no race action. I'll fill you in on what's next.",
                    "Driver's out, race is a no-go. Stay tuned for updates.",
                    "",
                    "No driver, no race. We'll keep you in the loop."
                },
                {
                    "Why the hell did you kill him? This was supposed to be fair game! You can forget about racing today.",
                    "You really had to ice him, huh? We were here for a race, not a gangland hit! Racing's a no-go now, thanks to you.",
                    "What's your deal, man? We set up a race, not an execution! Forget about burning rubber today after what you pulled.",
                    "Damn, why'd you have to whack him? We had a race planned, not a hit job! Racing's canceled for today, thanks to you.",
                    "What the hell, man? We had a race set up, not a hit! This was supposed to be a clean game. Racing's off the table today."
                },
                {
                    "Hey, what's going on there? We agreed on a race and you play some lowly thief.",
                    "Yo, what's the deal? We had a race agreement, and now you're pulling some low-level thieving move.",
                    "What's the deal, my dude? We had a race lined up, and now you're pulling some thieving nonsense. That ain't the plan we had.",
                    "Yo, what's the story? We had a race arrangement, and now you're acting like a straight-up thief. Not cool, bro.",
                    "What's happening, man? We set up a race, and now you're pulling some shady, thieving moves. Not cool."
                },
                {
                    "Nice! This is what I'm looking for! Now win with this guy and bring it to me. I will pay you well.",
                    "That's the one! I'll be waiting for you in the garage. Better win this race, the money is ready :)",
                    "That's the car I've been looking for! Now win the race and take it to the garage.",
                    "Perfect choice! Meet me in the garage. Make sure you win that race – the cash is ready and waiting for you :).",
                    "That's the ride I've been hunting for! Secure the win in the race and park it in the garage. Your reward is ready to roll."
                },
                {
                    "Hey, bro! There's some big shot in {0} cruising in a flashy {1}. Word on the 2 is you can take it in a drag race. Hunt down something speedy, hit {2}, and snatch it for me. There's a hefty reward waiting!",
                    "Eyo! In {0}, there's gonna be a real-deal drag race! Been keeping an eye on this {1} from a dude who'll be there. Find something quick and hit {2}. I'm throwing any amount of cash!",
                    "What's up, mate? Soon in {0}, they're organizing races at the top level. Some sucker has my {1}. Roll up on {2} in a solid ride, smoke him, grab my wheels back, and bring it to the garage. Cash is already waiting!",
                    "What's up, pal? Rumors are buzzing that there's gonna be some top-notch racing in {0}. Some dude is cruising in a sweet {1}, and he's set to be there. Outrace him, and the ride is ours. Scope them out on {2}.",
                    "Privet! Got a mission - in {0}, you can snag a top-tier {1}. Just gotta take the drag race, you dig? Find the right whip and hit {2}. It's all about that acceleration, you catching my drift?"
                },
                {
                    "Yo, big shoutout for taking the crown! My wheels are now officially in your possession.Congrats on the well - deserved win!",
                    "Damn, you straight-up dominated the track! Keys in hand, my ride is now yours. Massive congrats on the victory, man!",
                    "Dude, you earned it fair and square! My ride is now officially under your command. Big congrats on the win!",
                    "Bro, you were on fire! Handing over the keys – my ride is now yours. Huge congrats on the win, you earned it!",
                    "Damn, you killed it out there! My car is officially yours now – congrats on the well-fought victory!"
                },
                {
                    "You really flexed on that one, haha! Don't embarrass yourself any further and bounce. I'll hit you up when something comes through.",
                    "This time didn't go our way, tough break. I'll hit you up when a new gig comes up.",
                    "They don't call the guy the king of four wheels for nothing :) Practice a bit, and I'll hit you up when I spot something new.",
                    "Well, you didn't show off this time. I was counting on that ride! Gotta drown my sorrows... ",
                    "Next time, get a better whip. You didn't stand a chance with that one. I'll hit you up later."
                },
                {
                    "What the hell are you doing? The race is over. Get the fuck out of here.",
                    "What the hell, man? Race's done, time to bounce. Get the hell outta here.",
                    "What's your problem? Race is over, get lost. Time for you to hit the bricks.",
                    "Yo, what's your deal? Race is finished, scram. Hit the road, man.",
                    ""
                },
                {
                    "Come in!",
                    "Good job! Come in.",
                    "Everything is ready, come in.",
                    "Great job! Go in.",
                    "The boys are ready. Come in."
                },
                {
                    "Hey! From the {0}, a kick-ass {1} convoy set off, the one I've been after for a while. Grab that ride and bring it to the hideout.",
                    "Yo comrade! Just got word that a flatbed with a cool {1} left {0}. I'd love to see that whip at my place. Hurry up!",
                    "Quick operation. Cargo to snatch. Head to {0} and pick up that {1} for me. Don't know where it's headed, so hustle!",
                    "Sup! Got a debt to collect. In {0}, you'll find a flatbed with a {1} on the bed. Grab it and bring it to the garage.",
                    ""
                },
                {
                    "Hey! Intel on a high-stakes {0} transport in {1} on {2}. Gear up, set that enthusiasm ablaze, fat payday for snatching that ride. Time is money!",
                    "Hi, Comrade! Rare {0} transport in {1} on {2}. Intercept, take control, park it in our garage, handsome compensation in your pocket.",
                    "Ayy! Valuable {0} transport in {1}. Go on {2}, crew up, light the spark, handsome compensation for bringing that ride to our base. Move it!",
                    "What's good! Sleek {0} transport in {1} on {2}. Spark the enthusiasm, snag that ride, fat stack waiting. Time's ticking!",
                    "Privet! Hot {0} transport in {1} on {2}. Rally the crew, grab that ride, and a fat payday's yours. Move quick!"
                },
                {
                    "Mission's over, the transport has disappeared from the radars.",
                    "Leave that job in the past, the flatbed is supposedly on - site.",
                    "No need to worry anymore. The ride has vanished.",
                    "Looks like they've secured the transport already. Operation canceled.",
                    "Cargo's in place, we have no reason to be there."
                },
                {
                    "We're still stripping down the last ride. Swing by later or hit up another garage.",
                    "We haven't fully dismantled that last set of wheels yet. Head over to another hideout.",
                    "We're still working on the last delivery. Hang tight or roll over to another spot.",
                    "I ain't finished with that last job yet. Lay low for a bit and come back here, or check out another chop shop.",
                    "We still got some work to do with that whip. Take it to another chop shop."
                },
                {
                    "I reckon you've grown up for some serious work. Ring me when you wanna earn.",
                    "Newbie, it's time for something bigger. Got a job on the side. Give me a call.",
                    "We've made some dough together already, I guess I can trust ya. Call me, got a job.",
                    "I see you got a knack for this gig. Got something bigger, give me a call.",
                    "You've shown some promise, new blood. Drop by if you wanna make some extra dough."
                },
                {
                    "Yo, LSPD raided our client's stash. A beautiful {0} ended up at the evidence lot ({1}). Take my tow truck and bust it out.",
                    "We got a problem. The pigs snatched a {0} right off the street and locked it up at ({1}). Use my flatbed and get it back quietly.",
                    "Client got too many parking tickets and the fuzz towed his {0} to the impound ({1}). Steal it back. My equipment is at your disposal.",
                    "Fuck, the cops intercepted our transport! The {0} is rotting at the depot ({1}). Break in, but use the tow truck to keep it low-key.",
                    "Privet! The {0} was supposed to be delivered to us, but LSPD impounded it at ({1}). Grab my flatbed and let's make a 'correction' in their logs."
                },
                {
                    "Shit, trouble! The fuzz seized the {0} after last night's gig. It's sitting in the impound on {1} ({2}). Grab the tow truck and extract it before the auction.",
                    "Comrade, our target, {0}, got confiscated by LSPD. The lot is on {1} in {2}. Use the flatbed and reclaim our goods.",
                    "Fuck, Vice City boys locked up the {0} on {1} in {2}. The ride is clean, but we need it back. Take my tow truck.",
                    "Yo! The {0} got into a fender bender and was towed straight to the police lot on {1} ({2}). Break it free. My gear will make it easier.",
                    "We have a rat. Cops snatched the {0} and secured it on {1} in {2}. You gotta steal it back. The flatbed is on standby."
                },
                {
                    "The pigs from {0} made a sweep and towed the {1} from {2}. Pay their lot a visit and do your thing. Go loud or sneak in with the flatbed.",
                    "Yo, the cops in {0} found the {1} abandoned on {2}. They're holding it at their station. Take the tow truck and do it smoothly, or go in guns blazing.",
                    "Beat cops patrolling {0} impounded the {1} right off {2}. Drop by their parking lot. My tow truck is yours, or you can just make some noise.",
                    "Fuck, a patrol from {0} snagged the {1} from {2} for illegal parking. The irony... Bust it out. Quietly with a flatbed or loud, it's up to you.",
                    "Listen, there was a crackdown in {0}. They confiscated the {1} parked on {2}. Go there and take it. I recommend using the flatbed to keep a low profile."
                }
            };

            // The Polish table must have the same number of rows, in the same order, as the
            // English table above, because the same textIndex is used for both. Each currently
            // holds 47 rows, so the valid indices are 0 to 46. A rectangular array initializer
            // requires every row to list exactly five strings, so a row with four or six entries
            // does not compile. Many Polish rows fill only column 0, so those messages never vary.
            // Row 13 repeats "Co tam dla mnie masz?" in columns 2 and 4, so that wording is drawn
            // with probability 2/5, not 1/5.
            string[,] polishTextTable = new string[,]
            {
                {
                    "Jest robota do zrobienia. Zadzwoń po szczegóły.",
                    "Wpadła mi fajna fucha. Daj znać, jeśli jesteś zainteresowany.",
                    "Namierzyłem fajne cacko. Odezwij się.",
                    "",
                    ""
                },
                {
                    "Zadzwoń do ~y~Vlada~w~, aby otworzyć drzwi.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Vlad szuka tego pojazdu. Dostarcz go do ~y~dziupli~w~, aby otrzymać nagrodę.",
                    "Ten pojazd znajduję się na liście Vlada. \nDotrzyj nim do ~y~ dziupli~w~, a otrzymasz nagrodę.",
                    "",
                    "",
                    ""
                },
                {
                    "Zgub policję!",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Vlad nie potrzebuje obecnie tego pojazdu.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Pięknie! Żadnego zadrapania! Masz tu zasłużone {0}.",
                    "Elegancko, dotarłeś bez szwanku! Dam Ci za to {0}.",
                    "Jak z salonu! W takim stanie sprzedam go za dobrą kasę. Co powiesz na {0}?",
                    "",
                    ""
                },
                {
                    "Troszkę go poobijałeś. Mogę dać Ci za niego maksymalnie {0}.",
                    "Kilka rzeczy nadaje się do naprawy, ale nie jest źle. Myślę, że {0} będzie sprawiedliwe.",
                    "Igła to to nie jest. Masz tu {0}. Remont będzie mnie trochę kosztował.",
                    "",
                    ""
                },
                {
                    "Co mu się stało? Remont będzie kosztowny. Masz tu {0} i nie licz na więcej. Następnym razem uważaj.",
                    "Muszę tu trochę zainwestować, żeby gdzies to opchać. Nie dam Ci więcej niż {0}.",
                    "Co jest!? Nie dało się ostrożniej? W tym stanie dam Ci najwyżej {0}.",
                    "",
                    ""
                },
                {
                    "Co to ma być? Za tego złoma mogę dać Ci najwyżej {0}.",
                    "Znalazłeś to na szrocie? Za to gówno dostaniesz co najwyżej {0}.",
                    "W tym stanie nadaje się jedynie na części. Masz tu {0} za fatygę.",
                    "",
                    ""
                },
                {
                    "Żartujesz sobie? Co mam zrobić z tym gratem? Wisisz mi 500$ za odholowanie tego gówna!",
                    "Czy to ma być żart? Nic z tym nie zdziałam. Dawaj 500 dolków na lawetę!",
                    "Mogłeś to zawieść prosto na szrot. Nie nada się nawet na części! Pokryjesz koszt wywozu, żebyś miał nauczkę.",
                    "",
                    ""
                },
                {
                    "Cześć, jestem Vlad. Znajdź dowolny samochód z listy, a dobrze zapłacę.",
                    "Mówią na mnie Vlad. Jeśli znajdziesz dla mnie samochód z tej listy, dobrze zapłacę.",
                    "",
                    "",
                    ""
                },
                {
                    "Aktualnie nic dla Ciebie nie mam. Spróbuj później.",
                    "Nic jeszcze nie namierzyłem. Odezwę się.",
                    "Póki co cisza. Dam znać, jeśli będę miał coś do roboty.",
                    "",
                    ""
                },
                {
                    "Zajebiście, tego właśnie szukałem! Odprowadź ten wózek do garażu, a dobrze zapłacę!",
                    "To właśnie ten wózek! Dawaj z nim do dziupli.",
                    "O to chodziło! Czekam na Ciebie w garażu. Forsa już gotowa :)",
                    "",
                    ""
                },
                {
                    "Wbijaj.",
                    "Zapraszam!",
                    "Co tam dla mnie masz?",
                    "Z czym dziś przybywasz?",
                    "Co tam dla mnie masz?"
                },
                {
                    "Kim Ty do cholery jesteś? Skąd masz ten numer? Jeśli czegoś ode mnie chcesz, podjedź do jednego z moich garażów. Podeślę Ci namiary.",
                    "Kim jesteś? Wpadnij do mojego garażu, to pogadamy. Zaraz podeślę Ci namiar.",
                    "",
                    "",
                    ""
                },
                {
                    "Chcesz zarobić trochę na boku? Widziałem fajny {0} na {1}. Jeśli go znajdziesz wyłożę sporo kasy! \nTablice: {2}.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Siema! Jest fucha do zrobienia. Znajdź {0} (Numery: {1}) w {2} i sprowadź do mojego garażu. Dobrze płacę!",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Właśnie wracam z {0} i widziałem super {1} na {2}. Zarobisz ładne pieniądze! Zanotowałem jego numery: {3}.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Właśnie widziałem niczego sobie {0}. Jakiś gościu wozi się nim na {1}. Przyjedź szybko i zgarnij ten wózek do dziupli.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Jeden frajer nie spłacił na czas swoich długów. Trzeba zająć jego furę. Znajdziesz go na {0}. To {1}.\nTablice: {2}.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Właśnie patrzę na ekstra {0}. Jestem na {1}, ale muszę spadać do dziupli. Podjedź tu i przyprowadź mi ten wózek. Zapłacę więcej niż jest warty.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Jakiś nadziany gościu kupił ostatnio nowy {0}. Podjedź do {1} i zgarnij go dla mnie. Dobrze płacę! Weź broń :)",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Dostałem ostatnio cynk o fajnym {0}. Jedź na {1} w {2} I rozejrzyj się za nim. Może byś strzeżony, weź jakąś broń.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Pewien dupek z {0} strasznie mnie ostnio wkurza! Słyszałem, że wczoraj wyjechał z miasta. Musisz zdobyc dla mnie jego {1}. Mieszka na {2}.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Zadzwoń do Vlada po szczegóły misji.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Jak to przepadł? Ogarnij się chłopie i odezwij się jak już to zrobisz.",
                    "No i po wszystkim. Dam znać jak wpadnie kolejna robota.",
                    "No i po robocie. Zdarza się. Odezwę się, kiedy pojawi się nowa fucha.",
                    "",
                    ""
                },
                {
                    "Zlokalizowano pojazd.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Cholera, to pułapka! Spadaj stamtąd! Wpadaj do dziupli jak tylko ich zgubisz.",
                    "Kurde, czekali na nas! Spadaj stamtąd! Jak będzie czysto, wpadaj do garażu",
                    "",
                    "",
                    ""
                },
                {
                    "Wygląda na to, że nie ma go już w okolicy. Trudno. Odezwę się, jak wpadnie coś nowego.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Siema! Jakiś pajac w {0} ma się za legendę driftu. Jego wózek to {1}. Chcę go w mojej kolekcji. Znajdź coś dobrego i staw się na {2}. Wygrany zgarnia wszystko!",
                    "Yo, obczaj to. Gość w {0} organizuje głośne drifty. Wozi się fajnym {1}. Wygrasz go, jeśli pokażesz mu jak się powinno driftować. Zbiórka gdzieś w okolicy {2}.",
                    "Privet! Ziomek w {0} myśli, że jest mistrzem driftu. Słyszałem, ze coś tam potrafisz. Stawką jest niezły {1}. Od dawna na niego poluję. Jedź na {2} i pokaż mu trochę dobrego ślizgania ,)",
                    "Słuchaj, ziomek. Jedź do {0} i poszukaj tam grupki drifterów. Podobno jest tam {1}, na którego czaję się od jakiegoś czasu. Są gdzieś w okolicy {2}. Znajdź coś do driftu i pokaż im jak to się robi!",
                    "Jest misja. Krąży plotka o drifach w {0}. Dostałem cynk, że można tam zgarnąć ekstra {1}. Daj im szkołę dritu i wpadaj na bazę. Znajdziesz ich gdzieś przy {2}. Gotówka już czeka :)"
                },
                {
                    "Gościu nie żyje, a bez niego wyscig się nie odbędzie. Zawijaj stamtąd.",
                    "",
                    "",
                    "",
                    ""
                },
                {
                    "Po cholerę go załatwiłeś? To miała być czysta akcja. Ehh. Zawijaj się.",
                    "Co Ty odwalasz? Umówiliśmy się na ściganie, a bez niego możemy zapomnieć o tym wozie.",
                    "",
                    "",
                    ""
                },
                {
                    "Co jest? Umówiliśmy się na ściganie, a Ty odwalasz takie akcje? Szkoda strzępić ryja.",
                    "Fura miała być stawką w wyścigu! Teraz możemy o niej zapomnieć, spadaj stamtąd.",
                    "Umawiasz się na ściganie i próbujesz zajebać fure? Ogarnij się gościu.",
                    "",
                    ""
                },
                {
                    "Zajebiście, tego właśnie szukałem! Teraz tylko pokonaj tego gościa i dawaj do garażu, a dobrze zapłacę!",
                    "To właśnie ten wózek! Jak już pokonasz tego ziomka, dawaj z nim do dziupli.",
                    "O to cacko chodziło!  Teraz jeszcze go wygraj, a ja czekam na Ciebie w garażu. Forsa już gotowa :)",
                    "",
                    ""
                },
                {
                    "Siema, stary! Jakiś kozak w {0} wozi się super {1}. Słyszałem, że można go wygrać w wyścigu drag. Znajdż coś szybkiego, jedź na {2} i zgarnij go dla mnie. Będzie dobra nagroda!",
                    "Yo! W {0} będzie gruby drag race! Od dawna czaiłem się na {1} jednego gościa, który tam będzie. Znajdź coś szybkiego i jedź na {2}. Dam każde pieniądze!",
                    "Co tam, mordo? Niedługo w {0} organizują wyścigi na szczycie. Jeden frajer jest w posiadaniu mojego {1}. Wbijaj na {2} jakimś dobrym wozem, pokonaj go, odzyskaj mój wózek i dawaj do garażu. Hajs już czeka!",
                    "Siemano, byku. Na mieście mówią, że w {0} będzie fajne ściganie. Jeden gość wozi się fajnym {1} i podobno ma tam być. Pokonaj go, a wóz będzie nasz. Poszukaj ich na {2}.",
                    "Privet! Jest misja - w {0} można zgarnąc super {1}. Wystarczy wygrać drag race, kapujesz? Znajdź odpowiedni wózek i jedź na {2}. Liczy się przyśpieszenie, łapiesz?"
                },
                {
                    "Tym razem Ci się pofarciło. Fura jest twoja.",
                    "Następnym razem nie będzie tak łatwo. Tu są kluczyki. Bierz i spadaj.",
                    "Nieźle stary, to był kawał dobrego ścigania. Łap kluczyki, są twoje.",
                    "Słyszałem, że jesteś dobry, ale musiałem się przekonać ,) Z bólem serca przekazuję brykę.",
                    "Kurde, to było niezłe! Jak tylko ogarnę nową gablotę, odezwę się w sprawie rewanżu ,) Masz tu kluczyki."
                },
                {
                    "To się popisałeś, haha! Nie kompromituj się wiecej i lepiej się zawijaj. Dam znać jak coś wpadnie.",
                    "Tym razem nie poszło po naszej mysli, trudno. Będę pisał jak pojawi się nowa robota.",
                    "Nie bez powodu gościa nazywają królem czterech kółek :) Poćwicz trochę, a ja odezwę się jak namierzę coś nowego.",
                    "No nie popisałeś się tym razem. Liczyłem na tą gablotę! Muszę zapić smutki...",
                    "Następnym razem ogarnij lepszy wózek. Nie miałeś z nim szans. Odezwę się później."
                },
                {
                    "Gościu, co Ty odwalasz? Zawijaj się stąd, już po wyścigu.",
                    "Co jest, frajerze? Zapomnij o ściganiu i spierdalaj stąd w podskokach.",
                    "",
                    "",
                    ""
                },
                {
                    "O to właśnie chodziło! Wbijaj.",
                    "Dobra robota, wjeżdżaj.",
                    "No i to jest piękność!",
                    "Wszystko gotowe, wbijaj.",
                    "Chłopaki już czekają, dawaj do środka."
                },
                {
                    "Privet! Z {0} wyruszył transport zajebistego {1},  na którego poluję od dawna. Przejmij tą furę i dawaj do dziupli.",
                    "Cześć, towarzyszu! Dostałem właśnie info, że z {0} wyjechała laweta z fajnym {1}. Chętnie zobaczyłbym ten wózek u mnie :)\n Pośpiesz się!",
                    "Szybka akcja. Ładunek do przejęcia. Jedź do {0} i zgarnij dla mnie {1}. Nie wiem dokąd jedzie, pośpiesz się!",
                    "Siema! Trzeba ściągnąć dług. W {0} znajdziesz flatbed z {1} na pace. Zgarnij go i dawaj do garażu.",
                    ""
                },
                {
                    "Privet! Jest robota. Porządny {0} jest przewożony w {1}. Jedż na {2}, zgarnij furę i dawaj na bazę. Gruba wypłata czeka.",
                    "Yo! Ciekawy {0} był widziany dziś rano w {1} na {2}. Mają go przewozić, ale nie wiadomo dokąd. Leć tam jak najszybciej, dobrze zapłacę!",
                    "Stary, jest extra {0} do zgarnięcia. Z {1} własnie wyjechała laweta, podobno gdzieś na {2}. Przemij ten wózek, a my się nim zajmiemy.",
                    "",
                    ""
                },
                {
                    "Akcja skończona, transport zniknął z radarów.",
                    "Zapominj o tamtej robocie, laweta podobno na miejscu.",
                    "Nie kłopocz się już, fura przepadła.",
                    "Wgląda na to, że zabezpieczyli juz transport. Akcja odwołana.",
                    "Ładunek na miejscu, nie mamy tam czego szukać."
                },
                {
                    "Ogarniamy jeszcze poprzednią furę. Wróć później albo jedź do innego garażu.",
                    "Jeszcze nie rozebralismy do końca tamtej gabloty. Podjedź do innej dziupli.",
                    "Cały czas pracujemy nad poprzednią dostawą. Poczekaj trochę albo podjedź do innej miejscówki.",
                    "Jeszcze nie skończyłem z tamtym transportem. Przyczaj się trochę i wróc tutaj, albo podjedź do innego garażu.",
                    "Jeszcze trochę nam tu zejdzie z tamtą furą. Zawieź to do innej dziupli."
                },
                {
                    "Myślę, że dorosłeś do poważnej roboty. Przedzwoń jak będziesz chciał dorobić.",
                    "Nowy, czas na coś grubszego. Mam robotę na boku. Zawdzoń.",
                    "Trochę już razem zarobiliśmy, chyba mogę Ci zaufać. Zadzwoń, mam robotę.",
                    "Widzę, że masz smykałkę do tej roboty. Mam coś grubszego, zadzwoń.",
                    "Wykazałeś się, nowy. Dryngnij do mnie jak chcesz dorobić."
                },
                {
                    "Yo, LSPD zrobiło nalot na dziuplę klienta. Śliczny {0} trafił prosto na parking dowodów rzecznych ({1}). Bierz mój holownik i wyciągnij go stamtąd.",
                    "Mamy problem. Krawężniki zwinęły {0} prosto z ulicy i zamknęły go na ({1}). Użyj mojej lawety i po cichu go odzyskaj.",
                    "Klient nie opłacił mandatów i psy odholowały jego {0} na parking policyjny ({1}). Odbij ten wóz. Mój sprzęt jest do twojej dyspozycji.",
                    "Kurwa, gliny przechwyciły nasz transport! {0} gnije teraz w depozycie ({1}). Zrób tam mały włam, tylko weź holownik, żeby nie robić hałasu.",
                    "Privet! {0} miał trafić do nas, ale wylądował na parkingu LSPD ({1}). Zgarnij moją lawetę i zróbmy małą korektę w ich rejestrach."
                },
                {
                    "Cholera, kłopot! Krawężniki zgarnęły {0} po wczorajszej akcji. Trzymają go w depozycie na {1} ({2}). Bierz holownik i wyciągnij go, zanim go zlicytują.",
                    "Towarzyszu, nasz cel, {0}, został zarekwirowany przez LSPD. Parking jest na {1} w {2}. Użyj lawety i odbij towar.",
                    "Kurwa, psy z wydziału antynarkotykowego zamknęły {0} na {1} w {2}. Wóz jest czysty, ale musimy go odzyskać. Bierz mój holownik.",
                    "Yo! {0} miał stłuczkę i trafił prosto na parking policyjny na {1} ({2}). Wyciągnij go stamtąd. Mój sprzęt ułatwi sprawę.",
                    "Mamy wyciek. Gliny zwinęły {0} i zabezpieczyły go na {1} w {2}. Musisz go ukraść z powrotem. Laweta czeka w pogotowiu."
                },
                {
                    "Psy z {0} zrobiły kocioł i zwinęły {1} z {2}. Odwiedź ich parking i zrób swoje. Możesz wjechać z buta albo po cichu z lawetą.",
                    "Yo, gliny z {0} znalazły {1} porzuconego na {2}. Trzymają go u siebie. Bierz holownik i zrób to gładko, albo zrób dym.",
                    "Krawężniki patrolujące {0} odholowały {1} prosto z {2}. Wpadnij na ich parking. Mój holownik jest do twojej dyspozycji, ale możesz to też zrobić głośno.",
                    "Kurwa, patrol z {0} zgarnął {1} z {2} za złe parkowanie. Co za ironia... Odbij go z parkingu. Po cichu z lawetą czy głośno, twoja sprawa.",
                    "Słuchaj, w {0} odbyła się obława. Skonfiskowali {1}, stał na {2}. Idź tam i go zabierz. Polecam użyć lawety, żeby nie zwracać uwagi."
                }
            };

            // Values of scriptLanguage other than 0 and 1, negative ones included, reach the
            // default branch. A textIndex outside 0 to 46 makes the first array access throw
            // IndexOutOfRangeException before any wording is chosen. No branch falls through,
            // because each one ends in a return, as C# requires. For example, with scriptLanguage
            // 0 and textIndex 3, column 1 is empty, so "Lose the cops!" comes back unchanged on
            // every call.
            switch (scriptLanguage)
            {
                // Two English rows as worked cases: row 0 has all five columns filled, so the last
                // branch runs RND.Next(0, 5) and each wording comes back about 20% of the time.
                // Row 2 has only column 0 filled, so the first test returns it and RND is not
                // advanced.
                case 0:
                    // How many variants to draw from is decided by probing columns 1 to 4 for an
                    // empty string. Random.Next has an exclusive upper bound. As an example, if
                    // columns 0 to 2 are filled and column 3 is empty, the third test matches and
                    // RND.Next(0, 3) returns 0, 1 or 2, each about a third of the time. If only
                    // column 0 is filled, it is returned without using RND. When columns 1 to 4
                    // are all filled, the last branch draws from all five columns. The test
                    // compares against "" exactly, so a slot holding only whitespace counts as
                    // filled and could be returned.
                    if (englishTextTable[textIndex, 1] == "") return englishTextTable[textIndex, 0];
                    else if (englishTextTable[textIndex, 2] == "") return englishTextTable[textIndex, RND.Next(0, 2)];
                    else if (englishTextTable[textIndex, 3] == "") return englishTextTable[textIndex, RND.Next(0, 3)];
                    else if (englishTextTable[textIndex, 4] == "") return englishTextTable[textIndex, RND.Next(0, 4)];
                    else return englishTextTable[textIndex, RND.Next(0, 5)];
                // Language 1 is Polish and reads from polishTextTable. It uses the same probing rule as
                // English, but applied to the Polish row, so the number of possible wordings can
                // differ between the two languages for the same message. For example, a row with a
                // single Polish wording always returns that wording, even when the English row
                // offers several.
                case 1:
                    // For example, textIndex 15 in Polish has only column 0 filled, so the first
                    // test always returns it, while in English the same index draws one of three
                    // wordings through RND.Next(0, 3). Row 13 has all five columns filled and goes
                    // to the last branch.
                    if (polishTextTable[textIndex, 1] == "") return polishTextTable[textIndex, 0];
                    else if (polishTextTable[textIndex, 2] == "") return polishTextTable[textIndex, RND.Next(0, 2)];
                    else if (polishTextTable[textIndex, 3] == "") return polishTextTable[textIndex, RND.Next(0, 3)];
                    else if (polishTextTable[textIndex, 4] == "") return polishTextTable[textIndex, RND.Next(0, 4)];
                    else return polishTextTable[textIndex, RND.Next(0, 5)];
                // Languages 2, 3 and 4 named at the top of the method end up here and get English,
                // and so does any other unmatched value such as -1.
                default:
                    // This repeats the English selection from case 0, so the same bounds and
                    // column rules apply: the wording comes from columns 0 to 4, stopping at the
                    // first empty one among columns 1 to 4.
                    if (englishTextTable[textIndex, 1] == "") return englishTextTable[textIndex, 0];
                    else if (englishTextTable[textIndex, 2] == "") return englishTextTable[textIndex, RND.Next(0, 2)];
                    else if (englishTextTable[textIndex, 3] == "") return englishTextTable[textIndex, RND.Next(0, 3)];
                    else if (englishTextTable[textIndex, 4] == "") return englishTextTable[textIndex, RND.Next(0, 4)];
                    else return englishTextTable[textIndex, RND.Next(0, 5)];
            }
        }
    }
}
