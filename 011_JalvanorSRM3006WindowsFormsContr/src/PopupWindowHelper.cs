using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Shows a PopUpList in a borderless window below an editing control and reports when it
    /// closes, after a pick, Escape or a click elsewhere.
    /// </summary>
    public class PopupWindowHelper
    {
        #region Declarations

        private Form _popupForm;
        private PopUpList _popup;

        /// <summary>
        /// Raised before the popup closes; a handler can keep it open.
        /// </summary>
        public event PopupCancelEventHandler PopupCancel;

        /// <summary>
        /// Raised after the popup has closed.
        /// </summary>
        public event PopupClosedEventHandler PopupClosed;

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the list at the given screen location, owned by the given form.
        /// </summary>
        public void ShowPopup(Form owner, PopUpList popup, Point location)
        {
            ClosePopup();

            _popup = popup;
            _popupForm = new Form();
            _popupForm.FormBorderStyle = FormBorderStyle.None;
            _popupForm.ShowInTaskbar = false;
            _popupForm.StartPosition = FormStartPosition.Manual;
            _popupForm.Location = location;
            _popupForm.ClientSize = popup.Size;
            popup.Dock = DockStyle.Fill;
            _popupForm.Controls.Add(popup);

            popup.ListFinished += popup_ListFinished;
            _popupForm.Deactivate += popupForm_Deactivate;

            _popupForm.Show(owner);
            popup.Focus();
        }

        #endregion

        #region Event Handler

        private void popup_ListFinished(object sender, EventArgs e)
        {
            ClosePopup();
        }

        private void popupForm_Deactivate(object sender, EventArgs e)
        {
            ClosePopup();
        }

        #endregion

        #region Methods

        private void ClosePopup()
        {
            if (_popupForm == null)
            {
                return;
            }

            if (PopupCancel != null)
            {
                var args = new PopupCancelEventArgs(_popup);
                PopupCancel(this, args);
                if (args.Cancel)
                {
                    return;
                }
            }

            Form form = _popupForm;
            PopUpList popup = _popup;
            _popupForm = null;
            _popup = null;

            popup.ListFinished -= popup_ListFinished;
            form.Deactivate -= popupForm_Deactivate;
            form.Close();
            form.Dispose();

            if (PopupClosed != null)
            {
                PopupClosed(this, new PopupClosedEventArgs(popup));
            }
        }

        #endregion
    }
}
