/*
 * Error form that lists the given check results, one row per item with its type, name, element
 * count and minimum element count. The constructor builds four columns, localizes all texts and
 * then fills the rows. The OK button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public partial class ShowInvalidItemsForTransferView : Jalvanor.SRM3006.Infrastructure.Interface.TZM2007Form
    {
        #region ctors

        /// <summary>
        /// Passing null leaves the tree with no rows.
        /// </summary>
        public ShowInvalidItemsForTransferView()
            : this(null)
        { 
        }

        public ShowInvalidItemsForTransferView(List<IMinCheckDto> failedItems)
        {
            InitializeComponent();

            // Order matters: LocalizeView indexes Columns[0] to Columns[3], which exist only after
            // InitTable adds them.
            InitTable();
            LocalizeView();
            FillView(failedItems);
        }

        #endregion

        #region Methodes

        private void InitTable()
        {
            _failedItems.Columns.Add(new DevComponents.AdvTree.ColumnHeader());
            _failedItems.Columns.Add(new DevComponents.AdvTree.ColumnHeader());
            _failedItems.Columns.Add(new DevComponents.AdvTree.ColumnHeader());
            _failedItems.Columns.Add(new DevComponents.AdvTree.ColumnHeader());
            // Users cannot resize the columns; their widths are set by the size helper that
            // FillView calls.
            _failedItems.AllowUserToResizeColumns = false;

            foreach (DevComponents.AdvTree.ColumnHeader column in this._failedItems.Columns)
            {
                column.Editable = false;
            }
        }

        private void FillView(List<IMinCheckDto> items)
        {
            // Clearing first also removes the placeholder node1 that the designer adds to the
            // tree.
            _failedItems.Nodes.Clear();

            if (items == null)
            {
                return;
            }

            DevComponents.AdvTree.Node node;

            foreach (IMinCheckDto item in items)
            {
                node = new DevComponents.AdvTree.Node();
                node.CheckBoxVisible = false;
                // Cells are cleared before four are added, so the node holds exactly these cells
                // in column order: type, name, count, minimum.
                node.Cells.Clear();
                node.Cells.Add(new DevComponents.AdvTree.Cell(item.ItemType));
                node.Cells.Add(new DevComponents.AdvTree.Cell(item.ItemName));
                node.Cells.Add(new DevComponents.AdvTree.Cell(item.NumberElements.ToString()));
                node.Cells.Add(new DevComponents.AdvTree.Cell(item.MinNumberElements.ToString()));

                _failedItems.Nodes.Add(node);
            }

            // Skipped for a null list because of the early return; an empty list still reaches
            // this call, with no rows.
            SRMInterchange.Helper.AdvTreeSizeHelper.CalculateColumnSizesShowInvalidItemsForTransfer(_failedItems);
        }

        private void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle");
            _btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_OkButtonMessageBox");
            _lblErrorMessage.Text = LanguagePicker.Instance.GetValueForID("ID_ErrorInvalidItemsForTransfer");

            _failedItems.Columns[0].Text = LanguagePicker.Instance.GetValueForID("ID_TableType");
            _failedItems.Columns[1].Text = LanguagePicker.Instance.GetValueForID("ID_TableName");
            _failedItems.Columns[2].Text = LanguagePicker.Instance.GetValueForID("ID_NumberOfElements");
            _failedItems.Columns[3].Text = LanguagePicker.Instance.GetValueForID("ID_MinSizeRequired");
        }
        #endregion
        #region Eventhandling

        private void ShowInvalidItemsForTransferView_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer turns the control box off, so this button is the visible way to close the
        /// form.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

    }
}
