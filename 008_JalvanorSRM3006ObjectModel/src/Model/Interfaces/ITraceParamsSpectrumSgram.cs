/*
 * Spectrum spectrogram parameters that add a single unsigned delta time value.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceParamsSpectrumSgram : ITraceParams
  {
    uint DeltaTime { get; }
  }
}
