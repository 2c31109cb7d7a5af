using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceUmts in physical units
  // using AxisValuesUmts

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtUmtsAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtUmtsAsFloats(ITraceUmts aTraceUmts) 
      : base(aTraceUmts) { }
  }
}
