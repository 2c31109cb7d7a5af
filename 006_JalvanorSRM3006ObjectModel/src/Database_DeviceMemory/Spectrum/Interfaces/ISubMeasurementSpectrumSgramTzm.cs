namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Interface of SpectrumSgram Measurement
    /// </summary>
    public partial interface ISubMeasurementSpectrumSgramTzm :
        ISubMeasurementSpectrumTzm, ISetupSpectrumSgramTzm
    {
        /// <summary>
        /// General trace collection (TraceCollection is null here)
        /// </summary>
        new ITraceCollectionsSpectrumSgramTzm TraceCollections { get; set; }
    }
}
