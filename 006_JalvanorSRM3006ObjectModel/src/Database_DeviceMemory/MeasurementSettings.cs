/*
 * A serializable measurement-settings item that declares only an empty constructor on top of
 * ItemBase and IMeasurementSettings.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    [Serializable]
    public class MeasurementSettings : ItemBase, IMeasurementSettings
    {
        public MeasurementSettings()
        {
        }
    }
}
