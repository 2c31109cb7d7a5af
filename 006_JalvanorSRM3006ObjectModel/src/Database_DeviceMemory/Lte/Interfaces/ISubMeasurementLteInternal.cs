/*
 * Internal writable view of an Lte sub-measurement that lets assembly code replace its averaging
 * method, noise cap data, signal count, power correction and trace collection.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces
{
    internal interface ISubMeasurementLteInternal : ISubMeasurementLteTzm
    {
        new AveragingMethodTzm AveragingMethod { get; set; }
        new NoiseCapData NoiseCapData { get; set; }
        new int NoOfSignals { get; set; }
        new PowerCorrection PowerCorrection { get; set; }
        new ITraceCollectionLteTzm TraceCollection { get; set; }
    }
}
