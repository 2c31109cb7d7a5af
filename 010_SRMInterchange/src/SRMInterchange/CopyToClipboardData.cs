using System.Collections.Generic;
using System.Drawing;

namespace SRMInterchange
{
    /// <summary>
    /// What a view hands to the CopyToClipboardManager: tables, or else an image.
    /// </summary>
    public class CopyToClipboardData
    {
        private readonly List<CopyToClipboardDataTable> _tables = new List<CopyToClipboardDataTable>();
        private Image _copiedImage;

        /// <summary>
        /// Gets the tables to copy; they are written one after another.
        /// </summary>
        public List<CopyToClipboardDataTable> Tables
        {
            get { return _tables; }
        }

        /// <summary>
        /// Gets or sets the image to copy when there are no tables.
        /// </summary>
        public Image CopiedImage
        {
            get { return _copiedImage; }
            set { _copiedImage = value; }
        }
    }
}
