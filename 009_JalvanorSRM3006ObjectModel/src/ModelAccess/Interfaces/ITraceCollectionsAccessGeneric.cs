using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// A generic interface for the file-interface collection writers e.g. exported Excel and Html
  /// files.
  /// Access to a Model trace values (ITraceCollections) using a tabled interface, which corresponds
  /// to the rows of a displayed table.
  /// </summary>
  public interface ITraceCollectionsAccessGeneric<T, U, COLLECTION
      , IVALUE
      > where T : ITraceBase<U>
      where U : ITraceBaseValue
      where COLLECTION : IList<IVALUE>
      where IVALUE : ITrace<ITraceValue> {

    /// <summary>
    /// The type parameters must match the constraints above; the writers read trace values only
    /// through this property.
    /// </summary>
    ITraceCollections<T, U, COLLECTION, IVALUE> TraceCollections {
      get;
    }
  }
}
