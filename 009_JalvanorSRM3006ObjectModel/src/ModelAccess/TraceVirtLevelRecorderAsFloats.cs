using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Display of trace values in physical units (e.g.:V/m)
  // of a TraceLevelRecorder (for instance for a TraceDirectionExternal)

  // Purpose: Provision of data area for trace and conversion

  public class TraceVirtLevelRecorderAsFloats : TraceVirtAsFloats
  {
    // anObject represents the associated ITrace
    public TraceVirtLevelRecorderAsFloats(ITraceLevelRecorder aTraceLevelRecorder) 
      : base(aTraceLevelRecorder) { }
  }
}
