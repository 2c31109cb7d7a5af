/*
 * Typed collection of external devices in the configuration library, built on
 * ItemLongNameBaseCollection. Both AddNew variants create a plain ExternalDevice, pass it to the
 * base AddNew(item) and return that call's result. Removal through the internal interface is
 * forwarded unchanged to RemoveTzm.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice
{
    /// <summary>
    /// Collection of the external devices of the configuration library.
    /// </summary>
    [Serializable]
    public class ExternalDeviceCollection : ItemLongNameBaseCollection<IExternalDevice>, IExternalDeviceCollectionInternal, IExternalDeviceCollection
    {
        #region constructor

        public ExternalDeviceCollection()
        {
        }

        #endregion constructor

        #region overrides

        public override IExternalDevice AddNew()
        {
            // The device is added through the base AddNew(device), so the base list's own
            // insertion rules apply to it.
            IExternalDevice device = new ExternalDevice();
            return AddNew(device);
        }

        /// <summary>
        /// Builds the same plain ExternalDevice as AddNew; nothing directional-specific is set
        /// here.
        /// </summary>
        public override IExternalDevice AddNewJalvanorDirectional()
        {
            IExternalDevice device = new ExternalDevice();
            return AddNew(device);
        }

        #endregion overrides

        #region implementation of IExternalDeviceCollectionInternal

        /// <summary>
        /// Internal removal path, kept off the public interface, routed to RemoveTzm.
        /// </summary>
        void IExternalDeviceCollectionInternal.RemoveItem(IExternalDevice item)
        {
            // Passes the item unchanged, so absent or null items are handled however RemoveTzm
            // handles them.
            RemoveTzm(item);
        }

        #endregion implementation of IExternalDeviceCollectionInternal
    }
}
