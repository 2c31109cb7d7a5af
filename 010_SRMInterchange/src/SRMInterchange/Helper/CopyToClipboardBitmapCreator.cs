using System.Drawing;
using System.Windows.Forms;

namespace SRMInterchange.Helper
{
    /// <summary>
    /// Takes a picture of a control for the clipboard.
    /// </summary>
    public static class CopyToClipboardBitmapCreator
    {
        /// <summary>
        /// Draws the control as it is shown into a new bitmap of its size.
        /// </summary>
        public static Bitmap CreateBitmap(Control control)
        {
            if (control == null || control.Width <= 0 || control.Height <= 0)
            {
                return null;
            }

            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }
    }
}
