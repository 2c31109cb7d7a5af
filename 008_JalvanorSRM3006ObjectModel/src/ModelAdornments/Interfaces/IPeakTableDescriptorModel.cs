/*
 * Peak table settings: the listed trace types, the chosen type, a maximum peak count, and a
 * threshold with its on flag. All five are written in one SetValues call, with no setters of their
 * own.
 */
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IPeakTableDescriptorModel
  {
    IList<TraceTypes> TraceList { get; }
    TraceTypes TraceType { get; }
    int MaxNumberOfPeaks { get; }
    bool IsOnThreshold { get; }
    double PeakThreshold { get; }
    void SetValues(IList<TraceTypes> aTraceList, TraceTypes aTraceType, int aMaxNumberOfPeaks, bool aIsOnThreshold, double aPeakThreshold);
  }

}
