/*
 * Holds antennas whose long names are kept unique. The two AddNew variants each create an antenna
 * of a different kind with its default name, and the inherited AddNew makes that name unique
 * before adding it. RemoveItem goes through RemoveTzm, which also detaches the item's events and
 * its parent and raises the remove and change notifications.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    [Serializable]
    /// <summary>
    /// implementation of IAntennaCollection
    /// Collection Wrapper of a List T.
    /// </summary>
    public class AntennaCollection : ItemLongNameBaseCollection<IAntenna>, IAntennaCollectionInternal
    {
        #region ILibraryBaseCollection Members

        public override IAntenna AddNew()
        {
            IAntenna item = new ThirdPartyAntenna();
            return this.AddNew(item);
        }

        public override IAntenna AddNewJalvanorDirectional()
        {
            IAntenna item = new JalvanorDirectionalAntenna();
            return this.AddNew(item);
        }
        #endregion

        #region IAntennaCollectionInternal
        void IAntennaCollectionInternal.RemoveItem(IAntenna item)
        {
            RemoveTzm(item);
        }
        #endregion
    }
}
