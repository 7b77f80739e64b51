/*
 * Builds a fixed catalogue of vehicle entries as public static Car fields. Each entry is made once
 * from a display name, a second identifying string, an integer price, a game Model, a
 * Location.ZoneLevel tier and two bool flags. The Model is supplied in one of three forms: a
 * VehicleHash enum member, a model-name string that the Model constructor hashes, or a raw integer
 * hash. Every field, including CarList, is set by the class's type initializer in declaration
 * order before any of them can be read. Other code reaches an entry through its field name, and no
 * code in this class adds to CarList or searches the entries.
 */
using System.Collections.Generic;
using GTA.Math;
using GTA;

/// <summary>
/// The class is static, so it can't be instantiated. Its fields are static and not readonly, so
/// assigning a new Car to one of them changes what every later reader sees for the rest of the
/// session. C# runs all the field initializers below as one type initializer, top to bottom, when
/// the class is first used. If any Car or Model constructor throws during that run, the runtime
/// raises TypeInitializationException, and every later access to Cars fails the same way for the
/// life of the process.
/// </summary>
public static class Cars
{
    /// <summary>
    /// This field sits above every Car field, and static initializers run in textual order. So the
    /// list already exists, empty, when the first Car constructor below runs, and any code reached
    /// during those constructions that adds to CarList finds a non-null list. If this line were
    /// moved below the entries, CarList would still be null while they were being built. It is a
    /// plain List with no locking, so concurrent writers would have to coordinate outside it.
    /// </summary>
    public static List<Car> CarList = new List<Car>();

    #region ExportGarage+ Vehicles

