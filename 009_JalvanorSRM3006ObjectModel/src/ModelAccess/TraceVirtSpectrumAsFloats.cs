using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of TraceSpectrum in physical units
  // using AxisValuesSpectrum

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtSpectrumAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtSpectrumAsFloats(ITraceSpectrum aTraceSpectrum) 
      : base(aTraceSpectrum) { }
  }
}
