using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    /// <summary>
    /// The settings of the SRM user (formats, directories, last used files and ports).
    /// </summary>
    public interface ISRMUserSettings : IItemBase
    {
    }
}
