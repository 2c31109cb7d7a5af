/*
 * Spectrum spectrogram trace; the new indexer hides the inherited one, returning spectrum values
 * read-only.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceSpectrumSgram : ITraceAsValues
  {
    ITraceParamsSpectrumSgram TraceParamsSpectrumSgram { get; }

    new ITraceValueSpectrum this[int index] { get; }
  }
}
