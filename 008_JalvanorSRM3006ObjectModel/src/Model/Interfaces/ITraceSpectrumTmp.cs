/*
 * Temporary list of spectrum values with spectrum-typed trace parameters.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceSpectrumTmp : ITraceTmp<ITraceValueSpectrum>
  {
    ITraceParamsSpectrum TraceParamsForSpectrum { get; }
  }
}
