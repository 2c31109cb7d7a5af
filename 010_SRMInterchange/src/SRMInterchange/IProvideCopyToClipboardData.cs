namespace SRMInterchange
{
    /// <summary>
    /// Represent copy to Clipboard data
    /// </summary>
    public interface IProvideCopyToClipboardData
    {
        /// <summary>
        /// Gets the data.
        /// </summary>
        CopyToClipboardData GetClipboardData();

        /// <summary>
        /// Gets a value indicating whether this instance is clipboard data available.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is clipboard data available; otherwise, <c>false</c>.
        /// </value>
        bool IsClipboardDataAvailable { get; }
    }
}
