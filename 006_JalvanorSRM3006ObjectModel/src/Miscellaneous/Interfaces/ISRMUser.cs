using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    /// <summary>
    /// The user working with the program. The concrete type tells the rights: a JalvanorUser may
    /// edit what a plain SRMUser may not.
    /// </summary>
    public interface ISRMUser : IItemBase
    {
    }
}
