/*
 * Internal writable view of a LevelRecorder sub-measurement that lets assembly code replace its
 * trace collection, Y data and noise cap data.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces
{
    internal interface ISubMeasurementLevelRecorderInternal : ISubMeasurementLevelRecorderTzm
    {
        /// <summary>
        /// Hides the public getter-only TraceCollection with a settable one.
        /// </summary>
        new ITraceCollectionLevelRecorderTzm TraceCollection { get; set; }
        new YDataTzm YData { get; set; }
        new NoiseCapData Noisecapdata { get; set; }
        
    }
}
