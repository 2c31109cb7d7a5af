/*
 * Extends the transmitter table collection with a RemoveItem for one ITransmitterTable. Because
 * this interface is internal, only this assembly can reach that method.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces
{
    internal interface ITransmitterTableCollectionInternal: ITransmitterTableCollection
    {
        void RemoveItem(ITransmitterTable item);
    }
    
}
