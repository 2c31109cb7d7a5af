using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// Interface for tables of trace collections e.g. ITraceCollectionTableScope
  /// </summary>
  public interface ITraceCollectionTable<COLLECTION, COLLECTIONROW> : IList<COLLECTIONROW>
    where COLLECTION : ITraceCollection {

    /// <summary>
    /// This indexer redeclares the IList one; COLLECTION is only a type constraint and adds no
    /// member.
    /// </summary>
    COLLECTIONROW this[int aRowIndex] {
      get;
      set;
    }
  }
}