	/// <summary>
	/// Every entry follows the same argument order: display name, second string, price as an int,
	/// Model, zone tier, then two bools whose meaning belongs to the Car class. Adder reads as
	/// display name "Truffade Adder", second string "ADDER", price 362500, a model from the
	/// VehicleHash.Adder enum member, tier Rich, and both flags false. An enum-based Model is
	/// checked at compile time, so a member missing from the referenced library stops the build
	/// rather than failing in game.
	/// </summary>
	public static Car Adder = new Car("Truffade Adder", "ADDER", 362500, new Model(VehicleHash.Adder), Location.ZoneLevel.Rich, false, false);
	/// <summary>
	/// The tier is not worked out from the price. Akuma costs 35000 and is tagged Rich. Alpha on
	/// the next line costs 129000 and is Mid, and Asea costs 22000 and is Poor. Code that groups or
	/// filters by ZoneLevel therefore gets a mix of prices in each tier, and code that sorts by
	/// price can't infer the tier from it. Each entry uses exactly one of the three values Poor,
	/// Mid or Rich.
	/// </summary>
	public static Car Akuma = new Car("Dinka Akuma", "AKUMA", 35000, new Model(VehicleHash.Akuma), Location.ZoneLevel.Rich, false, false);
    public static Car Alpha = new Car("Albany Alpha", "ALPHA", 129000, new Model(VehicleHash.Alpha), Location.ZoneLevel.Mid, false, false);
    /// <summary>
    /// Asbo is the first entry with the sixth argument true and the last false. This pairing is
    /// common in the file. The reverse pairing, false then true, does not appear in any entry here,
    /// so a true last flag always comes with a true sixth flag.
    /// </summary>
    public static Car Asbo = new Car("Maxwell Asbo", "ASBO", 35500, new Model(VehicleHash.Asbo), Location.ZoneLevel.Poor, true, false);
    public static Car Asea = new Car("Declasse Asea", "ASEA", 22000, new Model(VehicleHash.Asea), Location.ZoneLevel.Poor, false, false);
    /// <summary>
    /// The Model here comes from the VehicleHash.Asterope enum member, not from the second string.
    /// The spelling "ASTROPE" in that string therefore has no effect on which model is loaded. In
    /// enum-based entries, the second string and the Model are independent values, and changing one
    /// does not change the other.
    /// </summary>
    public static Car Asterope = new Car("Karin Asterope", "ASTROPE", 32000, new Model(VehicleHash.Asterope), Location.ZoneLevel.Mid, false, false);
	public static Car ASTRON = new Car("Pfister Astron", "ASTRON", 125000, new Model(VehicleHash.Astron), Location.ZoneLevel.Mid, true, false);
	/// <summary>
	/// This Model is built from a name string. The Model constructor hashes the text, so the entry
	/// compiles whether or not the referenced library has a matching enum member. A misspelled name
	/// also compiles, and it yields a hash that matches no vehicle, which only shows up when the
	/// model is requested at run time. AUTARCH is also the first entry whose last flag is true.
	/// </summary>
	public static Car AUTARCH = new Car("Overflod Autarch", "AUTARCH", 310500, new Model("AUTARCH"), Location.ZoneLevel.Rich, true, true);
	public static Car Avarus = new Car("LCC Avarus", "AVARUS", 116000, new Model(VehicleHash.Avarus), Location.ZoneLevel.Mid, true, false);
    public static Car Bagger = new Car("WMC Bagger", "BAGGER", 47000, new Model(VehicleHash.Bagger), Location.ZoneLevel.Mid, false, false);
    public static Car Baller = new Car("Gallivanter Baller", "BALLER", 53000, new Model(VehicleHash.Baller), Location.ZoneLevel.Mid, false, false);
    /// <summary>
    /// Display names are free text that can contain spaces, parentheses and words such as "(2nd
    /// Gen)". They are not safe to use as identifiers, file names or dictionary keys without
    /// escaping. Baller and Baller2 are told apart by their second strings and fields, not just by
    /// this label.
    /// </summary>
    public static Car Baller2 = new Car("Gallivanter Baller (2nd Gen)", "BALLER2", 92850, new Model(VehicleHash.Baller2), Location.ZoneLevel.Mid, false, false);
	public static Car Baller3 = new Car("Gallivanter Baller LE", "BALLER3", 153700, new Model(VehicleHash.Baller3), Location.ZoneLevel.Rich, true, false);
	/// <summary>
	/// BALLER6 uses a name string while BALLER7, two lines down, uses VehicleHash.Baller7, so one
	/// family mixes both Model forms. Both forms end up as a Model. The choice changes only whether
	/// a wrong name is caught by the compiler (enum) or passes silently until run time (string).
	/// </summary>
	public static Car BALLER6 = new Car("Gallivanter Baller LE LWB", "BALLER6", 187000, new Model("BALLER6"), Location.ZoneLevel.Rich, true, true);
	public static Car BALLER7 = new Car("Gallivanter Baller ST", "BALLER7", 148200, new Model(VehicleHash.Baller7), Location.ZoneLevel.Rich, true, false);
    public static Car Banshee = new Car("Bravado Banshee", "BANSHEE", 146200, new Model(VehicleHash.Banshee), Location.ZoneLevel.Rich, false, false);
	public static Car Banshee2 = new Car("Bravado Banshee 900R", "BANSHEE2", 182700, new Model(VehicleHash.Banshee2), Location.ZoneLevel.Rich, true, false);
	public static Car Bati801 = new Car("Pegassi Bati 801", "BATI", 52000, new Model(VehicleHash.Bati), Location.ZoneLevel.Rich, false, false);
    /// <summary>
    /// A higher variant number does not mean a higher price. Bati8012 at 50000 is cheaper than
    /// Bati801 at 52000, and both are tagged Rich. Any ordering or upgrade logic built on these
    /// entries has to compare the price values directly rather than assume an order from names or
    /// field suffixes.
    /// </summary>
    public static Car Bati8012 = new Car("Pegassi Bati 801RR", "BATI2", 50000, new Model(VehicleHash.Bati2), Location.ZoneLevel.Rich, false, false);
	public static Car BF400 = new Car("Nagasaki BF400", "BF400", 58000, new Model(VehicleHash.BF400), Location.ZoneLevel.Mid, true, false);
	public static Car Bison = new Car("Bravado Bison", "BISON", 30000, new Model(VehicleHash.Bison), Location.ZoneLevel.Poor, false, false);
	public static Car BJXL = new Car("Karin BeeJay XL", "BJXL", 57680, new Model(VehicleHash.BJXL), Location.ZoneLevel.Mid, false, false);
	/// <summary>
	/// Blade is tagged Poor at 120000, more than several Mid entries above, such as Avarus at
	/// 116000. This is another case showing that ZoneLevel and price are set separately per entry,
	/// and changing one never adjusts the other.
	/// </summary>
	public static Car Blade = new Car("Vapid Blade", "BLADE", 120000, new Model(VehicleHash.Blade), Location.ZoneLevel.Poor, false, false);
    public static Car Blista = new Car("Dinka Blista", "BLISTA", 29500, new Model(VehicleHash.Blista), Location.ZoneLevel.Poor, false, false);
    public static Car BlistaCompact = new Car("Dinka Blista Compact", "BLISTA2", 32000, new Model(VehicleHash.Blista2), Location.ZoneLevel.Poor, false, false);
    public static Car BobcatXL = new Car("Vapid Bobcat XL", "BOBCATXL", 52000, new Model(VehicleHash.BobcatXL), Location.ZoneLevel.Poor, false, false);
	public static Car BRIOSO2 = new Car("Grotti Brioso 300", "BRIOSO2", 49600, new Model(VehicleHash.Brioso2), Location.ZoneLevel.Poor, true, false);
	public static Car BRUTUS = new Car("Declasse Brutus", "BRUTUS", 254600, new Model("BRUTUS"), Location.ZoneLevel.Rich, true, true);
	/// <summary>
	/// BUCCANEE2 and Buccaneer on the next line share the display name "Albany Buccaneer". They
	/// differ in second string ("BUCCANEE2" against "BUCCANEE"), price (168000 against 38846) and
	/// flags (true, true against false, false). The display name alone can't pick out one entry.
	/// BUCCANEE2 also shows that true, true is not limited to string-built Models, since this one
	/// uses an enum member.
	/// </summary>
	public static Car BUCCANEE2 = new Car("Albany Buccaneer", "BUCCANEE2", 168000, new Model(VehicleHash.Buccaneer2), Location.ZoneLevel.Poor, true, true);
    public static Car Buccaneer = new Car("Albany Buccaneer", "BUCCANEE", 38846, new Model(VehicleHash.Buccaneer), Location.ZoneLevel.Poor, false, false);
    public static Car Buffalo2 = new Car("Bravado Buffalo S", "BUFFALO02", 96000, new Model(VehicleHash.Buffalo2), Location.ZoneLevel.Mid, false, false);
	public static Car BUFFALO4 = new Car("Bravado Buffalo STX", "BUFFALO4", 142500, new Model(VehicleHash.Buffalo4), Location.ZoneLevel.Rich, true, false);
	public static Car Bullet = new Car("Vapid Bullet", "BULLET", 185000, new Model(VehicleHash.Bullet), Location.ZoneLevel.Rich, false, false);
	public static Car CALICO = new Car("Karin Calico GTF", "CALICO", 89000, new Model(VehicleHash.Calico), Location.ZoneLevel.Poor, true, false);
	public static Car Carbonizzare = new Car("Grotti Carbonizzare", "CARBONIZ", 135000, new Model(VehicleHash.Carbonizzare), Location.ZoneLevel.Mid, false, false);
    public static Car CarbonRS = new Car("Nagasaki Carbon RS", "CARBON", 82700, new Model(VehicleHash.CarbonRS), Location.ZoneLevel.Mid, false, false);
	public static Car CASCO = new Car("Lampadati Casco", "CASCO", 219000, new Model("CASCO"), Location.ZoneLevel.Rich, true, true);
    public static Car CavalcadeFXT = new Car("Albany Cavalcade FXT", "CAVCADE", 68000, new Model(VehicleHash.Cavalcade), Location.ZoneLevel.Poor, false, false);
	/// <summary>
	/// The field name cION matches neither string. Code refers to this entry as Cars.cION, its
	/// second string is "CHAMPION", and its Model is hashed from "CHAMPION". Renaming the field
	/// breaks every reference to it but leaves the stored data unchanged.
	/// </summary>
	public static Car cION = new Car("Dewbauchee Champion", "CHAMPION", 249850, new Model("CHAMPION"), Location.ZoneLevel.Rich, true, true);
	public static Car Cheburek = new Car("Rune Cheburek", "CHEBUREK", 48000, new Model(VehicleHash.Cheburek), Location.ZoneLevel.Poor, true, false);
	public static Car CHEETAH = new Car("Grotti Cheetah", "CHEETAH", 268000, new Model("CHEETAH"), Location.ZoneLevel.Rich, true, false);
	/// <summary>
	/// Cheetah2 costs 368300 yet is tagged Mid. Most other entries above 300000 in the first block,
	/// such as Adder at 362500 or EntityXF at 317000, are Rich. This is a worked case of a high
	/// price in a middle tier, so no price threshold reproduces the tags.
	/// </summary>
	public static Car Cheetah2 = new Car("Grotti Cheetah Classic", "CHEETAH2", 368300, new Model(VehicleHash.Cheetah2), Location.ZoneLevel.Mid, true, false);
	public static Car Chino = new Car("Vapid Chino", "CHINO", 90000, new Model(VehicleHash.Chino), Location.ZoneLevel.Poor, true, false);
	public static Car CINQUEMILA = new Car("Lampadati Cinquemila", "CINQUEMILA", 139520, new Model(VehicleHash.Cinquemila), Location.ZoneLevel.Rich, true, false);
	public static Car Cliffhanger = new Car("WMC Cliffhanger", "CLIFFHANGER", 82000, new Model(VehicleHash.Cliffhanger), Location.ZoneLevel.Mid, true, false);
	public static Car CLIQUE = new Car("Vapid Clique", "CLIQUE", 184700, new Model("CLIQUE"), Location.ZoneLevel.Rich, true, true);
	/// <summary>
	/// The Model comes from a raw signed 32-bit hash instead of an enum member or a name. The
	/// number is used exactly as written, so it must equal the game's hash for the intended model.
	/// A single wrong digit gives a valid Model that refers to nothing. The second string "CLUB"
	/// plays no part in building it.
	/// </summary>
	public static Car Club = new Car("BF Club", "CLUB", 48600, new Model(-2098954619), Location.ZoneLevel.Poor, true, false);
	/// <summary>
	/// COG552 and Cognoscenti55, three lines down, both display "Enus Cognoscenti 55". COGNOSC2 and
	/// Cognoscenti, directly below, both display "Enus Cognoscenti". Each pair is separated by its
	/// second string ("COG552" against "COG55", "COGNOSC2" against "COGNOSC"), its price and its
	/// flags. A menu showing only display names would list each label twice.
	/// </summary>
	public static Car COG552 = new Car("Enus Cognoscenti 55", "COG552", 196000, new Model("COG552"), Location.ZoneLevel.Rich, true, true);
	public static Car COGNOSC2 = new Car("Enus Cognoscenti", "COGNOSC2", 210000, new Model(VehicleHash.Cognoscenti2), Location.ZoneLevel.Rich, true, true);
	public static Car Cognoscenti = new Car("Enus Cognoscenti", "COGNOSC", 150870, new Model(VehicleHash.Cognoscenti), Location.ZoneLevel.Rich, false, false);
	public static Car Cognoscenti55 = new Car("Enus Cognoscenti 55", "COG55", 180210, new Model(VehicleHash.Cog55), Location.ZoneLevel.Rich, true, false);
	public static Car CognoscentiCabrio = new Car("Enus Cognoscenti Cabrio", "COGCABRI", 159800, new Model(VehicleHash.CogCabrio), Location.ZoneLevel.Rich, false, false);
	public static Car Comet = new Car("Pfister Comet", "COMET2", 165000, new Model(VehicleHash.Comet2), Location.ZoneLevel.Rich, false, false);
	public static Car Comet2 = new Car("Pfister Comet SR", "COMET5", 199000, new Model(VehicleHash.Comet5), Location.ZoneLevel.Rich, true, false);
	public static Car COMET3 = new Car("Pfister Comet Retro", "COMET3", 193000, new Model("COMET3"), Location.ZoneLevel.Rich, true, true);
	public static Car COMET6 = new Car("Pfister Comet S2", "COMET6", 148000, new Model(VehicleHash.Comet6), Location.ZoneLevel.Rich, true, false);
	public static Car COMET7 = new Car("Pfister Comet S2 Cabrio", "COMET7", 158900, new Model(VehicleHash.Comet7), Location.ZoneLevel.Rich, true, false);
	public static Car Coquette = new Car("Invetero Coquette", "COQUETTE", 158700, new Model(VehicleHash.Coquette), Location.ZoneLevel.Rich, false, false);
	public static Car CoquetteBlackFin = new Car("Invetero Coquette BlackFin", "COQUETTE3", 232580, new Model(VehicleHash.Coquette3), Location.ZoneLevel.Rich, true, false);
	public static Car CoquetteClassic = new Car("Invetero Coquette Classic", "COQUETTE2", 227300, new Model(VehicleHash.Coquette2), Location.ZoneLevel.Rich, true, false);
	/// <summary>
	/// CoquetteD10 and Cyclone on the next line carry the same price, 288300. Obey9F and Obey9F2
	/// likewise share 117300. Prices are not unique, so a sort by price alone leaves ties whose
	/// relative order depends on the sort used. CoquetteD10 also takes its Model from a raw integer
	/// hash.
	/// </summary>
	public static Car CoquetteD10 = new Car("Invetero Coquette D10", "COQUETTE4", 288300, new Model(-1728685474), Location.ZoneLevel.Rich, true, false);
	public static Car Cyclone = new Car("Coil Cyclone", "CYCLONE", 288300, new Model(VehicleHash.Cyclone), Location.ZoneLevel.Rich, true, false);
	public static Car CYPHER = new Car("Ubermacht Cypher", "CYPHER", 168000, new Model("CYPHER"), Location.ZoneLevel.Rich, true, true);
	public static Car Daemon = new Car("WMC Daemon", "DAEMON", 52000, new Model(VehicleHash.Daemon), Location.ZoneLevel.Mid, false, false);
	public static Car Defiler = new Car("Shitzu Defiler", "DEFILER", 123000, new Model(VehicleHash.Defiler), Location.ZoneLevel.Mid, true, false);
	public static Car DEITY = new Car("Enus Deity", "DEITY", 136800, new Model(VehicleHash.Deity), Location.ZoneLevel.Mid, true, false);
	public static Car Deviant = new Car("Schyster Deviant", "DEVIANT", 110000, new Model(VehicleHash.Deviant), Location.ZoneLevel.Poor, true, false);
	public static Car Diabolus = new Car("Principe Diabolus", "DIABLOUS", 93000, new Model(VehicleHash.Diablous), Location.ZoneLevel.Mid, true, false);
    public static Car Dilettante = new Car("Karin Dilettante", "DILETTAN", 33000, new Model(VehicleHash.Dilettante), Location.ZoneLevel.Poor, false, false);
	public static Car Dominator = new Car("Vapid Dominator", "DOMINATO", 85000, new Model(VehicleHash.Dominator), Location.ZoneLevel.Mid, false, false);
	public static Car Dominator3 = new Car("Vapid Dominator GTX", "DOMINATOR3", 170000, new Model(VehicleHash.Dominator3), Location.ZoneLevel.Rich, true, false);
	public static Car DOMINATOR7 = new Car("Vapid Dominator ASP", "DOMINATOR7", 136400, new Model("DOMINATOR7"), Location.ZoneLevel.Rich, true, true);
	public static Car DOMINATOR8 = new Car("Vapid Dominator GTT", "DOMINATOR8", 238150, new Model(VehicleHash.Dominator8), Location.ZoneLevel.Rich, true, false);
    public static Car DoubleT = new Car("Dinka Double T", "DOUBLE", 52000, new Model(VehicleHash.Double), Location.ZoneLevel.Rich, false, false);
	public static Car Dubsta = new Car("Benefactor Dubsta", "DUBSTA", 182400, new Model(VehicleHash.Dubsta), Location.ZoneLevel.Rich, true, false);
	public static Car Dukes = new Car("Imponte Dukes", "DUKES", 92000, new Model(VehicleHash.Dukes), Location.ZoneLevel.Poor, false, false);
	/// <summary>
	/// The second string "Dynasty" is in mixed case. Elsewhere there are lowercase ones such as
	/// "previon", "rocoto", "winky" and "zion3", though most are upper case. Nothing in this class
	/// normalizes case, so any code comparing these strings has to apply its own case rule, or
	/// entries like this one will not match an upper-case query.
	/// </summary>
	public static Car Dynasty = new Car("Weeny Dynasty", "Dynasty", 83800, new Model(VehicleHash.Dynasty), Location.ZoneLevel.Poor, true, false);
	public static Car ElegyRH8 = new Car("Annis Elegy RH8", "ELEGY2", 158000, new Model(VehicleHash.Elegy2), Location.ZoneLevel.Mid, true, false);
	public static Car Ellie = new Car("Vapid Ellie", "ELLIE", 279700, new Model(VehicleHash.Ellie), Location.ZoneLevel.Rich, true, false);
	public static Car EMERUS = new Car("Progen Emerus", "EMERUS", 286700, new Model("EMERUS"), Location.ZoneLevel.Rich, true, true);
	public static Car Emperor = new Car("Albany Emperor", "EMPEROR", 26998, new Model(VehicleHash.Emperor), Location.ZoneLevel.Poor, false, false);
	public static Car Enduro = new Car("Dinka Enduro", "ENDURO", 25800, new Model(VehicleHash.Enduro), Location.ZoneLevel.Mid, true, false);
	public static Car EntityXF = new Car("Overflod Entity XF", "ENTITYXF", 317000, new Model(VehicleHash.EntityXF), Location.ZoneLevel.Rich, true, false);
	public static Car EntityXXR = new Car("Overflod Entity XXR", "ENTITY2", 358900, new Model(VehicleHash.EntityXXR), Location.ZoneLevel.Rich, true, false);
	public static Car Esskey = new Car("Pegassi Esskey", "ESSKEY", 72000, new Model(VehicleHash.Esskey), Location.ZoneLevel.Mid, true, false);
	public static Car EUROS = new Car("Annis Euros", "EUROS", 159000, new Model("EUROS"), Location.ZoneLevel.Rich, true, true);
	public static Car Exemplar = new Car("Dewbauchee Exemplar", "EXEMPLAR", 70000, new Model(VehicleHash.Exemplar), Location.ZoneLevel.Mid, false, false);
	public static Car F620 = new Car("Ocelot F620", "F620", 87000, new Model(VehicleHash.F620), Location.ZoneLevel.Mid, true, false);
    public static Car Fagaloa = new Car("Vulcar Fagaloa", "FAGALOA", 55000, new Model(VehicleHash.Fagaloa), Location.ZoneLevel.Poor, true, false);
    public static Car Faggio = new Car("Pegassi Faggio", "FAGGIO", 13000, new Model(VehicleHash.Faggio2), Location.ZoneLevel.Mid, false, false);
	public static Car FaggioSport = new Car("Pegassi Faggio Sport", "FAGGION", 37500, new Model(VehicleHash.Faggio), Location.ZoneLevel.Mid, true, false);
	public static Car FCR1000 = new Car("Pegassi FCR 1000", "FCR", 91000, new Model(VehicleHash.FCR), Location.ZoneLevel.Mid, true, false);
	public static Car Felon = new Car("Lampadati Felon", "FELON", 73800, new Model(VehicleHash.Felon), Location.ZoneLevel.Mid, false, false);
	public static Car FelonGT = new Car("Lampavdati Felon GT", "FELON2", 91000, new Model(VehicleHash.Felon2), Location.ZoneLevel.Mid, false, false);
	public static Car Feltzer = new Car("Benefactor Feltzer", "FELTZER", 160000, new Model(VehicleHash.Feltzer2), Location.ZoneLevel.Rich, false, false);
	public static Car FELTZER3 = new Car("Benefactor Stirling GT", "FELTZER3", 223000, new Model("FELTZER3"), Location.ZoneLevel.Rich, true, true);
	public static Car FLASHGT = new Car("Vapid Flash GT", "FLASHGT", 218000, new Model("FLASHGT"), Location.ZoneLevel.Rich, true, true);
	public static Car FMJ = new Car("Vapid FMJ", "FMJ", 297000, new Model("FMJ"), Location.ZoneLevel.Rich, true, true);
    public static Car FQ2 = new Car("Fathom FQ 2", "FQ2", 55850, new Model(VehicleHash.FQ2), Location.ZoneLevel.Mid, false, false);
	public static Car FREECRAWLER = new Car("Canis Freecrawler", "FREECRAWLER", 168000, new Model("FREECRAWLER"), Location.ZoneLevel.Rich, true, true);
    public static Car Fugitive = new Car("Cheval Fugitive", "FUGITIVE", 32465, new Model(VehicleHash.Fugitive), Location.ZoneLevel.Mid, false, false);
	public static Car Furia = new Car("Grotti Furia", "FURIA", 319840, new Model(VehicleHash.Furia), Location.ZoneLevel.Rich, true, false);
	public static Car FuroreGT = new Car("Lampadati Furore GT", "FURORE", 169700, new Model(VehicleHash.Furoregt), Location.ZoneLevel.Mid, false, false);
	public static Car Fusilade = new Car("Schyster Fusilade", "FUSILADE", 56000, new Model(VehicleHash.Fusilade), Location.ZoneLevel.Mid, false, false);
    public static Car Futo = new Car("Karin Futo", "FUTO", 19687, new Model(VehicleHash.Futo), Location.ZoneLevel.Poor, false, false);
	public static Car FUTO2 = new Car("Karin Futo GTX", "FUTO2", 59500, new Model(VehicleHash.Futo2), Location.ZoneLevel.Poor, true, false);
	public static Car Gargoyle = new Car("WMC Gargoyle", "GARGOYLE", 68000, new Model(VehicleHash.Gargoyle), Location.ZoneLevel.Mid, true, false);
    public static Car Gauntlet = new Car("Bravado Gauntlet", "GAUNTLET", 82000, new Model(VehicleHash.Gauntlet), Location.ZoneLevel.Mid, false, false);
	public static Car GauntletClassic = new Car("Bravado Gauntlet Classic", "GAUNTLET3", 110000, new Model(VehicleHash.Gauntlet3), Location.ZoneLevel.Poor, true, false);
	public static Car GauntletHellfire = new Car("Bravado Gauntlet Hellfire", "GAUNTLET4", 185000, new Model(VehicleHash.Gauntlet4), Location.ZoneLevel.Rich, true, false);
	public static Car GB200 = new Car("Vapid GB200", "GB200", 213000, new Model("GB200"), Location.ZoneLevel.Rich, true, true);
	public static Car Glendale = new Car("Benefactor Glendale", "GLENDALE", 65000, new Model(VehicleHash.Glendale), Location.ZoneLevel.Poor, true, false);
	public static Car GP1 = new Car("Progen GP1", "GP1", 184600, new Model(VehicleHash.GP1), Location.ZoneLevel.Rich, true, false);
    public static Car Granger = new Car("Declasse Granger", "GRANGER", 35000, new Model(VehicleHash.Granger), Location.ZoneLevel.Mid, false, false);
	public static Car GRANGER2 = new Car("Declasse Granger 3600LX", "GRANGER2", 82500, new Model(VehicleHash.Granger2), Location.ZoneLevel.Mid, true, false);
    public static Car Gresley = new Car("Bravado Gresley", "GRESLEY", 39000, new Model(VehicleHash.Gresley), Location.ZoneLevel.Mid, false, false);
	public static Car GROWLER = new Car("Pfister Growler", "GROWLER", 149000, new Model(VehicleHash.Growler), Location.ZoneLevel.Rich, true, false);
	public static Car GT500 = new Car("Grotti GT500", "GT500", 215700, new Model(VehicleHash.GT500), Location.ZoneLevel.Rich, true, false);
	public static Car Habanero = new Car("Emperor Habanero", "HABANERO", 29000, new Model(VehicleHash.Habanero), Location.ZoneLevel.Poor, false, false);
	public static Car Hakuchou = new Car("Shitzu Hakuchou", "HAKUCHOU", 42200, new Model(VehicleHash.Hakuchou), Location.ZoneLevel.Mid, false, false);
	public static Car Hellion = new Car("Annis Hellion", "HELLION", 61600, new Model(VehicleHash.Hellion), Location.ZoneLevel.Mid, true, false);
	public static Car HERMES = new Car("Albany Hermes", "HERMES", 309400, new Model("HERMES"), Location.ZoneLevel.Rich, true, true);
	public static Car Hexer = new Car("LCC Hexer", "HEXER", 93000, new Model(VehicleHash.Hexer), Location.ZoneLevel.Mid, false, false);
	public static Car HOTKNIFE = new Car("Vapid Hotknife", "HOTKNIFE", 192400, new Model("HOTKNIFE"), Location.ZoneLevel.Rich, true, true);
    public static Car HuntleyS = new Car("Enus Huntley S", "HUNTLEY", 110380, new Model(VehicleHash.Huntley), Location.ZoneLevel.Mid, false, false);
	public static Car HUSTLER = new Car("Vapid Hustler", "HUSTLER", 184600, new Model("HUSTLER"), Location.ZoneLevel.Rich, true, true);
	public static Car IGNUS = new Car("Pegassi Ignus", "IGNUS", 245800, new Model("IGNUS"), Location.ZoneLevel.Rich, true, true);
	public static Car IMORGON = new Car("Overflod Imorgon", "IMORGON", 219000, new Model("IMORGON"), Location.ZoneLevel.Rich, true, true);
	public static Car Impaler = new Car("Declasse Impaler", "IMPALER", 98500, new Model(VehicleHash.Impaler), Location.ZoneLevel.Poor, true, false);
	public static Car Infernus = new Car("Pegassi Infernus", "INFERNUS", 173000, new Model(VehicleHash.Infernus), Location.ZoneLevel.Rich, false, false);
	public static Car Infernus2 = new Car("Pegassi Infernus Classic", "INFERNUS2", 238000, new Model(VehicleHash.Infernus2), Location.ZoneLevel.Rich, true, false);
    public static Car Ingot = new Car("Vulcar Ingot", "INGOT", 20000, new Model(VehicleHash.Ingot), Location.ZoneLevel.Mid, false, false);
	public static Car Innovation = new Car("LCC Innovation", "INNOVATION", 58250, new Model(VehicleHash.Innovation), Location.ZoneLevel.Mid, true, false);
    public static Car Intruder = new Car("Karin Intruder", "INTRUDER", 23900, new Model(VehicleHash.Intruder), Location.ZoneLevel.Mid, false, false);
    public static Car Issi = new Car("Weeny Issi", "ISSI2", 32000, new Model(VehicleHash.Issi2), Location.ZoneLevel.Mid, false, false);
	public static Car Issi2 = new Car("Weeny Issi Classic", "ISSI3", 69000, new Model(VehicleHash.Issi3), Location.ZoneLevel.Poor, true, false);
	public static Car ITALIGTB = new Car("Progen Itali GTB", "ITALIGTB", 254000, new Model("ITALIGTB"), Location.ZoneLevel.Rich, true, true);
	public static Car ItaliGTO = new Car("Progen Itali GTO", "ITALIGTO", 328000, new Model(VehicleHash.ItaliGTO), Location.ZoneLevel.Rich, true, false);
	public static Car ITALIRSX = new Car("Grotti Itali RSX", "ITALIRSX", 345700, new Model("ITALIRSX"), Location.ZoneLevel.Rich, true, true);
	public static Car Jackal = new Car("Ocelot Jackal", "JACKAL", 65300, new Model(VehicleHash.Jackal), Location.ZoneLevel.Mid, true, false);
	public static Car JB700 = new Car("Dewbauchee JB 700", "JB700", 226000, new Model("JB700"), Location.ZoneLevel.Rich, true, true);
	public static Car JB700W = new Car("Dewbauchee JB 700W", "JB7002", 207300, new Model(VehicleHash.JB7002), Location.ZoneLevel.Rich, true, false);
	public static Car Jester = new Car("Dinka Jester", "JESTER", 110700, new Model(VehicleHash.Jester), Location.ZoneLevel.Rich, false, false);
	public static Car Jester2 = new Car("Dinka Jester Classic", "JESTER3", 80850, new Model(VehicleHash.Jester3), Location.ZoneLevel.Mid, true, false);
	public static Car JESTER4 = new Car("Dinka Jester RR", "JESTER4", 167460, new Model("JESTER4"), Location.ZoneLevel.Rich, true, true);
	public static Car JUBILEE = new Car("Enus Jubilee", "JUBILEE", 114560, new Model(VehicleHash.Jubilee), Location.ZoneLevel.Rich, true, false);
	public static Car Jugular = new Car("Ocelot Jugular", "JUGULAR", 189600, new Model(VehicleHash.Jugular), Location.ZoneLevel.Rich, true, false);
	public static Car KAMACHO = new Car("Canis Kamacho", "KAMACHO", 218000, new Model("KAMACHO"), Location.ZoneLevel.Rich, true, true);
	public static Car Kanjo = new Car("Dinka Blista Kanjo", "KANJO", 38250, new Model(VehicleHash.Kanjo), Location.ZoneLevel.Poor, true, false);
	public static Car Karin190z = new Car("Karin 190z", "Z190", 169300, new Model(VehicleHash.Z190), Location.ZoneLevel.Mid, true, false);
	public static Car Khamelion = new Car("Hijak Khamelion", "KHAMEL", 119500, new Model(VehicleHash.Khamelion), Location.ZoneLevel.Mid, true, false);
	public static Car Komoda = new Car("Lampadati Komoda", "KOMODA", 197600, new Model(VehicleHash.Komoda), Location.ZoneLevel.Mid, true, false);
	/// <summary>
	/// Here the field name, the second string and the Model name are all lowercase "krieger". The
	/// field is referred to as Cars.krieger exactly. C# identifiers are case-sensitive, so
	/// Cars.Krieger would not compile.
	/// </summary>
	public static Car krieger = new Car("Benefactor Krieger", "krieger", 264000, new Model("krieger"), Location.ZoneLevel.Rich, true, true);
	public static Car Kuruma = new Car("Karin Kuruma", "KURUMA", 92995, new Model(VehicleHash.Kuruma), Location.ZoneLevel.Mid, true, false);
	/// <summary>
	/// KURUMA2 shares the display name "Karin Kuruma" with the Kuruma entry above. It differs in
	/// second string, price (184000 against 92995), tier (Rich against Mid) and last flag. The
	/// Kuruma entry builds its Model from an enum member, while this one hashes the string
	/// "KURUMA2".
	/// </summary>
	public static Car KURUMA2 = new Car("Karin Kuruma", "KURUMA2", 184000, new Model("KURUMA2"), Location.ZoneLevel.Rich, true, true);
	public static Car Landstalker = new Car("Dundreary Landstalker", "LANDSTAL", 58000, new Model(VehicleHash.Landstalker), Location.ZoneLevel.Poor, false, false);
    /// <summary>
    /// LandstalkerXL takes a raw integer hash for its Model, and its second string "LANDSTLKR2"
    /// follows neither the field name nor a VehicleHash member name. As with the other integer
    /// entries, the number must be the exact hash of the wanted model. Editing the second string
    /// leaves the Model untouched.
    /// </summary>
    public static Car LandstalkerXL = new Car("Dundreary Landstalker XL", "LANDSTLKR2", 76900, new Model(-838099166), Location.ZoneLevel.Mid, true, false);
    public static Car Lectro = new Car("Principe Lectro", "LECTRO", 58500, new Model(VehicleHash.Lectro), Location.ZoneLevel.Mid, true, false);
    public static Car LOCUST = new Car("Ocelot Locust", "LOCUST", 231000, new Model("LOCUST"), Location.ZoneLevel.Rich, true, true);
	public static Car Lynx = new Car("Ocelot Lynx", "LYNX", 178900, new Model(VehicleHash.Lynx), Location.ZoneLevel.Rich, true, false);
	public static Car MAMBA = new Car("Declasse Mamba", "MAMBA", 186000, new Model("MAMBA"), Location.ZoneLevel.Rich, true, true);
    public static Car Manana = new Car("Albany Manana", "MANANA", 26998, new Model(VehicleHash.Manana), Location.ZoneLevel.Poor, false, false);
    public static Car Manchez = new Car("Maibatsu Manchez", "MANCHEZ", 40000, new Model(VehicleHash.Manchez), Location.ZoneLevel.Mid, true, false);
	public static Car MANCHEZ2 = new Car("Maibatsu Manchez Scout", "MANCHEZ2", 50100, new Model(VehicleHash.Manchez2), Location.ZoneLevel.Mid, true, false);
	public static Car Massacro = new Car("Dewbauchee Massacro", "MASSACRO", 152300, new Model(VehicleHash.Massacro), Location.ZoneLevel.Rich, true, false);
	public static Car Mesa = new Car("Canis Mesa", "MESA", 38900, new Model(VehicleHash.Mesa), Location.ZoneLevel.Mid, false, false);
	public static Car Michelli = new Car("Lampada Michelli", "MICHELLI", 85000, new Model(VehicleHash.Michelli), Location.ZoneLevel.Poor, true, false);
    public static Car Minivan = new Car("Vapid Minivan", "MINIVAN", 30000, new Model(VehicleHash.Minivan), Location.ZoneLevel.Poor, false, false);
	public static Car Monroe = new Car("Pegassi Monroe", "MONROE", 237800, new Model(VehicleHash.Monroe), Location.ZoneLevel.Rich, false, false);
	public static Car Moonbeam = new Car("Declasse Moonbeam", "MOONBEAM", 81500, new Model(VehicleHash.Moonbeam), Location.ZoneLevel.Poor, true, false);
	public static Car NebulaTurbo = new Car("Vulcar Nebula Turbo", "NEBULA", 58200, new Model(VehicleHash.Nebula), Location.ZoneLevel.Poor, true, false);
	public static Car Nemesis = new Car("Principe Nemesis", "NEMESIS", 39000, new Model(VehicleHash.Nemesis), Location.ZoneLevel.Mid, false, false);
	public static Car Neo = new Car("Vysser Neo", "NEO", 328000, new Model(VehicleHash.Neo), Location.ZoneLevel.Rich, true, false);
	public static Car Neon = new Car("Pfister Neon", "NEON", 267700, new Model(VehicleHash.Neon), Location.ZoneLevel.Rich, true, false);
	public static Car Nero = new Car("Truffade Nero", "NERO", 387000, new Model(VehicleHash.Nero), Location.ZoneLevel.Rich, true, false);
    /// <summary>
    /// The second string "NITESHAD" and the name hashed for the Model, "NIGHTSHADE", are different
    /// texts. So in string-built entries the second string is not guaranteed to equal the model
    /// name. Code that needs the model should read the Model rather than rebuild it from the second
    /// string.
    /// </summary>
    public static Car NITESHAD = new Car("Imponte Nightshade", "NITESHAD", 217000, new Model("NIGHTSHADE"), Location.ZoneLevel.Rich, true, true);
    public static Car Novak = new Car("Lampadati Novak", "Novak", 122400, new Model(VehicleHash.Novak), Location.ZoneLevel.Mid, true, false);
	public static Car Obey8FDrafter = new Car("Obey 8F Drafter", "DRAFTER", 139000, new Model(VehicleHash.Drafter), Location.ZoneLevel.Mid, true, false);
	/// <summary>
	/// Obey9F and Obey9F2 on the next line differ only in display name, second string and enum
	/// member. Their price 117300, tier Mid and flags true, false are identical.
	/// </summary>
	public static Car Obey9F = new Car("Obey 9F", "NINEF", 117300, new Model(VehicleHash.Ninef), Location.ZoneLevel.Mid, true, false);
	public static Car Obey9F2 = new Car("Obey 9F Cabrio", "NINEF2", 117300, new Model(VehicleHash.Ninef2), Location.ZoneLevel.Mid, true, false);
	public static Car Oracle = new Car("Ubermacht Oracle", "ORACLE", 80000, new Model(VehicleHash.Oracle), Location.ZoneLevel.Mid, false, false);
	public static Car OracleXS = new Car("Ubermacht Oracle XS", "ORACLE2", 82000, new Model(VehicleHash.Oracle2), Location.ZoneLevel.Mid, false, false);
	public static Car Osiris = new Car("Pegassi Osiris", "OSIRIS", 319000, new Model(VehicleHash.Osiris), Location.ZoneLevel.Rich, true, false);
	public static Car OUTLAW = new Car("Nagasaki Outlaw", "OUTLAW", 158000, new Model("OUTLAW"), Location.ZoneLevel.Rich, true, true);
	public static Car Panto = new Car("Benefactor Panto", "PANTO", 23995, new Model(VehicleHash.Panto), Location.ZoneLevel.Mid, true, false);
	public static Car ParagonR = new Car("Enus Paragon R", "PARAGON", 168700, new Model(VehicleHash.Paragon), Location.ZoneLevel.Rich, true, false);
	public static Car Patriot = new Car("Mammoth Patriot", "PATRIOT", 69000, new Model(VehicleHash.Patriot), Location.ZoneLevel.Mid, false, false);
	public static Car PATRIOT3 = new Car("Mammoth Military Patriot", "PATRIOT3", 184650, new Model("PATRIOT3"), Location.ZoneLevel.Rich, true, true);
	public static Car PCJ600 = new Car("Shitzu PCJ-600", "PCJ", 39000, new Model(VehicleHash.PCJ), Location.ZoneLevel.Mid, false, false);
	public static Car Penumbra = new Car("Maibatsu Penumbra", "PENUMBRA", 38000, new Model(VehicleHash.Penumbra), Location.ZoneLevel.Mid, false, false);
	/// <summary>
	/// PenumbraFF uses a raw integer hash, while the Penumbra entry above uses
	/// VehicleHash.Penumbra. The two Models are therefore built by different routes even within one
	/// family. Its tier is Poor at 88000, whereas the 38000 Penumbra is Mid.
	/// </summary>
	public static Car PenumbraFF = new Car("Maibatsu Penumbra FF", "PENUMBRA2", 88000, new Model(-631322662), Location.ZoneLevel.Poor, true, false);
	public static Car Peyote = new Car("Vapid Peyote", "PEYOTE", 53000, new Model(VehicleHash.Peyote), Location.ZoneLevel.Poor, false, false);
	public static Car PFISTER811 = new Car("Pfister 811", "PFISTER811", 240000, new Model("PFISTER811"), Location.ZoneLevel.Rich, true, true);
	public static Car Phoenix = new Car("Imponte Phoenix", "PHOENIX", 71000, new Model(VehicleHash.Phoenix), Location.ZoneLevel.Poor, false, false);
	public static Car Picador = new Car("Cheval Picador", "PICADOR", 25000, new Model(VehicleHash.Picador), Location.ZoneLevel.Poor, false, false);
	public static Car Pigalle = new Car("Lampadati Pigalle", "PIGALLE", 71800, new Model(VehicleHash.Pigalle), Location.ZoneLevel.Poor, false, false);
	public static Car Prairie = new Car("Bollokan Prairie", "PRAIRIE", 49000, new Model(VehicleHash.Prairie), Location.ZoneLevel.Poor, false, false);
	public static Car Premier = new Car("Declasse Premier", "PREMIER", 25000, new Model(VehicleHash.Premier), Location.ZoneLevel.Mid, false, false);
	public static Car previon = new Car("Karin Previon", "previon", 47800, new Model(VehicleHash.Previon), Location.ZoneLevel.Poor, true, false);
	public static Car Primo = new Car("Albany Primo", "PRIMO", 29000, new Model(VehicleHash.Primo), Location.ZoneLevel.Poor, false, false);
	public static Car PROTOTIPO = new Car("Grotti X80 Proto", "PROTOTIPO", 369000, new Model("PROTOTIPO"), Location.ZoneLevel.Rich, true, true);
	public static Car Radius = new Car("Vapid Radius", "RADI", 42000, new Model(VehicleHash.Radi), Location.ZoneLevel.Mid, false, false);
	public static Car Raiden = new Car("Coil Raiden", "RAIDEN", 250000, new Model(VehicleHash.Raiden), Location.ZoneLevel.Mid, true, false);
    public static Car RapidGT = new Car("Dewbauchee Rapid GT", "RAPIDGT", 132000, new Model(VehicleHash.RapidGT), Location.ZoneLevel.Poor, false, false);
	public static Car RapidGT3 = new Car("Dewbauchee Rapid GT Classic", "RAPIDGT3", 193000, new Model(VehicleHash.RapidGT3), Location.ZoneLevel.Rich, true, false);
	public static Car Reaper = new Car("Pegassi Reaper", "REAPER", 387100, new Model(VehicleHash.Reaper), Location.ZoneLevel.Rich, true, false);
	public static Car ReblaGTS = new Car("Ubermacht Rebla GTS", "REBLA", 152200, new Model(VehicleHash.Rebla), Location.ZoneLevel.Rich, true, false);
	public static Car REEVER = new Car("Western Reever", "REEVER", 42750, new Model(VehicleHash.Reever), Location.ZoneLevel.Mid, true, false);
	public static Car REMUS = new Car("Annis Remus", "REMUS", 67800, new Model(VehicleHash.Remus), Location.ZoneLevel.Mid, true, false);
    public static Car Rhapsody = new Car("Declasse Rhapsody", "RHAPSODY", 24000, new Model(VehicleHash.Rhapsody), Location.ZoneLevel.Poor, false, false);
	public static Car Rocoto = new Car("Obey Rocoto", "rocoto", 85000, new Model(VehicleHash.Rocoto), Location.ZoneLevel.Mid, true, false);
	/// <summary>
	/// The second string is "ROOSEVELT" but the Model is hashed from "BTYPE". This entry is another
	/// case where the two strings differ. The field name and display name follow the first, and the
	/// loaded model follows the second.
	/// </summary>
	public static Car ROOSEVELT = new Car("Albany Roosevelt", "ROOSEVELT", 260000, new Model("BTYPE"), Location.ZoneLevel.Rich, true, true);
	public static Car RT3000 = new Car("Dinka RT3000", "RT3000", 101000, new Model(VehicleHash.RT3000), Location.ZoneLevel.Mid, true, false);
    public static Car Ruffian = new Car("Pegassi Ruffian", "RUFFIAN", 62000, new Model(VehicleHash.Ruffian), Location.ZoneLevel.Mid, false, false);
    public static Car Ruiner = new Car("Imponte Ruiner", "RUINER", 31000, new Model(VehicleHash.Ruiner), Location.ZoneLevel.Poor, false, false);
	public static Car SABREGT2 = new Car("Declasse Sabre Turbo", "SABREGT2", 135000, new Model("SABREGT2"), Location.ZoneLevel.Mid, true, true);
	/// <summary>
	/// SabreTurbo and SABREGT2 on the line above both display "Declasse Sabre Turbo". They are
	/// separated by second string ("SABREGT" against "SABREGT2"), price (80000 against 135000),
	/// tier (Poor against Mid) and flags. Their Models also come from different sources: an enum
	/// member here, a name string above.
	/// </summary>
	public static Car SabreTurbo = new Car("Declasse Sabre Turbo", "SABREGT", 80000, new Model(VehicleHash.SabreGT), Location.ZoneLevel.Poor, false, false);
	public static Car Sanchez = new Car("Maibatsu Sanchez", "SANCHEZ01", 29000, new Model(VehicleHash.Sanchez), Location.ZoneLevel.Mid, false, false);
	public static Car SC1 = new Car("Ubermacht SC1", "SC1", 329000, new Model(VehicleHash.SC1), Location.ZoneLevel.Rich, true, false);
	public static Car Schafter = new Car("Benefactor Schafter", "SCHAFTER", 75000, new Model(VehicleHash.Schafter2), Location.ZoneLevel.Mid, false, false);
	public static Car Schafter3 = new Car("Benefactor Schafter V12", "SCHAFTER3", 119000, new Model(VehicleHash.Schafter3), Location.ZoneLevel.Mid, true, false);
	public static Car Schafter4 = new Car("Benefactor Schafter LWB", "SCHAFTER4", 208000, new Model(VehicleHash.Schafter4), Location.ZoneLevel.Rich, true, false);
	/// <summary>
	/// SCHAFTER6 and Schafter4, one line up, share the display name "Benefactor Schafter LWB". They
	/// differ in second string, price (230000 against 208000), Model source and last flag, while
	/// both are tagged Rich.
	/// </summary>
	public static Car SCHAFTER6 = new Car("Benefactor Schafter LWB", "SCHAFTER6", 230000, new Model("SCHAFTER6"), Location.ZoneLevel.Rich, true, true);
	public static Car SchlagenGT = new Car("Benefactor Schlagen GT", "SCHLAGEN", 292300, new Model(VehicleHash.Schlagen), Location.ZoneLevel.Rich, true, false);
	public static Car Schwartzer = new Car("Benefactor Schwartzer", "SCHWARZE", 80000, new Model(VehicleHash.Schwarzer), Location.ZoneLevel.Mid, false, false);
	public static Car Seminole = new Car("Canis Seminole", "SEMINOLE", 35000, new Model(VehicleHash.Seminole), Location.ZoneLevel.Poor, false, false);
	/// <summary>
	/// Seminole2 is built from a raw integer hash, while its family entry above uses
	/// VehicleHash.Seminole. It carries tier Mid and price 89700, against Poor and 35000 for the
	/// older entry.
	/// </summary>
	public static Car Seminole2 = new Car("Canis Seminole Frontier", "SEMINOLE2", 89700, new Model(-1810806490), Location.ZoneLevel.Mid, true, false);
	public static Car Sentinel = new Car("Ubermacht Sentinel XS", "SENTINEL", 91000, new Model(VehicleHash.Sentinel), Location.ZoneLevel.Mid, false, false);
	public static Car Sentinel2 = new Car("Ubermacht Sentinel", "SENTINEL2", 95000, new Model(VehicleHash.Sentinel2), Location.ZoneLevel.Mid, false, false);
	public static Car Serrano = new Car("Benefactor Serrano", "SERRANO", 41000, new Model(VehicleHash.Serrano), Location.ZoneLevel.Mid, false, false);
	/// <summary>
	/// Seven70 builds its Model from a name string, yet its last flag is false. So a string-built
	/// Model does not imply true, true, and the flags are not derived from how the Model is
	/// supplied. CHEETAH, TURISMOR and many of the later entries follow the same true, false
	/// pattern with string Models.
	/// </summary>
	public static Car Seven70 = new Car("Dewbauchee Seven 70", "SEVEN70", 228800, new Model("SEVEN70"), Location.ZoneLevel.Rich, true, false);
	public static Car SHINOBI = new Car("Nagasaki Shinobi", "SHINOBI", 49000, new Model(VehicleHash.Shinobi), Location.ZoneLevel.Mid, true, false);
	public static Car Sovereign = new Car("WMC Sovereign", "SOVEREIGN", 38500, new Model(VehicleHash.Sovereign), Location.ZoneLevel.Mid, false, false);
	public static Car Specter = new Car("Dewbauchee Specter", "SPECTER", 231250, new Model(VehicleHash.Specter), Location.ZoneLevel.Rich, true, false);
	public static Car Stafford = new Car("Enus Stafford", "STAFFORD", 220680, new Model(VehicleHash.Stafford), Location.ZoneLevel.Rich, true, false);
	public static Car Stallion = new Car("Declasse Stallion", "STALION", 71000, new Model(VehicleHash.Stalion), Location.ZoneLevel.Poor, false, false);
	public static Car Stanier = new Car("Vapid Stanier", "STANIER", 25000, new Model(VehicleHash.Stanier), Location.ZoneLevel.Poor, false, false);
	public static Car Stinger = new Car("Grotti Stinger", "STINGER", 237000, new Model(VehicleHash.Stinger), Location.ZoneLevel.Rich, false, false);
	/// <summary>
	/// The second string is "STINGERG" but the hashed model name is "STINGERGT". The shorter string
	/// matches the field name, not the model. Searching for the model name text among the second
	/// strings would not find this entry.
	/// </summary>
	public static Car STINGERG = new Car("Grotti Stinger GT", "STINGERG", 234000, new Model("STINGERGT"), Location.ZoneLevel.Rich, true, true);
	public static Car Stratum = new Car("Zirconium Stratum", "STRATUM", 25000, new Model(VehicleHash.Stratum), Location.ZoneLevel.Poor, false, false);
	public static Car Stromberg = new Car("Ocelot Stromberg", "STROMBERG", 218700, new Model(VehicleHash.Stromberg), Location.ZoneLevel.Rich, true, false);
	public static Car Sugoi = new Car("Dinka Sugoi", "Sugoi", 127800, new Model(VehicleHash.Sugoi), Location.ZoneLevel.Mid, true, false);
    public static Car Sultan = new Car("Karin Sultan", "SULTAN", 62295, new Model(VehicleHash.Sultan), Location.ZoneLevel.Mid, false, false);
	public static Car SULTAN3 = new Car("Karin Sultan RS Classic", "SULTAN3", 71200, new Model(VehicleHash.Sultan3), Location.ZoneLevel.Mid, true, false);
	public static Car SultanClassic = new Car("Karin Sultan Classic", "SULTAN2", 69400, new Model(VehicleHash.Sultan2), Location.ZoneLevel.Poor, true, false);
	public static Car SuperDiamond = new Car("Enus Super Diamond", "SUPERD", 197280, new Model(VehicleHash.Superd), Location.ZoneLevel.Rich, false, false);
	public static Car Surano = new Car("Benefactor Surano", "SURANO", 99000, new Model(VehicleHash.Surano), Location.ZoneLevel.Mid, false, false);
	public static Car Surfer = new Car("Burgerfahrzeug Surfer", "SURFER", 42000, new Model(VehicleHash.Surfer), Location.ZoneLevel.Mid, false, false);
	public static Car Surge = new Car("Cheval Surge", "SURGE", 38000, new Model(VehicleHash.Surge), Location.ZoneLevel.Mid, false, false);
	public static Car Swinger = new Car("Ocelot Swinger", "Swinger", 214000, new Model("Swinger"), Location.ZoneLevel.Rich, true, true);
	public static Car T20 = new Car("Progen T20", "T20", 339000, new Model(VehicleHash.T20), Location.ZoneLevel.Rich, true, false);
	public static Car TAILGATER2 = new Car("Obey Tailgater S", "TAILGATER2", 91000, new Model(VehicleHash.Tailgater2), Location.ZoneLevel.Mid, true, false);
	public static Car Tampa = new Car("Declasse Tampa", "TAMPA", 120000, new Model(VehicleHash.Tampa), Location.ZoneLevel.Poor, true, false);
	public static Car Tempesta = new Car("Pegassi Tempesta", "TEMPESTA", 379300, new Model(VehicleHash.Tempesta), Location.ZoneLevel.Rich, true, false);
	public static Car TEZERACT = new Car("Pegassi Tezeract", "TEZERACT", 315000, new Model("TEZERACT"), Location.ZoneLevel.Rich, true, true);
	public static Car Thrax = new Car("Truffade Thrax", "THRAX", 369000, new Model(VehicleHash.Thrax), Location.ZoneLevel.Rich, true, false);
    public static Car Thrust = new Car("Dinka Thrust", "THRUST", 26000, new Model(VehicleHash.Thrust), Location.ZoneLevel.Mid, true, false);
	public static Car TOREADOR = new Car("Pegassi Toreador", "TOREADOR", 315700, new Model("TOREADOR"), Location.ZoneLevel.Rich, true, true);
	public static Car Torero = new Car("Pegassi Torero", "TORERO", 319000, new Model(VehicleHash.Torero), Location.ZoneLevel.Rich, true, false);
	public static Car Tornado = new Car("Declasse Tornado (New)", "TORNADO", 75000, new Model(VehicleHash.Tornado), Location.ZoneLevel.Poor, false, false);
	public static Car Tornado2 = new Car("Declasse Tornado Cabrio", "TORNADO2", 70000, new Model(VehicleHash.Tornado2), Location.ZoneLevel.Poor, false, false);
	public static Car Tornado3 = new Car("Declasse Tornado (Old)", "TORNADO3", 35000, new Model(VehicleHash.Tornado3), Location.ZoneLevel.Poor, false, false);
	public static Car Toros = new Car("Pegassi Toros", "TOROS", 168000, new Model(VehicleHash.Toros), Location.ZoneLevel.Mid, true, false);
	public static Car TROPOS = new Car("Lampadati Tropos Rallye", "TROPOS", 190000, new Model("TROPOS"), Location.ZoneLevel.Rich, true, true);
	public static Car Tulip = new Car("Declasse Tulip", "TULIP", 102200, new Model(VehicleHash.Tulip), Location.ZoneLevel.Poor, true, false);
	public static Car TurismoC = new Car("Grotti Turismo Classic", "TURISMO2", 372800, new Model(VehicleHash.Turismo2), Location.ZoneLevel.Rich, true, false);
	public static Car TURISMOR = new Car("Grotti Turismo R", "TURISMOR", 274000, new Model("TURISMOR"), Location.ZoneLevel.Rich, true, false);
	public static Car TYRANT = new Car("Overflod Tyrant", "TYRANT", 317000, new Model("TYRANT"), Location.ZoneLevel.Rich, true, true);
	public static Car Vacca = new Car("Pegassi Vacca", "VACCA", 183400, new Model(VehicleHash.Vacca), Location.ZoneLevel.Rich, false, false);
	public static Car Vader = new Car("Shitzu Vader", "VADER", 51000, new Model(VehicleHash.Vader), Location.ZoneLevel.Mid, false, false);
	public static Car Vamos = new Car("Declasse Vamos", "VAMOS", 108820, new Model(VehicleHash.Vamos), Location.ZoneLevel.Poor, true, false);
	public static Car VECTRE = new Car("Emperor Vectre", "VECTRE", 151850, new Model("VECTRE"), Location.ZoneLevel.Rich, true, true);
	/// <summary>
	/// The field and second string are "VERLIER", while the Model is hashed from "VERLIERER2". This
	/// is another case where the model name can't be recovered from the second string.
	/// </summary>
	public static Car VERLIER = new Car("Bravado Verlierer", "VERLIER", 265000, new Model("VERLIERER2"), Location.ZoneLevel.Rich, true, true);
    public static Car VERUS = new Car("Dinka Verus", "VERUS", 52700, new Model(VehicleHash.Verus), Location.ZoneLevel.Poor, true, false);
    public static Car Vigero = new Car("Declasse Vigero", "VIGERO", 81000, new Model(VehicleHash.Vigero), Location.ZoneLevel.Poor, false, false);
	public static Car Virgo = new Car("Albany Virgo", "VIRGO", 165000, new Model(VehicleHash.Virgo), Location.ZoneLevel.Poor, true, false);
	public static Car Viseris = new Car("Lampadati Viseris", "VISERIS", 268100, new Model(VehicleHash.Viseris), Location.ZoneLevel.Rich, true, false);
	public static Car VISIONE = new Car("Grotti Visione", "VISIONE", 333000, new Model("VISIONE"), Location.ZoneLevel.Rich, true, true);
	public static Car Voltic = new Car("Coil Voltic", "VOLTIC", 187000, new Model(VehicleHash.Voltic), Location.ZoneLevel.Rich, false, false);
	public static Car Voodoo = new Car("Declasse Voodoo", "VOODOO2", 29000, new Model(VehicleHash.Voodoo2), Location.ZoneLevel.Poor, false, false);
	public static Car VSTR = new Car("Albany V-STR", "VSTR", 168700, new Model(VehicleHash.VStr), Location.ZoneLevel.Rich, true, false);
	public static Car Warrener = new Car("Vulcar Warrener", "WARRENER", 58000, new Model(VehicleHash.Warrener), Location.ZoneLevel.Poor, false, false);
	public static Car WARRENER2 = new Car("Vulcar Warrener HKR", "WARRENER2", 62000, new Model(VehicleHash.Warrener2), Location.ZoneLevel.Poor, true, false);
	public static Car WEEVIL = new Car("BF Weevil", "WEEVIL", 71700, new Model(VehicleHash.Weevil), Location.ZoneLevel.Mid, true, false);
	/// <summary>
	/// WINDSOR pairs a VehicleHash enum member with true, true. COGNOSC2 and BUCCANEE2 do the same.
	/// So checking how an entry's Model was built is no substitute for reading its flags.
	/// </summary>
	public static Car WINDSOR = new Car("Enus Windsor", "WINDSOR", 298500, new Model(VehicleHash.Windsor), Location.ZoneLevel.Rich, true, true);
	public static Car WINKY = new Car("Vapid Winky", "winky", 62700, new Model(VehicleHash.Winky), Location.ZoneLevel.Poor, true, false);
	public static Car XA21 = new Car("Ocelot XA-21", "XA21", 318550, new Model(VehicleHash.XA21), Location.ZoneLevel.Rich, true, false);
	public static Car XLS = new Car("Benefactor XLS", "XLS", 192000, new Model(VehicleHash.XLS), Location.ZoneLevel.Rich, true, false);
	/// <summary>
	/// XLS2 is tagged Mid while carrying true, true, and it shares the display name "Benefactor
	/// XLS" with the Rich XLS entry above. A true last flag is therefore not confined to Rich
	/// entries. SABREGT2 (Mid) and BUCCANEE2 (Poor) are further examples.
	/// </summary>
	public static Car XLS2 = new Car("Benefactor XLS", "XLS2", 187000, new Model("XLS2"), Location.ZoneLevel.Mid, true, true);
	public static Car ZENO = new Car("Overflod Zeno", "ZENO", 228000, new Model("ZENO"), Location.ZoneLevel.Rich, true, true);
	public static Car ZENTORNO = new Car("Pegassi Zentorno", "ZENTORNO", 279600, new Model("ZENTORNO"), Location.ZoneLevel.Rich, true, true);
	public static Car Zion = new Car("Ubermacht Zion", "ZION", 70000, new Model(VehicleHash.Zion), Location.ZoneLevel.Mid, false, false);
	public static Car Zion2 = new Car("Ubermacht Zion Cabrio", "ZION2", 75000, new Model(VehicleHash.Zion2), Location.ZoneLevel.Mid, false, false);
	/// <summary>
	/// The display name "Zion Classic" has no make before it, unlike most entries. The second
	/// string "zion3" is lowercase. Code that splits display names into make and model on the first
	/// space would return "Zion" as the make here.
	/// </summary>
	public static Car ZionClassic = new Car("Zion Classic", "zion3", 48600, new Model(VehicleHash.Zion3), Location.ZoneLevel.Poor, true, false);
	public static Car ZombieBobber = new Car("WMC Zombie Bobber", "ZOMBIEA", 53000, new Model(VehicleHash.ZombieA), Location.ZoneLevel.Mid, true, false);
	public static Car ZombieChopper = new Car("WMC Zombie Chopper", "ZOMBIEB", 55000, new Model(VehicleHash.ZombieB), Location.ZoneLevel.Mid, true, false);
	public static Car Zorrusso = new Car("Pegassi Zorrusso", "ZORRUSSO", 352500, new Model(VehicleHash.Zorrusso), Location.ZoneLevel.Rich, true, false);
	public static Car ZR350 = new Car("Annis ZR350", "ZR350", 71250, new Model(VehicleHash.ZR350), Location.ZoneLevel.Mid, true, false);
	/// <summary>
	/// ZTYPE has the highest price in the file, 398800, and Faggio has the lowest, 13000. With
	/// fewer than 400 entries each below 400000, even the sum of every price stays under 160
	/// million, far inside the int range. Totals or averages over the whole catalogue can stay in
	/// int without overflow.
	/// </summary>
	public static Car ZTYPE = new Car("Truffade Z-Type", "ZTYPE", 398800, new Model("ZTYPE"), Location.ZoneLevel.Rich, true, true);

