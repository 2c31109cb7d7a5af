namespace Jalvanor.SRM3006.Infrastructure.CompositeUI.UIItemWrappers
{
    /// <summary>
    /// The kinds of UI extension sites a module can name for a site of the shell.
    /// </summary>
    public enum UIExtenionSiteMapping
    {
        /// <summary>
        /// The navigation site.
        /// </summary>
        NAVIGATION,

        /// <summary>
        /// The setup site.
        /// </summary>
        SETUP,

        /// <summary>
        /// The configuration area of the setup site.
        /// </summary>
        SETUP_CONFIG_AREA
    }
}
