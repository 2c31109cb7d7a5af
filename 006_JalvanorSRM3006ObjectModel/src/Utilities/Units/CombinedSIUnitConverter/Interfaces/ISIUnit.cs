using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces
{
    /// <summary>
    /// A base SI unit without prefix, for example Hz. ToString gives the unit symbol, which
    /// CombinedSIUnit puts behind the prefix symbol.
    /// </summary>
    public interface ISIUnit : IItemBase
    {
    }
}
