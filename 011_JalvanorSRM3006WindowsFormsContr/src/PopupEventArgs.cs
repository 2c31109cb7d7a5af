using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Data of the PopupClosed event: the list that was shown.
    /// </summary>
    public class PopupClosedEventArgs : EventArgs
    {
        private readonly Control _popup;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupClosedEventArgs"/> class.
        /// </summary>
        public PopupClosedEventArgs(Control popup)
        {
            _popup = popup;
        }

        /// <summary>
        /// The control that was shown in the popup window.
        /// </summary>
        public Control Popup
        {
            get { return _popup; }
        }
    }

    /// <summary>
    /// Data of the cancel handler that runs before a popup closes; setting Cancel keeps it open.
    /// </summary>
    public class PopupCancelEventArgs : CancelEventArgs
    {
        private readonly Control _popup;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupCancelEventArgs"/> class.
        /// </summary>
        public PopupCancelEventArgs(Control popup)
        {
            _popup = popup;
        }

        /// <summary>
        /// The control that is shown in the popup window.
        /// </summary>
        public Control Popup
        {
            get { return _popup; }
        }
    }
}
