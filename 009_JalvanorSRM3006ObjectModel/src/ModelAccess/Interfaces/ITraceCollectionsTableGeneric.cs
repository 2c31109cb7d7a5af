/*
 * Describes an indexable, writable list of COLLECTIONSROW rows, whose type is unconstrained,
 * paired by generic constraints with a COLLECTIONS type that must be ITraceCollections over the
 * same T, U, COLLECTION and IVALUE.
 */
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// A storage table row collection interface of SB3 collections
  /// </summary>
  public interface ITraceCollectionsTableGeneric<T, U, COLLECTION
      , IVALUE
      , COLLECTIONS, COLLECTIONSROW
    >
      : IList<COLLECTIONSROW>
    where T : ITraceBase<U>
    where U : ITraceBaseValue
    where COLLECTION : IList<IVALUE>
    where IVALUE : ITrace<ITraceValue>
    where COLLECTIONS : ITraceCollections<T, U, COLLECTION, IVALUE> {

    COLLECTIONSROW this[int aRowIndex] { get; set; }
  }
}
