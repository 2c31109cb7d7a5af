/*
 * Declares two views of the spectrogram sub-measurement settings: a public one extending the
 * spectrum sub-measurement, and a standalone one that also exposes the spectrogram trace
 * collections.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    public partial interface ISubMeasurementSpectrumSgramTzm : ISubMeasurementSpectrumTzm
    {
        #region Fields
        SpectrogramDetector SpectrogramDetector { get; set; }
        uint SpectrogramTimeRes { get; set; }
        SpectrogramView SpectrogramView { get; set; }
        #endregion Fields
    }

    /// <summary>
    /// This interface does not derive from ISubMeasurementSpectrumSgramTzm; equality checks cast to
    /// it to read another instance's settings.
    /// </summary>
    public interface ISubMeasurementSpectrumSgramInternal
    {
        #region Fields
        SpectrogramDetector SpectrogramDetector { get; set; }
        uint SpectrogramTimeRes { get; set; }
        SpectrogramView SpectrogramView { get; set; }
        ITraceCollectionsSpectrumSgramTzm TraceCollections { get; set; } 
        #endregion Fields
    }
}
