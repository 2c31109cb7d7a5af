using DevComponents.DotNetBar;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// Base of the dialogs of the modules (message boxes, add views, option forms): an Office 2007
    /// style form with a title text.
    /// </summary>
    public class TZM2007Form : Office2007Form
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TZM2007Form"/> class.
        /// </summary>
        public TZM2007Form()
        {
        }

        #endregion
    }
}
