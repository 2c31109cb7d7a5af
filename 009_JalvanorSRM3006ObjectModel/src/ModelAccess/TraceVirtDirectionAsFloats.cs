using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of trace values in physical units (e.g.:V/m)
  // of a TraceLevelRecorder according for instance to a TraceDirection

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtDirectionAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtDirectionAsFloats(ITraceLevelRecorder aTraceDirection) 
      : base(aTraceDirection) { }
  }
}
