/*
 * Adds removal of a single antenna to the antenna collection, visible only inside this assembly.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces
{
    internal interface IAntennaCollectionInternal : IAntennaCollection, IItemLongNameBaseCollectionInternal<IAntenna>
    {
        void RemoveItem(IAntenna item);
    }

    
    
}
