/*
 * Lists service tables as rows of an AdvTree inside the shared category list view, one node per
 * IServiceTable, with tables whose data is invalid drawn in red. The presenter is injected through
 * its setter and linked back to this view. InitializeList adds a single Name column, and
 * FillItemList adds the nodes and then sorts them. Column widths are recalculated after every
 * fill, after column setup and on every resize, and clicking the Name column selects the name
 * comparer again and re-sorts.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using SRMInterchange.Helper;
using DevComponents.AdvTree;

namespace Jalvanor.SRM3006.Configuration
{
    [SmartPart]
    public class ServiceListView : Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView, IServiceListView
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.AdvTree.ColumnHeader _nameColumn;
        /// <summary>
        /// Comparer on node text keyed by "Name". It is created once in the constructor and also
        /// set there as the active comparer, so the first fill sorts by name.
        /// </summary>
        private readonly TextNodeComparer _nameComparer;

        /// <summary>
        /// ObjectBuilder creates a new presenter for this view. The setter stores it and points the
        /// presenter's View back here, so the presenter can call the view once it is injected.
        /// </summary>
        [CreateNew]
        public new ServiceListViewPresenter Presenter
        {

            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view is removed from the work item's items before the presenter is disposed,
                // because the WorkItem is reached through the presenter. Both checks tolerate a
                // view whose presenter was never set.
                if (_presenter != null && _presenter.WorkItem != null)
                    _presenter.WorkItem.Items.Remove(this);

                if (_presenter != null)
                    _presenter.Dispose();

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ServiceListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ServiceListView";
            this.ResumeLayout(false);

        }

        public ServiceListView()
        {
            InitializeComponent();
            // Columns are resized whenever the tree resizes, which keeps the column widths matched
            // to the control.
            _itemList.SizeChanged += new EventHandler(_itemList_SizeChanged);
            _nameComparer = new TextNodeComparer("Name");
            _actualComparer = _nameComparer;
        }

        void _itemList_SizeChanged(object sender, EventArgs e)
        {
            AdvTreeSizeHelper.CalculateColumnSizesService(_itemList);
        }



        protected override void InitializeList()
        {
            base.InitializeList();
            #region Name Column
            _nameColumn = new DevComponents.AdvTree.ColumnHeader("Name");
            // Automatic width sizing is off because AdvTreeSizeHelper sets the column widths
            // explicitly.
            _nameColumn.Width.AutoSize = false;

            _nameColumn.Editable = false;
            _nameColumn.Click += new EventHandler(_nameColumn_Click);

            _itemList.Columns.Add(_nameColumn);
            AdvTreeSizeHelper.CalculateColumnSizesService(_itemList);

            #endregion
        }

        void _nameColumn_Click(object sender, EventArgs e)
        {
            _actualComparer = _nameComparer;
            SortList(true);
        }

        public override void FillItemList<T>(IItemLongNameBaseCollection<T> coll)
        {
            base.FillItemList<T>(coll);
            IServiceTable curve;
            Node node;
            // Items that are not IServiceTable are skipped, so the tree can hold fewer nodes than
            // the collection. Each node's Tag holds the table itself, and its text color shows
            // IsDataValid: black when valid, red otherwise.
            foreach (IItemLongNameBase item in coll)
            {
                curve = item as IServiceTable;
                if (curve != null)
                {

                    node = new DevComponents.AdvTree.Node();
                    node.CheckBoxVisible = false;
                    node.Style = new DevComponents.DotNetBar.ElementStyle();
                    if (curve.IsDataValid)
                        node.Style.TextColor = System.Drawing.Color.Black;
                    else
                        node.Style.TextColor = System.Drawing.Color.Red;
                    node.Tag = curve;
                    node.Text = curve.LongName;
                    _itemList.Nodes.Add(node);
                }
            }
            SortList(false);
            AdvTreeSizeHelper.CalculateColumnSizesService(_itemList);
        }




        public override void AdjustColumn()
        {
            base.AdjustColumn();
        }




        /// <summary>
        /// The table title comes from the language resource ID_ServiceTables, so it follows the
        /// current language.
        /// </summary>
        protected override string GetTableName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_ServiceTables");
        }
    }
}
