/*
 * Extends device part data with a firmware version, and offers equality both as an instance
 * comparison and as a two-argument comparer.
 */
using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface IDeviceInfo : IDevicePartInfo, IEquatable<IDeviceInfo>, IEqualityComparer<IDeviceInfo>
    {
        string FirmwareVersion { get; }
        
        bool Equals(IDeviceInfo other);

        bool Equals(IDeviceInfo mine, IDeviceInfo other);
    }
}
