using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// IDataset of single measurement type delivered within a IDatabase;
    /// Contains <code>TraceCollection</code> <code>SetupCommon</code> for the read measurement
    /// </summary>
    public interface ISubMeasurement : IDataset
    {
        /// <summary>
        /// Tells wether the underlying sub-measurement is valid.
        /// If false, <code>MeasurementData</code> has not to be accessed
        /// </summary>
        bool IsSubMeasurementRead { get; }
        /// <summary>
        /// Check IsSubMeasurementRead before reading any other member, since data must not be
        /// accessed when it is false.
        /// </summary>
        bool MeasurementOverdriven { get; }
        /// <summary>
        /// SetupCommon is the shared view; each subtype adds a typed setup.
        /// </summary>
        ISetupCommon SetupCommon { get; }
        ITraceCollection TraceCollection { get; }
    }

    /// <summary>
    /// Each subtype exposes typed setup and trace collections next to the shared SetupCommon and
    /// TraceCollection.
    /// </summary>
    public interface ISubMeasurementLevelRecorder : ISubMeasurement
    {
        ISetupLevelRecorder SetupLevelRecorder { get; }
        ITraceCollectionLevelRecorder TraceCollectionLevelRecorder { get; }
    }

    public interface ISubMeasurementLte : ISubMeasurement
    {
        /// <summary>
        /// NoOfSignalsSelected and NoOfSignalsUsed are writable, unlike the other members.
        /// </summary>
        int NoOfSignalsSelected { get; set; }
        int NoOfSignalsUsed { get; set; }
        ISetupLte SetupLte { get; }
        /// <summary>
        /// ResultTypesUsed lists which trace types this LTE measurement filled.
        /// </summary>
        IList<TraceTypes> ResultTypesUsed { get; }
        ISignalsSelected SignalsSelected { get; }
        ISignalsUsed SignalsUsed { get; }
        ITraceCollectionLte TraceCollectionLte { get; }
    }

    public interface ISubMeasurementSafety : ISubMeasurement
    {
        ISetupSafety SetupSafety { get; }
        ITraceCollectionSafety TraceCollectionSafety { get; }
    }

    /// <summary>
    /// The connector correction on interface ISubMeasurement
    /// </summary>
    public interface ISubMeasurementSafetyCon : ISubMeasurement
    {
        /// <summary>
        /// Used also by Safety
        /// </summary>
        ISetupSafety SetupSafetyCon { get; }
        /// <summary>
        /// On traces level the value of "others" is invalid in case of "connector" active,
        /// therefore this describes which "others" are valid and which not!
        /// </summary>
        ITraceCollectionSafetyCon TraceCollectionSafetyCon { get; }
    }

    public interface ISubMeasurementScope : ISubMeasurement
    {
        ISetupScope SetupScope { get; }
        ITraceCollectionScope TraceCollectionScope { get; }
    }

    /// <summary>
    /// Scope spectrograms carry both a high-resolution trace collection and spectrogram
    /// collections.
    /// </summary>
    public interface ISubMeasurementScopeSgram : ISubMeasurement
    {
        ISetupScopeSgram SetupScopeSgram { get; }
        ITraceCollectionScopeHiRes TraceCollectionScopeHiRes { get; }
        ITraceCollectionsScopeSgram TraceCollectionsScopeSgram { get; }
    }

    public interface ISubMeasurementSpectrum : ISubMeasurement
    {
        ISetupSpectrum SetupSpectrum { get; }
        ITraceCollectionSpectrum TraceCollectionSpectrum { get; }
    }

    /// <summary>
    /// The spectrum spectrogram keeps the plain spectrum traces next to its spectrogram
    /// collections.
    /// </summary>
    public interface ISubMeasurementSpectrumSgram : ISubMeasurement
    {
        ISetupSpectrumSgram SetupSpectrumSgram { get; }
        ITraceCollectionSpectrum TraceCollectionSpectrum { get; }
        ITraceCollectionsSpectrumSgram TraceCollectionsSpectrumSgram { get; }
    }

    /// <summary>
    /// UMTS results are typed through TraceCollectionUmts.
    /// </summary>
    public interface ISubMeasurementUmts : ISubMeasurement
    {
        ISetupUmts SetupUmts { get; }
        ITraceCollectionUmts TraceCollectionUmts { get; }
    }
}
