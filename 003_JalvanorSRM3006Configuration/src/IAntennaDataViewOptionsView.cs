using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// interface for antenna data table in view options view
    /// </summary>
    public interface IAntennaDataViewOptionsView
    {
        /// <summary>
        /// Shows the given antenna in the data table, laid out according to the passed view option
        /// settings.
        /// </summary>
        void ShowItem(IAntenna actualItem, ViewOptionsSettings settings);

        /// <summary>
        /// Disables the minimum size of a dialog.
        /// </summary>
        void DisableMinimumSize();

        /// <summary>
        /// Reapplies the current UI language to the view's captions and headers.
        /// </summary>
        void LocalizeView();

        /// <summary>
        /// Brings this view to the front in its workspace.
        /// </summary>
        void ActivateMe();
    }
}
