/*
 * Marker interface that lets LTE trace values be told apart from other trace values.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces
{
    public interface ITraceLteValueTzm : ITraceBaseValue
    {
        #region Fields


        #endregion Fields
    }
}
