/*
 * A collection of long-named items, with an int-returning lookup by long name.
 */
namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    public interface IItemLongNameBaseCollection<T> : ILibraryBaseCategoryCollection<T> where T : IItemLongNameBase
    {
        int CollectionContainsLongname(string longname);
    }
}
