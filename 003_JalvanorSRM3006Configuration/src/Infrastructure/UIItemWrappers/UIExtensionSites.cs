namespace Jalvanor.SRM3006.Infrastructure.CompositeUI.UIItemWrappers
{
    /// <summary>
    /// Names of the UI extension sites.
    /// </summary>
    public static class UIExtensionSites
    {
        /// <summary>
        /// Name of the navigation site.
        /// </summary>
        public const string NAVIGATION = "NAVIGATION";

        /// <summary>
        /// Name of the setup site.
        /// </summary>
        public const string SETUP = "SETUP";

        /// <summary>
        /// Name of the configuration area of the setup site.
        /// </summary>
        public const string SETUP_CONFIG_AREA = "SETUP_CONFIG_AREA";

        /// <summary>
        /// Name of the button area of the setup site.
        /// </summary>
        public const string SETUP_BUTTON_AREA = "SETUP_BUTTON_AREA";
    }
}
