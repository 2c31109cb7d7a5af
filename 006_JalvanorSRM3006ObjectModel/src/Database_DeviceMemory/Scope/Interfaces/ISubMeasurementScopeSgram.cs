/*
 * Declares the spectrogram sub-measurement contract. It joins the scope sub-measurement with the
 * spectrogram setup and redeclares TraceCollection with the high-resolution collection type. The
 * internal interface adds a setter to it.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    public interface ISubMeasurementScopeSgramTzm : ISubMeasurementScopeTzm, ISetupScopeSgramTzm
    {
        ITraceCollectionScopeHiResTzm TraceCollection
        {
            get;
        }

        /// <summary>
        /// Read-write here, while TraceCollection is read-only outside the internal interface.
        /// </summary>
        ITraceCollectionsScopeSgramTzm TraceCollections
        {
            set;
            get;
        }
    }

    #region Internal interfaces

    internal interface ISubMeasurementScopeSgramInternal : ISubMeasurementScopeSgramTzm
    {
        new ITraceCollectionScopeHiResTzm TraceCollection
        {
            get;
            set;
        }
    }

    #endregion
}
