namespace Jalvanor.SRM3006.Infrastructure.Interface.Constants
{
    /// <summary>
    /// UI extension site names shared by the shell and the modules; each module derives its own list from this one.
    /// </summary>
    public class UIExtensionSiteNames
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIExtensionSiteNames"/> class.
        /// </summary>
        public UIExtensionSiteNames()
        {
        }
    }
}
