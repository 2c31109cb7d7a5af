/*
 * Describes the setup of an IQAnalyzer sub-measurement by joining the Y data and trigger contracts
 * with Nfft, FftOverlap, detector, view, magnitude and persistence settings.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces
{
    public interface ISetupIQAnalyzerTzm : IYDataTzm, ITriggerData, ITryParsePattern
    {
        uint Nfft { get; }
        float FftOverlap { get; }
        SpectrogramDetector SpectrogramDetector { get; }
        IQAnalyzerView IQAnalyzerView { get; }
        /// <summary>
        /// From here on the settings have public setters, so callers change them directly instead
        /// of through a Set or TrySet method.
        /// </summary>
        UnitMagn MagnitudeUnit { get; set; } 
        float MeasurementRangeMagnitude { get; set; }
        float VbwStartValueMagnitude { get; set; }
        float TriggerLevelMagnitude { get; set; }      
        PersistenceRangeMode PersistenceRangeMode { get; set; }
        short PersistenceRangeValue { get; set; }
    }
}
