/*
 * Describes a standard as a long-named item with a short name, limited in length by
 * MaxCharsForShortname. It holds two point collections, EField and HField, and each has a
 * read-only short count of its points.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces
{
    public interface IStandard : IItemLongNameBase, ICloneable, IEquatable<IStandard>, ITryParsePattern, ICheckMinTableEntriesForTransfer, IGetTypeName
    {
        string ShortName { get; set; }

        short NumberEFieldPoints { get; }
        short NumberHFieldPoints { get; }

        IFieldPointEntryCollection HField { get; set; }
        IFieldPointEntryCollection EField { get; set; }

        int MaxCharsForShortname { get; }
        bool TrySetShortName(string value);
    }
}
