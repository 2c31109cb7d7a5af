using System.Drawing;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interface.Properties
{
    /// <summary>
    /// The images of the message box (Info, Remove, Warning, Help). The original images are not
    /// part of the sources, so each one is a blank placeholder of the message box icon size.
    /// </summary>
    internal static class Resources
    {
        #region Fields

        private const int IconSize = 46;

        private static Bitmap _info;
        private static Bitmap _remove;
        private static Bitmap _warning;
        private static Bitmap _help;

        #endregion

        #region Images

        /// <summary>
        /// Image shown with information and question messages.
        /// </summary>
        internal static Bitmap Info
        {
            get { return _info ?? (_info = CreatePlaceholder()); }
        }

        /// <summary>
        /// Image shown with error messages.
        /// </summary>
        internal static Bitmap Remove
        {
            get { return _remove ?? (_remove = CreatePlaceholder()); }
        }

        /// <summary>
        /// Image shown with warnings.
        /// </summary>
        internal static Bitmap Warning
        {
            get { return _warning ?? (_warning = CreatePlaceholder()); }
        }

        /// <summary>
        /// Image shown with help messages.
        /// </summary>
        internal static Bitmap Help
        {
            get { return _help ?? (_help = CreatePlaceholder()); }
        }

        #endregion

        #region Helper

        /// <summary>
        /// A transparent bitmap of the icon size.
        /// </summary>
        private static Bitmap CreatePlaceholder()
        {
            return new Bitmap(IconSize, IconSize);
        }

        #endregion
    }
}
