using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.FwUpdateUtils.FirmwareSelection.ProgressDialog.Helpers;

namespace Jalvanor.SRM3006.Extras
{
    /// <summary>
    /// Contract the extras view offers to its presenter: communication interface choice and the
    /// extensions section.
    /// </summary>
    public interface IExtrasMainView : System.Windows.Forms.IWin32Window
    {
        void LoadAvailableCommunicationInterfaces(ICommunicationInterfaceSelector selector);
        void ShowSelectedCommunicationInterface(ICommunicationInterfaceSelector selector);
        void EnableExtensionsSection(bool enabled);
        void ActivateMe();
        void disableActivateExtensions();
    }
}
