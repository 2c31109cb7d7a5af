/*
 * Scope spectrogram parameters with three unsigned time values: two deltas and an offset.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceParamsScopeSgram : ITraceParams
  {
    uint SDeltaTime { get; }

    uint ADeltaTime { get; }

    uint OffsetTime { get; }
  }
}
