/*
 * Declares the ordered list of rows held by a database index.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces
{
    public interface IDatabaseIdxList : System.Collections.Generic.IList<IDatabaseIdxRow>, System.Collections.Generic.ICollection<IDatabaseIdxRow>, System.Collections.Generic.IEnumerable<IDatabaseIdxRow>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Hides the inherited collection Add, so a call made through ICollection reaches the base
        /// member rather than this one.
        /// </summary>
        new void Add(IDatabaseIdxRow aDatabaseIdxRow);
    }
}
