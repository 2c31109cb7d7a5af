/*
 * Pairs an ISIUnit with an SIPraefix. The XmlEnum attributes make XML serialization write prefix
 * symbols such as G, M, k or m instead of the member names.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System.Xml.Serialization;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces
{
    [Serializable]
    public enum SIPraefix
    { [XmlEnum("G")] Giga, [XmlEnum("M")] Mega, [XmlEnum("k")] Kilo, [XmlEnum("H")] Hekto, [XmlEnum("D")] Deka, [XmlEnum("")] None, [XmlEnum("d")] Dezi, [XmlEnum("c")] Zenti, [XmlEnum("m")] Milli, [XmlEnum("u")] Mikro }

    public interface ICombinedSIUnit : IItemBase, IEquatable<ICombinedSIUnit>
    {
        ISIUnit Unit { get; }
        SIPraefix Praefix { get; }
    }
}
