/*
 * Cloneable, equatable per-cell Lte value holding a cell id, a selection state and an antenna
 * count.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte
{
    public interface ITraceCommonLteValueTzm : ICloneable, IEquatable<ITraceCommonLteValueTzm>
    {
        short CellId { get; }

        bool IsSelected { get; }

        short NoOfAntennas { get; }
    }

}
