using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    /// <summary>
    /// Adds factory methods so each category collection creates and adds its own item types.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Collection Class of a Category.
    /// Create and Add-Mechanism to create instances of the implementing class T
    /// </summary>
    public abstract class LibraryBaseCategoryCollection<T> : ItemBaseCollection<T>, ILibraryBaseCategoryCollection<T>
        where T : IItemBase
    {
        public abstract T AddNew();
        public abstract T AddNewJalvanorDirectional();
    }
}
