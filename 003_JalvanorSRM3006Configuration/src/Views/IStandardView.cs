using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Editor view for one limit standard, driven by the shared toolbar.
    /// </summary>
    public interface IStandardView : IRegisterToolbarEvents
    {
        /// <summary>
        /// Shows the standard, with limit values displayed in the given level unit.
        /// </summary>
        void ShowItem(IStandard standard, ILevelUnit shownLimitValueAtStartUnit);
        void SetStorageInformation(string p);
        void EditEntryPoint();
        void AddNewEntryPoint();
        void DeleteEntryPoint();
        void LocalizeView();
        /// <summary>
        /// Called when the logged-in user changes, with a flag from the caller telling whether the
        /// user is a Jalvanor user.
        /// </summary>
        void UserChanged(bool isJalvanorUser);
        void EndEditMode();
    }
}