	/// <summary>
	/// From this blank-separated group on, entries are not sorted alphabetically, and nearly all
	/// build their Model from a name string. Their position affects only the order in which the
	/// type initializer constructs them. Within the class, nothing reads them by position.
	/// </summary>
	public static Car KANJOSJ = new Car("Dinka Kanjo SJ", "KANJOSJ", 58400, new Model("KANJOSJ"), Location.ZoneLevel.Mid, true, false);
	public static Car POSTLUDE = new Car("Dinka Postlude", "POSTLUDE", 62700, new Model("POSTLUDE"), Location.ZoneLevel.Poor, true, false);
	public static Car Greenwood = new Car("Bravado Greenwood", "Greenwood", 72450, new Model("Greenwood"), Location.ZoneLevel.Poor, true, false);
	public static Car RUINER4 = new Car("Imponte Ruiner ZZ-8", "RUINER4", 82900, new Model("RUINER4"), Location.ZoneLevel.Poor, true, false);
	public static Car VIGERO2 = new Car("Declasse Vigero ZX", "VIGERO2", 146560, new Model("VIGERO2"), Location.ZoneLevel.Rich, true, false);
	public static Car WEEVIL2 = new Car("BF Weevil 2", "WEEVIL2", 196420, new Model("WEEVIL2"), Location.ZoneLevel.Rich, true, true);
	/// <summary>
	/// The field, second string and model name are all lowercase "rhinehart", while the display
	/// name is capitalized. Case differs between the display text and the identifying strings, so
	/// comparisons between them need a case-insensitive rule or an exact copy of the stored text.
	/// </summary>
	public static Car rhinehart = new Car("Ubermacht Rhinehart", "rhinehart", 100000, new Model("rhinehart"), Location.ZoneLevel.Mid, true, false);
	public static Car CORSITA = new Car("Lampadati Corsita", "CORSITA", 176300, new Model("CORSITA"), Location.ZoneLevel.Rich, true, false);
	public static Car OMNISEGT = new Car("Obey Omnis e-GT", "OMNISEGT", 164900, new Model("OMNISEGT"), Location.ZoneLevel.Mid, true, false);
	public static Car SM722 = new Car("Benefactor SM722", "SM722", 234820, new Model("SM722"), Location.ZoneLevel.Rich, true, true);
	public static Car TENF = new Car("Obey 10F", "TENF", 231000, new Model("TENF"), Location.ZoneLevel.Mid, true, false);
	public static Car TORERO2 = new Car("Pegassi Torero XO", "TORERO2", 197210, new Model("TORERO2"), Location.ZoneLevel.Rich, true, false);
	public static Car POWERSURGE = new Car("Western Powersurge", "POWERSURGE", 63400, new Model("POWERSURGE"), Location.ZoneLevel.Mid, true, false);
	public static Car SURFER3 = new Car("BF Surfer 3", "SURFER3", 71300, new Model("SURFER3"), Location.ZoneLevel.Poor, true, false);
	public static Car JOURNEY2 = new Car("Zirconium Journey II", "JOURNEY2", 69200, new Model("JOURNEY2"), Location.ZoneLevel.Poor, true, false);
	public static Car BROADWAY = new Car("Classique Broadway", "BROADWAY", 220000, new Model("BROADWAY"), Location.ZoneLevel.Rich, true, true);
	public static Car EUDORA = new Car("Willard Eudora", "EUDORA", 83200, new Model("EUDORA"), Location.ZoneLevel.Poor, true, false);
	public static Car TAHOMA = new Car("Declasse Tahoma Coupe", "TAHOMA", 63700, new Model("TAHOMA"), Location.ZoneLevel.Poor, true, false);
	public static Car TULIP2 = new Car("Declasse Tulip M-100", "TULIP2", 99550, new Model("TULIP2"), Location.ZoneLevel.Poor, true, false);
    public static Car PANTHERE = new Car("Toundra Panthere", "PANTHERE", 163660, new Model("PANTHERE"), Location.ZoneLevel.Mid, true, false);
	public static Car ENTITY3 = new Car("Overflod Entity MT", "ENTITY3", 319300, new Model("ENTITY3"), Location.ZoneLevel.Rich, true, true);
	public static Car VIRTUE = new Car("Ocelot Virtue", "VIRTUE", 263540, new Model("VIRTUE"), Location.ZoneLevel.Rich, true, false);

