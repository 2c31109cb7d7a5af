using System.Drawing;
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Used for taking Screenshots of the measurement device
    /// </summary>
    public interface IScreenshot : IDataset
    {
        /// <summary>
        /// Returns <code>true</code> if a screenshot is available.
        /// In this case ScreenshotImage can be called to retrieve the screenshot.
        /// </summary>
        bool IsScreenshotRead { get; }

        /// <summary>
        /// Returns an Image based on the screenshot.
        /// </summary>
        Image ScreenshotImage { get; }
    }
}
