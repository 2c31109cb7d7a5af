using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces
{
    /// <summary>
    /// Internal view of a standard that makes its long name writable (TryRenameItem), which the
    /// public interface does not.
    /// </summary>
    internal interface IStandardInternal : IStandard, IItemLongNameBaseInternal
    {
    }
}
