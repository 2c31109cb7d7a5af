using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Graph view for a cable item, which can be shown with or without cable-specific settings.
    /// </summary>
    public interface ICableGraphView
    {
        /// <summary>
        /// Shows the item.
        /// </summary>
        /// <param name="actualItem">The actual item.</param>
        void ShowItem(ICable actualItem);
        /// <summary>
        /// Overload that also applies cable-specific view option settings to the graph.
        /// </summary>
        void ShowItem(ICable actualItem, CableViewOptionsSettings viewOptionsSettings);
        /// <summary>
        /// Activates me.
        /// </summary>
        void ActivateMe();
        /// <summary>
        /// Localizes the view.
        /// </summary>
        void LocalizeView();
    }
}
