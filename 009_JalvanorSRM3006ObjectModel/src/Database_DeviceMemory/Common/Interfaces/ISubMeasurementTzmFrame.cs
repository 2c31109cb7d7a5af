/*
 * Describes a stored Tzm sub-measurement tied to its measurement frame. It merges setup, GPS,
 * measurement and parsing contracts, adds a settable storing date and a read-only frame, and
 * requires cloning and disposal.
 */
namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using System;

    public interface ISubMeasurementTzmFrame : ISubMeasurementTzm, ISetupCommonTzm, IItemBase, IEquatable<ISetupCommonTzm>, IMeasurementGeneral, IGpsData, IEquatable<IGpsData>, ICloneable, IEquatable<IMeasurementGeneral>, IInfoBase, ITryParsePattern, IEquatable<ISubMeasurementTzm>, IDisposable
    {
        DateTime StoringDate { get; set; }
        IMeasurementFrame MeasurementFrame { get; }
    }
}
