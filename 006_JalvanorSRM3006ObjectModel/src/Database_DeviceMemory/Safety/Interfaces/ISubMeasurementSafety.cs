/*
 * Declares the safety sub-measurement contract: a sub-measurement combined with the safety setup,
 * exposing a read-only safety trace collection.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ISubMeasurementSafetyTzm : ISubMeasurementTzm, ISetupSafetyTzm
    {
         ITraceCollectionSafetyTzm TraceCollection
         {
             get;
         }
    }

    #region Internal interfaces

    /// <summary>
    /// Internal variant that gives read-write access to the trace collection and to the averaging,
    /// Y-axis and noise-cap containers, typed as concrete DataContainer classes.
    /// SubMeasurementSafetyTzm implements it.
    /// </summary>
    internal interface ISubMeasurementSafetyInternal : ISubMeasurementSafetyTzm
    {
        new ITraceCollectionSafetyTzm TraceCollection
        {
            get;
            set;
        }

        new DataContainer.AveragingMethodTzm AveragingMethod
        {
            get;
            set;
        }

        new DataContainer.YDataTzm YData
        {
            get;
            set;
        }

        new DataContainer.NoiseCapData NoiseCapData
        {
            get;
            set;
        }


    }

    #endregion
}
