using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter.Interfaces
{
    /// <summary>
    /// A base time unit (hour, minute, second) that ICombinedTimeSIUnit combines with a prefix.
    /// </summary>
    public interface ISITimeUnit : IItemBase
    {
    }
}
