/*
 * Internal set of seven category labels, Antenna through Standard.
 */
namespace Jalvanor.SRM3006.Configuration
{
    internal enum BarText
    {
        Antenna,
        Cable,
        ExternalDevice,
        MeasurementRoutine,
        ServiceTable,
        Setup,
        Standard
    }
}
