using System;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  [Serializable]
  public class TraceCollectionLevelRecorder : TraceCollection<ITraceLevelRecorderTzm, ITraceLevelRecorderValueTzm>, ITraceCollectionLevelRecorder
  {
    /// <summary>
    /// Contructor: Normal measurement
    /// </summary>
    /// <param name="aTraceCollectionParamsLevelRecorder">See definition of "ITraceCollectionParamsLevelRecorder"</param>
    public TraceCollectionLevelRecorder(ITraceCollectionParamsLevelRecorder aTraceCollectionParamsLevelRecorder)
      : base(aTraceCollectionParamsLevelRecorder)
    {
    }

    /// <summary>
    /// Contructor: Takes a ITraceCollectionLevelRecorderTzm instance and produces another instance. This is used to produce test datasets or
    /// to open TZM files.
    /// </summary>
    /// <param name="aTraceCollectionLevelRecorderTzm">The ITraceCollectionLevelRecorderTzm instance from which data will be taken.</param>
    public TraceCollectionLevelRecorder(ITraceCollectionLevelRecorderTzm aTraceCollectionLevelRecorderTzm)
      : base(new TraceCollectionParamsLevelRecorder(aTraceCollectionLevelRecorderTzm.NumberSpatialAverages, 
             aTraceCollectionLevelRecorderTzm.AverageProgress, 
             aTraceCollectionLevelRecorderTzm.SweepCounter))
    {
      // If anything throws, the traces added so far stay and the rest are skipped without notice.
      try
      {
        // Traces are added in the order of the enum values, and only for types the stored data
        // holds.
        foreach (TraceTypes traceType in Enum.GetValues(typeof(TraceTypes)))
        {
          if (IsTraceAvailable(traceType, aTraceCollectionLevelRecorderTzm))
          {
            ITraceLevelRecorderTzm traceTzm = aTraceCollectionLevelRecorderTzm.GetTrace(TraceTypeConvert.GetTraceTypeTzm(traceType));
						ITraceLevelRecorder traceLevelRecorder = new TraceLevelRecorder(traceTzm);
            this.Add(traceLevelRecorder);
          }
        }
      }
      
      catch (Exception)
      {
      }
    }

		/// <summary>
		/// Null when the base finds no trace or when the trace is not an ITraceLevelRecorder.
		/// </summary>
		public ITraceLevelRecorder GetTrace(TraceTypes aTraceType)
		{
			return base.GetTrace(aTraceType) as ITraceLevelRecorder;
		}

		public ITraceCollectionParamsLevelRecorder TraceCollectionParamsLevelRecorder
    {
      get { return _traceCollectionParams as ITraceCollectionParamsLevelRecorder; }
    }
  }
}
