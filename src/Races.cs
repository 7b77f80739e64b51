/*
 * Declares a fixed catalogue of thirteen drag races and eleven drift races as static data. Each is
 * a Race built from a Race.RaceType, an integer, a start Vector3, a float rotation, an ordered
 * RaceCheckpoint array and a trailing integer. The code runs no logic of its own; the Race and
 * RaceCheckpoint constructors and the code that reads these fields consume the values. Every drag
 * race has exactly two checkpoints, flagged false then true, and passes 0 last. Every drift race
 * passes 4, flags only its first checkpoint false and ends with a five- or six-digit value. All
 * fields are public, static and writable, so every reader shares each instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;


using System.Reflection.Emit;

using GTA;
using GTA.Native;
using GTA.UI;
using GTA.Math;


/// <summary>
/// Being static, the class is never instantiated. Its field initializers run in textual order when
/// the runtime initializes the type, which C# guarantees happens no later than the first access to
/// any of its static fields. If a Race or RaceCheckpoint constructor throws during that pass, the
/// first access surfaces a TypeInitializationException, and the type stays unusable for the rest of
/// the program.
/// </summary>
public static class Races
{
    /// <summary>
    /// Created empty. The initializers below only store Race objects in their own fields and never
    /// add them here, so RaceList holds entries only when other code adds them. Adding drag1 twice
    /// would store the same shared instance twice, and a change made through one entry would show
    /// through the other and through the drag1 field.
    /// </summary>
    public static List<Race> RaceList = new List<Race>();

    //                                                                                         (Position of Race (where you start the race))
    //                                                                                                                          (Rotataion of the Car)



    //                                       DRAG RACES 

    public static Race drag1 = new Race(Race.RaceType.Drag, 4, new Vector3(-1131.026f, -2001.261f, 12.50616f), 315.6509f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-1636.812f, -2731.583f, 13.27718f), false, 329.594f),
        new RaceCheckpoint(new Vector3(-1378.141f, -2283.257f, 13.27729f), true, 329.4405f)
        },
        0);
    /// <summary>
    /// The start at (631.12, -1303.22) is about 41 units from the false checkpoint and about 557
    /// from the true one. The two checkpoint rotations, 1.11 and 358.94, sit at opposite ends of
    /// the 0 to 360 range. As plain floats they differ by 357.83, but around a circle they are only
    /// 2.17 apart, so any code comparing these values has to account for that wrap.
    /// </summary>
    public static Race drag2 = new Race(Race.RaceType.Drag, 4, new Vector3(631.1184f, -1303.215f, 9.062076f), 108.2901f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(618.0182f, -1264.359f, 9.109069f), false, 1.11189f),
        new RaceCheckpoint(new Vector3(618.3851f, -746.7454f, 11.18548f), true, 358.9431f)
        },
        0);
    /// <summary>
    /// Passes 2 as the second argument. drag3, 4, 5, 7, 8, 9, 10 and 13 do the same, while drag1,
    /// 2, 6, 11 and 12 pass 4. Worked distances: from the start at (-282.23, 6133.98), the false
    /// checkpoint at (-239.40, 6136.43) is about 43 units away. The true one at (89.60, 6466.32) is
    /// about 499 away, since dx 371.8 and dy 332.3 give the square root of 248,658.
    /// </summary>
    public static Race drag3 = new Race(Race.RaceType.Drag, 2, new Vector3(-282.226f, 6133.978f, 30.83307f), 241.011f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-239.3995f, 6136.427f, 30.53618f), false, 315.5125f),
        new RaceCheckpoint(new Vector3(89.59723f, 6466.319f, 30.67573f), true, 316.1896f)
        },
        0);
    /// <summary>
    /// The false checkpoint lies about 70 units from the start (dx 21.25, dy 66.18). The true one
    /// lies about 422 beyond it (dx -327.4, dy 266.1). Both checkpoint rotations, 51.95 and 49.30,
    /// differ from the start rotation of 315.63, so the value given to the Race and the values
    /// given to its checkpoints are set independently.
    /// </summary>
    public static Race drag4 = new Race(Race.RaceType.Drag, 2, new Vector3(-1734.715f, -734.298f, 9.748039f), 315.6312f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-1713.467f, -668.1131f, 10.24503f), false, 51.94839f),
        new RaceCheckpoint(new Vector3(-2040.871f, -401.9936f, 10.39508f), true, 49.29759f)
        },
        0);
        /// <summary>
        /// The extra indentation has no effect, since this is still a static field of the class.
        /// The start is about 146 units from the false checkpoint, almost straight along y (dx
        /// -8.65, dy 145.53). The true checkpoint follows about 479 further on (dx 39.7, dy 476.8).
        /// The z value climbs 27.85, then 29.89, then 30.61 along the way.
        /// </summary>
        public static Race drag5 = new Race(Race.RaceType.Drag, 2, new Vector3(922.344f, -2445.529f, 27.85345f), 171.9853f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(913.6918f, -2299.996f, 29.88913f), false, 355.3875f),
        new RaceCheckpoint(new Vector3(953.4264f, -1823.179f, 30.61167f), true, 356.7111f)
        },
        0);
        /// <summary>
        /// One of the drag races that passes 4 as the second argument. The false checkpoint sits
        /// about 48 units from the start (dx 25.17, dy 41.01). The true checkpoint is about 301
        /// beyond it on a near-diagonal (dx 213.1, dy 212.8), which matches the near-equal
        /// checkpoint rotations of 315.42 and 314.50.
        /// </summary>
        public static Race drag6 = new Race(Race.RaceType.Drag, 4, new Vector3(-2044.266f, 4458.782f, 56.7391f), 38.79911f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-2019.096f, 4499.796f, 56.36142f), false, 315.4167f),
        new RaceCheckpoint(new Vector3(-1805.992f, 4712.615f, 56.33515f), true, 314.497f)
        },
        0);
    /// <summary>
    /// The start lies between the two checkpoints rather than before both. The false checkpoint is
    /// about 117 units away in one direction (dx -98.25, dy -63.78). The true one is about 401 away
    /// in the other (dx 265.7, dy 300.1). Taken in array order, the route therefore runs from the
    /// false checkpoint back past the start, about 515 units between the checkpoints.
    /// </summary>
    public static Race drag7 = new Race(Race.RaceType.Drag, 2, new Vector3(2552.601f, 4673.104f, 33.28421f), 22.7746f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(2454.353f, 4609.327f, 36.25972f), false, 314.7029f),
        new RaceCheckpoint(new Vector3(2818.312f, 4973.207f, 33.02201f), true, 315.9736f)
        },
        0);
    /// <summary>
    /// All three points sit at nearly the same height, about z 13.2. The start-to-false-checkpoint
    /// leg is about 575 units, almost straight along y. The true checkpoint is about 684 from the
    /// false one (dx -592.1, dy 341.8) but only about 614 from the start. The array order, not
    /// proximity to the start, therefore decides which point comes first.
    /// </summary>
    public static Race drag8 = new Race(Race.RaceType.Drag, 2, new Vector3(-964.7094f, -2697.889f, 13.16316f), 147.9985f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-940.2091f, -3272.62f, 13.27673f), false, 59.71932f),
        new RaceCheckpoint(new Vector3(-1532.32f, -2930.811f, 13.27663f), true, 59.01367f)
        },
        0);
    /// <summary>
    /// The false checkpoint is about 328 units from the start (dx -170.8, dy -280.0). The true one
    /// is about 807 beyond it (dx 661.5, dy -463.0), making this one of the longer drag layouts
    /// here. Height rises from z 23.45 at the start to 28.73, then to 45.92 at the final
    /// checkpoint.
    /// </summary>
    public static Race drag9 = new Race(Race.RaceType.Drag, 2, new Vector3(-635.9052f, -1778.913f, 23.45005f), 124.1696f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-806.7178f, -2058.871f, 28.7309f), false, 235.0179f),
        new RaceCheckpoint(new Vector3(-145.1997f, -2521.917f, 45.92173f), true, 235.3073f)
        },
        0);
    /// <summary>
    /// The false checkpoint is only about 21.5 units from the start (dx 13.07, dy -17.09). The true
    /// one is about 629 from it and almost purely along x, since its y differs by just 0.45. Height
    /// falls from 34.49 to 28.89 over that leg.
    /// </summary>
    public static Race drag10 = new Race(Race.RaceType.Drag, 2, new Vector3(1177.223f, -1413.816f, 34.18158f), 268.2452f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(1190.297f, -1430.906f, 34.49345f), false, 88.80126f),
        new RaceCheckpoint(new Vector3(560.8613f, -1431.351f, 28.88835f), true, 90.0644f)
        },
        0);
    /// <summary>
    /// As in drag7, the false checkpoint lies on the opposite side of the start from the true one.
    /// It is about 86 units away (dx -72.71, dy -46.27), while the true checkpoint is about 429
    /// from the start in the other direction. The leg between the two checkpoints is about 476
    /// units.
    /// </summary>
    public static Race drag11 = new Race(Race.RaceType.Drag, 4, new Vector3(119.0246f, 298.7898f, 109.3062f), 158.9496f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(46.30977f, 252.5188f, 108.9145f), false, 250.1388f),
        new RaceCheckpoint(new Vector3(493.0646f, 89.54359f, 95.73276f), true, 248.4184f)
        },
        0);
    /// <summary>
    /// The false checkpoint has z 43.05, which is about 18.4 above the start's 24.65 and 14.4 above
    /// the true checkpoint's 28.68. Horizontally it is only about 54 units from the start. Any
    /// distance test in three dimensions would therefore see that vertical gap. The true checkpoint
    /// lies about 525 units away, almost straight along x.
    /// </summary>
    public static Race drag12 = new Race(Race.RaceType.Drag, 4, new Vector3(853.4886f, -902.431f, 24.6533f), 270.1202f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(837.4259f, -851.3455f, 43.05003f), false, 90.05624f),
        new RaceCheckpoint(new Vector3(312.3135f, -852.3318f, 28.67606f), true, 90.637f)
        },
        0);
        /// <summary>
        /// The false checkpoint lies about 85 units from the start, nearly along y (dx -6.58, dy
        /// -85.22). The true one is about 661 beyond it (dx 572.27, dy 330.96). Its checkpoint
        /// rotations of 301.21 and 299.81 differ from the start rotation of 212.18 by about 89.
        /// </summary>
        public static Race drag13 = new Race(Race.RaceType.Drag, 2, new Vector3(1710.5f, 3598.172f, 34.73206f), 212.1777f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(1703.92f, 3512.951f, 35.79536f), false, 301.2076f),
        new RaceCheckpoint(new Vector3(2276.185f, 3843.915f, 33.79827f), true, 299.8136f)
        },
        0);
     



    //                                        DRIFT RACES 

     public static Race drift1 = new Race(Race.RaceType.Drift, 4, new Vector3(770.1472f, -2956.089f, 5.133194f),88.60371f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(759.4635f, -2973.305f, 5.133396f), false, 359.8598f),
        new RaceCheckpoint(new Vector3(765.7206f, -2933.654f, 5.128109f), true, 309.7389f),
        new RaceCheckpoint(new Vector3(776.6484f, -2958.959f, 5.125477f), true, 184.0035f),
        new RaceCheckpoint(new Vector3(772.9496f, -2984.104f, 5.127692f), true, 129.4484f),
        new RaceCheckpoint(new Vector3(763.149f, -3009.778f, 5.115078f), true, 171.7467f),
        new RaceCheckpoint(new Vector3(762.28f, -3089.977f, 5.571296f), true, 174.1011f),
        new RaceCheckpoint(new Vector3(724.4417f, -3112.02f, 5.577871f), true, 62.10511f),
        new RaceCheckpoint(new Vector3(705.8135f, -3070.062f, 5.569091f), true, 4.027463f),
        new RaceCheckpoint(new Vector3(710.2062f, -3009.479f, 5.563848f), true, 353.6545f),
        new RaceCheckpoint(new Vector3(713.7608f, -2933.676f, 5.565364f), true, 355.9494f),
        new RaceCheckpoint(new Vector3(717.8632f, -2847.354f, 5.530741f), true, 341.4857f),
        new RaceCheckpoint(new Vector3(736.0433f, -2835.492f, 5.533778f), true, 254.2248f),
        new RaceCheckpoint(new Vector3(741.0177f, -2904.295f, 5.231286f), true, 181.3524f),
        new RaceCheckpoint(new Vector3(743.4042f, -2980.077f, 5.113329f), true, 191.5542f),
        new RaceCheckpoint(new Vector3(775.6185f, -3027.445f, 5.116375f), true, 209.6501f),
        new RaceCheckpoint(new Vector3(782.3123f, -3085.835f, 5.130142f), true, 195.1361f),
        new RaceCheckpoint(new Vector3(809.3307f, -3113.586f, 5.217811f), true, 228.1534f),
        new RaceCheckpoint(new Vector3(875.6187f, -3115.821f, 5.21674f), true, 286.4487f),
        new RaceCheckpoint(new Vector3(883.022f, -3063.395f, 5.218741f), true, 5.485781f),
        new RaceCheckpoint(new Vector3(881.2693f, -3011.576f, 5.224441f), true, 29.20314f),
        new RaceCheckpoint(new Vector3(839.5054f, -3007.286f, 5.227531f), true, 95.91515f),
        new RaceCheckpoint(new Vector3(822.8175f, -3040.371f, 5.066707f), true, 100.1943f),
        new RaceCheckpoint(new Vector3(789.0542f, -3022.335f, 5.216885f), true, 31.15646f),
        new RaceCheckpoint(new Vector3(761.9738f, -2986.061f, 5.131341f), true, 17.38674f),
        new RaceCheckpoint(new Vector3(761.3035f, -2951.957f, 5.143671f), true, 0.4712021f)
    },123000);
    /// <summary>
    /// 22 checkpoints, passing 193000 last. The route revisits spots: the fifth and sixteenth
    /// entries, at (-975.89, 498.42) and (-976.13, 498.50), nearly coincide, as do the sixth and
    /// seventeenth. Code that finds a checkpoint by position rather than by array index would
    /// therefore be ambiguous here. The last entry lies about 5.6 units from the first (dx 4.08, dy
    /// -3.79), closing the loop.
    /// </summary>
    public static Race drift2 = new Race(Race.RaceType.Drift, 4, new Vector3(-1187.985f, 324.9958f, 69.97481f),17.10008f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-1181.447f, 348.2263f, 70.52891f), false, 41.72627f),
        new RaceCheckpoint(new Vector3(-1190.25f, 394.4975f, 73.62402f), true, 344.097f),
        new RaceCheckpoint(new Vector3(-1093.645f, 399.2318f, 68.39929f), true, 263.4745f),
        new RaceCheckpoint(new Vector3(-954.9785f, 416.7805f, 77.78182f), true, 297.188f),
        new RaceCheckpoint(new Vector3(-975.8947f, 498.4184f, 79.13978f), true, 49.10948f),
        new RaceCheckpoint(new Vector3(-1027.786f, 483.2229f, 78.16706f), true, 175.5762f),
        new RaceCheckpoint(new Vector3(-1080.175f, 446.1953f, 74.28783f), true, 88.53432f),
        new RaceCheckpoint(new Vector3(-1171.431f, 469.4503f, 85.54438f), true, 92.55249f),
        new RaceCheckpoint(new Vector3(-1240.554f, 471.3762f, 91.76309f), true, 54.05044f),
        new RaceCheckpoint(new Vector3(-1236.556f, 534.6014f, 95.35943f), true, 325.2875f),
        new RaceCheckpoint(new Vector3(-1127.124f, 561.3223f, 101.6265f), true, 295.2224f),
        new RaceCheckpoint(new Vector3(-1020.233f, 596.9684f, 102.3659f), true, 264.8123f),
        new RaceCheckpoint(new Vector3(-907.8464f, 563.0787f, 96.76644f), true, 241.969f),
        new RaceCheckpoint(new Vector3(-854.7452f, 441.4176f, 86.40814f), true, 166.9628f),
        new RaceCheckpoint(new Vector3(-937.8721f, 424.2368f, 79.28829f), true, 98.7811f),
        new RaceCheckpoint(new Vector3(-976.1298f, 498.4992f, 79.13126f), true, 38.49556f),
        new RaceCheckpoint(new Vector3(-1028.216f, 482.9928f, 78.13869f), true, 160.3255f),
        new RaceCheckpoint(new Vector3(-1072.822f, 442.4968f, 73.42875f), true, 143.3219f),
        new RaceCheckpoint(new Vector3(-1078.225f, 339.0028f, 66.42095f), true, 178.0137f),
        new RaceCheckpoint(new Vector3(-1086.94f, 279.925f, 63.15948f), true, 140.3012f),
        new RaceCheckpoint(new Vector3(-1135.006f, 273.9019f, 65.40908f), true, 57.91306f),
        new RaceCheckpoint(new Vector3(-1177.374f, 344.4366f, 70.19279f), true, 40.31615f)
    },193000);
    /// <summary>
    /// 16 checkpoints, passing 95360 last. The first checkpoint is far from the start: about 530
    /// units away (dx -525.9, dy -62.45) and about 35.6 higher (z 176.23 against 140.61). The last
    /// checkpoint, by contrast, ends about 36.5 units from the start. The course therefore begins
    /// some distance away and finishes back near the start point.
    /// </summary>
    public static Race drift3 = new Race(Race.RaceType.Drift, 4, new Vector3(-1905.783f, 2012.745f, 140.607f),269.0365f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-2431.664f, 1950.294f, 176.2331f), false, 261.694f),
        new RaceCheckpoint(new Vector3(-2364.363f, 1925.158f, 183.323f), true, 231.9024f),
        new RaceCheckpoint(new Vector3(-2313.037f, 1867.334f, 182.2613f), true, 255.4275f),
        new RaceCheckpoint(new Vector3(-2244.263f, 1906.513f, 186.3032f), true, 321.3057f),
        new RaceCheckpoint(new Vector3(-2179.535f, 1940.845f, 189.2777f), true, 305.6974f),
        new RaceCheckpoint(new Vector3(-2150.297f, 1987.268f, 190.5631f), true, 304.2315f),
        new RaceCheckpoint(new Vector3(-2042.345f, 2003.181f, 189.8854f), true, 254.2061f),
        new RaceCheckpoint(new Vector3(-2050.296f, 1928.743f, 187.0578f), true, 310.9188f),
        new RaceCheckpoint(new Vector3(-1967.166f, 1900.676f, 184.7595f), true, 231.1549f),
        new RaceCheckpoint(new Vector3(-1999.65f, 1779.644f, 179.9576f), true, 208.0365f),
        new RaceCheckpoint(new Vector3(-1907.985f, 1769.997f, 171.1124f), true, 307.6569f),
        new RaceCheckpoint(new Vector3(-1859.461f, 1834.468f, 161.3389f), true, 293.9048f),
        new RaceCheckpoint(new Vector3(-1791.104f, 1850.36f, 152.5109f), true, 330.2784f),
        new RaceCheckpoint(new Vector3(-1851.167f, 1952.063f, 144.3085f), true, 35.39426f),
        new RaceCheckpoint(new Vector3(-1868.063f, 2027.553f, 138.4453f), true, 4.093174f),
        new RaceCheckpoint(new Vector3(-1901.825f, 2049.036f, 140.2152f), true, 75.77531f)
    },95360);
    /// <summary>
    /// 13 checkpoints, the fewest among the drift races, with the smallest final value of 67500.
    /// The blank line inside the initializer adds no element. The first checkpoint is about 57
    /// units from the start. The route descends from about z 325 to about z 288 and back up, ending
    /// about 22 units from the first checkpoint.
    /// </summary>
    public static Race drift4 = new Race(Race.RaceType.Drift, 4, new Vector3(-400.6053f, 1236.169f, 324.9864f),163.0934f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-390.8741f, 1179.644f, 324.9605f), false, 251.7238f),
        new RaceCheckpoint(new Vector3(-350.3426f, 1171.822f, 324.6194f), true, 283.4168f),
        new RaceCheckpoint(new Vector3(-283.5365f, 1216.402f, 317.5291f), true, 305.757f),
        new RaceCheckpoint(new Vector3(-255.941f, 1272.308f, 309.296f), true, 329.7498f),
        new RaceCheckpoint(new Vector3(-188.2621f, 1321.969f, 301.9696f), true, 320.233f),
        new RaceCheckpoint(new Vector3(-194.3386f, 1421.565f, 289.6688f), true, 11.88089f),
        new RaceCheckpoint(new Vector3(-230.0776f, 1486.018f, 288.2263f), true, 65.36581f),
        new RaceCheckpoint(new Vector3(-374.8482f, 1449.112f, 288.2341f), true, 106.6111f),
        new RaceCheckpoint(new Vector3(-457.2784f, 1372.663f, 299.4108f), true, 150.0179f),
        new RaceCheckpoint(new Vector3(-457.5566f, 1285.469f, 313.0808f), true, 171.8961f),
        new RaceCheckpoint(new Vector3(-491.1966f, 1247.039f, 318.4198f), true, 126.139f),
        new RaceCheckpoint(new Vector3(-491.1771f, 1194.843f, 323.9131f), true, 231.6556f),
        new RaceCheckpoint(new Vector3(-411.6808f, 1185.41f, 324.8715f), true, 251.1666f)

    },67500);
    /// <summary>
    /// 20 checkpoints, passing 172000 last. The first checkpoint is about 1082 units from the start
    /// (dx 276.1, dy 1046.0) and about 188 higher. The last checkpoint returns to within about 23
    /// units of the start. Several points share road with drift4: (-458.45, 1371.51) here lies
    /// about 1.6 units from drift4's (-457.28, 1372.66).
    /// </summary>
    public static Race drift5 = new Race(Race.RaceType.Drift, 4, new Vector3(-632.7469f, 408.1226f, 100.5374f),273.9359f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-356.6561f, 1454.111f, 288.2595f), false, 104.0765f),
        new RaceCheckpoint(new Vector3(-416.5214f, 1426.873f, 290.4088f), true, 135.4514f),
        new RaceCheckpoint(new Vector3(-458.4467f, 1371.506f, 299.6635f), true, 150.0213f),
        new RaceCheckpoint(new Vector3(-524.4149f, 1323.651f, 300.3263f), true, 113.1816f),
        new RaceCheckpoint(new Vector3(-612.0264f, 1353.182f, 294.7984f), true, 76.92055f),
        new RaceCheckpoint(new Vector3(-674.4958f, 1294.195f, 279.527f), true, 177.643f),
        new RaceCheckpoint(new Vector3(-664.7136f, 1225.352f, 269.833f), true, 156.6696f),
        new RaceCheckpoint(new Vector3(-729.1727f, 1158.01f, 262.4295f), true, 146.1292f),
        new RaceCheckpoint(new Vector3(-705.687f, 1098.12f, 255.026f), true, 186.5245f),
        new RaceCheckpoint(new Vector3(-721.4424f, 991.3826f, 237.3111f), true, 188.8925f),
        new RaceCheckpoint(new Vector3(-678.6643f, 925.6881f, 231.6552f), true, 240.7504f),
        new RaceCheckpoint(new Vector3(-584.5769f, 856.295f, 206.1388f), true, 230.6003f),
        new RaceCheckpoint(new Vector3(-505.2785f, 829.4557f, 189.3851f), true, 252.7837f),
        new RaceCheckpoint(new Vector3(-469.5627f, 776.6259f, 173.0783f), true, 159.5711f),
        new RaceCheckpoint(new Vector3(-505.4496f, 715.5338f, 154.6058f), true, 118.6582f),
        new RaceCheckpoint(new Vector3(-529.8615f, 667.7809f, 141.6727f), true, 199.0198f),
        new RaceCheckpoint(new Vector3(-501.7815f, 583.6808f, 121.0389f), true, 174.4805f),
        new RaceCheckpoint(new Vector3(-558.193f, 513.4388f, 105.0506f), true, 175.5698f),
        new RaceCheckpoint(new Vector3(-546.5825f, 443.9509f, 99.26714f), true, 140.1872f),
        new RaceCheckpoint(new Vector3(-609.3916f, 409.2353f, 100.3895f), true, 95.89064f)
    },172000);
    /// <summary>
    /// 30 checkpoints, passing 182000 last. Part of the route overlaps drift1: (769.23, -2930.64)
    /// here lies about 4.6 units from drift1's (765.72, -2933.65). The route also nearly repeats
    /// itself, because (761.13, -2962.44) and (761.25, -2957.84) are about 4.6 apart. The final
    /// checkpoint lies about 14.6 units from the start (dx 8.84, dy -11.61).
    /// </summary>
    public static Race drift6 = new Race(Race.RaceType.Drift, 4, new Vector3(1117.554f, -3125.647f, 5.233036f),179.8194f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(1077.155f, -3118.154f, 5.233234f), false, 180.0282f),
        new RaceCheckpoint(new Vector3(1074.315f, -3166.698f, 5.233119f), true, 149.0134f),
        new RaceCheckpoint(new Vector3(980.1703f, -3166.999f, 5.2322f), true, 45.15796f),
        new RaceCheckpoint(new Vector3(978.7097f, -3116.526f, 5.23247f), true, 359.3353f),
        new RaceCheckpoint(new Vector3(977.6514f, -3065.648f, 5.226577f), true, 14.69422f),
        new RaceCheckpoint(new Vector3(885.6644f, -3061.216f, 5.233153f), true, 97.51364f),
        new RaceCheckpoint(new Vector3(880.8358f, -3113.209f, 5.233102f), true, 153.4566f),
        new RaceCheckpoint(new Vector3(806.5059f, -3112.197f, 5.221313f), true, 51.13308f),
        new RaceCheckpoint(new Vector3(806.0974f, -3061.866f, 5.226105f), true, 346.8933f),
        new RaceCheckpoint(new Vector3(785.1785f, -3016.753f, 5.174204f), true, 22.29534f),
        new RaceCheckpoint(new Vector3(761.1661f, -2987.688f, 5.132746f), true, 0.458065f),
        new RaceCheckpoint(new Vector3(761.1291f, -2962.44f, 5.124487f), true, 355.9811f),
        new RaceCheckpoint(new Vector3(769.2285f, -2930.644f, 5.132692f), true, 301.6085f),
        new RaceCheckpoint(new Vector3(778.4354f, -2961.596f, 5.121544f), true, 178.7841f),
        new RaceCheckpoint(new Vector3(773.6479f, -2985.545f, 5.133583f), true, 121.1634f),
        new RaceCheckpoint(new Vector3(761.2452f, -2957.84f, 5.124866f), true, 4.327673f),
        new RaceCheckpoint(new Vector3(770.8542f, -2930.957f, 5.132914f), true, 269.0643f),
        new RaceCheckpoint(new Vector3(825.2139f, -2941.254f, 5.234142f), true, 245.9761f),
        new RaceCheckpoint(new Vector3(832.8344f, -3001.256f, 5.228528f), true, 208.7115f),
        new RaceCheckpoint(new Vector3(878.5195f, -3007.654f, 5.22753f), true, 276.1983f),
        new RaceCheckpoint(new Vector3(872.8076f, -2935.362f, 5.227772f), true, 9.748738f),
        new RaceCheckpoint(new Vector3(884.5156f, -2919.259f, 5.225661f), true, 298.7882f),
        new RaceCheckpoint(new Vector3(905.8162f, -2932.219f, 5.229723f), true, 208.189f),
        new RaceCheckpoint(new Vector3(938.269f, -2956.093f, 5.218966f), true, 265.3735f),
        new RaceCheckpoint(new Vector3(975.934f, -2960.133f, 5.225835f), true, 229.2244f),
        new RaceCheckpoint(new Vector3(979.5739f, -3004.281f, 5.220668f), true, 198.101f),
        new RaceCheckpoint(new Vector3(1072.918f, -3010.807f, 5.226153f), true, 224.1143f),
        new RaceCheckpoint(new Vector3(1076.647f, -3061.907f, 5.214641f), true, 185.2843f),
        new RaceCheckpoint(new Vector3(1076.915f, -3122.447f, 5.234097f), true, 178.0442f),
        new RaceCheckpoint(new Vector3(1126.392f, -3137.261f, 5.232562f), true, 269.8493f)
    },182000);
    /// <summary>
    /// 28 checkpoints, passing 178000 last. The first checkpoint (1166.282, -3254.7) and the last
    /// (1166.29, -3250.005) are only about 4.7 units apart, so a lap ends where it began. Other
    /// entries also nearly repeat: (1079.94, -3011.89) and (1076.48, -3012.92) are about 3.6 apart.
    /// Only array order tells these repeated points apart.
    /// </summary>
    public static Race drift7 = new Race(Race.RaceType.Drift, 4, new Vector3(1189.109f, -3237.02f, 5.361123f),89.68687f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(1166.282f, -3254.7f, 5.133844f), false, 359.387f),
        new RaceCheckpoint(new Vector3(1167.253f, -3220.334f, 5.132764f), true, 350.2593f),
        new RaceCheckpoint(new Vector3(1254.464f, -3214.185f, 5.122357f), true, 302.7796f),
        new RaceCheckpoint(new Vector3(1254.029f, -3099.169f, 5.119744f), true, 31.83993f),
        new RaceCheckpoint(new Vector3(1212.922f, -3087.089f, 5.16279f), true, 28.85982f),
        new RaceCheckpoint(new Vector3(1167.942f, -3061.708f, 5.23323f), true, 87.45412f),
        new RaceCheckpoint(new Vector3(1082.502f, -3060.97f, 5.233229f), true, 63.03688f),
        new RaceCheckpoint(new Vector3(1079.942f, -3011.892f, 5.224363f), true, 341.4504f),
        new RaceCheckpoint(new Vector3(1187.949f, -3005.097f, 5.219612f), true, 303.2823f),
        new RaceCheckpoint(new Vector3(1201.428f, -2958.567f, 5.181079f), true, 282.4407f),
        new RaceCheckpoint(new Vector3(1214.287f, -2996.864f, 5.179109f), true, 182.0592f),
        new RaceCheckpoint(new Vector3(1214.014f, -3067.169f, 5.19918f), true, 160.9123f),
        new RaceCheckpoint(new Vector3(1159.493f, -3077.194f, 5.145327f), true, 95.43919f),
        new RaceCheckpoint(new Vector3(1085.861f, -3079.576f, 5.219463f), true, 75.17542f),
        new RaceCheckpoint(new Vector3(1076.478f, -3012.916f, 5.231625f), true, 351.036f),
        new RaceCheckpoint(new Vector3(1080.307f, -2935.322f, 5.225636f), true, 336.5642f),
        new RaceCheckpoint(new Vector3(1136.83f, -2919.982f, 5.217199f), true, 268.4377f),
        new RaceCheckpoint(new Vector3(1178.648f, -2940.254f, 5.236266f), true, 211.4183f),
        new RaceCheckpoint(new Vector3(1194.055f, -3008.144f, 5.218791f), true, 176.9879f),
        new RaceCheckpoint(new Vector3(1188.325f, -3057.759f, 5.222376f), true, 144.4296f),
        new RaceCheckpoint(new Vector3(1083.948f, -3062.548f, 5.217427f), true, 106.7311f),
        new RaceCheckpoint(new Vector3(1079.098f, -3113.385f, 5.229866f), true, 219.2829f),
        new RaceCheckpoint(new Vector3(1161.164f, -3119.537f, 5.169661f), true, 235.3039f),
        new RaceCheckpoint(new Vector3(1164.318f, -3165.94f, 5.131948f), true, 151.4236f),
        new RaceCheckpoint(new Vector3(1118.57f, -3174.221f, 5.192604f), true, 157.3619f),
        new RaceCheckpoint(new Vector3(1121.483f, -3215.115f, 5.178556f), true, 229.3664f),
        new RaceCheckpoint(new Vector3(1160.414f, -3224.047f, 5.204136f), true, 208.006f),
        new RaceCheckpoint(new Vector3(1166.29f, -3250.005f, 5.133465f), true, 183.1908f)
    },178000);
     /// <summary>
     /// 24 checkpoints, passing 162000 last. The trailing blank line inside the initializer adds
     /// nothing. Every z value lies between about 4.95 and 5.36, so the course is essentially flat.
     /// The tenth and twenty-first entries, (194.65, -3013.01) and (191.19, -3010.82), are about
     /// 4.1 apart. The last entry ends about 10.7 units from the first.
     /// </summary>
     public static Race drift8 = new Race(Race.RaceType.Drift, 4, new Vector3(274.3138f, -2831.341f, 5.35163f),115.1598f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(292.236f, -2847.441f, 5.36381f), false, 5.346025f),
        new RaceCheckpoint(new Vector3(292.6185f, -2758.173f, 5.316942f), true, 357.1689f),
        new RaceCheckpoint(new Vector3(298.7739f, -2644.669f, 5.318498f), true, 14.26794f),
        new RaceCheckpoint(new Vector3(252.849f, -2636.916f, 5.341341f), true, 115.6954f),
        new RaceCheckpoint(new Vector3(271.7658f, -2710.196f, 5.329871f), true, 186.4735f),
        new RaceCheckpoint(new Vector3(269.5046f, -2791.998f, 5.348224f), true, 204.3833f),
        new RaceCheckpoint(new Vector3(297.8839f, -2865.785f, 5.331378f), true, 190.1242f),
        new RaceCheckpoint(new Vector3(295.3044f, -2985.774f, 5.261095f), true, 148.4978f),
        new RaceCheckpoint(new Vector3(237.8813f, -2997.429f, 5.06264f), true, 91.32512f),
        new RaceCheckpoint(new Vector3(194.651f, -3013.007f, 5.09859f), true, 147.1721f),
        new RaceCheckpoint(new Vector3(232.6315f, -3074.292f, 4.950844f), true, 229.1454f),
        new RaceCheckpoint(new Vector3(298.7852f, -3146.728f, 4.971121f), true, 211.6612f),
        new RaceCheckpoint(new Vector3(295.1519f, -3238.644f, 5.016686f), true, 163.2968f),
        new RaceCheckpoint(new Vector3(280.5376f, -3309.716f, 4.949877f), true, 150.4287f),
        new RaceCheckpoint(new Vector3(235.0227f, -3326.313f, 5.110993f), true, 93.32545f),
        new RaceCheckpoint(new Vector3(173.9061f, -3324.228f, 5.102427f), true, 27.65713f),
        new RaceCheckpoint(new Vector3(177.1977f, -3209.192f, 4.952434f), true, 31.90114f),
        new RaceCheckpoint(new Vector3(115.8031f, -3195.487f, 5.344742f), true, 62.25199f),
        new RaceCheckpoint(new Vector3(112.8627f, -3099.536f, 5.332313f), true, 341.1603f),
        new RaceCheckpoint(new Vector3(172.8976f, -3093.485f, 5.113887f), true, 290.3965f),
        new RaceCheckpoint(new Vector3(191.1896f, -3010.821f, 5.093219f), true, 1.867967f),
        new RaceCheckpoint(new Vector3(227.2099f, -2914.92f, 5.28829f), true, 341.1096f),
        new RaceCheckpoint(new Vector3(255.031f, -2802.202f, 5.349358f), true, 300.7347f),
        new RaceCheckpoint(new Vector3(288.6366f, -2837.403f, 5.330986f), true, 176.1618f)
        
    },162000);
    /// <summary>
    /// 28 checkpoints, passing 205000 last. The start at z 5.25 is about 139 units horizontally
    /// from the first checkpoint, which sits at z 17.69. The route climbs to about z 27.3 near
    /// (476.91, -1837.46) before descending back to about z 5.3. Its final checkpoint lies about 29
    /// units from the start (dx 13.47, dy -25.9).
    /// </summary>
    public static Race drift9 = new Race(Race.RaceType.Drift, 4, new Vector3(505.0739f, -2135.953f, 5.249874f),217.7324f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(373.1512f, -2092.312f, 17.6924f), false, 318.6151f),
        new RaceCheckpoint(new Vector3(422.5838f, -2019.39f, 22.38037f), true, 313.7586f),
        new RaceCheckpoint(new Vector3(407.9756f, -1965.744f, 23.0966f), true, 8.724914f),
        new RaceCheckpoint(new Vector3(452.4006f, -1932.519f, 24.0711f), true, 291.6238f),
        new RaceCheckpoint(new Vector3(505.4601f, -1898.801f, 24.73585f), true, 324.0472f),
        new RaceCheckpoint(new Vector3(476.9064f, -1837.458f, 27.26247f), true, 50.40283f),
        new RaceCheckpoint(new Vector3(416.3735f, -1877.397f, 25.81017f), true, 131.7438f),
        new RaceCheckpoint(new Vector3(366.2475f, -1922.278f, 23.90991f), true, 103.5022f),
        new RaceCheckpoint(new Vector3(327.7815f, -1890.267f, 25.47425f), true, 46.5708f),
        new RaceCheckpoint(new Vector3(272.4453f, -1850.144f, 26.21492f), true, 84.15892f),
        new RaceCheckpoint(new Vector3(211.0434f, -1918.406f, 22.84023f), true, 120.7136f),
        new RaceCheckpoint(new Vector3(140.0169f, -2030.27f, 17.7463f), true, 188.4195f),
        new RaceCheckpoint(new Vector3(197.4179f, -2056.201f, 17.72124f), true, 254.5524f),
        new RaceCheckpoint(new Vector3(251.8174f, -2055.653f, 17.06126f), true, 317.9036f),
        new RaceCheckpoint(new Vector3(303.0539f, -1994.706f, 20.47172f), true, 312.5095f),
        new RaceCheckpoint(new Vector3(352.7703f, -1942.61f, 23.81059f), true, 270.8928f),
        new RaceCheckpoint(new Vector3(400.352f, -1979.463f, 22.89011f), true, 223.2893f),
        new RaceCheckpoint(new Vector3(466.9641f, -2057.728f, 23.52454f), true, 184.592f),
        new RaceCheckpoint(new Vector3(422.4079f, -2124.234f, 18.64537f), true, 140.588f),
        new RaceCheckpoint(new Vector3(391.5684f, -2166.575f, 15.19235f), true, 191.8102f),
        new RaceCheckpoint(new Vector3(435.9864f, -2157.151f, 16.0513f), true, 312.6318f),
        new RaceCheckpoint(new Vector3(501.1439f, -2088.507f, 17.35559f), true, 298.8329f),
        new RaceCheckpoint(new Vector3(573.9108f, -2086.362f, 15.58451f), true, 251.0527f),
        new RaceCheckpoint(new Vector3(592.4763f, -2158.864f, 7.440808f), true, 180.3758f),
        new RaceCheckpoint(new Vector3(582.6822f, -2243.897f, 5.298301f), true, 167.3752f),
        new RaceCheckpoint(new Vector3(542.9587f, -2281.58f, 5.302201f), true, 94.06161f),
        new RaceCheckpoint(new Vector3(513.3055f, -2232.138f, 5.302656f), true, 2.194705f),
        new RaceCheckpoint(new Vector3(518.5466f, -2161.856f, 5.318755f), true, 13.38241f)
    },205000);
    /// <summary>
    /// 24 checkpoints, passing 215000 last. The comma after the final element is legal in a C#
    /// array initializer and adds no element, and neither do the blank lines. The first and ninth
    /// entries lie about 19 units apart, and the thirteenth and twenty-third about 7.6 apart. The
    /// last entry ends about 8.6 units from the first.
    /// </summary>
    public static Race drift10 = new Race(Race.RaceType.Drift, 4, new Vector3(-1191.158f, -1501.338f, 3.707478f),304.9103f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(-1157.482f, -1480.207f, 3.745457f), false, 214.4635f),
        new RaceCheckpoint(new Vector3(-1128.295f, -1522.07f, 3.744364f), true, 215.1472f),
        new RaceCheckpoint(new Vector3(-1077.349f, -1491.978f, 4.380041f), true, 285.5923f),
        new RaceCheckpoint(new Vector3(-1023.952f, -1558.6f, 4.472876f), true, 213.2513f),
        new RaceCheckpoint(new Vector3(-1027.541f, -1648.741f, 3.873053f), true, 141.1719f),
        new RaceCheckpoint(new Vector3(-1088.32f, -1705.944f, 3.648806f), true, 91.46716f),
        new RaceCheckpoint(new Vector3(-1141.651f, -1629.024f, 3.641796f), true, 34.49141f),
        new RaceCheckpoint(new Vector3(-1199.786f, -1541.394f, 3.703328f), true, 10.59883f),
        new RaceCheckpoint(new Vector3(-1151.438f, -1498.44f, 3.743065f), true, 305.0862f),
        new RaceCheckpoint(new Vector3(-1102.106f, -1455.919f, 4.421687f), true, 341.6857f),
        new RaceCheckpoint(new Vector3(-1130.319f, -1398.303f, 4.503543f), true, 26.82656f),
        new RaceCheckpoint(new Vector3(-1157.518f, -1350.634f, 4.40642f), true, 47.59256f),
        new RaceCheckpoint(new Vector3(-1222.832f, -1363.104f, 3.392028f), true, 76.98956f),
        new RaceCheckpoint(new Vector3(-1260.425f, -1278.108f, 3.341577f), true, 350.2547f),
        new RaceCheckpoint(new Vector3(-1206.301f, -1249.181f, 6.318331f), true, 339.6358f),
        new RaceCheckpoint(new Vector3(-1211.983f, -1170.039f, 7.098821f), true, 15.34571f),
        new RaceCheckpoint(new Vector3(-1248.946f, -1069.68f, 7.785975f), true, 51.83282f),
        new RaceCheckpoint(new Vector3(-1303.492f, -1091.132f, 6.26877f), true, 153.9772f),
        new RaceCheckpoint(new Vector3(-1301.173f, -1187.389f, 4.217201f), true, 155.4632f),
        new RaceCheckpoint(new Vector3(-1324.568f, -1203.547f, 4.224937f), true, 164.0334f),
        new RaceCheckpoint(new Vector3(-1291.217f, -1279.48f, 3.430749f), true, 227.2129f),
        new RaceCheckpoint(new Vector3(-1270.373f, -1276.973f, 3.395005f), true, 269.013f),
        new RaceCheckpoint(new Vector3(-1229.317f, -1366.991f, 3.445995f), true, 203.6216f),
        new RaceCheckpoint(new Vector3(-1162.505f, -1472.993f, 3.749962f), true, 213.8018f),

        
    },215000);
    /// <summary>
    /// 31 checkpoints, the most of any race here, with the largest final value of 219000. The first
    /// entry (1169.17, -362.65) and the last (1171.15, -363.04) are about 2.0 units apart. The
    /// second and thirtieth entries, about 5.3 apart, also revisit the same stretch. Here too, a
    /// checkpoint is identified by its array position rather than its coordinates.
    /// </summary>
    public static Race drift11 = new Race(Race.RaceType.Drift, 4, new Vector3(1159.003f, -331.5202f, 68.24502f),193.6033f, new RaceCheckpoint[]{
        new RaceCheckpoint(new Vector3(1169.171f, -362.6539f, 67.33195f), false, 256.7013f),
        new RaceCheckpoint(new Vector3(1199.628f, -372.8454f, 68.02754f), true, 215.9428f),
        new RaceCheckpoint(new Vector3(1192.756f, -425.2511f, 66.75747f), true, 169.1891f),
        new RaceCheckpoint(new Vector3(1169.894f, -502.3542f, 64.56758f), true, 127.5083f),
        new RaceCheckpoint(new Vector3(1072.204f, -518.1425f, 61.95964f), true, 97.88152f),
        new RaceCheckpoint(new Vector3(995.8317f, -545.8936f, 59.25713f), true, 121.6749f),
        new RaceCheckpoint(new Vector3(915.3779f, -589.7519f, 56.59817f), true, 76.95392f),
        new RaceCheckpoint(new Vector3(870.8907f, -547.7067f, 56.66932f), true, 14.69058f),
        new RaceCheckpoint(new Vector3(938.6909f, -495.2577f, 59.45643f), true, 295.4821f),
        new RaceCheckpoint(new Vector3(1023.264f, -437.7784f, 64.40125f), true, 313.4091f),
        new RaceCheckpoint(new Vector3(1067.798f, -406.9184f, 66.41553f), true, 258.9007f),
        new RaceCheckpoint(new Vector3(1076.827f, -460.4483f, 64.46111f), true, 179.6238f),
        new RaceCheckpoint(new Vector3(1062.559f, -513.4f, 61.52765f), true, 123.222f),
        new RaceCheckpoint(new Vector3(1036.814f, -529.6949f, 60.50017f), true, 135.4461f),
        new RaceCheckpoint(new Vector3(1022.88f, -593.2382f, 58.16847f), true, 173.0785f),
        new RaceCheckpoint(new Vector3(1013.181f, -639.1394f, 57.84136f), true, 160.0163f),
        new RaceCheckpoint(new Vector3(983.4109f, -664.8612f, 56.65829f), true, 176.2977f),
        new RaceCheckpoint(new Vector3(1019.483f, -730.1126f, 57.03943f), true, 220.8569f),
        new RaceCheckpoint(new Vector3(1099.838f, -759.7313f, 57.16174f), true, 264.5557f),
        new RaceCheckpoint(new Vector3(1192.382f, -759.367f, 57.17095f), true, 271.259f),
        new RaceCheckpoint(new Vector3(1268.63f, -732.0315f, 62.99513f), true, 301.3797f),
        new RaceCheckpoint(new Vector3(1293.704f, -655.373f, 66.63616f), true, 6.16258f),
        new RaceCheckpoint(new Vector3(1264.475f, -553.1376f, 68.45002f), true, 325.3547f),
        new RaceCheckpoint(new Vector3(1324.306f, -558.9102f, 72.09232f), true, 243.5491f),
        new RaceCheckpoint(new Vector3(1359.05f, -568.5685f, 73.6075f), true, 259.4435f),
        new RaceCheckpoint(new Vector3(1360.518f, -583.2255f, 73.73429f), true, 40.57826f),
        new RaceCheckpoint(new Vector3(1311.828f, -556.3782f, 71.11698f), true, 77.02115f),
        new RaceCheckpoint(new Vector3(1239.927f, -540.7197f, 67.58343f), true, 74.53547f),
        new RaceCheckpoint(new Vector3(1186.448f, -507.6473f, 64.41923f), true, 10.21871f),
        new RaceCheckpoint(new Vector3(1202.793f, -377.132f, 68.06971f), true, 38.91943f),
        new RaceCheckpoint(new Vector3(1171.15f, -363.0406f, 67.44854f), true, 56.82068f)
    },219000);

}
