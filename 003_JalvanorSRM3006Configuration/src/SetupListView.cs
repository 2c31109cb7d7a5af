/*
 * Lists setups in a one-column tree, with one node per setup, sorted by name, and red text when
 * the setup's data is not valid. It builds on the category list base: the base's initialization
 * and fill run first, then this class adds its column and its nodes. Column widths are
 * recalculated after initialization, after every fill and on each resize of the tree. Selection
 * changes go to the injected presenter so it can update the library edit buttons.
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
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using SRMInterchange.Helper;

namespace Jalvanor.SRM3006.Configuration
{
    [SmartPart]
    public class SetupListView : CategoryBaseListView, ISetupListView
    {
        DevComponents.AdvTree.ColumnHeader _nameColumn;

        /// <summary>
        /// Compares nodes by their Name text; it is the only comparer this view puts into
        /// _actualComparer, both at construction and on a name column click.
        /// </summary>
        readonly TextNodeComparer _nameComparer;

        private System.ComponentModel.IContainer components;

        public SetupListView()
        {
            InitializeComponent();
            // The context menu entry for adding items is both disabled and hidden in this list.
            addItemToolStripMenuItem.Enabled = false;
            addItemToolStripMenuItem.Visible = false;
            _nameComparer = new TextNodeComparer("Name");
            _actualComparer = _nameComparer;
            _itemList.SizeChanged += new System.EventHandler(_itemList_SizeChanged);
        }

        void _itemList_SizeChanged(object sender, System.EventArgs e)
        {
            AdvTreeSizeHelper.CalculateColumnSizesSetup(_itemList);
        }

        protected override void InitializeList()
        {
            base.InitializeList();
            _nameColumn = new DevComponents.AdvTree.ColumnHeader("Name");
            // Auto sizing is off; the width comes from the CalculateColumnSizesSetup calls made
            // here, after filling and on resize.
            _nameColumn.Width.AutoSize = false;
            _nameColumn.Editable = false;
            _nameColumn.Click += _nameColumn_Click;
            _itemList.Columns.Add(_nameColumn);
            AdvTreeSizeHelper.CalculateColumnSizesSetup(_itemList);
        }

        void _nameColumn_Click(object sender, EventArgs e)
        {
            _actualComparer = _nameComparer;
            SortList(true);
        }

        public override void FillItemList<T>(IItemLongNameBaseCollection<T> coll)
        {
            // The base fill runs first, then this loop appends one node per item that implements
            // ISetup; items of any other type get no node.
            base.FillItemList<T>(coll);
            ISetup setup;
            Node node;
            foreach (IItemLongNameBase obj in coll)
            {
                setup = obj as ISetup;
                if (setup != null)
                {
                    node = new Node();
                    node.CheckBoxVisible = false;
                    node.Style = new DevComponents.DotNetBar.ElementStyle();
                    node.Style.TextColor = Color.Black;
                    // Tag holds the setup object so that a selected node leads back to its setup.
                    node.Tag = setup;
                    node.Text = setup.LongName;
                    // Valid setups stay black; for example a setup whose IsDataValid is false is
                    // drawn in red.
                    if (setup.IsDataValid)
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
            // Sorts with the active comparer only after all nodes are added, then fits the columns
            // to the new content.
            SortList(false);
            AdvTreeSizeHelper.CalculateColumnSizesSetup(_itemList);
        }

        public override void AdjustColumn()
        {
            base.AdjustColumn();
        }

        protected override string GetTableName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_Setups");
        }

        /// <summary>
        /// The cast requires the injected presenter to be a SetupListViewPresenter, which the
        /// Presenter setter below supplies.
        /// </summary>
        private void _itemList_SelectionChanged(object sender, EventArgs e)
        {
            ((SetupListViewPresenter)_presenter).EnableLibraryEditButtons();
        }

        [CreateNew]
        public SetupListViewPresenter Presenter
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
                // Removal reads the WorkItem through the presenter, so it comes before the
                // presenter is disposed.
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
            this._itemList.SelectionChanged += new System.EventHandler(this._itemList_SelectionChanged);
            // 
            // SetupListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SetupListView";
            ((System.ComponentModel.ISupportInitialize)(this._itemList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
