/*
 * Holds a fixed table of police stations and finds the one whose center a given mission location
 * falls on. Each entry pairs a name, a center point and two lists of parking spots, each spot
 * being a position with a float that stays between 0 and 360 in every entry here. Callers pass a
 * location to GetConfig, which scans the shared Stations list in order and returns the first entry
 * whose center lies within 5 units of it. No other state is kept. Lookups read whatever the list
 * holds when they run.
 */
using System.Collections.Generic;
using System.Linq;
using GTA.Math;

namespace VehicleMission
{
    /// <summary>
    /// Static and never instantiated, so every caller reads the same station table. The table is
    /// built by its field initializer before the class is first used.
    /// </summary>
    public static class PoliceStationManager
    {
        /// <summary>
        /// Finds the station by distance rather than by name. The mission location must lie on or
        /// very near a station center to match. The radius is 5 units, measured in full 3D, so
        /// height counts as well. When nothing is that close, FirstOrDefault yields the default
        /// value of PoliceStationConfig. Callers must check for that value before reading the
        /// station's spots.
        /// </summary>
        public static PoliceStationConfig GetConfig(Vector3 missionLocation)
        {
            // DistanceTo gives the straight-line distance. The test is strict, so a point exactly
            // 5 units away does not match. For example, (440.9221, -1018.66, 31.70974) lies 3
            // units straight above the MissionRow center, so 3 < 5 and MissionRow is returned.
            // (440.9221, -1018.66, 33.70974) lies exactly 5 units above it and gets no match. Any
            // two centers in the table are hundreds of units apart, for example MissionRow and
            // Davis at about 600. So at most one entry can match a point. List order would only
            // start to matter if two centers were placed within 10 units of each other.
            return Stations.FirstOrDefault(s => s.StationCenter.DistanceTo(missionLocation) < 5f);
        }

