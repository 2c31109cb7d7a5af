using System.Drawing;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Shows a small window with a LoadingCircle over a form while that form does a longer job;
    /// WaitFormClose removes it again.
    /// </summary>
    public class WaitFormHelper
    {
        #region Declarations and Constructor

        private Form _waitForm;

        /// <summary>
        /// Shows the wait window centred over the given form (or the screen if it is null).
        /// </summary>
        public WaitFormHelper(Form parent)
        {
            var circle = new LoadingCircle();
            circle.Size = new Size(32, 32);
            circle.Location = new Point(8, 8);

            _waitForm = new Form();
            _waitForm.FormBorderStyle = FormBorderStyle.FixedSingle;
            _waitForm.ControlBox = false;
            _waitForm.ShowInTaskbar = false;
            _waitForm.ClientSize = new Size(48, 48);
            _waitForm.Controls.Add(circle);

            if (parent != null && parent.Visible)
            {
                _waitForm.StartPosition = FormStartPosition.Manual;
                _waitForm.Location = new Point(parent.Left + (parent.Width - _waitForm.Width) / 2, parent.Top + (parent.Height - _waitForm.Height) / 2);
                _waitForm.Show(parent);
            }
            else
            {
                _waitForm.StartPosition = FormStartPosition.CenterScreen;
                _waitForm.Show();
            }

            circle.Active = true;
            _waitForm.Refresh();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Closes the wait window; later calls do nothing.
        /// </summary>
        public void WaitFormClose()
        {
            if (_waitForm == null)
            {
                return;
            }

            _waitForm.Close();
            _waitForm.Dispose();
            _waitForm = null;
        }

        #endregion
    }
}
