using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceScopeSgram in physical units
  // using AxisValuesScopeSgram

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtScopeSgramAsFloats : TraceVirt<float, ITrace<ITraceValue>>
  {
    // anObject represents the associated ITrace (without additional functions)
    public TraceVirtScopeSgramAsFloats(ITrace<ITraceValue> aTraceScopeSgram) 
      : base(aTraceScopeSgram)
    {
    }
  }
}
