/*
 * Adds removal of a single external device to the external device collection, visible only inside
 * this assembly.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces
{
    internal interface IExternalDeviceCollectionInternal : IExternalDeviceCollection, IItemLongNameBaseCollection<IExternalDevice>
    {
        void RemoveItem( IExternalDevice item);
    }
    
}
