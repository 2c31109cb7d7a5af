/*
 * Adds removal of a single cable to the cable collection, for use only inside this assembly.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces
{
    internal interface ICableCollectionInternal : ICableCollection, IItemLongNameBaseCollection<ICable>
    {
        void RemoveItem(ICable item);
    }




}
