/*
 * Public contract of an IQAnalyzer sub-measurement: the scope sub-measurement contract, the
 * IQAnalyzer setup, a read-only trace collection and two more Y data blocks.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces
{
    public interface ISubMeasurementIQAnalyzerTzm : ISubMeasurementScopeTzm, ISetupIQAnalyzerTzm
    {
        ITraceCollectionIQAnalyzerTzm TraceCollection { get; }
        /// <summary>
        /// Spectrogram and magnitude each get their own settable YDataTzm, apart from the Y values
        /// inherited through ISetupIQAnalyzerTzm.
        /// </summary>
        YDataTzm YDataSpectrogram { get; set; }
        YDataTzm YDataMagnitude { get; set; }
    }
}
