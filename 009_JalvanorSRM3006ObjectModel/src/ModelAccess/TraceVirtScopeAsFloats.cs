using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceScope in physical units
  // using AxisValuesScope

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtScopeAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtScopeAsFloats(ITraceScope aTraceScope) 
      : base(aTraceScope) { }
  }
}
