using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceSafetyCon in physical units
  // using AxisValuesSafety

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtSafetyConAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtSafetyConAsFloats(ITraceSafetyCon aTraceSafetyCon) 
      : base(aTraceSafetyCon) { }
  }
}
