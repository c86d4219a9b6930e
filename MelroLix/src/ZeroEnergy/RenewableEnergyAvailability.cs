/*
 * Holds which renewable sources a building has; solar always reports true, geothermal and fuel
 * cell are fixed when the object is constructed.
 */
namespace MelroLix.ZeroEnergy;

public sealed class RenewableEnergyAvailability
{
    public bool Solar => true;

    public bool Geothermal { get; }

    public bool FuelCell { get; }

    internal RenewableEnergyAvailability(bool geothermal, bool fuelCell)
    {
        Geothermal = geothermal;
        FuelCell = fuelCell;
    }
}
