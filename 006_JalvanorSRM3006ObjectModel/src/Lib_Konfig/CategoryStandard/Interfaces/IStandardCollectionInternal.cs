/*
 * Extends the standard collection with a RemoveItem that only this assembly can reach, because the
 * interface is internal.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces
{
    internal interface IStandardCollectionInternal : IStandardCollection
    {
        void RemoveItem(IStandard item);
    }
}