    /// <summary>
    /// This group, like the one above, holds entries built from model-name strings. A misspelled
    /// model name here would only show up when the game fails to find that model at run time. Each
    /// name string should be checked against the game's model list whenever one is added or edited.
    /// </summary>
    public static Car BOOR = new Car("Karin Boor", "BOOR", 45200, new Model("BOOR"), Location.ZoneLevel.Poor, true, false);
    public static Car BUFFALO5 = new Car("Bravado Buffalo EVX", "BUFFALO5", 130500, new Model("BUFFALO5"), Location.ZoneLevel.Poor, true, false);
    public static Car GAUNTLET6 = new Car("Bravado Hotring Hellfire", "GAUNTLET6", 235400, new Model("GAUNTLET6"), Location.ZoneLevel.Rich, true, true);
    public static Car stingertt = new Car("Grotti Itali GTO Stinger TT", "stingertt", 326100, new Model("stingertt"), Location.ZoneLevel.Rich, true, false);
    public static Car COUREUR = new Car("Penaud La Coureuse", "COUREUR", 269400, new Model("COUREUR"), Location.ZoneLevel.Rich, true, true);
    public static Car l35 = new Car("Declasse Walton L35", "l35", 93500, new Model("l35"), Location.ZoneLevel.Mid, true, false);
    public static Car FR36 = new Car("Fathom FR36", "FR36", 126200, new Model("FR36"), Location.ZoneLevel.Mid, true, false);
    /// <summary>
    /// DRIFTFR36 shares the display name "Fathom FR36" with FR36 on the line above, and both are
    /// Mid. The only differences are the second string, the hashed model name and the price (231390
    /// against 126200).
    /// </summary>
    public static Car DRIFTFR36 = new Car("Fathom FR36", "DRIFTFR36", 231390, new Model("DRIFTFR36"), Location.ZoneLevel.Mid, true, false);
    public static Car DOMINATOR9 = new Car("Vapid Dominator GT", "DOMINATOR9", 215000, new Model("DOMINATOR9"), Location.ZoneLevel.Rich, true, false);
    /// <summary>
    /// The field name DRIFTYOSEM is shorter than its second string and model name "DRIFTYOSEMITE".
    /// Field names are not always the full model name, so code should read the strings rather than
    /// reuse field names as model names. The entry is tagged Poor at 253700, among the highest Poor
    /// prices in the file.
    /// </summary>
    public static Car DRIFTYOSEM = new Car("Declasse Yosemite Drift", "DRIFTYOSEMITE", 253700, new Model("DRIFTYOSEMITE"), Location.ZoneLevel.Poor, true, false);
    public static Car IMPALER6 = new Car("Declasse Impaler LX", "IMPALER6", 91300, new Model("IMPALER6"), Location.ZoneLevel.Poor, true, false);
    public static Car VIGERO3 = new Car("Declasse Vigero ZX Kabriolet", "VIGERO3", 194300, new Model("VIGERO3"), Location.ZoneLevel.Rich, true, false);
    public static Car ALEUTIAN = new Car("Vapid Aleutian", "ALEUTIAN", 100000, new Model("ALEUTIAN"), Location.ZoneLevel.Mid, true, false);
    public static Car CAVALCADE3 = new Car("Albany Cavalcade XL", "CAVALCADE3", 162100, new Model("CAVALCADE3"), Location.ZoneLevel.Mid, true, false);
    public static Car DORADO = new Car("Bravado Dorado", "DORADO", 87300, new Model("DORADO"), Location.ZoneLevel.Poor, true, false);
    public static Car VIVANITE = new Car("Karin Vivanite", "VIVANITE", 103900, new Model("VIVANITE"), Location.ZoneLevel.Mid, true, false);
    public static Car ASTEROPE2 = new Car("Karin Asterope GZ", "ASTEROPE2", 88200, new Model("ASTEROPE2"), Location.ZoneLevel.Mid, true, false);
    public static Car IMPALER5 = new Car("Declasse Impaler SZ", "IMPALER5", 79300, new Model("IMPALER5"), Location.ZoneLevel.Poor, true, false);
    /// <summary>
    /// DRIFTEUROS repeats the display name "Annis Euros" of the EUROS entry. The same sharing holds
    /// for DRIFTFUTO with FUTO2, DRIFTJESTER with JESTER4, DRIFTREMUS with REMUS, and DRIFTZR350
    /// with ZR350. In each pair the second string and price differ, so these are separate entries
    /// that a display-name lookup would not tell apart.
    /// </summary>
    public static Car DRIFTEUROS = new Car("Annis Euros", "DRIFTEUROS", 230300, new Model("DRIFTEUROS"), Location.ZoneLevel.Rich, true, false);
    public static Car DRIFTFUTO = new Car("Karin Futo GTX", "DRIFTFUTO", 160000, new Model("DRIFTFUTO"), Location.ZoneLevel.Poor, true, false);
    public static Car DRIFTJESTER = new Car("Dinka Jester RR", "DRIFTJESTER", 247100, new Model("DRIFTJESTER"), Location.ZoneLevel.Rich, true, false);
    public static Car DRIFTREMUS = new Car("Annis Remus", "DRIFTREMUS", 148300, new Model("DRIFTREMUS"), Location.ZoneLevel.Mid, true, false);
    public static Car DRIFTTAMPA = new Car("Declasse Tampa Drift", "DRIFTTAMPA", 210450, new Model("DRIFTTAMPA"), Location.ZoneLevel.Rich, true, true);
    public static Car DRIFTZR350 = new Car("Annis ZR350", "DRIFTZR350", 173000, new Model("DRIFTZR350"), Location.ZoneLevel.Poor, true, false);
    public static Car TURISMO3 = new Car("Grotti Turismo Omaggio", "TURISMO3", 341300, new Model("TURISMO3"), Location.ZoneLevel.Rich, true, false);
    public static Car eurosX32 = new Car("Annis Euros X32", "eurosX32", 129850, new Model("eurosX32"), Location.ZoneLevel.Mid, true, false);
    public static Car COQUETTE5 = new Car("Invetero Coquette D1", "COQUETTE5", 348000, new Model("COQUETTE5"), Location.ZoneLevel.Rich, true, false);
    public static Car DRIFTNEBULA = new Car("Vulcar Nebula Turbo Drift", "DRIFTNEBULA", 168500, new Model("DRIFTNEBULA"), Location.ZoneLevel.Mid, true, false);
    public static Car DOMINATOR10 = new Car("Vapid Dominator FX", "DOMINATOR10", 149300, new Model("DOMINATOR10"), Location.ZoneLevel.Mid, true, false);
    public static Car CASTIGATOR = new Car("Canis Castigator", "CASTIGATOR", 189460, new Model("CASTIGATOR"), Location.ZoneLevel.Mid, true, false);
    public static Car DRIFTVORSCH = new Car("Benefactor Vorschlaghammer Drift", "DRIFTVORSCHLAG", 195800, new Model("DRIFTVORSCHLAG"), Location.ZoneLevel.Mid, true, false);
    public static Car VORSCHLAG = new Car("Benefactor Vorschlaghammer", "VORSCHLAGHAMMER", 168750, new Model("VORSCHLAGHAMMER"), Location.ZoneLevel.Mid, true, false);
    public static Car ENVISAGE = new Car("Bollokan Envisage", "ENVISAGE", 248460, new Model("ENVISAGE"), Location.ZoneLevel.Rich, true, true);
    public static Car PARAGON3 = new Car("Enus Paragon S", "PARAGON3", 228400, new Model("PARAGON3"), Location.ZoneLevel.Rich, true, false);
    public static Car DRIFTCYPHER = new Car("Ubermacht Cypher Drift", "DRIFTCYPHER", 218900, new Model("DRIFTCYPHER"), Location.ZoneLevel.Rich, true, false);
    public static Car NIOBE = new Car("Ubermacht Niobe", "NIOBE", 284900, new Model("NIOBE"), Location.ZoneLevel.Rich, true, false);
    public static Car PIPISTRELLO = new Car("Overflod Pipistrello", "PIPISTRELLO", 384650, new Model("PIPISTRELLO"), Location.ZoneLevel.Rich, true, true);
    /// <summary>
    /// The field is YOSEMITE4, but both the second string and the hashed model name are
    /// "YOSEMITE1500". The field name is only the C# handle, and the stored strings carry a
    /// different label.
    /// </summary>
    public static Car YOSEMITE4 = new Car("Declasse Yosemite 1500", "YOSEMITE1500", 85940, new Model("YOSEMITE1500"), Location.ZoneLevel.Poor, true, false);
    public static Car DRIFTJSTR3 = new Car("Dinka Jester Classic Drift", "DRIFTJESTER3", 168450, new Model("DRIFTJESTER3"), Location.ZoneLevel.Rich, true, false);
    public static Car URANUS = new Car("Vapid Uranus LozSpeed", "URANUS", 137900, new Model("URANUS"), Location.ZoneLevel.Mid, true, false);
    public static Car chavosv6 = new Car("Dinka Chavos V6", "chavosv6", 160480, new Model("chavosv6"), Location.ZoneLevel.Mid, true, false);
    public static Car JESTER5 = new Car("Dinka LSCM Jester RR", "JESTER5", 310800, new Model("JESTER5"), Location.ZoneLevel.Rich, true, true);
    public static Car coquette6 = new Car("Invetero Coquette D5", "coquette6", 189456, new Model("coquette6"), Location.ZoneLevel.Rich, true, false);
    public static Car DRIFTFUTO2 = new Car("Karin Futo Drift", "DRIFTFUTO2", 149760, new Model("DRIFTFUTO2"), Location.ZoneLevel.Mid, true, false);
    public static Car FIREBOLT = new Car("Vapid Firebolt ASP", "FIREBOLT", 146800, new Model("FIREBOLT"), Location.ZoneLevel.Mid, true, false);
    public static Car CHEETAH3 = new Car("Grotti LSCM Cheetah Classic", "CHEETAH3", 328456, new Model("CHEETAH3"), Location.ZoneLevel.Rich, true, false);
    public static Car DRIFTGAUNT4 = new Car("Bravado Gauntlet Hellfire Drift", "DRIFTGAUNTLET4", 268450, new Model("DRIFTGAUNTLET4"), Location.ZoneLevel.Rich, true, true);
    public static Car TAMPA4 = new Car("Declasse Tampa GT", "TAMPA4", 115760, new Model("TAMPA4"), Location.ZoneLevel.Poor, true, false);
    public static Car DRIFTDOM10 = new Car("Vapid Dominator FX Drift", "DRIFTDOMINATOR10", 150800, new Model("DRIFTDOMINATOR10"), Location.ZoneLevel.Mid, true, false);
    public static Car woodlander = new Car("Karin Woodlander", "woodlander", 98400, new Model("woodlander"), Location.ZoneLevel.Poor, true, false);
    public static Car DRIFTHARDY = new Car("Annis Hardy Drift", "DRIFTHARDY", 100800, new Model("DRIFTHARDY"), Location.ZoneLevel.Poor, true, false);
    public static Car HARDY = new Car("Annis Hardy Way", "HARDY", 92000, new Model("HARDY"), Location.ZoneLevel.Poor, true, false);
    public static Car minimus = new Car("Annis Minimus", "minimus", 130840, new Model("minimus"), Location.ZoneLevel.Mid, true, false);
    public static Car RAPIDGT4 = new Car("Dewbauchee Rapid GT X", "RAPIDGT4", 204800, new Model("RAPIDGT4"), Location.ZoneLevel.Rich, true, false);
    public static Car SENTINEL5 = new Car("Ubermacht Sentinel GTS", "SENTINEL5", 198450, new Model("SENTINEL5"), Location.ZoneLevel.Rich, true, false);
    public static Car SUZUME = new Car("Overflod Suzume", "SUZUME", 287456, new Model("SUZUME"), Location.ZoneLevel.Rich, true, true);
    /// <summary>
    /// L352 and l35, further up, are distinct fields: C# tells L352 from l35 by case as well as by
    /// the extra digit. Their second strings "L352" and "l35" also differ in case, so a
    /// case-folding comparison still keeps them apart only because of the digit.
    /// </summary>
    public static Car L352 = new Car("Declasse Fabryczny Walton L35", "L352", 89600, new Model("L352"), Location.ZoneLevel.Poor, true, false);
    public static Car GT750 = new Car("Grotti GT750", "GT750", 186800, new Model("GT750"), Location.ZoneLevel.Rich, true, false);
    public static Car ITALI2 = new Car("Grotti Itali Classic", "ITALI2", 179400, new Model("ITALI2"), Location.ZoneLevel.Rich, true, false);
    public static Car ASTRALE = new Car("Pfister Astrale", "ASTRALE", 168700, new Model("ASTRALE"), Location.ZoneLevel.Mid, true, false);
    public static Car DRIFTDOM9 = new Car("Vapid Dominator GT Drift", "DRIFTDOMINATOR9", 248460, new Model("DRIFTDOMINATOR9"), Location.ZoneLevel.Rich, true, false);
    public static Car DRIFTRT3 = new Car("Dinka RT3000 Drift", "DRIFTRT3000", 181500, new Model("DRIFTRT3000"), Location.ZoneLevel.Rich, true, false);
    public static Car XTREME = new Car("Pfister X-treme", "XTREME", 315800, new Model("XTREME"), Location.ZoneLevel.Rich, true, true);
    public static Car LUIVA = new Car("Progen Luiva", "LUIVA", 328450, new Model("LUIVA"), Location.ZoneLevel.Rich, true, true);

    /// <summary>
    /// The lowercase fmj2 stands alone after a blank line and is a separate entry from FMJ, whose
    /// second string is "FMJ". Like every field in the class, it is built during the type
    /// initializer after all the entries above it.
    /// </summary>
    public static Car fmj2 = new Car("Vapid FMJ MK V", "fmj2", 279450, new Model("fmj2"), Location.ZoneLevel.Rich, true, true);

    #endregion ExportGarage+ Vehicles
}
