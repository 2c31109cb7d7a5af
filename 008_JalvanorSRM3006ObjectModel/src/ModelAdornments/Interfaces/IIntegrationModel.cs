/*
 * Integration settings: an on flag, the trace type used, and the FintMin to FintMax interval, all
 * written together by SetValues.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IIntegrationModel
  {
    bool IsOn { get; }

    double FintMin { get; }    //  Integration interval
    double FintMax { get; }    //  Integration interval

    TraceTypes TraceType { get; }
    void SetValues(bool aIsOn, TraceTypes aTraceType, double aFintMin, double aFintMax);
  }
}
