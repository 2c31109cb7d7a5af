/*
 * Builds a license-key dialog whose layout depends on IActiveSRMSoftware. The constructor creates
 * one uppercase text box per key group, with dash labels between them, and widens the form to fit.
 * Each edit moves focus to the next box once the current one is full, then re-checks whether every
 * box is full so OK can be enabled. OK joins the groups with the delimiter and passes the result
 * to SetKey. On success the dialog closes with DialogResult.OK; on failure it shows a message and
 * stays open.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Extras.Views.ActivateExtensionView
{
    public class ActivateExtensionsForm : TZM2007Form
    {
        public ActivateExtensionsForm(IActiveSRMSoftware active)
        {
            // Every later step reads counts from _active, so it must be present before any layout
            // is done.
            if (null == active)
                throw new Exception("No implementation of IActiveSRMSoftware!");

            _active = active;

            InitializeComponent();

            // The culture name must match "de-DE" exactly, so any other culture, including other
            // German ones, gets the English text.
            if (CultureInfo.CurrentCulture.Name.Equals("de-DE"))
            {
                this.TitleText = "Eingabe Lizenzschlüssel";
                _btnOK.Text = "OK";
                _btnCancel.Text = "Abbrechen";
                _lblHint.Text = "Bitte Lizenzschlüssel eingeben:";
            }
            else
            {
                this.TitleText = "Enter licence key";
                _btnOK.Text = "OK";
                _btnCancel.Text = "Cancel";
                _lblHint.Text = "Please insert Key:";
            }

            this.SuspendLayout();

            // The group boxes take tab indexes 0 to N-1, so both buttons follow them in tab order.
            _btnOK.TabIndex = _active.NumberOfKeyGroups + 1;
            _btnCancel.TabIndex = _active.NumberOfKeyGroups + 2;

            // Each box is 10 pixels per letter, so five-letter groups give 50-pixel boxes.
            Int32 ctl_width = 10 * _active.NumberOfLettersPerKeyGroup;
            Int32 ctl_gap = 12;
            Int32 ctl_x = 17;
            // Add a TextBoxX for each key group
            for (Int32 i = 0; i < _active.NumberOfKeyGroups; i++)
            {
                // Add key group textbox
                TextBoxX tb = new TextBoxX();
                // The group index stored here lets the TextChanged handler find the next box in
                // m_TextBoxList.
                tb.Tag = i;
                tb.Border.Class = "TextBoxBorder";
                tb.Location = new Point(ctl_x, 52);
                tb.Margin = new Padding(4, 4, 4, 4);
                tb.MaxLength = _active.NumberOfLettersPerKeyGroup;
                tb.Name = "_txtKeyToken" + i.ToString();
                tb.Size = new Size(ctl_width, 22);
                tb.TabIndex = i;
                tb.TabStop = true;
                tb.Text = string.Empty;
                tb.TextAlign = HorizontalAlignment.Center;
                tb.TextChanged += new EventHandler(textBoxX_TextChanged);

                this.m_TextBoxList.Add(tb);
                this.Controls.Add(tb);

                // With 4 groups of 5 letters, x advances by 50 + 12 per group and ends at 17 + 4 ×
                // 62 = 265.
                ctl_x += ctl_width;

                // Only the gaps between boxes get a dash, so N groups get N-1 labels.
                if (i < _active.NumberOfKeyGroups - 1)
                {
                    LabelX lb = new LabelX();
                    lb.BackgroundStyle.Class = "";
                    lb.Location = new Point(ctl_x, 45);
                    lb.Margin = new Padding(4);
                    lb.Name = "labelX" + i.ToString();
                    lb.Size = new System.Drawing.Size(12, 26);
                    lb.TabStop = false;
                    lb.Text = "-";
                    lb.TextAlignment = StringAlignment.Center;
                    this.Controls.Add(lb);
                }

                ctl_x += ctl_gap;
            }

            this.ResumeLayout(false);

            // The width follows the final x, which includes a trailing gap after the last box.
            this.Width = (ctl_x);
            this.Height = 190;
        }

        void textBoxX_TextChanged(object sender, EventArgs e)
        {
            // Handle convenience methods.

            TextBoxX tb = sender as TextBoxX;
            if (null != tb)
            {
                // Uppercase
                tb.Text = tb.Text.ToUpper();
                // Restore cursor position since text was changed.
                tb.SelectionStart = tb.Text.Length;

                // if complete, move to next
                if (tb.Text.Length == _active.NumberOfLettersPerKeyGroup)
                {
                    // After the last box there is no next index, so focus stays where it is.
                    Int32 index = (Int32)(tb.Tag) + 1;
                    if (index < this.m_TextBoxList.Count)
                    {
                        this.m_TextBoxList[index].Focus();
                    }
                }
            }

            // This check runs on every edit, so deleting a letter disables OK again.
            ActivateOKButton();
        }

        void ActivateOKButton()
        {
            // MaxLength caps each box, so "complete" means exactly the group length. With zero
            // groups the loop never runs and OK is enabled.
            bool incomplete = false;
            foreach (TextBoxX tb in this.m_TextBoxList)
            {
                incomplete |= (string.IsNullOrEmpty(tb.Text)
                    || (tb.Text.Length < _active.NumberOfLettersPerKeyGroup));
            }

            if (incomplete)
            {
                this._btnOK.Enabled = false;
            }
            else
            {
                this._btnOK.Enabled = true;
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            // Concatenate key group strings from textbox contents
            String Key = String.Empty;
            // For the groups "ABCDE" and "FGHIJ" with '-' as the delimiter, Key becomes
            // "ABCDE-FGHIJ", with no trailing delimiter.
            for (int i = 0; i < this.m_TextBoxList.Count; i++)
            {
                Key += this.m_TextBoxList[i].Text;
                if (i < this.m_TextBoxList.Count - 1)
                {
                    Key += _active.KeyGroupDelimiterChar;
                }
            }

            // Set key
            if (_active.SetKey(Key))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // The dialog stays open after this message, so the user can correct the key.
                if (CultureInfo.CurrentCulture.Name.Equals("de-DE"))
                    System.Windows.Forms.MessageBox.Show("Lizenzschlüssel nicht korrekt", "Lizenz", MessageBoxButtons.OK);
                else
                    System.Windows.Forms.MessageBox.Show("Licencekey not correct", "Licence", MessageBoxButtons.OK);
            }
        }

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region private members

        private IActiveSRMSoftware _active;
        private System.ComponentModel.IContainer components;
        private ButtonX _btnOK;
        private LabelX _lblHint;
        private ButtonX _btnCancel;

        /// <summary>
        /// List position equals each box's Tag, which keeps the focus hop and the key concatenation
        /// in group order.
        /// </summary>
        private List<TextBoxX> m_TextBoxList = new List<TextBoxX>();

        #endregion

        #region private methods

        /// <summary>
        /// OK starts disabled until ActivateOKButton enables it. Cancel is both the form's
        /// CancelButton and a DialogResult.Cancel button, so Escape also closes the dialog. The
        /// constructor later overwrites the tab indexes set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivateExtensionsForm));
            this._btnOK = new DevComponents.DotNetBar.ButtonX();
            this._lblHint = new DevComponents.DotNetBar.LabelX();
            this._btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnOK.Enabled = false;
            this._btnOK.Location = new System.Drawing.Point(192, 133);
            this._btnOK.Margin = new System.Windows.Forms.Padding(4);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(100, 28);
            this._btnOK.TabIndex = 4;
            this._btnOK.Text = "Ok";
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _lblHint
            // 
            this._lblHint.BackColor = System.Drawing.Color.Transparent;
            this._lblHint.BackgroundStyle.Class = "";
            this._lblHint.Location = new System.Drawing.Point(17, 16);
            this._lblHint.Margin = new System.Windows.Forms.Padding(4);
            this._lblHint.Name = "_lblHint";
            this._lblHint.Size = new System.Drawing.Size(351, 28);
            this._lblHint.TabIndex = 2;
            this._lblHint.Text = "Please insert Key:";
            // 
            // _btnCancel
            // 
            this._btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(83, 133);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(100, 28);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Cancel";
            // 
            // ActivateExtensionsForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(307, 176);
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._lblHint);
            this.Controls.Add(this._btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivateExtensionsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activate Extensions";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

    }

}
