namespace Jalvanor.SRM3006.AddOns.Constants
{
    /// <summary>
    /// Summary description for UIExtensionSiteNames.
    /// </summary>
    public class UIExtensionSiteNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.UIExtensionSiteNames
    {

    }
}
