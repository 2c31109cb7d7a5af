using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceSafety in physical units
  // using AxisValuesSafety

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtSafetyAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtSafetyAsFloats(ITraceSafety aTraceSafety) 
      : base(aTraceSafety) { }
  }
}
