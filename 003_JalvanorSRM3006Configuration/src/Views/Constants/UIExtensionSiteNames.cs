using Jalvanor.SRM3006.Infrastructure.CompositeUI.UIItemWrappers;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;

namespace Jalvanor.SRM3006.Configuration.Views.Constants
{
    /// <summary>
    /// Class to Provide names of Extensions Sites
    /// </summary>
    [UIExtensionSiteName(UIExtenionSiteMapping.NAVIGATION, UIExtensionSites.NAVIGATION)]
    [UIExtensionSiteName(UIExtenionSiteMapping.SETUP, UIExtensionSites.SETUP)]
    [UIExtensionSiteName(UIExtenionSiteMapping.SETUP_CONFIG_AREA, UIExtensionSites.SETUP_CONFIG_AREA)]
    [UIExtensionSiteName(UIExtenionSiteMapping.SETUP_CONFIG_AREA, UIExtensionSites.SETUP_BUTTON_AREA)]
    public class UIExtensionSiteNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.UIExtensionSiteNames
    {
    }
}
