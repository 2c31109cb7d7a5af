/*
 * Marks a standard that can create an IStandard of its own through CreateUserStandard.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces
{
    public interface IJalvanorStandard : IStandard
    {
        IStandard CreateUserStandard();
    }
}
