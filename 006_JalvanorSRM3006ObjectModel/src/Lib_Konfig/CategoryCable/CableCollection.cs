/*
 * Cable collection whose factory methods each add a new ThirdPartyCable through the base
 * AddNew(item); AddNew and AddNewJalvanorDirectional both create this same type. Removal through
 * the internal interface is passed to the base RemoveTzm method.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable
{
    [Serializable]
    public class CableCollection : ItemLongNameBaseCollection<ICable>, ICableCollectionInternal
    {
        #region ILibraryBaseCategoryCollection<ICable> Member

        public override ICable AddNew()
        {
            ICable item = new ThirdPartyCable();
            return AddNew(item);
        }

        public override ICable AddNewJalvanorDirectional()
        {
            ICable item = new ThirdPartyCable();
            return AddNew(item);
        }

        #endregion

        void ICableCollectionInternal.RemoveItem(ICable item)
        {
            RemoveTzm(item);
        }
    }
}
