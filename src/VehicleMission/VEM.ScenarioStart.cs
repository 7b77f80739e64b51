/*
 * Starts a mission's on-site scenario once the player comes close enough, and sends the mission's
 * opening message. SendMissionNotification builds a localized text from the street, zone, target
 * vehicle name and plate. CheckIfCanStartScenario compares the player's distance with a radius
 * chosen per scenario type and calls StartMissionScenario, which sets missionScenarioStarted so
 * this check stops starting it again. StartMissionScenario makes the player's group and
 * PedRelatioshipGroup neutral to each other, then hands off to a spawner for the scenario type.
 * The parking and transport spawners fill the class's shared missionScenarioPeds and
 * missionScenarioVehicles arrays.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace VehicleMission
{
    public partial class VEM : Script
    {
        /// <summary>
        /// Picks one of several message templates for the current scenario type and fills it with
        /// place and vehicle details. The argument order differs from template to template, so each
        /// format call has to match the placeholders of its own string index.
        /// </summary>
        private void SendMissionNotification()
        {
            // By default the address comes from the mission location's own coordinates, joined as
            // "street, zone".
            Vector3 locationPosition = new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z);
            string street = World.GetStreetName(locationPosition);
            string zone = World.GetZoneLocalizedName(locationPosition);
            string address = street + ", " + zone;
            // Drive and Parking scenarios use driveScenarioLocation as the meeting point, so
            // street, zone and address are rebuilt from that spot instead.
            if (missionLocation.Scenario == Location.ScenarioType.Drive || missionLocation.Scenario == Location.ScenarioType.Parking)
            {
                street = World.GetStreetName(driveScenarioLocation);
                zone = World.GetZoneLocalizedName(driveScenarioLocation);
                address = street + ", " + zone;
            }
            string plate = missionTargetVehiclePlate;
            string vehicleName = missionTargetVehicle.LocalizedName;
            // Next(0, 3) gives 0, 1 or 2, one for each text variant; the upper bound is exclusive.
            int variant = RND.Next(0, 3);
            // A scriptLanguage of 0 picks the English title, and any other value picks the Polish
            // one.
            string title = scriptLanguage == 0 ? "Special delivery" : "Dostawa specjalna";

            // Scenario types without a case here send no message.
            switch (missionLocation.Scenario)
            {
                case Location.ScenarioType.Parking:
                    if (variant == 0) DrawNotificationVlad(title, string.Format(GetStringToLanguage(15), vehicleName, street, plate));
                    else if (variant == 1) DrawNotificationVlad(title, string.Format(GetStringToLanguage(16), vehicleName, plate, zone));
                    else if (variant == 2) DrawNotificationVlad(title, string.Format(GetStringToLanguage(17), zone, vehicleName, street, plate));
                    break;
                case Location.ScenarioType.Drive:
                    if (variant == 0) DrawNotificationVlad(title, string.Format(GetStringToLanguage(18), vehicleName, street));
                    else if (variant == 1) DrawNotificationVlad(title, string.Format(GetStringToLanguage(19), street, vehicleName, plate));
                    else if (variant == 2) DrawNotificationVlad(title, string.Format(GetStringToLanguage(20), vehicleName, street));
                    break;
                case Location.ScenarioType.Protect:
                    if (variant == 0) DrawNotificationVlad(title, string.Format(GetStringToLanguage(21), vehicleName, address));
                    else if (variant == 1) DrawNotificationVlad(title, string.Format(GetStringToLanguage(22), vehicleName, street, zone));
                    else if (variant == 2) DrawNotificationVlad(title, string.Format(GetStringToLanguage(23), zone, vehicleName, street));
                    break;
                case Location.ScenarioType.Race:
                    // Race messages depend on the race type, not on the random variant: only Drift
                    // and Drag have a template, so other race types send nothing.
                    if (RaceScenario.race.type == Race.RaceType.Drift) DrawNotificationVlad(title, string.Format(GetStringToLanguage(29), zone, vehicleName, street));
                    else if (RaceScenario.race.type == Race.RaceType.Drag) DrawNotificationVlad(title, string.Format(GetStringToLanguage(34), zone, vehicleName, street));
                    break;
                case Location.ScenarioType.Transport:
                    // Transport has two templates, so variants 1 and 2 both lead to template 40.
                    if (variant == 0) DrawNotificationVlad(title, string.Format(GetStringToLanguage(39), zone, vehicleName));
                    else DrawNotificationVlad(title, string.Format(GetStringToLanguage(40), vehicleName, zone, street));
                    break;
                case Location.ScenarioType.PoliceParking:
                    if (variant == 0) DrawNotificationVlad(title, string.Format(GetStringToLanguage(44), vehicleName, address));
                    else if (variant == 1) DrawNotificationVlad(title, string.Format(GetStringToLanguage(45), vehicleName, street, zone));
                    else if (variant == 2) DrawNotificationVlad(title, string.Format(GetStringToLanguage(46), zone, vehicleName, street));
                    break;
            }
        }

        /// <summary>
        /// Meant to be called again and again, for example once per tick. It starts the scenario
        /// once the player is within range, and also hides or shows the mission blip.
        /// </summary>
        private void CheckIfCanStartScenario()
        {
            // With no active mission there is nothing to start and no blip to manage.
            if (!missionActive) return;

            Vector3 locationPosition = new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z);
            // Radii in world units: Protect 250, Race 200, Transport 200, Drive 250, Parking 150,
            // PoliceParking 200.
            if (!missionScenarioStarted)
            {
                switch (missionLocation.Scenario)
                {
                    case Location.ScenarioType.Protect:
                        if (World.GetDistance(playerPed.Position, locationPosition) < 250f) StartMissionScenario();
                        break;
                    case Location.ScenarioType.Race:
                        if (World.GetDistance(playerPed.Position, locationPosition) < 200f) StartMissionScenario();
                        break;
                    case Location.ScenarioType.Transport:
                        // Transport measures distance to the first scenario vehicle, not to the
                        // fixed location, and waits while that vehicle is still null.
                        if (missionScenarioVehicles[0] != null && World.GetDistance(playerPed.Position, missionScenarioVehicles[0].Position) < 200f) StartMissionScenario();
                        break;
                    case Location.ScenarioType.Drive:
                        // Drive and Parking measure distance to driveScenarioLocation, the same
                        // spot the notification names.
                        if (World.GetDistance(playerPed.Position, driveScenarioLocation) < 250f) StartMissionScenario();
                        break;
                    case Location.ScenarioType.Parking:
                        if (World.GetDistance(playerPed.Position, driveScenarioLocation) < 150f) StartMissionScenario();
                        break;
                    case Location.ScenarioType.PoliceParking:
                        if (World.GetDistance(playerPed.Position, locationPosition) < 200f) StartMissionScenario();
                        break;
                }
            }

            // The blip fades to invisible within 200 units and comes back at alpha 200 further
            // out. Transport is left out, so its blip keeps its alpha.
            if (missionBlip != null && missionBlip.Exists() && missionLocation.Scenario != Location.ScenarioType.Transport)
            {
                if (World.GetDistance(playerPed.Position, missionBlip.Position) < 200f) missionBlip.Alpha = 0;
                else missionBlip.Alpha = 200;
            }
        }

        /// <summary>
        /// Starts the scenario: state, help text, relations, the scenario-specific spawner, then
        /// shared setup for every ped that was spawned.
        /// </summary>
        private void StartMissionScenario()
        {
            // The flag is set first, so CheckIfCanStartScenario will not call this again while the
            // spawners run, even those that wait or yield.
            missionScenarioStarted = true;
            // Resets the shared timer so elapsed time is counted from the scenario's start.
            timeCounter = 0;
            if (missionLocation.Scenario != Location.ScenarioType.Transport) Screen.ShowHelpText(GetStringToLanguage(24), -1, true, false);
            // Relations are set in both directions, player toward group and group toward player. A
            // one-sided setting would leave one side hostile.
            PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Neutral, true);
            playerPed.RelationshipGroup.SetRelationshipBetweenGroups(PedRelatioshipGroup, Relationship.Neutral, true);

            switch (missionLocation.Scenario)
            {
                case Location.ScenarioType.Parking:
                    StartScenarioParking();
                    break;
                case Location.ScenarioType.Transport:
                    StartScenarioTransport();
                    break;
                case Location.ScenarioType.Race:
                    StartScenarioRace();
                    break;
                case Location.ScenarioType.Drive:
                    StartScenarioDrive();
                    break;
                case Location.ScenarioType.Protect:
                    StartScenarioProtect();
                    break;
                case Location.ScenarioType.PoliceParking:
                    StartScenarioPoliceParking();
                    break;
            }

            // Runs after the spawner, so it covers the peds that spawner created. Empty slots are
            // skipped, such as when the parking scenario spawns nobody.
            for (int i = 0; i < missionScenarioPeds.Length; i++)
            {
                if (missionScenarioPeds[i] == null) continue;
                // Police-parking peds keep their own relationship group. All other scenario peds
                // join PedRelatioshipGroup, which was just made neutral toward the player.
                if (missionLocation.Scenario != Location.ScenarioType.PoliceParking)
                {
                    missionScenarioPeds[i].RelationshipGroup = PedRelatioshipGroup;
                }
                // Lets peds finish their assigned tasks after the script stops managing them.
                missionScenarioPeds[i].KeepTaskWhenMarkedAsNoLongerNeeded = true;
            }
        }

        /// <summary>
        /// The target can be broken into. About one time in five, a bystander is also spawned next
        /// to the car.
        /// </summary>
        private void StartScenarioParking()
        {
            missionTargetVehicle.LockStatus = VehicleLockStatus.CanBeBrokenInto;
            // Next(0, 10) gives 0 to 9, and values 0 to 7 return early. So 8 in 10 runs spawn
            // nobody, and only 8 or 9 go on.
            if (RND.Next(0, 10) <= 7) return;

            // Spawns a random ped within 3 units of the target vehicle. If that fails, the slot
            // stays null and the method stops.
            missionScenarioPeds[0] = World.CreateRandomPed(GetCoordsInDistance(missionTargetVehicle.Position, 3f));
            if (missionScenarioPeds[0] == null) return;

            // The ped walks up to a point near the car, plays smoking idles, uses a phone for 2.5
            // to 3.5 seconds, then pauses. The sequence is closed before it is handed to the ped.
            TaskSequence sequence = new TaskSequence();
            sequence.AddTask.ClearAll();
            sequence.AddTask.FollowNavMeshTo(GetCoordsInDistance(missionTargetVehicle.Position, 3f), null, -1, 0.25f, FollowNavMeshFlags.Default, 40000f);
            sequence.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@base", "base");
            sequence.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_a");
            sequence.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_c");
            sequence.AddTask.UseMobilePhone(RND.Next(2500, 3500));
            sequence.AddTask.Pause(500);
            sequence.Close();
            missionScenarioPeds[0].Task.PerformSequence(sequence);
            // The sequence is disposed only after PerformSequence has assigned it to the ped.
            sequence.Dispose();

            // A separate roll with the same cut: 8 or 9 out of 0 to 9 gives the bystander a
            // pistol, 2 in 10 times.
            if (RND.Next(0, 10) > 7) missionScenarioPeds[0].Weapons.Give(WeaponHash.Pistol, 24, false, true);
        }

        /// <summary>
        /// Spawns an armed escort car, with a driver and a passenger, behind the target vehicle.
        /// The car type and the crew's models are tied to one random transport type.
        /// </summary>
        private void StartScenarioTransport()
        {
            while (missionScenarioVehicles[0] == null) Script.Yield();
            // The loop above blocks the script until the first scenario vehicle exists, yielding a
            // frame each pass. The wait then adds a short delay before spawning.
            Script.Wait(500);

            // Next(7) gives 0 to 6. Cases 0 to 5 are listed, and 6 falls to default.
            int transportType = RND.Next(7);
            Model mod;
            Model movingVehicle;

            // Ped models are grouped by index ranges, one group per transport type: 0–2, 3–7, 8–9,
            // 10–12, 13–14, 15–17, 18–20. For example, type 2 draws Next(8, 10), which gives index
            // 8 or 9.
            Model[] peds = {new Model(-220552467), new Model(1702441027), new Model(1925237458), new Model(-245247470), new Model(691061163), new Model(518696223), new Model(1442749254), new Model(985359552), new Model(2072724299), new Model(1650288984), new Model(653210662), new Model(832784782), new Model(-1773333796), new Model(611648169), new Model(-1880237687), new Model(1330042375), new Model(1032073858), new Model(850468060), new Model(588969535), new Model(-198252413), new Model(599294057)};
            switch (transportType)
            {
                case 0:
                    mod = peds[RND.Next(0, 3)];
                    movingVehicle = new Model(-2064372143);
                    break;
                case 1:
                    mod = peds[RND.Next(3, 8)];
                    movingVehicle = new Model(470404958);
                    break;
                case 2:
                    mod = peds[RND.Next(8, 10)];
                    movingVehicle = new Model(1127131465);
                    break;
                case 3:
                    mod = peds[RND.Next(10, 13)];
                    movingVehicle = new Model(-49115651);
                    break;
                case 4:
                    mod = peds[RND.Next(13, 15)];
                    movingVehicle = new Model(-214906006);
                    break;
                case 5:
                    mod = peds[RND.Next(15, 18)];
                    movingVehicle = new Model(-1745203402);
                    break;
                default:
                    mod = peds[RND.Next(18, 21)];
                    movingVehicle = new Model(268758436);
                    break;
            }
            mod.Request();
            movingVehicle.Request();
            // The escort's accuracy later depends on the target car's price, found by matching its
            // model in Cars.CarList.
            int targetVehiclePrice = Cars.CarList.Find(x => x.Model == missionTargetVehicle.Model).Price;
            if (missionTargetVehicle != null && missionTargetVehicle.Exists())
            {
                missionScenarioVehicles[1] = World.CreateVehicle(movingVehicle, missionTargetVehicle.Position + missionTargetVehicle.UpVector * 10, missionTargetVehicle.Heading);
                // Every escort model except the first one is repainted yellow, purple or black
                // depending on its model.
                if (movingVehicle != new Model(-2064372143))
                {
                    if (movingVehicle == new Model(-49115651)) missionScenarioVehicles[1].Mods.PrimaryColor = VehicleColor.MetallicRaceYellow;
                    else if (movingVehicle == new Model(268758436)) missionScenarioVehicles[1].Mods.PrimaryColor = VehicleColor.MetallicPurple;
                    else missionScenarioVehicles[1].Mods.PrimaryColor = VehicleColor.MetallicBlack;
                }
                // Moves the escort to the nearest street position about 20 units behind the
                // target, since a negative forward vector points backwards.
                missionScenarioVehicles[1].Position = World.GetNextPositionOnStreet(missionTargetVehicle.Position + missionTargetVehicle.ForwardVector * -20, true);
                // The driver spawns on a sidewalk near the escort car and is then placed in the
                // driver's seat.
                missionScenarioPeds[1] = World.CreatePed(mod, World.GetNextPositionOnSidewalk(missionScenarioVehicles[1].Position.Around(10)));
                missionScenarioPeds[1].SetIntoVehicle(missionScenarioVehicles[1], VehicleSeat.Driver);
                // The driver gets an escort driving mission that follows missionScenarioPeds[0] at
                // speed 12.
                missionScenarioPeds[1].Task.StartVehicleMission(missionScenarioVehicles[1], missionScenarioPeds[0], VehicleMissionType.Escort, 38, (VehicleDrivingFlags)262972, 12f, -1, true);
                missionScenarioPeds[1].Weapons.Give(WeaponHash.AssaultRifle, 100, false, true);
                missionScenarioPeds[1].Weapons.Give(WeaponHash.MicroSMG, 100, false, true);
                // The false flag marks the driver. The passenger later passes true, so the two can
                // get different accuracy for the same car price.
                missionScenarioPeds[1].Accuracy = GetTransportEscortAccuracy(false, targetVehiclePrice);
                // Extra armor, and blocked permanent events, keep the escort's reactions under the
                // script's control.
                missionScenarioPeds[1].Armor = 200;
                missionScenarioPeds[1].BlockPermanentEvents = true;
                // Combat ability is set to 1 or 2, since the upper bound 3 is exclusive. The calls
                // that follow set combat range, combat attributes and flee attributes through
                // native calls.
                Function.Call(Hash.SET_PED_COMBAT_ABILITY, missionScenarioPeds[1], RND.Next(1, 3));
                Function.Call(Hash.SET_PED_COMBAT_RANGE, missionScenarioPeds[1], 1);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[1], 46, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[1], 5, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[1], 13, true);
                Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, missionScenarioPeds[1], 0, 0);
            }
            // The passenger is added only if the escort vehicle really exists.
            if (missionScenarioVehicles[1] != null && missionScenarioVehicles[1].Exists())
            {
                // The passenger's model is drawn again from the same group as the driver's, so the
                // two may use different models.
                switch (transportType)
                {
                    case 0:
                        mod = peds[RND.Next(0, 3)];
                        break;
                    case 1:
                        mod = peds[RND.Next(3, 8)];
                        break;
                    case 2:
                        mod = peds[RND.Next(8, 10)];
                        break;
                    case 3:
                        mod = peds[RND.Next(10, 13)];
                        break;
                    case 4:
                        mod = peds[RND.Next(13, 15)];
                        break;
                    case 5:
                        mod = peds[RND.Next(15, 18)];
                        break;
                    default:
                        mod = peds[RND.Next(18, 21)];
                        break;
                }
                mod.Request();
                missionScenarioPeds[2] = World.CreatePed(mod, World.GetNextPositionOnSidewalk(missionScenarioVehicles[1].Position.Around(10)));
                // The passenger sits in the front passenger seat and gets no task of its own, so
                // it rides with the driver's escort mission.
                missionScenarioPeds[2].SetIntoVehicle(missionScenarioVehicles[1], VehicleSeat.Passenger);
                missionScenarioPeds[2].Weapons.Give(WeaponHash.AssaultRifle, 100, false, true);
                missionScenarioPeds[2].Weapons.Give(WeaponHash.MicroSMG, 100, false, true);
                // Apart from accuracy and seat, the passenger gets the same loadout and combat
                // settings as the driver.
                missionScenarioPeds[2].Accuracy = GetTransportEscortAccuracy(true, targetVehiclePrice);
                missionScenarioPeds[2].Armor = 200;
                missionScenarioPeds[2].BlockPermanentEvents = true;
                Function.Call(Hash.SET_PED_COMBAT_ABILITY, missionScenarioPeds[2], RND.Next(1, 3));
                Function.Call(Hash.SET_PED_COMBAT_RANGE, missionScenarioPeds[2], 1);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[2], 46, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[2], 5, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[2], 13, true);
                Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, missionScenarioPeds[2], 0, 0);
            }
        }
    }
}
