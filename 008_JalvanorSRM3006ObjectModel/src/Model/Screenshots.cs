/*
 * Maps dataset headers to their screenshots. The comparer given to the constructor decides when
 * two headers count as the same key.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  [Serializable]
  public class Screenshots : Dictionary<IDatasetHeader, IScreenshot>, IScreenshots
  {
    public Screenshots(IEqualityComparer<IDatasetHeader> aDatasetComparer) : base(aDatasetComparer)
    {
    }
  }
}
