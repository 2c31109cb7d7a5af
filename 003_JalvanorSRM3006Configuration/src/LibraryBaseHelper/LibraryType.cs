namespace Jalvanor.SRM3006.Configuration.LibraryBaseHelper
{
    /// <summary>
    /// Where an item is stored.
    /// </summary>
    internal enum LibraryType
    {
        /// <summary>
        /// Neither in the library nor in the configuration.
        /// </summary>
        Unknown,

        /// <summary>
        /// In the library.
        /// </summary>
        Library,

        /// <summary>
        /// In the configuration.
        /// </summary>
        Configuration
    }
}
