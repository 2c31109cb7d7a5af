namespace Jalvanor.SRM3006.Infrastructure.Interface.Services
{
    /// <summary>
    /// The running software's licence: its mode, the layout of a licence key, and key entry. The
    /// authentication service of the shell implements it.
    /// </summary>
    public interface IActiveSRMSoftware
    {
        /// <summary>
        /// The licence mode.
        /// </summary>
        SoftwareLicenceMode LicenceMode { get; }

        /// <summary>
        /// The number of groups of a key.
        /// </summary>
        int NumberOfKeyGroups { get; }

        /// <summary>
        /// The number of letters of a key group.
        /// </summary>
        int NumberOfLettersPerKeyGroup { get; }

        /// <summary>
        /// The character between the key groups.
        /// </summary>
        char KeyGroupDelimiterChar { get; }

        /// <summary>
        /// Checks and stores a key.
        /// </summary>
        /// <param name="key">The key, groups joined by <see cref="KeyGroupDelimiterChar"/>.</param>
        /// <returns>True if the key is valid.</returns>
        bool SetKey(string key);
    }
}
