/*
 * Lists measurement routines in a tree with a single Name column, sorted by name. The constructor
 * makes the name comparer the active sort, and InitializeList adds the column. FillItemList runs
 * the base fill, then adds one node per routine, sorts the list and recomputes the column widths.
 * The widths are also recomputed whenever the tree is resized. The presenter is injected through a
 * setter that links it back to this view, and Dispose takes the view out of the presenter's work
 * item before disposing the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using SRMInterchange.Helper;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// List view of the measurement routines of a library or configuration, sorted by name.
    /// </summary>
    [SmartPart]
    public class MeasurementListView : CategoryBaseListView
    {
        DevComponents.AdvTree.ColumnHeader _nameColumn;

        /// <summary>
        /// The only comparer this view has; it is kept so a click on the name column can make it
        /// the active comparer again.
        /// </summary>
        readonly TextNodeComparer _nameComparer;

        private System.ComponentModel.IContainer components;

        public MeasurementListView()
        {
            InitializeComponent();
            _nameComparer = new TextNodeComparer("Name");
            // Sorting by name is in effect from the start, before any list is filled or any column
            // is clicked.
            _actualComparer = _nameComparer;
            _itemList.SizeChanged += new System.EventHandler(_itemList_SizeChanged);
        }

        /// <summary>
        /// Recomputes the column widths so they match the tree's new size.
        /// </summary>
        void _itemList_SizeChanged(object sender, System.EventArgs e)
        {
            AdvTreeSizeHelper.CalculateColumnSizesMeasurement(_itemList);
        }

        protected override void InitializeList()
        {
            base.InitializeList();
            _nameColumn = new DevComponents.AdvTree.ColumnHeader("Name");
            // The width comes from CalculateColumnSizesMeasurement rather than from the column's
            // own auto sizing.
            _nameColumn.Width.AutoSize = false;
            _nameColumn.Editable = false;
            _nameColumn.Click += _nameColumn_Click;
            _itemList.Columns.Add(_nameColumn);
            AdvTreeSizeHelper.CalculateColumnSizesMeasurement(_itemList);
        }

        void _nameColumn_Click(object sender, EventArgs e)
        {
            _actualComparer = _nameComparer;
            SortList(true);
        }

        public override void FillItemList<T>(IItemLongNameBaseCollection<T> coll)
        {
            base.FillItemList<T>(coll);
            IMeasurementRoutine routine;
            Node node;
            // Items that are not IMeasurementRoutine get no node.
            foreach (IItemLongNameBase obj in coll)
            {
                routine = obj as IMeasurementRoutine;
                if (routine != null)
                {
                    node = new Node();
                    node.CheckBoxVisible = false;
                    // Each node gets its own style object, so the text colour set below affects
                    // only this node.
                    node.Style = new DevComponents.DotNetBar.ElementStyle();
                    node.Style.TextColor = Color.Black;
                    node.Tag = routine;
                    node.Text = routine.LongName;
                    // Measurements with invalid data are shown in red text.
                    if (routine.IsDataValid)
                    {
                        node.Style.TextColor = Color.Black;
                    }
                    else
                    {
                        node.Style.TextColor = Color.Red;
                    }
                    _itemList.Nodes.Add(node);
                }
            }
            // Sorts once after all nodes are added, then sizes the columns for the filled list.
            SortList(false);
            AdvTreeSizeHelper.CalculateColumnSizesMeasurement(_itemList);
        }

        public override void AdjustColumn()
        {
            base.AdjustColumn();
        }

        protected override string GetTableName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_MeasurementRoutines");
        }

        [CreateNew]
        public MeasurementListViewPresenter Presenter
        {
            // ObjectBuilder creates a new presenter for this property; the setter also gives the
            // presenter this view.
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
                // The work item is reached through the presenter, so the view is removed from it
                // before the presenter is disposed.
                if ((_presenter != null) && (_presenter.WorkItem != null))
                {
                    _presenter.WorkItem.Items.Remove(this);
                }
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region initialization

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._itemList)).BeginInit();
            this.SuspendLayout();
            // 
            // _itemList
            // 
            this._itemList.BackgroundStyle.Class = "TreeBorderKey";
            // 
            // MeasurementListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MeasurementListView";
            ((System.ComponentModel.ISupportInitialize)(this._itemList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
