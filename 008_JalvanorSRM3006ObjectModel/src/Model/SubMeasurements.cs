using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  /// <summary>
  /// Sub measurements keyed by dataset header; key equality comes from the supplied comparer, so
  /// headers that compare equal share one entry.
  /// </summary>
  [Serializable]
  public class SubMeasurements : Dictionary<IDatasetHeader, ISubMeasurement>, ISubMeasurements
  {
    public SubMeasurements(IEqualityComparer<IDatasetHeader> aDatasetComparer) : base(aDatasetComparer)
    {
    }

    public void Add(KeyValuePair<IDatasetHeader, ISubMeasurement> KeyValuePair)
    {
      Add(KeyValuePair.Key, KeyValuePair.Value);
    }
  }
}