        /// <summary>
        /// A public, writable static field rather than a property, so other code can add, remove or
        /// replace entries. GetConfig sees such changes on its next call. It holds seven entries:
        /// MissionRow, Vespucci, Rockford, Davis, LaMesa, Paleto and SandyShores. In each entry the
        /// arguments are, in order, a name string, the center Vector3 that GetConfig compares
        /// against, and two separate lists of ParkingSpot. The lists differ in length from station
        /// to station and between the two lists of one station, from six to ten spots. Code that
        /// picks from them by index must not assume a common size. Spot coordinates sit within a
        /// few dozen units of their own station's center, so every spot belongs to its station.
        /// </summary>
        public static List<PoliceStationConfig> Stations = new List<PoliceStationConfig>()
        {
            new PoliceStationConfig(
    "MissionRow",
        new Vector3(440.9221f, -1018.66f, 28.70974f),
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(447.4892f, -997.6149f, 25.26024f), 359.4276f),
            new ParkingSpot(new Vector3(462.5606f, -1014.575f, 27.58003f), 88.58392f),
            new ParkingSpot(new Vector3(462.6493f, -1019.341f, 27.59925f), 270.7858f),
            new ParkingSpot(new Vector3(446.106f, -1025.121f, 28.13456f), 3.771891f),
            new ParkingSpot(new Vector3(452.3691f, -997.9341f, 25.25551f), 359.8497f),
            new ParkingSpot(new Vector3(431.554f, -1026.84f, 28.41551f), 180.2657f),
            new ParkingSpot(new Vector3(438.7113f, -1026.411f, 28.28926f), 0.2034343f)
        },
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(457.2159f, -1025.959f, 28.44379f), 17.26578f),
            new ParkingSpot(new Vector3(442.8268f, -1027.745f, 28.7154f), 67.73589f),
            new ParkingSpot(new Vector3(422.0281f, -1011.73f, 29.09038f), 234.1938f),
            new ParkingSpot(new Vector3(423.5076f, -1003.338f, 30.70923f), 287.807f),
            new ParkingSpot(new Vector3(440.8215f, -1003.715f, 30.71373f), 277.7459f),
            new ParkingSpot(new Vector3(416.9307f, -1009.368f, 29.24577f), 170.9897f),
            new ParkingSpot(new Vector3(415.365f, -1002.457f, 29.32619f), 57.51352f),
            new ParkingSpot(new Vector3(457.3616f, -1008.515f, 28.30361f), 175.2333f),
            new ParkingSpot(new Vector3(450.589f, -1027.287f, 28.57428f), 331.6107f)
        }
    ),
    new PoliceStationConfig(
    "Vespucci",
        new Vector3(-1065.612f, -864.9269f, 4.868096f),
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(-1069.386f, -878.2862f, 4.360683f), 210.2919f),
            new ParkingSpot(new Vector3(-1076.092f, -882.0978f, 4.190314f), 208.3528f),
            new ParkingSpot(new Vector3(-1072.787f, -880.3228f, 4.272408f), 28.82859f),
            new ParkingSpot(new Vector3(-1079.571f, -884.3167f, 4.105431f), 27.69932f),
            new ParkingSpot(new Vector3(-1061.434f, -854.0197f, 4.373745f), 37.6913f),
            new ParkingSpot(new Vector3(-1048.573f, -864.2171f, 4.503215f), 58.25782f),
            new ParkingSpot(new Vector3(-1055.262f, -849.5552f, 4.373196f), 38.44527f),
            new ParkingSpot(new Vector3(-1042.286f, -858.5344f, 4.393171f), 60.91117f),
            new ParkingSpot(new Vector3(-1072.922f, -855.584f, 4.373139f), 215.371f)
        },
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(-1080.633f, -863.2618f, 5.04189f), 152.2135f),
            new ParkingSpot(new Vector3(-1078.389f, -858.7081f, 5.042651f), 307.2947f),
            new ParkingSpot(new Vector3(-1066.119f, -848.1933f, 5.042058f), 225.4707f),
            new ParkingSpot(new Vector3(-1059.139f, -842.9000f, 5.042089f), 274.7234f),
            new ParkingSpot(new Vector3(-1036.922f, -850.4583f, 5.042358f), 162.2342f),
            new ParkingSpot(new Vector3(-1052.386f, -870.6674f, 5.17087f), 77.97643f),
            new ParkingSpot(new Vector3(-1051.422f, -874.5369f, 5.330528f), 220.7981f)
        }
    ),
    new PoliceStationConfig(
    "Rockford",
        new Vector3(-557.0087f, -148.1297f, 38.07177f),
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(-552.1297f, -143.5060f, 37.72152f), 238.9491f),
            new ParkingSpot(new Vector3(-548.7269f, -141.7845f, 37.81405f), 244.9722f),
            new ParkingSpot(new Vector3(-560.2429f, -146.8720f, 37.61948f), 60.70218f),
            new ParkingSpot(new Vector3(-556.4203f, -145.0133f, 37.69037f), 60.24203f),
            new ParkingSpot(new Vector3(-582.5402f, -132.5430f, 34.56981f), 205.5438f),
            new ParkingSpot(new Vector3(-555.6678f, -161.2756f, 37.70465f), 292.5840f),
            new ParkingSpot(new Vector3(-564.0623f, -164.7641f, 37.59625f), 292.5273f),
            new ParkingSpot(new Vector3(-574.8652f, -169.2470f, 37.45673f), 292.5325f)
        },
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(-582.7411f, -147.8018f, 38.22905f), 201.7137f),
            new ParkingSpot(new Vector3(-564.0183f, -144.9348f, 38.32505f), 327.9283f),
            new ParkingSpot(new Vector3(-565.4087f, -138.5629f, 38.17333f), 319.9879f),
            new ParkingSpot(new Vector3(-558.6428f, -132.2065f, 38.07431f), 125.4806f),
            new ParkingSpot(new Vector3(-553.9775f, -134.4494f, 38.26052f), 202.9089f),
            new ParkingSpot(new Vector3(-547.7343f, -137.5450f, 38.53165f), 284.9159f),
            new ParkingSpot(new Vector3(-545.7355f, -160.8501f, 38.44030f), 108.7466f),
            new ParkingSpot(new Vector3(-567.1375f, -171.3271f, 38.20404f), 301.4354f),
            new ParkingSpot(new Vector3(-584.9408f, -177.3156f, 38.06681f), 37.23970f)
        }
    ),
    new PoliceStationConfig(
        "Davis",
        new Vector3(388.2609f, -1622.081f, 29.29193f),
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(384.9773f, -1634.077f, 28.79732f), 319.7907f),
            new ParkingSpot(new Vector3(387.7069f, -1636.41f, 28.79707f), 321.0131f),
            new ParkingSpot(new Vector3(373.0322f, -1624.56f, 28.79715f), 140.844f),
            new ParkingSpot(new Vector3(370.7219f, -1622.297f, 28.79787f), 318.8184f),
            new ParkingSpot(new Vector3(388.6157f, -1612.711f, 28.7972f), 231.2907f),
            new ParkingSpot(new Vector3(398.7818f, -1621.192f, 28.79695f), 230.0319f),
            new ParkingSpot(new Vector3(391.2172f, -1610.726f, 28.79727f), 229.452f),
            new ParkingSpot(new Vector3(400.8561f, -1618.828f, 28.79747f), 231.6194f),
            new ParkingSpot(new Vector3(393.045f, -1608.397f, 28.7961f), 229.5944f),
            new ParkingSpot(new Vector3(402.8033f, -1616.452f, 28.80853f), 230.6158f)
        },
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(393.7375f, -1631.29f, 29.29193f), 123.0276f),
            new ParkingSpot(new Vector3(386.6953f, -1630.751f, 29.29193f), 2.128014f),
            new ParkingSpot(new Vector3(376.9405f, -1621.78f, 29.29195f), 289.309f),
            new ParkingSpot(new Vector3(374.2035f, -1607.002f, 29.29195f), 185.0295f),
            new ParkingSpot(new Vector3(373.3165f, -1613.401f, 29.29195f), 262.0141f),
            new ParkingSpot(new Vector3(383.3074f, -1612.204f, 29.29195f), 317.2594f),
            new ParkingSpot(new Vector3(405.3981f, -1615.263f, 29.29195f), 46.31606f),
            new ParkingSpot(new Vector3(363.8374f, -1621.103f, 29.29195f), 15.37437f)
        }
    ),
    new PoliceStationConfig(
        "LaMesa",
        new Vector3(831.498f, -1265.292f, 26.28472f),
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(828.05f, -1258.642f, 25.78783f), 179.802f),
            new ParkingSpot(new Vector3(833.4147f, -1258.635f, 25.83302f), 180.9762f),
            new ParkingSpot(new Vector3(833.4139f, -1271.236f, 25.7879f), 1.939922f),
            new ParkingSpot(new Vector3(827.8914f, -1271.232f, 25.76952f), 0.01533283f),
            new ParkingSpot(new Vector3(822.469f, -1271.627f, 25.74556f), 0.1866227f),
            new ParkingSpot(new Vector3(822.8249f, -1258.344f, 25.75496f), 180.6864f),
            new ParkingSpot(new Vector3(854.9959f, -1279.086f, 26.01179f), 18.70033f)
        },
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(849.9386f, -1284.796f, 28.00476f), 356.152f),
            new ParkingSpot(new Vector3(848.3987f, -1276.32f, 26.47174f), 80.03939f),
            new ParkingSpot(new Vector3(820.0638f, -1254.495f, 26.36596f), 167.5488f),
            new ParkingSpot(new Vector3(825.0115f, -1276.019f, 26.40026f), 268.0189f),
            new ParkingSpot(new Vector3(816.1715f, -1285.98f, 26.3002f), 124.0354f),
            new ParkingSpot(new Vector3(823.7653f, -1287.31f, 28.24066f), 177.6201f)
        }
    ),
    new PoliceStationConfig(
        "Paleto",
        new Vector3(-464.1844f, 6017.866f, 31.34053f),
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(-468.7053f, 6038.347f, 30.8462f), 224.7746f),
            new ParkingSpot(new Vector3(-472.174f, 6035.044f, 30.84595f), 225.2456f),
            new ParkingSpot(new Vector3(-482.33f, 6024.978f, 30.84637f), 47.28153f),
            new ParkingSpot(new Vector3(-479.1451f, 6027.914f, 30.84651f), 225.5776f),
            new ParkingSpot(new Vector3(-457.7968f, 6044.049f, 30.8459f), 134.8031f),
            new ParkingSpot(new Vector3(-461.0089f, 6047.57f, 30.84644f), 133.0636f),
            new ParkingSpot(new Vector3(-463.1867f, 6009.689f, 30.84591f), 266.8773f),
            new ParkingSpot(new Vector3(-459.0967f, 6005.5f, 30.84594f), 86.91172f)
        },
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(-459.2674f, 6012.918f, 31.49011f), 40.61947f),
            new ParkingSpot(new Vector3(-450.8151f, 6004.317f, 31.49011f), 186.5938f),
            new ParkingSpot(new Vector3(-442.4811f, 5996.351f, 31.49011f), 52.14511f),
            new ParkingSpot(new Vector3(-462.8539f, 5996.346f, 31.24575f), 34.2266f),
            new ParkingSpot(new Vector3(-453.3462f, 6021.269f, 31.49011f), 118.873f),
            new ParkingSpot(new Vector3(-458.3868f, 6033.801f, 31.34055f), 46.56242f),
            new ParkingSpot(new Vector3(-447.7141f, 6024.986f, 31.49011f), 25.37144f),
            new ParkingSpot(new Vector3(-436.9142f, 6020.291f, 31.49011f), 40.02423f),
            new ParkingSpot(new Vector3(-433.4601f, 6022.951f, 31.49011f), 349.7058f),
            new ParkingSpot(new Vector3(-452.4629f, 6037.256f, 31.49011f), 302.9709f)
        }
    ),
    new PoliceStationConfig(
        "SandyShores",
        new Vector3(1859.297f, 3674.971f, 33.6101f),
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(1868.286f, 3692.544f, 33.18286f), 222.1951f),
            new ParkingSpot(new Vector3(1866.274f, 3683.759f, 33.2457f), 118.951f),
            new ParkingSpot(new Vector3(1853.834f, 3675.751f, 33.24836f), 210.1356f),
            new ParkingSpot(new Vector3(1850.375f, 3674.068f, 33.26805f), 208.8554f),
            new ParkingSpot(new Vector3(1847.147f, 3672.043f, 33.20871f), 209.2263f),
            new ParkingSpot(new Vector3(1864.535f, 3682.128f, 33.21157f), 280.7947f)
        },
        new List<ParkingSpot>()
        {
            new ParkingSpot(new Vector3(1848.591f, 3678.849f, 34.26898f), 145.246f),
            new ParkingSpot(new Vector3(1851.808f, 3679.899f, 34.26695f), 289.6496f),
            new ParkingSpot(new Vector3(1858.206f, 3680.92f, 33.79035f), 240.2189f),
            new ParkingSpot(new Vector3(1855.357f, 3679.207f, 33.78484f), 241.1298f),
            new ParkingSpot(new Vector3(1863.986f, 3684.204f, 33.81805f), 288.7454f),
            new ParkingSpot(new Vector3(1857.252f, 3684.231f, 34.26752f), 149.2634f),
            new ParkingSpot(new Vector3(1861.529f, 3685.997f, 34.26752f), 274.5582f),
            new ParkingSpot(new Vector3(1873.46f, 3692.2f, 33.52704f), 189.0833f),
            new ParkingSpot(new Vector3(1844.357f, 3672.02f, 33.67993f), 192.636f)
        }
    )
        };
    }
}
