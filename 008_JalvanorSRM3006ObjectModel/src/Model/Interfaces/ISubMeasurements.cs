/*
 * Dictionary of sub-measurements keyed by dataset header, whose indexer and both Add overloads are
 * redeclared with new, so that calls made through an ISubMeasurements reference bind to these
 * members.
 */
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Collection of <code>ISubMeasurements</code>
    /// </summary>
    public interface ISubMeasurements
        : IDictionary<IDatasetHeader, ISubMeasurement>
    {

        new ISubMeasurement this[IDatasetHeader key] { get; set; }

        new void Add(IDatasetHeader key, ISubMeasurement value);
        new void Add(KeyValuePair<IDatasetHeader, ISubMeasurement> KeyValuePair);
    }
}
