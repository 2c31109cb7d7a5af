/*
 * Read-only view of one transmitter table row. Center frequency and TransmitterCBW are each a
 * number paired with its own ICombinedSIUnit, and the row also has an antenna name, a polarization
 * and a transmitter name. Setters for these are declared only on ITransmitterTableEntryInternal.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces
{
    public interface ITransmitterTableEntry : IItemBase, IEquatable<ITransmitterTableEntry>, ICloneable, ITryParsePattern
    {
        double TransmitterCenterFrequency { get; }
        ICombinedSIUnit UnitCenterFrequency { get; }
        double TransmitterCBW { get; }
        ICombinedSIUnit UnitCBW { get; }
        string AntennaName { get; }
        TransmitterPolarization Polarization { get; }
        string TransmitterName { get; }
    }
}
