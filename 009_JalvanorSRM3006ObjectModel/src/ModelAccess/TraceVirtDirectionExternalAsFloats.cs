using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceDirectionExternal in physical units
  // using AxisValuesDirectionExternal

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtDirectionExternalAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtDirectionExternalAsFloats(ITraceLevelRecorder aTraceDirectionExternal) 
      : base(aTraceDirectionExternal) { }
  }
}
