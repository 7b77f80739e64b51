/*
 * Builds a fixed table of Location entries, one public static field per entry, laid out in blocks
 * by the ScenarioType passed last to each constructor: Protect, Drive, Parking, a second Drive
 * block, Race, Transport and PoliceParking. The class holds data only and no methods. The whole
 * table is created by static field initialisers when the type is first initialised, before any of
 * its fields can be read. Each constructor call takes three float values, a fourth number, a
 * ZoneLevel and a ScenarioType. By the comment on LocationList, every instance lands in that list,
 * so the list ends up holding all the entries below in written order.
 */
using System.Collections.Generic;

/// <summary>
/// Being a static class, Locations cannot be instantiated, and all of its state lives in static
/// fields. None of the Location fields is readonly, so any code can assign a different Location to
/// one of them. That replaces only the field's value and leaves in place the entry added to
/// LocationList during initialisation, so the field and the list can then disagree.
/// </summary>
public static class Locations
{

    /// <summary>
    /// Every Location adds itself here in its constructor, so the field initialisers below fill
    /// it in declaration order.
    /// </summary>
    public static List<Location> LocationList = new List<Location>();

    /// <summary>
    /// C# runs static field initialisers in textual order, so LocationList above is already
    /// constructed when this first constructor runs. Declaring LocationList below any Location
    /// field would leave it null at the moment those constructors add to it. The Protect block runs
    /// from here through L6oc0, 73 entries in all, and every one of them is given ZoneLevel.Rich
    /// and a whole-number fourth argument.
    /// </summary>
    public static Location Loc0 = new Location(-888.176f, 366.7183f, 84.53767f, 4, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    /// <summary>
    /// Field names play no part in ordering, because LocationList follows written order. Loc0 takes
    /// position 0 and Loc2 position 1, even though its name ends in 2, and every later field
    /// follows one place further on.
    /// </summary>
    public static Location Loc2 = new Location(-868.7513f, 318.3908f, 83.86829f, 184, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc3 = new Location(-1014.133f, 359.6046f, 70.57538f, 159, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc4 = new Location(-1061.497f, 304.4903f, 65.4789f, 351, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc5 = new Location(-1118.246f, 297.8114f, 65.49467f, 79, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc6 = new Location(-1098.328f, 359.4093f, 68.38362f, 357, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc8 = new Location(-1203.976f, 272.102f, 69.37189f, 248, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc9 = new Location(-1528.667f, 87.42235f, 56.53726f, 328, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc10 = new Location(-1523.011f, 96.15462f, 56.52094f, 167, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc11 = new Location(-1554.433f, 22.19586f, 58.49494f, 355, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc12 = new Location(-1991.086f, 294.4617f, 91.69547f, 199, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc13 = new Location(-1888.12f, 624.5355f, 129.903f, 139, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc14 = new Location(-343.9493f, 633.9506f, 172.1751f, 51, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc15 = new Location(215.8403f, 757.8699f, 204.525f, 56, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc16 = new Location(-55.91176f, 343.5099f, 112.0104f, 157, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc17 = new Location(-1795.228f, 396.6878f, 112.7188f, 92, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc18 = new Location(-1792.154f, 459.4072f, 128.195f, 103, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc19 = new Location(-1806.99f, 455.9568f, 128.1539f, 66, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc20 = new Location(-128.5119f, 1002.549f, 235.6214f, 200, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc21 = new Location(-162.4006f, 929.0989f, 235.5598f, 230, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc22 = new Location(-137.5499f, 904.9904f, 235.6757f, 242, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc23 = new Location(-105.8185f, 826.8028f, 235.6467f, 9, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    /// <summary>
    /// Loc24 and Loc25 differ by less than one unit in each of the first three values, but their
    /// fourth values are 359 and 177. The Protect block therefore holds two entries at practically
    /// one spot, set apart mainly by that fourth number.
    /// </summary>
    public static Location Loc24 = new Location(1369.469f, 1149.03f, 113.6843f, 359, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc25 = new Location(1368.803f, 1148.115f, 113.67f, 177, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc26 = new Location(1410.61f, 1118.569f, 114.7296f, 87, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc27 = new Location(-3019.772f, 739.1186f, 27.40742f, 107, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc28 = new Location(-1613.13f, -376.7386f, 43.29169f, 211, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc29 = new Location(-1045.021f, 220.7268f, 63.66579f, 166, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc30 = new Location(-991.1572f, 144.813f, 60.53202f, 262, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc31 = new Location(-959.4531f, 111.3106f, 56.36617f, 305, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc32 = new Location(-919.1799f, 111.6203f, 55.18595f, 85, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc33 = new Location(-933.9604f, 212.4514f, 67.35056f, 168, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc34 = new Location(-912.994f, 191.5618f, 69.33763f, 250, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc35 = new Location(-2586.8f, 1930.823f, 167.1731f, 268, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc36 = new Location(-2778.886f, 1427.673f, 100.8868f, 326, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc37 = new Location(-1890.974f, 2046.17f, 140.7791f, 246, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc52 = new Location(-585.9175f, 527.3487f, 106.9549f, 37, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc59 = new Location(-738.2418f, 445.4315f, 106.0694f, 21, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    /// <summary>
    /// This Loc74 is a Protect entry, while a Parking entry further down is named Laoc74. The names
    /// differ, so both compile, but the two are easy to confuse when editing.
    /// </summary>
    public static Location Loc74 = new Location(-1100.326f, 555.8447f, 102.0412f, 103, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc79 = new Location(-1179.568f, 455.8733f, 86.00127f, 262, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc023 = new Location(1246.938f, -3295.057f, 5.687766f, 264, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc230 = new Location(1245.597f, -3149.117f, 5.516962f, 237, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc2340 = new Location(1216.163f, -2969.738f, 5.757088f, 174, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc23230 = new Location(938.7474f, -2920.058f, 5.785347f, 113, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc4230 = new Location(484.6046f, -3159.268f, 5.973789f, 325, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc40 = new Location(475.0666f, -3338.71f, 5.956416f, 279, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc80 = new Location(143.0049f, -3188.23f, 5.770128f, 207, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc60 = new Location(273.2557f, -3052.346f, 5.853298f, 30, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo5c0 = new Location(-440.2333f, -2280.905f, 7.521263f, 241, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo8c0 = new Location(-925.8251f, -3024.653f, 13.85569f, 89, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo7c0 = new Location(-1478.964f, -3288.857f, 13.85635f, 125, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo9c0 = new Location(497.2848f, -1333.599f, 29.25292f, 34, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo3c0 = new Location(-1852.919f, -620.557f, 11.05291f, 48, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo5cy0 = new Location(-1882.986f, -307.6684f, 49.12707f, 61, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Locg40 = new Location(-1986.788f, 604.6342f, 117.9419f, 252, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lg4oc0 = new Location(-1950.736f, 460.9486f, 101.6207f, 101, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo454545ggc0 = new Location(-2001.295f, 368.4964f, 94.42358f, 183, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L45goc0 = new Location(-1938.625f, 360.7727f, 93.48753f, 164, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L56uoc0 = new Location(-1922.344f, 281.8805f, 88.96056f, 125, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L56uc0 = new Location(-1877.941f, 202.3012f, 84.21822f, 215, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L5g4oc0 = new Location(-1887.358f, 122.4933f, 81.5376f, 344, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L5u4goc0 = new Location(-1750.554f, 365.9937f, 89.60854f, 121, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L70 = new Location(-1665.456f, 391.2967f, 89.13087f, 32, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location fasdasda = new Location(-1549.166f, 427.9557f, 109.326f, 280, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L5g44oc0 = new Location(-1487.914f, 526.7452f, 118.1426f, 213, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Loc320 = new Location(-1344.737f, 611.3454f, 133.7278f, 99, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo5u6c0 = new Location(-1059.222f, 734.9853f, 165.3678f, 359, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo3gggc0 = new Location(-1028.753f, 694.4732f, 161.1165f, 341, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L45g4oc0 = new Location(-918.6758f, 807.6932f, 184.2303f, 189, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo6u5c0 = new Location(1111.08f, 49.50047f, 80.62984f, 274, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location L5oc0 = new Location(950.4962f, -122.4174f, 74.21893f, 222, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    public static Location Lo6c0 = new Location(549.5522f, -209.1444f, 53.69478f, 142, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);
    /// <summary>
    /// L6oc0 is the last Protect entry. Inserting a field anywhere above the final line shifts the
    /// LocationList position of every entry written after it, because list position comes only from
    /// field order.
    /// </summary>
    public static Location L6oc0 = new Location(-815.8808f, -2912.277f, 13.83675f, 265, Location.ZoneLevel.Rich, Location.ScenarioType.Protect);




    /// <summary>
    /// The first Drive block starts here with 11 entries, and unlike the Protect block it mixes
    /// Rich, Mid and Poor levels. More Drive entries follow after the Parking block, so Drive
    /// entries are not adjacent in LocationList, and a contiguous range of positions cannot cover
    /// all of them; ScenarioType is what tells them apart.
    /// </summary>
    public static Location Loc81 = new Location(-700.92f, -228.1473f, 36.43032f, 359, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc82 = new Location(-339.5627f, 486.651f, 112.2666f, 9, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc83 = new Location(205.9656f, 194.6935f, 105.0696f, 9, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc84 = new Location(68.10476f, -148.8129f, 54.49886f, 9, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc85 = new Location(-377.1704f, -460.4826f, 30.30299f, 188, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc86 = new Location(273.3425f, -559.4232f, 42.82895f, 188, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc87 and Loc88 share the fourth value 188, and their first three values differ only after
    /// the second decimal (for example 33.78569 against 33.79355). One is Rich and the other Mid,
    /// so practically one spot is listed once per zone level.
    /// </summary>
    public static Location Loc87 = new Location(-1185.897f, -422.1826f, 33.78569f, 188, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc88 = new Location(-1185.9f, -422.1824f, 33.79355f, 188, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc89 = new Location(-1260.305f, -1273.416f, 3.538049f, 188, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc89 and Loc90 repeat that pattern for Mid and Poor: two entries whose values differ by
    /// about a thousandth, distinguished by ZoneLevel.
    /// </summary>
    public static Location Loc90 = new Location(-1260.304f, -1273.417f, 3.543661f, 188, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc91 closes the first Drive block; the next entry in LocationList is a Parking one.
    /// </summary>
    public static Location Loc91 = new Location(321.0087f, -1892.487f, 28.18527f, 188, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);


    /// <summary>
    /// The Parking block spans from here to Low86 with 34 entries, written in three runs separated
    /// by blank lines. The blank lines have no effect, so the list treats the runs as one stretch.
    /// Levels are mixed, and several entries come in near pairs with different levels, such as
    /// Loc53 and Los4 (Mid then Poor), whose first two values are within about ten units of each
    /// other.
    /// </summary>
    public static Location Loc53 = new Location(-1049.07f, -1277.308f, 5.798503f, 335, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Los4 = new Location(-1052.958f, -1285.749f, 5.734176f, 335, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);
    /// <summary>
    /// Loas4 and Los5 take exactly the same first four values and differ only in ZoneLevel, Rich
    /// then Mid. LocationList therefore holds two distinct entries built from identical numbers.
    /// </summary>
    public static Location Loas4 = new Location(-1230.424f, -573.4893f, 27.10263f, 25, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    public static Location Los5 = new Location(-1230.424f, -573.4893f, 27.10263f, 25, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Los6 = new Location(-510.9815f, -746.1894f, 31.72814f, 38, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Los7 = new Location(234.8843f, -1728.536f, 28.46578f, 36, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);
    public static Location Los8 = new Location(921.5065f, -2106.367f, 29.96795f, 35, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);
    public static Location Los9 = new Location(926.2471f, -2112.384f, 29.85804f, 38, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    /// <summary>
    /// Los0 and Los1 are another exact duplicate apart from ZoneLevel, Rich then Mid. Removing
    /// either would leave the list with that spot under one level only.
    /// </summary>
    public static Location Los0 = new Location(316.639f, 1.515849f, 80.43787f, 37, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    public static Location Los1 = new Location(316.639f, 1.515849f, 80.43787f, 37, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Lods4 = new Location(103.7075f, -630.6285f, 43.7276f, 40, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Loc65 = new Location(-506.7275f, -88.56532f, 38.54733f, 34, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    public static Location Loc67 = new Location(-502.1207f, -95.54871f, 38.32198f, 34, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Loc68 = new Location(-160.3898f, -1252.461f, 30.80099f, 67, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    /// <summary>
    /// Loc68 and Loc69 lie about eight units apart in the first value but differ in both the fourth
    /// value (67 and 83) and level (Mid and Poor), so they are not interchangeable copies.
    /// </summary>
    public static Location Loc69 = new Location(-168.8564f, -1251.456f, 30.8003f, 83, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);
    public static Location Loc70 = new Location(574.8193f, -1112.115f, 9.682808f, 99, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Loc71 = new Location(564.0239f, -1112.993f, 9.685279f, 95, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);

    /// <summary>
    /// These three entries are all Rich, and their fourth value, 95, is the same as Loc71's just
    /// above.
    /// </summary>
    public static Location Locd71 = new Location(-872.4122f, 573.2336f, 96.1279f, 95, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    public static Location Loc72 = new Location(-1560.578f, 290.3878f, 83.50975f, 95, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    public static Location Losc72 = new Location(-1684.578f, 387.3878f, 92.50975f, 95, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);

    /// <summary>
    /// Loc73 lies within a fraction of a unit of Protect entry Loc23 in its first two values. Its
    /// third value is about three higher (238.648 against 235.6467), and its type is Parking, so
    /// two blocks share a spot under different scenario types.
    /// </summary>
    public static Location Loc73 = new Location(-105.8118f, 826.9117f, 238.648f, 94, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    public static Location Laoc74 = new Location(1082.64f, -364.468f, 66.59776f, 94, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Loc75 = new Location(118.2463f, -2589.302f, 5.538672f, 94, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);
    public static Location Loc76 = new Location(-885.9824f, -2230.513f, 5.317372f, 94, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Loc77 = new Location(-1680.721f, -349.8504f, 48.35743f, 126, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    public static Location Loc78 = new Location(-1694.903f, -360.2196f, 47.73597f, 126, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    /// <summary>
    /// From Low79 on, the first two values reach magnitudes such as 6285 and -3300. A float keeps
    /// roughly seven significant digits, so values this size still hold about the three decimals
    /// they are written with.
    /// </summary>
    public static Location Low79 = new Location(-244.7065f, 6285.824f, 30.92727f, 335, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Low80 = new Location(-126.6486f, 6406.428f, 30.87121f, 312, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);
    public static Location Low81 = new Location(-3017.672f, 504.2166f, 6.526708f, 350, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Low82 = new Location(-3016.483f, 514.8083f, 6.669229f, 359, Location.ZoneLevel.Poor, Location.ScenarioType.Parking);
    public static Location Low83 = new Location(-3300.119f, 1035.254f, 24.9895f, 70, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Low84 = new Location(-565.9344f, 277.6112f, 91.30122f, 47, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);
    /// <summary>
    /// Low85 and Low86 sit about eight units apart and differ in level (Mid, Rich) and by one in
    /// the fourth value (47, 46).
    /// </summary>
    public static Location Low85 = new Location(-143.6515f, -95.83675f, 54.74506f, 47, Location.ZoneLevel.Mid, Location.ScenarioType.Parking);
    public static Location Low86 = new Location(-135.8467f, -103.6891f, 55.23331f, 46, Location.ZoneLevel.Rich, Location.ScenarioType.Parking);



    /// <summary>
    /// The second Drive block has 46 entries through Loc144 and is mostly pairs: consecutive fields
    /// with identical numbers that differ only in ZoneLevel. For example, Loc97 and Loc98 both take
    /// -1642.34, -448.5645, 38.44662 and 172, one Rich and one Mid.
    /// </summary>
    public static Location Loc92 = new Location(-27.81404f, -1621.126f, 28.8255f, 184, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc94 = new Location(-385.5677f, 109.0959f, 65.18188f, 184, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc95 = new Location(-1190.896f, -862.1678f, 13.48148f, 184, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc96 = new Location(-1189.681f, -845.101f, 13.68018f, 173, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc97 = new Location(-1642.34f, -448.5645f, 38.44662f, 172, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc98 = new Location(-1642.34f, -448.5645f, 38.44662f, 172, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc99 = new Location(-734.7775f, -835.9962f, 22.37573f, 172, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc100 = new Location(-182.386f, -891.4015f, 28.85093f, 172, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc101 = new Location(228.5209f, -1053.058f, 28.79063f, 172, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc102 = new Location(338.3993f, -1314.776f, 31.50898f, 172, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc103 = new Location(-768.9022f, -1119.039f, 10.21247f, 172, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc103 and Loc104 are exact duplicates apart from level (Mid, Poor), as are Loc105/Loc106
    /// and Loc107/Loc108 below, though those two pairs list Poor before Mid. The order inside a
    /// pair only changes which of the two comes first in LocationList.
    /// </summary>
    public static Location Loc104 = new Location(-768.9022f, -1119.039f, 10.21247f, 172, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc105 = new Location(-1145.113f, -1495.1f, 3.913665f, 172, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc106 = new Location(-1145.113f, -1495.1f, 3.913665f, 172, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc107 = new Location(-1510.877f, -868.822f, 9.790212f, 172, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc108 = new Location(-1510.877f, -868.822f, 9.790212f, 172, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc109 = new Location(-1443.52f, 279.1999f, 60.76531f, 172, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc110 = new Location(-655.1302f, 624.8524f, 151.843f, 174, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc111 = new Location(-914.4659f, 250.8659f, 69.89557f, 336, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc112/Loc113 and Loc114/Loc115 are two more exact Mid/Poor pairs, each sharing its fourth
    /// value (335 and 354).
    /// </summary>
    public static Location Loc112 = new Location(919.0303f, -2244.01f, 30.004f, 335, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc113 = new Location(919.0303f, -2244.01f, 30.004f, 335, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc114 = new Location(948.0706f, -1931.039f, 30.47636f, 354, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc115 = new Location(948.0706f, -1931.039f, 30.47636f, 354, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    public static Location Loc116 = new Location(1223.811f, -590.1194f, 68.18121f, 3, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc117 and Loc118 pair Rich with Mid at identical values, and Loc119/Loc120 below pair Mid
    /// with Poor.
    /// </summary>
    public static Location Loc117 = new Location(368.3862f, -33.12607f, 100.1266f, 26, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc118 = new Location(368.3862f, -33.12607f, 100.1266f, 26, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc119 = new Location(-337.9056f, 6273.093f, 30.81557f, 65, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc120 = new Location(-337.9056f, 6273.093f, 30.81557f, 65, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc121 and Loc122 are not exact copies. The first value differs in the fifth decimal
    /// (-62.2784 against -62.27872) and the third in the fifth as well (30.92272 against 30.92216),
    /// so a test for exact equality would treat them as two places.
    /// </summary>
    public static Location Loc121 = new Location(-62.2784f, 6471.858f, 30.92272f, 65, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc122 = new Location(-62.27872f, 6471.858f, 30.92216f, 65, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc123 to Loc128 return to exact pairs: two Rich/Mid pairs and then a Mid/Poor pair, all
    /// with the fourth value 65.
    /// </summary>
    public static Location Loc123 = new Location(-3022.433f, 497.3008f, 6.527392f, 65, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc124 = new Location(-3022.433f, 497.3008f, 6.527392f, 65, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc125 = new Location(-3216.734f, 1056.492f, 10.76021f, 65, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc126 = new Location(-3216.734f, 1056.492f, 10.76021f, 65, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc127 = new Location(-182.7962f, -1298.227f, 30.80228f, 65, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc128 = new Location(-182.7962f, -1298.227f, 30.80228f, 65, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc129 to Loc134 have no partner at another level. Loc129 is Rich, Loc130 to Loc133 are Mid
    /// and Loc134 is Poor, so each of these spots appears in LocationList once.
    /// </summary>
    public static Location Loc129 = new Location(13.51991f, 770.7404f, 201.5192f, 62, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc130 = new Location(-546.3105f, -150.3305f, 37.8737f, 63, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc131 = new Location(81.08157f, -160.8459f, 54.65909f, 63, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc132 = new Location(312.9641f, -255.1533f, 53.51556f, 63, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc133 = new Location(-334.2918f, -24.44411f, 47.3653f, 62, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc134 = new Location(-20.60432f, -1462.823f, 30.22859f, 62, Location.ZoneLevel.Poor, Location.ScenarioType.Drive);
    /// <summary>
    /// Loc141/Loc142 (Mid then Rich) and Loc143/Loc144 (Rich then Mid) are the last two exact
    /// pairs. Loc144 ends the Drive entries.
    /// </summary>
    public static Location Loc141 = new Location(-1340.931f, -350.3498f, 36.11089f, 80, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);
    public static Location Loc142 = new Location(-1340.931f, -350.3498f, 36.11089f, 80, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc143 = new Location(-1770.694f, 84.65665f, 68.70512f, 80, Location.ZoneLevel.Rich, Location.ScenarioType.Drive);
    public static Location Loc144 = new Location(-1770.694f, 84.65665f, 68.70512f, 80, Location.ZoneLevel.Mid, Location.ScenarioType.Drive);




    /// <summary>
    /// The Race block has 24 entries ending at u5105, and all are Rich. Here the fourth argument
    /// carries a fraction, such as 315.6509f, while earlier blocks pass whole numbers. That
    /// parameter therefore takes a floating-point value, and the whole numbers above are converted
    /// to it implicitly.
    /// </summary>
    public static Location yV6z3 = new Location(-1131.026f, -2001.261f, 12.50616f, 315.6509f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location y5233 = new Location(631.1184f, -1303.215f, 9.062076f, 108.2901f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location m3241 = new Location(-282.226f, 6133.978f, 30.83307f, 241.011f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location y5333 = new Location(-1734.715f, -734.298f, 9.748039f, 315.6312f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location x1426 = new Location(922.344f, -2445.529f, 27.85345f, 171.9853f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location x2V13 = new Location(-2044.266f, 4458.782f, 56.7391f, 38.79911f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location p20V4 = new Location(2552.601f, 4673.104f, 33.28421f, 22.7746f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location x2113 = new Location(-964.7094f, -2697.889f, 13.16316f, 147.9985f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location k5802 = new Location(-635.9052f, -1778.913f, 23.45005f, 124.1696f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location k2432 = new Location(1177.223f, -1413.816f, 34.18158f, 268.2452f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location j6565 = new Location(119.0246f, 298.7898f, 109.3062f, 158.9496f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location j65265 = new Location(853.4886f, -902.431f, 24.6533f, 270.1202f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location n08124 = new Location(1710.5f, 3598.172f, 34.73206f, 212.1777f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location w5720 = new Location(770.1472f, -2956.089f, 5.133194f, 88.60371f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location q6074 = new Location(-1187.985f, 324.9958f, 69.97481f, 17.10008f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location x1501 = new Location(-1905.783f, 2012.745f, 140.607f, 269.0365f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location b3508 = new Location(-400.6053f, 1236.169f, 324.9864f, 163.0934f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location y3675 = new Location(-632.7469f, 408.1226f, 100.5374f, 273.9359f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location i8271 = new Location(1117.554f, -3125.647f, 5.233036f, 179.8194f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location z7126 = new Location(1189.109f, -3237.02f, 5.361123f, 89.68687f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location z8815 = new Location(274.3138f, -2831.341f, 5.35163f, 115.1598f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location h5771 = new Location(505.0739f, -2135.953f, 5.249874f, 217.7324f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    public static Location a1877 = new Location(-1191.158f, -1501.338f, 3.707478f, 304.9103f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);
    /// <summary>
    /// u5105 ends the Race block; the Transport entries below come next in LocationList.
    /// </summary>
    public static Location u5105 = new Location(1159.003f, -331.5202f, 68.24502f, 193.6033f, Location.ZoneLevel.Rich, Location.ScenarioType.Race);


    /// <summary>
    /// The Transport block holds 7 entries, all Poor, again with fractional fourth values. This
    /// block adds no Rich or Mid entries to LocationList.
    /// </summary>
    public static Location y3112 = new Location(1134.557f, -3059.757f, 5.193451f, 260.2441f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);
    public static Location z7862 = new Location(982.6494f, -3112.321f, 5.191727f, 161.9448f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);
    public static Location p4848 = new Location(350.2575f, 2655.86f, 44.09684f, 161.9459f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);
    public static Location e3041 = new Location(1798.045f, 3775.984f, 32.94204f, 162.0219f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);
    public static Location d0602 = new Location(2007.37f, 4942.829f, 41.2669f, 162.0049f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);
    public static Location g6328 = new Location(2485.245f, 4562.228f, 34.62511f, 158.2147f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);
    public static Location p2141 = new Location(-1139.015f, 2666.211f, 17.37286f, 222.2641f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);



    /// <summary>
    /// The PoliceParking block holds 7 entries, every one Rich and every one
    /// ScenarioType.PoliceParking. These are the last entries the initialisers create, so they
    /// follow every other block in LocationList.
    /// </summary>
    public static Location PolLocMissionRow = new Location(440.9221f, -1018.66f, 28.70974f, 181, Location.ZoneLevel.Rich, Location.ScenarioType.PoliceParking);
    public static Location PolLocVespucci = new Location(-1065.612f, -864.9269f, 4.868096f, 216, Location.ZoneLevel.Rich, Location.ScenarioType.PoliceParking);
    public static Location PolLocRockford = new Location(-557.0087f, -148.1297f, 38.07177f, 204, Location.ZoneLevel.Rich, Location.ScenarioType.PoliceParking);
    public static Location PolLocDavis = new Location(388.2609f, -1622.081f, 29.29193f, 321, Location.ZoneLevel.Rich, Location.ScenarioType.PoliceParking);
    public static Location PolLocLaMesa = new Location(831.498f, -1265.292f, 26.28472f, 359, Location.ZoneLevel.Rich, Location.ScenarioType.PoliceParking);
    public static Location PolLocPaleto = new Location(-464.1844f, 6017.866f, 31.34053f, 133, Location.ZoneLevel.Rich, Location.ScenarioType.PoliceParking);
    /// <summary>
    /// PolLocSandy is the last of the 202 Location fields. Counting from 0 in declaration order, it
    /// is entry 201 among those the initialisers add, and any field appended after it would become
    /// 202.
    /// </summary>
    public static Location PolLocSandy = new Location(1859.297f, 3674.971f, 33.6101f, 208, Location.ZoneLevel.Rich, Location.ScenarioType.PoliceParking);


}
