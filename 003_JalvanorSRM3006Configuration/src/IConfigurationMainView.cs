/*
 * Contract for the main configuration window. It exposes its docking workspace and switches
 * library, clipboard and user-standard toolbar buttons. It loads and shows communication
 * interfaces taken from a selector. Through its base interfaces it also acts as a toolbar helper
 * and, as an IWin32Window, as an owner window for dialogs.
 */
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    public interface IConfigurationMainView : Jalvanor.SRM3006.Configuration.Views.IConfigurationToolbarHelper, System.Windows.Forms.IWin32Window
    {
        ConfigurationDockingManager Workspace { get; }

        void EnableLibraryEditAddButton(bool p);

        void EnableLibraryEditDeleteButton(bool p);
        void LoadAvailableCommunicationInterfaces(ICommunicationInterfaceSelector selector);
        void ShowSelectedCommunicationInterface(ICommunicationInterfaceSelector selector);

        void EnableCreateUserStandardBasedOnStandardButton(bool p);

        void ShowCreateUserStandardBasedOnStandardButton(bool p);

        void EnableCopyToClipboardButton(bool p);
    }
}
