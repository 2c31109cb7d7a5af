/*
 * Builds the dialog's controls, then replaces the designer's placeholder texts with localized
 * strings and fills the list with one row per item. Each row shows the item's type name and long
 * name (or its ToString text) and keeps the item itself in Tag. The two buttons only set
 * DialogResult and close, so the caller tells OK from Cancel by that value after the dialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using SRMInterchange.Helper;

namespace SRMInterchange
{
    /// <summary>
    /// Modal dialog listing the items that are no longer valid after a delete or rename; OK means
    /// the caller removes them as well.
    /// </summary>
    public class ShowInvalidItemsForm : TZM2007Form
    {
        #region Members

        private IContainer components;
        private ListViewEx _lvInvalidItems;
        private LabelX _lblInvalidItems;
        private ButtonX _btnOk;
        private ButtonX _btnCancel;
        private ColumnHeader _colTableType;
        private ColumnHeader _colTableName;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowInvalidItemsForm"/> class.
        /// </summary>
        /// <param name="invalidItems">items that are no longer valid</param>
        public ShowInvalidItemsForm(List<IItemBase> invalidItems)
        {
            InitializeComponent();
            // Must run after InitializeComponent, which sets the placeholder texts "label1",
            // "button1" and "button2"; in the other order the localized texts would be
            // overwritten.
            LocalizeView();
            // A null list leaves the view empty, and null entries are skipped rather than shown as
            // blank rows.
            ShowItemsInListViewHelper.FillListViewItemCollection(_lvInvalidItems.Items, invalidItems);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Visualization

        /// <summary>
        /// The red text marks every listed item as invalid. With ControlBox false the title bar has
        /// no close button, so the dialog is meant to be left through OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            _lvInvalidItems = new ListViewEx();
            _colTableType = new ColumnHeader();
            _colTableName = new ColumnHeader();
            _lblInvalidItems = new LabelX();
            _btnOk = new ButtonX();
            _btnCancel = new ButtonX();
            SuspendLayout();
            //
            // _lvInvalidItems
            //
            _lvInvalidItems.Border.Class = "ListViewBorder";
            _lvInvalidItems.Columns.AddRange(new ColumnHeader[] {
                _colTableType,
                _colTableName});
            _lvInvalidItems.ForeColor = Color.Red;
            _lvInvalidItems.Location = new Point(26, 64);
            _lvInvalidItems.Name = "_lvInvalidItems";
            _lvInvalidItems.Size = new Size(588, 95);
            _lvInvalidItems.TabIndex = 0;
            _lvInvalidItems.UseCompatibleStateImageBehavior = false;
            _lvInvalidItems.View = View.Details;
            //
            // _colTableType
            //
            _colTableType.Width = 120;
            //
            // _colTableName
            //
            _colTableName.Width = 200;
            //
            // _lblInvalidItems
            //
            _lblInvalidItems.AutoSize = true;
            _lblInvalidItems.BackgroundStyle.Class = "";
            _lblInvalidItems.Location = new Point(26, 30);
            _lblInvalidItems.Name = "_lblInvalidItems";
            _lblInvalidItems.Size = new Size(32, 15);
            _lblInvalidItems.TabIndex = 1;
            _lblInvalidItems.Text = "label1";
            //
            // _btnOk
            //
            _btnOk.AccessibleRole = AccessibleRole.PushButton;
            _btnOk.Location = new Point(419, 175);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new Size(80, 22);
            _btnOk.TabIndex = 2;
            _btnOk.Text = "button1";
            _btnOk.Click += new EventHandler(_btnOk_Click);
            //
            // _btnCancel
            //
            _btnCancel.AccessibleRole = AccessibleRole.PushButton;
            _btnCancel.Location = new Point(534, 175);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(80, 22);
            _btnCancel.TabIndex = 3;
            _btnCancel.Text = "button2";
            _btnCancel.Click += new EventHandler(_btnCancel_Click);
            //
            // ShowInvalidItemsForm
            //
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.FromArgb(247, 247, 247);
            ClientSize = new Size(640, 209);
            ControlBox = false;
            Controls.Add(_btnCancel);
            Controls.Add(_btnOk);
            Controls.Add(_lblInvalidItems);
            Controls.Add(_lvInvalidItems);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShowInvalidItemsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ShowInvalidItemsForm";
            ResumeLayout(false);
            PerformLayout();
        }

        private void LocalizeView()
        {
            // Every visible text comes from LanguagePicker by ID and is used exactly as returned.
            Text = LanguagePicker.Instance.GetValueForID("ID_ShowInvalidItemsDialogTitle");

            _lblInvalidItems.Text = LanguagePicker.Instance.GetValueForID("ID_LabelInvalidItems");
            _colTableType.Text = LanguagePicker.Instance.GetValueForID("ID_TableType");
            _colTableName.Text = LanguagePicker.Instance.GetValueForID("ID_TableName");

            _btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonOk");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonCancel");
        }

        #endregion

        #region Event handling

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // This is the value the caller checks to go on and remove the items.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves Cancel as the answer, whatever was shown in the list.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
