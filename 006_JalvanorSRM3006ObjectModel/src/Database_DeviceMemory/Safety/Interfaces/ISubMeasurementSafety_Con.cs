/*
 * Declares the condensed safety sub-measurement contract: a sub-measurement plus the safety setup,
 * a read-only condensed trace collection, and a list of common values filled through
 * AddCommonValue or TryAddCommonValue.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ISubMeasurementSafety_ConTzm : ISubMeasurementTzm, ISetupSafetyTzm
    {
        ITraceCollectionSafety_ConTzm TraceCollection
        {
            get;
        }

        /// <summary>
        /// The Try form returns a bool that reports success, where the plain form returns nothing.
        /// </summary>
        void AddCommonValue(ITraceCommonSafety_ConValueTzm commonSafety_ConValue);

        bool TryAddCommonValue(ITraceCommonSafety_ConValueTzm commonSafety_ConValue);

        List<ITraceCommonSafety_ConValueTzm> CommonValues
        {
            get;
        }
    }

    #region Internal interfaces

    /// <summary>
    /// Internal variant that redeclares the trace collection, averaging method, Y-axis data and
    /// noise-cap data as read-write properties with concrete DataContainer types.
    /// SubMeasurementSafety_ConTzm implements it.
    /// </summary>
    internal interface ISubMeasurementSafety_ConInternal : ISubMeasurementSafety_ConTzm
    {
        new ITraceCollectionSafety_ConTzm TraceCollection
        {
            get;
            set;
        }

        new AveragingMethodTzm AveragingMethod
        {
            get;
            set;
        }

        new YDataTzm YData
        {
            get;
            set;
        }

        new NoiseCapData NoiseCapData
        {
            get;
            set;
        }
    }

    #endregion
}
