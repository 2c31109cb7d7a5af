/*
 * Gives code inside the assembly write access to an IQAnalyzer sub-measurement's trace collection,
 * Y data and trigger data.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces
{
    internal interface ISubMeasurementIQAnalyzerInternal : ISubMeasurementIQAnalyzerTzm
    {
        /// <summary>
        /// Hides the public getter-only TraceCollection with a settable one.
        /// </summary>
        new ITraceCollectionIQAnalyzerTzm TraceCollection { get; set; }
        /// <summary>
        /// These are typed as the concrete YDataTzm and TriggerData classes and, through new,
        /// replace same-named inherited members.
        /// </summary>
        new YDataTzm YData { get; set; }
        new TriggerData TriggerData { get; set; }
        
    }
}
