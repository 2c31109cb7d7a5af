/*
 * Gives a display frame access to the image held by a screenshot dataset.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System.Drawing;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class DisplayViewFrameInfoScreenshot : DisplayViewFrameInfoDataset, IDisplayViewFrameInfoScreenshot
    {
        private IScreenshot _screenshot;

        public DisplayViewFrameInfoScreenshot(IScreenshot aScreenshot)
            : base((IDataset)aScreenshot)
        {
            // Reads the base's _dataset back as IScreenshot. The explicit cast throws
            // InvalidCastException for any other dataset.
            _screenshot = (IScreenshot)_dataset;
        }

        public Image Screenshot
        {
            get
            {
                return _screenshot.ScreenshotImage;
            }
        }
    }
}
