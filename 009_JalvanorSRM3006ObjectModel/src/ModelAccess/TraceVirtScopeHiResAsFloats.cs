using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceScopeHiRes in physical units
  // using AxisValuesScopeHiRes

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtScopeHiResAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtScopeHiResAsFloats(ITraceScopeHiRes aTraceScopeHiRes) 
      : base(aTraceScopeHiRes) { }
  }
}
