/*
 * Shows a fixed-size dialog with two lists of items, those to be deleted in red and those to be
 * modified in blue, and reports OK or Cancel through DialogResult. The constructor builds the
 * controls, then replaces their placeholder texts with localized strings, then fills the lists.
 * That order matters because the list views and column headers must exist before they are written
 * to. The caller reads DialogResult after the dialog returns to decide whether to go on.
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
    /// Modal dialog listing the items that link to the removed or renamed items: the ones that are
    /// deleted with them and the ones that are changed. OK lets the caller go on.
    /// </summary>
    public class ConfirmLinkingkItemsForm : TZM2007Form
    {
        #region Members

        private IContainer components;
        private ListViewEx _lvToDeleteItems;
        private ListViewEx _lvToModifyItems;
        private LabelX _lblToDeleteItems;
        private LabelX _lblToModifyItems;
        private ButtonX _btnOk;
        private ButtonX _btnCancel;
        private ColumnHeader _colTableTypeInDeleteTable;
        private ColumnHeader _colTableNameInDeleteTable;
        private ColumnHeader _colTableTypeInModifyTable;
        private ColumnHeader _colTableNameInModifyTable;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmLinkingkItemsForm"/> class.
        /// </summary>
        /// <param name="toDeleteItems">items deleted together with the selected ones</param>
        /// <param name="toModifyItems">items changed because they use deleted ones</param>
        public ConfirmLinkingkItemsForm(List<IItemBase> toDeleteItems, List<IItemBase> toModifyItems)
        {
            InitializeComponent();
            LocalizeView();
            ShowItemsInListViewHelper.FillListViewItemCollection(_lvToDeleteItems.Items, toDeleteItems);
            ShowItemsInListViewHelper.FillListViewItemCollection(_lvToModifyItems.Items, toModifyItems);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the base call always
            // runs so the form's own resources are freed too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Visualization

        private void InitializeComponent()
        {
            _lvToDeleteItems = new ListViewEx();
            _colTableTypeInDeleteTable = new ColumnHeader();
            _colTableNameInDeleteTable = new ColumnHeader();
            _lvToModifyItems = new ListViewEx();
            _colTableTypeInModifyTable = new ColumnHeader();
            _colTableNameInModifyTable = new ColumnHeader();
            _lblToDeleteItems = new LabelX();
            _lblToModifyItems = new LabelX();
            _btnOk = new ButtonX();
            _btnCancel = new ButtonX();
            SuspendLayout();
            //
            // _lvToDeleteItems
            //
            _lvToDeleteItems.Border.Class = "ListViewBorder";
            _lvToDeleteItems.Columns.AddRange(new ColumnHeader[] {
                _colTableTypeInDeleteTable,
                _colTableNameInDeleteTable});
            _lvToDeleteItems.ForeColor = Color.Red;
            _lvToDeleteItems.Location = new Point(26, 50);
            _lvToDeleteItems.Name = "_lvToDeleteItems";
            _lvToDeleteItems.Size = new Size(588, 95);
            _lvToDeleteItems.TabIndex = 0;
            _lvToDeleteItems.UseCompatibleStateImageBehavior = false;
            _lvToDeleteItems.View = View.Details;
            //
            // _colTableTypeInDeleteTable
            //
            _colTableTypeInDeleteTable.Width = 120;
            //
            // _colTableNameInDeleteTable
            //
            _colTableNameInDeleteTable.Width = 200;
            //
            // _lvToModifyItems
            //
            _lvToModifyItems.Border.Class = "ListViewBorder";
            _lvToModifyItems.Columns.AddRange(new ColumnHeader[] {
                _colTableTypeInModifyTable,
                _colTableNameInModifyTable});
            _lvToModifyItems.ForeColor = Color.Blue;
            _lvToModifyItems.Location = new Point(26, 186);
            _lvToModifyItems.Name = "_lvToModifyItems";
            _lvToModifyItems.Size = new Size(588, 95);
            _lvToModifyItems.TabIndex = 1;
            _lvToModifyItems.UseCompatibleStateImageBehavior = false;
            _lvToModifyItems.View = View.Details;
            //
            // _colTableTypeInModifyTable
            //
            _colTableTypeInModifyTable.Width = 120;
            //
            // _colTableNameInModifyTable
            //
            _colTableNameInModifyTable.Width = 200;
            //
            // _lblToDeleteItems
            //
            _lblToDeleteItems.AutoSize = true;
            _lblToDeleteItems.BackgroundStyle.Class = "";
            _lblToDeleteItems.Location = new Point(26, 25);
            _lblToDeleteItems.Name = "_lblToDeleteItems";
            _lblToDeleteItems.Size = new Size(32, 15);
            _lblToDeleteItems.TabIndex = 2;
            _lblToDeleteItems.Text = "label1";
            //
            // _lblToModifyItems
            //
            _lblToModifyItems.AutoSize = true;
            _lblToModifyItems.BackgroundStyle.Class = "";
            _lblToModifyItems.Location = new Point(26, 165);
            _lblToModifyItems.Name = "_lblToModifyItems";
            _lblToModifyItems.Size = new Size(32, 15);
            _lblToModifyItems.TabIndex = 3;
            _lblToModifyItems.Text = "label2";
            //
            // _btnOk
            //
            _btnOk.AccessibleRole = AccessibleRole.PushButton;
            _btnOk.Location = new Point(419, 300);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new Size(80, 22);
            _btnOk.TabIndex = 4;
            _btnOk.Text = "button1";
            _btnOk.Click += new EventHandler(_btnOk_Click);
            //
            // _btnCancel
            //
            _btnCancel.AccessibleRole = AccessibleRole.PushButton;
            _btnCancel.Location = new Point(534, 300);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(80, 22);
            _btnCancel.TabIndex = 5;
            _btnCancel.Text = "button2";
            _btnCancel.Click += new EventHandler(_btnCancel_Click);
            //
            // ConfirmLinkingkItemsForm
            //
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.FromArgb(247, 247, 247);
            ClientSize = new Size(640, 334);
            ControlBox = false;
            Controls.Add(_btnCancel);
            Controls.Add(_btnOk);
            Controls.Add(_lblToModifyItems);
            Controls.Add(_lblToDeleteItems);
            Controls.Add(_lvToModifyItems);
            Controls.Add(_lvToDeleteItems);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmLinkingkItemsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ConfirmLinkingkItemsForm";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Overwrites every placeholder text set in InitializeComponent; both tables reuse the same
        /// type and name column captions.
        /// </summary>
        private void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_ConfirmLinkingItemsDialogTitle");

            _lblToDeleteItems.Text = LanguagePicker.Instance.GetValueForID("ID_LabelToDeleteItems");
            _lblToModifyItems.Text = LanguagePicker.Instance.GetValueForID("ID_LabelToModifyItems");

            _colTableTypeInDeleteTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableType");
            _colTableNameInDeleteTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableName");
            _colTableTypeInModifyTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableType");
            _colTableNameInModifyTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableName");

            _btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonOk");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonCancel");
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Setting DialogResult before Close lets the caller see OK once the dialog returns; with
        /// the control box hidden, these two buttons are the form's own way to close it.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// This form changes no items itself; Cancel only reports the choice back to the caller.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
