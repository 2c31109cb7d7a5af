using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable
{
    /// <summary>
    /// The ItemCollection implements an <see cref="IItemLongNameBaseCollection"/> of
    /// <see cref="ServiceTable"/> objects.
    /// </summary>
    [Serializable]
    public class ServiceTableCollection : ItemLongNameBaseCollection<IServiceTable>, IServiceTableCollectionInternal
    {
        #region public members

        /// <summary>
        /// Add new IServiceTable to the IServiceTableCollection
        /// </summary>
        /// <returns></returns>
        public override IServiceTable AddNew()
        {
            IServiceTable serviceTable = new ServiceTable();
            return AddNew(serviceTable);
        }

        /// <summary>
        /// Creates the same plain ServiceTable as AddNew.
        /// </summary>
        public override IServiceTable AddNewJalvanorDirectional()
        {
            IServiceTable serviceTable = new ServiceTable();
            return AddNew(serviceTable);
        }

        #endregion

        #region internal members

        /// <summary>
        /// Internal removal goes through the full path that unhooks events and raises
        /// notifications.
        /// </summary>
        void IServiceTableCollectionInternal.RemoveItem(IServiceTable item)
        {
            RemoveTzm(item);
        }

        #endregion
    }
}
