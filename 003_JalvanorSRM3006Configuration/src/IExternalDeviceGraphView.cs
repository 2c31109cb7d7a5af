using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Graph view for an external device, which can be shown with or without device-specific
    /// settings.
    /// </summary>
    public interface IExternalDeviceGraphView
    {
        /// <summary>
        /// Shows the item.
        /// </summary>
        /// <param name="actualItem">The actual item.</param>
        void ShowItem(IExternalDevice actualItem);
        /// <summary>
        /// Overload that also applies external-device-specific view option settings to the graph.
        /// </summary>
        void ShowItem(IExternalDevice actualItem, ExternalDeviceViewOptionsSettings viewOptionsSettings);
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
