using System.Drawing;
using System.IO;
using System.Reflection;

namespace Jalvanor.SRM3006.Infrastructure.Interface.Constants
{
    /// <summary>
    /// Values shared by all views: the background colour, the padding around tables and the
    /// channel table file.
    /// </summary>
    public static class Globals
    {
        #region Fields

        private static readonly Color _controlBackgroundColor = Color.FromArgb(247, 247, 247);
        private const int _tablePaddingHeight = 5;
        private const int _tablePaddingWidth = 5;
        private const string _compressedChannelTableFilename = "CompressedChannelTables.csv";

        #endregion

        #region Properties

        /// <summary>
        /// The background colour of views and panels (the light grey of the message boxes).
        /// </summary>
        public static Color ControlBackgroundColor
        {
            get { return _controlBackgroundColor; }
        }

        /// <summary>
        /// The space in pixels kept above and below a table.
        /// </summary>
        public static int TablePaddingHeight
        {
            get { return _tablePaddingHeight; }
        }

        /// <summary>
        /// The space in pixels kept left and right of a table.
        /// </summary>
        public static int TablePaddingWidth
        {
            get { return _tablePaddingWidth; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The path of the semicolon-separated channel table file, next to this assembly.
        /// </summary>
        /// <returns>The full path and file name.</returns>
        public static string GetCompressedChannelTablePathAndFilename()
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(folder, _compressedChannelTableFilename);
        }

        #endregion
    }
}
