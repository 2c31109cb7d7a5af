/*
 * Keeps a collection of standards. Both creation methods build a new UserStandard and add it
 * through the base class's AddNew(item), and removal is delegated to RemoveTzm.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard
{
    [System.Serializable]
    public class StandardCollection : Common.ItemLongNameBaseCollection<IStandard>, IStandardCollectionInternal
    {
        #region ctor

        public override IStandard AddNew()
        {
            IStandard item = new UserStandard();
            return this.AddNew(item);
        }

        public override IStandard AddNewJalvanorDirectional()
        {
            // Creates the same UserStandard as AddNew, so the two creation methods currently
            // produce identical items.
            IStandard item = new UserStandard();
            return this.AddNew(item);
        }

        #endregion

        #region public methods

        public void RemoveItem(IStandard item)
        {
            // Passes the item straight to RemoveTzm and adds no checks of its own.
            this.RemoveTzm(item);
        }
        #endregion
    }
}
