using System.Collections.Generic;
using GTA.Math;

namespace VehicleMission
{
    /// <summary>
    /// One police station: its centre, the parking spots of its impound and the points where
    /// its officers stand.
    /// </summary>
    public class PoliceStationConfig
    {
        public string Name;
        public Vector3 StationCenter;
        public List<ParkingSpot> ParkingSpots;
        public List<ParkingSpot> CopSpawnPoints;

        public PoliceStationConfig(string StationName, Vector3 Center, List<ParkingSpot> StationParkingSpots, List<ParkingSpot> StationCopSpawnPoints)
        {
            Name = StationName;
            StationCenter = Center;
            ParkingSpots = StationParkingSpots;
            CopSpawnPoints = StationCopSpawnPoints;
        }
    }

    /// <summary>
    /// A position with a heading in degrees.
    /// </summary>
    public class ParkingSpot
    {
        public Vector3 Position;
        public float Heading;

        public ParkingSpot(Vector3 SpotPosition, float SpotHeading)
        {
            Position = SpotPosition;
            Heading = SpotHeading;
        }
    }
}
