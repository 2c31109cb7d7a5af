using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Infrastructure.Library.UI
{
    /// <summary>
    /// Small modal dialog asking for a password. The caller reads Password after ShowDialog
    /// returned OK; the dialog itself does not check it.
    /// </summary>
    public partial class PasswordMessageBox : TZM2007Form
    {
        #region Declarations and Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordMessageBox"/> class.
        /// </summary>
        public PasswordMessageBox()
        {
            InitializeComponent();
            LocalizeThis();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The password as typed.
        /// </summary>
        public string Password
        {
            get { return _tbPassword.Text; }
        }

        #endregion

        #region Methods

        private void LocalizeThis()
        {
            _btnAccept.Text = LanguagePicker.Instance.GetValueForID("ID_PasswordButtonAccept");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_PasswordButtonCancel");
            _lblPassword.Text = LanguagePicker.Instance.GetValueForID("ID_PasswordLabelText");
            TitleText = LanguagePicker.Instance.GetValueForID("ID_PasswordTitleText");
        }

        #endregion
    }
}
