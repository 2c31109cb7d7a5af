/*
 * Scope-spectrogram variant of SpectrogramParams that adds no state; the trace type and overdriven
 * flag are kept by the base class.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  [Serializable]
  public class SpectrogramParamsScopeSgram : SpectrogramParams, ISpectrogramParamsScopeSgram
  {
    #region constructors
    public SpectrogramParamsScopeSgram(TraceTypes aTraceType, bool aOverdriven)
      : base(aTraceType, aOverdriven)
    {
    }
    #endregion
  }
}
