/*
 * Holds a world position, vehicle heading, zone level and scenario type, and each new instance
 * registers itself in the shared Locations.LocationList.
 */
using GTA;
using GTA.Math;


public class Location
{
    public enum ZoneLevel
    {
        Poor = 0,
        Mid = 1,
        Rich = 2
    }
 
    public enum ScenarioType
    {
        Protect = 0,
        Drive,
        Parking,
        Race,
        Transport,
        PoliceParking
    }

    public float X = 0f;
    public float Y = 0f;
    public float Z = 0f;
    public float VehicleHeading;
    public ZoneLevel ZoneType;
    public ScenarioType Scenario;

    public Location(float LocationX, float LocationY, float LocationZ, float LocationVehicleHeading, ZoneLevel LocationZoneType, ScenarioType LocationScenarioType)
    {
        X = LocationX;
        Y = LocationY;
        Z = LocationZ;
        VehicleHeading = LocationVehicleHeading;
        ZoneType = LocationZoneType;
        Scenario = LocationScenarioType;
        // Constructing a Location always appends it to the shared list, so building the same
        // coordinates twice adds two entries.
        Locations.LocationList.Add(this);
    }
}
