/*
 * Describes one vehicle with its names, price, model, zone level and two flags.
 */
using GTA;

public class Car
{
    public string Name = "";
    public string DisplayName = "";
    public int Price = 0;
    public Model Model;
    public Location.ZoneLevel ZoneType;
    public bool DLC;
    public bool ProtectedOnly;
    public Car(string VehicleName,string VehicleDisplayName, int VehiclePrice, Model VehicleModel, Location.ZoneLevel VehicleZoneType, bool DLCVehicle, bool ProtectedOnlyVehicle)
    {
        Name = VehicleName;
        DisplayName = VehicleDisplayName;
        Price = VehiclePrice;
        Model = VehicleModel;
        ZoneType = VehicleZoneType;
        DLC = DLCVehicle;
        ProtectedOnly = ProtectedOnlyVehicle;

        // Every constructed Car joins the shared Cars.CarList with no duplicate check, so building
        // the same vehicle twice lists it twice.
        Cars.CarList.Add(this);
    }
}
