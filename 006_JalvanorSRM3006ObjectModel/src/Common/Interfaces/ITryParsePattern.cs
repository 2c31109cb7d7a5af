namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    /// <summary>
    /// Try-style methods return false and leave their reason here.
    /// </summary>
    public interface ITryParsePattern
    {
        /// <summary>
        /// Gets the last logged error string.
        /// </summary>
        /// <returns></returns>
        string GetLastError();
    }
}
