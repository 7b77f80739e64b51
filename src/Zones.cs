/*
 * Builds one global, fixed list of map zones, each pairing a zone code string with a district
 * name. Each Zone constructor appends the new object to Zones.ZoneList, so the static fields of
 * Zones fill that list, in declaration order, the first time anything touches Zones. C# runs
 * static field initializers in textual order, so ZoneList must stay declared above the zone
 * fields; if it were moved below them, the first Zone constructor would dereference a null list.
 * Nothing checks for duplicates, so any later new Zone also lands in the list.
 */
using System.Collections.Generic;

/// <summary>
/// One map zone: the zone code the game reports for a position and the district it lies in.
/// </summary>
public class Zone
{
    /// <summary>
    /// The code exactly as passed in. It can differ from the name of the static field that holds
    /// the zone, as ZPORT, EASTV and ZQUAR show, so a search must use this value, not the field
    /// name.
    /// </summary>
    public string Name;
    /// <summary>
    /// A plain label with no separate list of districts behind it. Two zones share a district only
    /// when their strings match exactly, so a misspelt district silently becomes a new one.
    /// </summary>
    public string DistrictName;

    /// <summary>
    /// There is no validation: null or empty strings are stored as given and still registered.
    /// </summary>
    public Zone(string ZoneName, string ZoneDistrictName)
    {
        Name = ZoneName;
        DistrictName = ZoneDistrictName;
        // Registration happens inside the constructor, so the zone stays reachable through
        // ZoneList even if the caller drops its reference. Building a Zone outside Zones first
        // triggers Zones' static initializer, so the whole catalogue is added ahead of it.
        Zones.ZoneList.Add(this);
    }
}

/// <summary>
/// Static catalogue of the game's map zones, each passing its zone code and district name.
/// </summary>
public static class Zones
{
    /// <summary>
    /// Public, mutable and never cleared by this code. Reading it through Zones always runs the
    /// full initializer first, so a reader sees every catalogue entry, followed by any zones other
    /// code built later.
    /// </summary>
    public static List<Zone> ZoneList = new List<Zone>();

