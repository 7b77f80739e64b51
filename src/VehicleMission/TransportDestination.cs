/*
 * Holds two garage positions and a final position, each with a heading, and adds every instance
 * built to the shared TransportScenario.DestinationList.
 */
using System;
using GTA;
using GTA.Native;
namespace VehicleMission
{
    public class TransportDestination
    {
        public GTA.Math.Vector3 garagePosition1 = GTA.Math.Vector3.Zero;
        public GTA.Math.Vector3 garagePosition2 = GTA.Math.Vector3.Zero;
        public GTA.Math.Vector3 finalPosition = GTA.Math.Vector3.Zero;
        public float heading1, heading2, heading3;
        public TransportDestination(GTA.Math.Vector3 Position1, float Heading1, GTA.Math.Vector3 Position2, float Heading2, GTA.Math.Vector3 FinalPosition, float Heading3)
        {
            garagePosition1 = Position1;
            heading1 = Heading1;
            garagePosition2 = Position2;
            heading2 = Heading2;
            finalPosition = FinalPosition;
            heading3 = Heading3;
            // Registration happens at construction, so the list order follows construction order,
            // and identical destinations are each added again.
            TransportScenario.DestinationList.Add(this);
        }
    }
}
