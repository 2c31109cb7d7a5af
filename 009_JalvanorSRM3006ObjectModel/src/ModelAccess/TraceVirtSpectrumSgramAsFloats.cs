using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceSpectrumSgram in physical units
  // using AxisValuesSpectrumSgram

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtSpectrumSgramAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtSpectrumSgramAsFloats(ITraceSpectrumSgram aTraceSpectrumSgram) 
      : base(aTraceSpectrumSgram) { }

  }
}
