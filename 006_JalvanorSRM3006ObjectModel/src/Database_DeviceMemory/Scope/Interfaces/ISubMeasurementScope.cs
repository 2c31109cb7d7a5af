/*
 * Declares the scope sub-measurement contract, and an internal variant that makes its trace
 * collection, Y-axis data and trigger data replaceable, using concrete DataContainer types for the
 * last two.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    public interface ISubMeasurementScopeTzm : ISubMeasurementTzm, ISetupScopeTzm
    {
        ITraceCollectionScopeTzm TraceCollection
        {
            get;
        }

        /// <summary>
        /// Extra overdriven flags kept as a list of bools. The two add methods append to it, and
        /// the Try form reports success.
        /// </summary>
        List<bool> AdditionalOverdrivenData
        {
            get;
        }

        bool TryAddAdditionalOverdrivenData(bool overdriven);

        void AddAdditionalOverdrivenData(bool overdriven);
    }

    #region Internal interfaces

    /// <summary>
    /// SubMeasurementScopeTzm implements this interface, and its public properties supply the
    /// setters.
    /// </summary>
    internal interface ISubMeasurementScopeInternal : ISubMeasurementScopeTzm
    {
        new ITraceCollectionScopeTzm TraceCollection
        {
            get;
            set;
        }

        new DataContainer.YDataTzm YData
        {
            get;
            set;
        }

        new DataContainer.TriggerData TriggerData
        {
            get;
            set;
        }
    }

    #endregion
}