    /// <summary>
    /// Entries of one district sit next to each other, for example the first seven all carry
    /// Downtown. That order is only the declaration order, and nothing here depends on the
    /// grouping.
    /// </summary>
    public static Zone DOWNT = new Zone("DOWNT", "Downtown");
    public static Zone LEGSQU = new Zone("LEGSQU", "Downtown");
    public static Zone PBOX = new Zone("PBOX", "Downtown");
    public static Zone TEXTI = new Zone("TEXTI", "Downtown");
    public static Zone SKID = new Zone("SKID", "Downtown");
    public static Zone ALTA = new Zone("ALTA", "Downtown");
    public static Zone BURTON = new Zone("BURTON", "Downtown");
    public static Zone VINE = new Zone("VINE", "Vinewood");
    public static Zone DTVINE = new Zone("DTVINE", "Vinewood");
    public static Zone WVINE = new Zone("WVINE", "Vinewood");
    public static Zone RGLEN = new Zone("RGLEN", "Vinewood");
    public static Zone CHIL = new Zone("CHIL", "Vinewood");
    public static Zone HAWICK = new Zone("HAWICK", "Vinewood");
    public static Zone RICHM = new Zone("RICHM", "Vinewood");
    public static Zone ROCKF = new Zone("ROCKF", "Vinewood");
    public static Zone MORN = new Zone("MORN", "Vinewood");
    public static Zone GOLF = new Zone("GOLF", "Vinewood");
    public static Zone MOVIE = new Zone("MOVIE", "Vinewood");
    public static Zone BHAMCA = new Zone("BHAMCA", "Vinewood");
    public static Zone TONGVAH = new Zone("TONGVAH", "Vinewood");
    public static Zone DAVIS = new Zone("DAVIS", "SouthLosSantos");
    public static Zone STRAW = new Zone("STRAW", "SouthLosSantos");
    public static Zone CHAMH = new Zone("CHAMH", "SouthLosSantos");
    public static Zone RANCHO = new Zone("RANCHO", "SouthLosSantos");
    public static Zone STAD = new Zone("STAD", "SouthLosSantos");
    public static Zone ELYSIAN = new Zone("ELYSIAN", "PortOfSouthLosSantos");
    public static Zone TERMINA = new Zone("TERMINA", "PortOfSouthLosSantos");
    /// <summary>
    /// The field is ZPORT but the code is ZP_ORT with an underscore, so a lookup by the field's
    /// spelling would miss it.
    /// </summary>
    public static Zone ZPORT = new Zone("ZP_ORT", "PortOfSouthLosSantos");
    public static Zone BANNING = new Zone("BANNING", "PortOfSouthLosSantos");
    /// <summary>
    /// Same pattern as ZPORT: the code is EAST_V, not the field name EASTV.
    /// </summary>
    public static Zone EASTV = new Zone("EAST_V", "EastLosSantos");
    public static Zone MIRR = new Zone("MIRR", "EastLosSantos");
    public static Zone MURRI = new Zone("MURRI", "EastLosSantos");
    public static Zone LMESA = new Zone("LMESA", "EastLosSantos");
    public static Zone CYPRE = new Zone("CYPRE", "EastLosSantos");
    public static Zone EBURO = new Zone("EBURO", "EastLosSantos");
    public static Zone VESP = new Zone("VESP", "Vespucci");
    public static Zone VCANA = new Zone("VCANA", "Vespucci");
    public static Zone DELBE = new Zone("DELBE", "Vespucci");
    public static Zone DELPE = new Zone("DELPE", "Vespucci");
    public static Zone DELSOL = new Zone("DELSOL", "Vespucci");
    public static Zone BEACH = new Zone("BEACH", "Vespucci");
    public static Zone AIRP = new Zone("AIRP", "LosSantos");
    public static Zone KOREAT = new Zone("KOREAT", "LosSantos");
    public static Zone LOSPUER = new Zone("LOSPUER", "LosSantos");
    public static Zone PROL = new Zone("PROL", "LosSantos");
    public static Zone ISHEIST = new Zone("ISHEIST", "LosSantos");
    public static Zone OCEANA = new Zone("OCEANA", "LosSantos");
    public static Zone NOOSE = new Zone("NOOSE", "LosSantos");
    public static Zone PALHIGH = new Zone("PALHIGH", "LosSantos");
    public static Zone TATAMO = new Zone("TATAMO", "LosSantos");
    public static Zone LACT = new Zone("LACT", "LosSantos");
    public static Zone DESRT = new Zone("DESRT", "GrandSenoraDesert");
    public static Zone HARMO = new Zone("HARMO", "GrandSenoraDesert");
    public static Zone RTRAK = new Zone("RTRAK", "GrandSenoraDesert");
    public static Zone SANDY = new Zone("SANDY", "GrandSenoraDesert");
    public static Zone ALAMO = new Zone("ALAMO", "GrandSenoraDesert");
    public static Zone JAIL = new Zone("JAIL", "GrandSenoraDesert");
    public static Zone LDAM = new Zone("LDAM", "GrandSenoraDesert");
    public static Zone GREATC = new Zone("GREATC", "GrandSenoraDesert");
    public static Zone PALMPOW = new Zone("PALMPOW", "GrandSenoraDesert");
    public static Zone SANCHIA = new Zone("SANCHIA", "SanChianskiMountainRange");
    public static Zone MTGORDO = new Zone("MTGORDO", "SanChianskiMountainRange");
    public static Zone CALAFB = new Zone("CALAFB", "SanChianskiMountainRange");
    public static Zone PALETO = new Zone("PALETO", "BlaineCounty");
    public static Zone PALFOR = new Zone("PALFOR", "BlaineCounty");
    public static Zone PALCOV = new Zone("PALCOV", "BlaineCounty");
    public static Zone PROCOB = new Zone("PROCOB", "BlaineCounty");
    public static Zone GRAPES = new Zone("GRAPES", "BlaineCounty");
    public static Zone MTCHIL = new Zone("MTCHIL", "BlaineCounty");
    public static Zone CMSW = new Zone("CMSW", "BlaineCounty");
    public static Zone CCREAK = new Zone("CCREAK", "BlaineCounty");
    public static Zone GALFISH = new Zone("GALFISH", "BlaineCounty");
    public static Zone HUMLAB = new Zone("HUMLAB", "BlaineCounty");
    public static Zone ELGORL = new Zone("ELGORL", "BlaineCounty");
    public static Zone WINDF = new Zone("WINDF", "BlaineCounty");
    /// <summary>
    /// The code is ZQ_UAR, which differs from the field name ZQUAR by its underscore.
    /// </summary>
    public static Zone ZQUAR = new Zone("ZQ_UAR", "BlaineCounty");
    public static Zone BRADP = new Zone("BRADP", "BlaineCounty");
    public static Zone BRADT = new Zone("BRADT", "BlaineCounty");
    public static Zone NCHU = new Zone("NCHU", "BlaineCounty");
    public static Zone CHU = new Zone("CHU", "BlaineCounty");
    public static Zone LAGO = new Zone("LAGO", "BlaineCounty");
    public static Zone MTJOSE = new Zone("MTJOSE", "BlaineCounty");
    public static Zone TONGVAV = new Zone("TONGVAV", "BlaineCounty");
    public static Zone BANHAMC = new Zone("BANHAMC", "BlaineCounty");
    public static Zone SANAND = new Zone("SANAND", "BlaineCounty");
    public static Zone HORS = new Zone("HORS", "BlaineCounty");
    public static Zone SLAB = new Zone("SLAB", "BlaineCounty");
    public static Zone ARMYB = new Zone("ARMYB", "FortZancudo");
    /// <summary>
    /// The last catalogue entry. A zone added below it also joins ZoneList automatically, so no
    /// list update is needed elsewhere in this file.
    /// </summary>
    public static Zone ZANCUDO = new Zone("ZANCUDO", "FortZancudo");
}
