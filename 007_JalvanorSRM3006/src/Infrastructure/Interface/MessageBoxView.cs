/*
 * A modal message dialog styled with DotNetBar that replaces the standard message box. Every
 * public constructor chains to the private one, which applies the Silver Office 2007 scheme,
 * builds the controls and presets the information icon; the constructor then sets buttons, text,
 * caption and icon in turn. Buttons come from three fixed slots (left, center, right): a layout
 * method sets which are visible, the DialogResult each returns and a localized label from
 * LanguagePicker. ShowDialog prefers the open form named ShellForm as owner, and the optional
 * checkbox can be read through checkboxValue after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    public partial class MessageBoxView : TZM2007Form
    {
        /// <summary>
        /// Shared setup for all public constructors. The color scheme is applied before
        /// InitializeComponent, and the blank title and Information icon are defaults that later
        /// steps may replace.
        /// </summary>
        private MessageBoxView()
        {
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);
            InitializeComponent();

            this.Text = " ";
            Icon = SystemIcons.Information;
            pictureBox1.Image = global::Jalvanor.SRM3006.ObjectModel.Common.Interface.Properties.Resources.Info;
            this.ShowInTaskbar = false;
        }

        protected override void OnShown(EventArgs e)
        {
            
            // Sets the same light grey the designer assigns, just before the base raises Shown, so
            // the first display uses it even if the colour changed after construction.
            this.BackColor = Color.FromArgb(247, 247, 247);
            base.OnShown(e);
            
        }

        
        /// <summary>
        /// Shows a single OK button in the center slot; the title stays the blank one set by the
        /// private constructor.
        /// </summary>
        public MessageBoxView(string text)
            : this()
        {
            OKButton();
            SetLableText(text);
        }

        
        /// <summary>
        /// Chains through the text-only constructor, so the dialog still has just the centered OK
        /// button.
        /// </summary>
        public MessageBoxView(string text, string caption)
            : this(text)
        {
            this.Text = caption;
        }

        
        /// <summary>
        /// Chains to the private constructor, not this(text), so the OK layout is not applied first
        /// and InitializeButtons alone sets the buttons. An unlisted MessageBoxButtons value leaves
        /// all three designer buttons visible, labelled Left, Center and Right, each returning OK.
        /// </summary>
        public MessageBoxView(string text, string caption, MessageBoxButtons messageBoxButtons)
            : this()
        {
            InitializeButtons(messageBoxButtons);
            SetLableText(text);
            this.Text = caption;
            
        }

        
        public MessageBoxView(string text, string caption, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
            : this(text, caption, messageBoxButtons)
        {
            // The icon is applied last; MessageBoxIcon.None keeps the information image and icon
            // set by the private constructor.
            InitializeIcon(messageBoxIcon);
        }

        /// <summary>
        /// Same as the four-argument form plus the checkbox. The designer hides it and gives it a
        /// single space as text, so passing false keeps it hidden while its text is still replaced.
        /// </summary>
        public MessageBoxView(string text, string caption, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon,bool checkboxvisible,string checkboxtext)
            : this(text, caption, messageBoxButtons)
        {
            this.checkBoxX1.Visible = checkboxvisible;
            this.checkBoxX1.Text = checkboxtext;
            InitializeIcon(messageBoxIcon);
        }


        private void SetLableText(string text)
        {
            // Null or empty text leaves the read-only message box empty, as the designer created
            // it.
            if (String.IsNullOrEmpty(text))
            {
                return;
            }
            // Example: the raw characters a, two backslashes, n, b become a, a newline, b; a
            // single backslash followed by n is left as it is.
            text = text.Replace("\\\\n", "\n");    // "\\" steht für ein "\" (1. Parameter), "\n" für new Line(2. Parameter)
            _labelMessage.Text = text;
        }

        
        /// <summary>
        /// Error, Warning and Information share their values with Hand, Exclamation and Asterisk,
        /// so they take these cases too.
        /// </summary>
        private void InitializeIcon(MessageBoxIcon messageBoxIcon)
        {
            switch (messageBoxIcon)
            {
                case MessageBoxIcon.Hand:
                    Icon = SystemIcons.Error;
                    pictureBox1.Image = global::Jalvanor.SRM3006.ObjectModel.Common.Interface.Properties.Resources.Remove;
                    break;

                case MessageBoxIcon.Exclamation:
                    Icon = SystemIcons.Exclamation;
                    pictureBox1.Image = global::Jalvanor.SRM3006.ObjectModel.Common.Interface.Properties.Resources.Warning;
                    break;

                case MessageBoxIcon.Asterisk:
                    Icon = SystemIcons.Information;
                    pictureBox1.Image = global::Jalvanor.SRM3006.ObjectModel.Common.Interface.Properties.Resources.Info;
                    break;

                case MessageBoxIcon.Question:
                    Icon = SystemIcons.Question;
                    pictureBox1.Image = global::Jalvanor.SRM3006.ObjectModel.Common.Interface.Properties.Resources.Help;
                    break;

                case MessageBoxIcon.None:
                default:
                    break;
            }
        }

        
        /// <summary>
        /// Dispatches each MessageBoxButtons value to a layout method that sets visibility,
        /// DialogResult and localized label for the slots it uses.
        /// </summary>
        private void InitializeButtons(MessageBoxButtons messageBoxButtons)
        {
            switch (messageBoxButtons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    AbortRetryIgnoreButtons();
                    break;
                case MessageBoxButtons.OK:
                    OKButton();
                    break;
                case MessageBoxButtons.OKCancel:
                    OKCancelButton();
                    break;
                case MessageBoxButtons.RetryCancel:
                    RetryCancelButtons();
                    break;
                case MessageBoxButtons.YesNo:
                    YesNoButtons();
                    break;
                case MessageBoxButtons.YesNoCancel:
                    YesNoCancelButtons();
                    break;
                default:
                    break;
            }
        }

        
        /// <summary>
        /// Yes, No and Cancel go to left, center and right. A missing language entry shows the ID
        /// string itself as the label.
        /// </summary>
        private void YesNoCancelButtons()
        {
            SetButtonsVisible(true, true, true);
            _btnLeft.DialogResult = DialogResult.Yes;
            _btnLeft.Text = LanguagePicker.Instance.GetValueForID("ID_YesButtonMessageBox");

            _btnCenter.DialogResult = DialogResult.No;
            _btnCenter.Text = LanguagePicker.Instance.GetValueForID("ID_NoButtonMessageBox");

            _btnRight.DialogResult = DialogResult.Cancel;
            _btnRight.Text = LanguagePicker.Instance.GetValueForID("ID_CancelButtonMessageBox");
        }

        
        private void RetryCancelButtons()
        {
            // Two-button layouts use the left and center slots and hide the right one, so with the
            // designer's fixed positions the pair sits left of the dialog's middle.
            SetButtonsVisible(true, true, false);
            _btnLeft.DialogResult = DialogResult.Retry;
            _btnLeft.Text = LanguagePicker.Instance.GetValueForID("ID_RetryButtonMessageBox");

            _btnCenter.DialogResult = DialogResult.Cancel;
            _btnCenter.Text = LanguagePicker.Instance.GetValueForID("ID_CancelButtonMessageBox");
        }

        
        private void YesNoButtons()
        {
            SetButtonsVisible(true, true, false);
            _btnLeft.DialogResult = DialogResult.Yes;
            _btnLeft.Text = LanguagePicker.Instance.GetValueForID("ID_YesButtonMessageBox");

            _btnCenter.DialogResult = DialogResult.No;
            _btnCenter.Text = LanguagePicker.Instance.GetValueForID("ID_NoButtonMessageBox");
        }

        
        private void OKCancelButton()
        {
            SetButtonsVisible(true, true, false);
            _btnLeft.DialogResult = DialogResult.OK;
            _btnLeft.Text = LanguagePicker.Instance.GetValueForID("ID_OkButtonMessageBox");

            _btnCenter.DialogResult = DialogResult.Cancel;
            _btnCenter.Text = LanguagePicker.Instance.GetValueForID("ID_CancelButtonMessageBox");
        }

        
        private void OKButton()
        {
            // Only the center button shows, so the single OK sits in the middle slot.
            SetButtonsVisible(false, true, false);
            _btnCenter.DialogResult = DialogResult.OK;
            _btnCenter.Text = LanguagePicker.Instance.GetValueForID("ID_OkButtonMessageBox");
        }

        
        private void AbortRetryIgnoreButtons()
        {
            SetButtonsVisible(true, true, true);
            _btnLeft.DialogResult = DialogResult.Abort;
            _btnLeft.Text = LanguagePicker.Instance.GetValueForID("ID_AbortButtonMessageBox");

            _btnCenter.DialogResult = DialogResult.Retry;
            _btnCenter.Text = LanguagePicker.Instance.GetValueForID("ID_RetryButtonMessageBox");

            _btnRight.DialogResult = DialogResult.Ignore;
            _btnRight.Text = LanguagePicker.Instance.GetValueForID("ID_IgnoreButtonMessageBox");
        }

        
        /// <summary>
        /// Changes visibility only; the text and DialogResult of hidden buttons stay as they were.
        /// </summary>
        private void SetButtonsVisible(bool leftButton, bool centerButton, bool rightButton)
        {
            _btnLeft.Visible = leftButton;
            _btnCenter.Visible = centerButton;
            _btnRight.Visible = rightButton;
        }

        
        /// <summary>
        /// Hides Form.ShowDialog() rather than overriding it, so only calls made through a
        /// MessageBoxView reference take this path. Any exception from the owner lookup is
        /// swallowed. With an owner, the CenterParent start position centers the dialog over it;
        /// otherwise the base parameterless ShowDialog is used.
        /// </summary>
        public DialogResult ShowDialog()
        {
            Form owner = null;
            try
            {
                owner = Application.OpenForms["ShellForm"];
            }
            catch
            {
            }

            if (owner != null)
            {
                return this.ShowDialog(owner);
            }
            else
            {
                return base.ShowDialog();
            }
        }

        /// <summary>
        /// Call this after construction, because the button layout methods set this text
        /// themselves.
        /// </summary>
        public void SetCenterButtonText(string buttonText)
        {
            this._btnCenter.Text = buttonText;
        }

        private void _labelMessage_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// While the checkbox is hidden the user cannot tick it, so this stays false unless code
        /// sets Checked.
        /// </summary>
        public bool checkboxValue()
        {
            if (checkBoxX1.Checked) { return true; } else { return false; }
        }
    }
}
