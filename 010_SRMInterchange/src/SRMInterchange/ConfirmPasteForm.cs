/*
 * Shows a fixed-size confirmation dialog before a paste, listing missing items in red and
 * differing items in blue, each list with type and name columns. The constructor builds the
 * controls, sets all visible text from LanguagePicker, then fills both lists through
 * ShowItemsInListViewHelper; localizing must follow InitializeComponent because it writes into the
 * controls created there. The caller reads DialogResult, which OK and Cancel set before closing,
 * and OverwriteDifferentItems, which reflects the checkbox.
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
    public class ConfirmPasteForm : TZM2007Form
    {
        #region Members

        private IContainer components;
        private ListViewEx _lvMissingItems;
        private ListViewEx _lvDifferentItems;
        private LabelX _lblMissingItems;
        private LabelX _lblDifferentItems;
        private CheckBoxX _cbOverwriteDifferentItems;
        private ButtonX _btnOk;
        private ButtonX _btnCancel;
        private ColumnHeader _colTableTypeInMissingTable;
        private ColumnHeader _colTableTypeInDifferentTable;
        private PictureBox pbEdit;
        private PictureBox pbDelete;
        private ColumnHeader _colTableNameInMissingTable;
        private ColumnHeader _colTableNameInDifferentTable;

        #endregion

        #region Construction and Destruction

        public ConfirmPasteForm()
            : this(null, null)
        {}

        public ConfirmPasteForm(List<IItemBase> missingItems, List<IItemBase> differentItems)
        {
            InitializeComponent();
            LocalizeView();
            FillMissingItems(missingItems);
            FillDifferentItems(differentItems);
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

        private void FillDifferentItems(List<IItemBase> differentItems)
        {
            ShowItemsInListViewHelper.FillListViewItemCollection(_lvDifferentItems.Items, differentItems);
        }

        private void FillMissingItems(List<IItemBase> missingItems)
        {
            ShowItemsInListViewHelper.FillListViewItemCollection(_lvMissingItems.Items, missingItems);
        }

        #region Properties

        /// <summary>
        /// Read straight from the checkbox, which InitializeComponent creates checked, so it stays
        /// true unless the user clears the box.
        /// </summary>
        public bool OverwriteDifferentItems
        {
            get
            {
                return _cbOverwriteDifferentItems.Checked;
            }
        }

        #endregion

        #region Visualization

        /// <summary>
        /// Stacks the two lists at x 26, each with its label above, puts the checkbox under the
        /// second list and the buttons at the bottom right; pbDelete sits beside the missing list
        /// and pbEdit beside the different list. The placeholder texts set here are replaced by
        /// LocalizeView.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmPasteForm));
            _lvMissingItems = new ListViewEx();
            _colTableTypeInMissingTable = new ColumnHeader();
            _colTableNameInMissingTable = new ColumnHeader();
            _lvDifferentItems = new ListViewEx();
            _colTableTypeInDifferentTable = new ColumnHeader();
            _colTableNameInDifferentTable = new ColumnHeader();
            _lblMissingItems = new LabelX();
            _lblDifferentItems = new LabelX();
            _cbOverwriteDifferentItems = new CheckBoxX();
            _btnOk = new ButtonX();
            _btnCancel = new ButtonX();
            pbEdit = new PictureBox();
            pbDelete = new PictureBox();
            ((ISupportInitialize)pbEdit).BeginInit();
            ((ISupportInitialize)pbDelete).BeginInit();
            SuspendLayout();
            //
            // _lvMissingItems
            //
            _lvMissingItems.Border.Class = "ListViewBorder";
            _lvMissingItems.Columns.AddRange(new ColumnHeader[] {
                _colTableTypeInMissingTable,
                _colTableNameInMissingTable});
            _lvMissingItems.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _lvMissingItems.ForeColor = Color.Red;
            _lvMissingItems.Location = new Point(26, 64);
            _lvMissingItems.Name = "_lvMissingItems";
            _lvMissingItems.Size = new Size(588, 95);
            _lvMissingItems.TabIndex = 0;
            _lvMissingItems.UseCompatibleStateImageBehavior = false;
            _lvMissingItems.View = View.Details;
            //
            // _colTableTypeInMissingTable
            //
            _colTableTypeInMissingTable.Width = 120;
            //
            // _colTableNameInMissingTable
            //
            _colTableNameInMissingTable.Width = 200;
            //
            // _lvDifferentItems
            //
            _lvDifferentItems.Border.Class = "ListViewBorder";
            _lvDifferentItems.Columns.AddRange(new ColumnHeader[] {
                _colTableTypeInDifferentTable,
                _colTableNameInDifferentTable});
            _lvDifferentItems.ForeColor = Color.Blue;
            _lvDifferentItems.Location = new Point(26, 186);
            _lvDifferentItems.Name = "_lvDifferentItems";
            _lvDifferentItems.Size = new Size(588, 95);
            _lvDifferentItems.TabIndex = 1;
            _lvDifferentItems.UseCompatibleStateImageBehavior = false;
            _lvDifferentItems.View = View.Details;
            //
            // _colTableTypeInDifferentTable
            //
            _colTableTypeInDifferentTable.Width = 120;
            //
            // _colTableNameInDifferentTable
            //
            _colTableNameInDifferentTable.Width = 200;
            //
            // _lblMissingItems
            //
            _lblMissingItems.AutoSize = true;
            _lblMissingItems.BackgroundStyle.Class = "";
            _lblMissingItems.Location = new Point(26, 30);
            _lblMissingItems.Name = "_lblMissingItems";
            _lblMissingItems.Size = new Size(32, 15);
            _lblMissingItems.TabIndex = 2;
            _lblMissingItems.Text = "label1";
            //
            // _lblDifferentItems
            //
            _lblDifferentItems.AutoSize = true;
            _lblDifferentItems.BackgroundStyle.Class = "";
            _lblDifferentItems.Location = new Point(26, 165);
            _lblDifferentItems.Name = "_lblDifferentItems";
            _lblDifferentItems.Size = new Size(32, 15);
            _lblDifferentItems.TabIndex = 3;
            _lblDifferentItems.Text = "label2";
            //
            // _cbOverwriteDifferentItems
            //
            _cbOverwriteDifferentItems.AutoSize = true;
            _cbOverwriteDifferentItems.BackgroundStyle.Class = "";
            _cbOverwriteDifferentItems.Checked = true;
            _cbOverwriteDifferentItems.CheckState = CheckState.Checked;
            _cbOverwriteDifferentItems.CheckValue = "Y";
            _cbOverwriteDifferentItems.Location = new Point(26, 287);
            _cbOverwriteDifferentItems.Name = "_cbOverwriteDifferentItems";
            _cbOverwriteDifferentItems.Size = new Size(76, 15);
            _cbOverwriteDifferentItems.TabIndex = 4;
            _cbOverwriteDifferentItems.Text = "checkBox1";
            //
            // _btnOk
            //
            _btnOk.AccessibleRole = AccessibleRole.PushButton;
            _btnOk.Location = new Point(419, 338);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new Size(80, 22);
            _btnOk.TabIndex = 5;
            _btnOk.Text = "button1";
            _btnOk.Click += new EventHandler(_btnOk_Click);
            //
            // _btnCancel
            //
            _btnCancel.AccessibleRole = AccessibleRole.PushButton;
            _btnCancel.Location = new Point(534, 338);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(80, 22);
            _btnCancel.TabIndex = 6;
            _btnCancel.Text = "button2";
            _btnCancel.Click += new EventHandler(_btnCancel_Click);
            //
            // pbEdit
            //
            pbEdit.Image = ((Image)(resources.GetObject("pbEdit.Image")));
            pbEdit.Location = new Point(653, 186);
            pbEdit.Name = "pbEdit";
            pbEdit.Size = new Size(57, 50);
            pbEdit.TabIndex = 9;
            pbEdit.TabStop = false;
            //
            // pbDelete
            //
            pbDelete.Image = ((Image)(resources.GetObject("pbDelete.Image")));
            pbDelete.Location = new Point(653, 64);
            pbDelete.Name = "pbDelete";
            pbDelete.Size = new Size(57, 52);
            pbDelete.TabIndex = 8;
            pbDelete.TabStop = false;
            //
            // ConfirmPasteForm
            //
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.FromArgb(247, 247, 247);
            ClientSize = new Size(722, 372);
            ControlBox = false;
            Controls.Add(pbEdit);
            Controls.Add(pbDelete);
            Controls.Add(_btnCancel);
            Controls.Add(_btnOk);
            Controls.Add(_cbOverwriteDifferentItems);
            Controls.Add(_lblDifferentItems);
            Controls.Add(_lblMissingItems);
            Controls.Add(_lvDifferentItems);
            Controls.Add(_lvMissingItems);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmPasteForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ConfirmPasteForm";
            ((ISupportInitialize)pbEdit).EndInit();
            ((ISupportInitialize)pbDelete).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_ConfirmPasteDialogTitle");

            // The resource text holds the two characters backslash and n where a line break
            // belongs; replacing them lets this label span several lines, and no other text here
            // gets that treatment.
            _lblMissingItems.Text = LanguagePicker.Instance.GetValueForID("ID_LabelMissingItems").Replace("\\n", "\n");            
            _lblDifferentItems.Text = LanguagePicker.Instance.GetValueForID("ID_LabelDifferentItems");
            _cbOverwriteDifferentItems.Text = LanguagePicker.Instance.GetValueForID("ID_OverwriteDifferentItems");

            // The same two IDs title the columns of both lists, so both show identical headers.
            _colTableTypeInMissingTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableType");     //missing table
            _colTableNameInMissingTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableName");     //missing table
            _colTableTypeInDifferentTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableType");    //different table
            _colTableNameInDifferentTable.Text = LanguagePicker.Instance.GetValueForID("ID_TableName");    //different table

            _btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonOk");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonCancel");

        }

        #endregion

        #region Event handling
 
        /// <summary>
        /// Setting DialogResult before Close lets the caller of ShowDialog tell OK from Cancel;
        /// with ControlBox off there is no title-bar close button.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion


    }
}
