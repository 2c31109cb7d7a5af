/*
 * Describes a transmitter table as a long-named, cloneable and comparable item. It has a short
 * name, limited in length by MaxCharsForShortname, a Transmitters entry collection and a read-only
 * short count of the transmitters.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces
{
    public interface ITransmitterTable : IItemLongNameBase, ICloneable, IEquatable<ITransmitterTable>, ITryParsePattern, IGetTypeName, ICheckMinTableEntriesForTransfer
    {
        string ShortName { get; set; }
        short NumberTransmitters { get; }
        ITransmitterTableEntryCollection Transmitters { get; set; }
        int MaxCharsForShortname { get; }
        bool TrySetShortName(string value);
    }
}
