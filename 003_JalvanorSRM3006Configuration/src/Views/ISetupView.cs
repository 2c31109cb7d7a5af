/*
 * Contract for a setup view that shows one setup and storage text, then localizes.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public interface ISetupView : IRegisterToolbarEvents
    {
        void ShowItem(ISetup setup);
        void SetStorageInformation(string p);
        void LocalizeView();
    }
}
