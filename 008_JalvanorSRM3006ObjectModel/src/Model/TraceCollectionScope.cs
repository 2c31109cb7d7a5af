using System;
using System.Collections.Generic;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  /// <summary>
  /// A collection of traces resulting from a scope measurement
  /// </summary>
  [Serializable]
  public class TraceCollectionScope : TraceCollectionScopeBase<ITraceScope, TraceScope, ITraceCollectionScopeTzm, ITraceScopeTzm>, 
                                      ITraceCollectionScope
  {
    /// <summary>
    /// One flag per value of the first trace, in the same order.
    /// </summary>
    private readonly IList<bool> _overdrivenTraceValues;

    /// <summary>
    /// Contructor: Normal measurement
    /// </summary>
    /// <param name="aTraceCollectionParamsScope">Parameters of the scope trace collection</param>
    /// <param name="aOverdrivenTraceValues">A collection of bools telling, wheter the corresponding TraceValue is overdriven or not</param>
    public TraceCollectionScope(ITraceCollectionParamsScope aTraceCollectionParamsScope, IList<bool> aOverdrivenTraceValues) : 
      base(aTraceCollectionParamsScope)
    {
      _overdrivenTraceValues = aOverdrivenTraceValues;
    }

    /// <summary>
    /// Contructor: Takes a ITraceCollectionScopeTzm instance and produces another instance. This is used to produce test datasets or
    /// to open TZM files.
    /// </summary>
    /// <param name="aTraceCollectionScopeTzm">The ITraceCollectionScopeTzm instance from which data will be taken.</param>
    public TraceCollectionScope(ITraceCollectionScopeTzm aTraceCollectionScopeTzm, ISubMeasurementScopeTzm aSubMeasurementScopeTzm) : 
      base(aTraceCollectionScopeTzm)
    {
      // Any failure, such as having no trace or too little overdriven data, is swallowed. The list
      // then keeps the flags added before the failure, which may be none.
      try
      {
        _overdrivenTraceValues = new List<bool>();
        int i = 0;
        // Only the first trace sets the length; the additional data is indexed one entry per
        // value.
        foreach (ITraceValue traceValue in this[0])
        {
          _overdrivenTraceValues.Add(aSubMeasurementScopeTzm.AdditionalOverdrivenData[i++]);
        }
      }

      catch (Exception)
      {
      }
    }

		protected override ITraceScope CreateTrace(ITraceScopeTzm aTraceScopeTzm, int aMaxNumberOfValues)
		{
			return new TraceScope(aTraceScopeTzm, aMaxNumberOfValues);
    }

		public IList<bool> OverdrivenTraceValues
    {
      get { return _overdrivenTraceValues; }
    }

		public ITraceCollectionParamsScope TraceCollectionParamsScope
    {
      get { return base.TraceCollectionParamsScope; }
    }
  }
}
