using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Screenshots of a database, keyed by their dataset header.
    /// </summary>
    public interface IScreenshots : IDictionary<IDatasetHeader, IScreenshot>
    {
    }
}
