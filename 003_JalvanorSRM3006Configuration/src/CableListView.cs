/*
 * Shows the cable entries of a library in a three-column tree list (long name, type number,
 * manufacturer) and sorts it by whichever column header was clicked last. The injected presenter
 * is linked back to this view. InitializeList builds the columns and LocalizeList sets their
 * headers, and FillItemList then adds one row per cable. Each header click puts that column's
 * comparer into the shared _actualComparer field before sorting. Column widths are recalculated
 * when the control resizes, when the headers are localized and when the rows are refilled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.Views;
using SRMInterchange.Helper;

using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;


namespace Jalvanor.SRM3006.Configuration
{
    [SmartPart]
    public class CableListView : CategoryBaseListView, ICableListView
    {

        #region Member fields

        /// <summary>
        /// There is one comparer per column, built in the constructor. The header click handlers
        /// assign one of them to the inherited _actualComparer and then call SortList.
        /// </summary>
        private Views.TextNodeComparer _nameComparer;
        private Views.TextNodeComparer _typeComparer;
        private Views.TextNodeComparer _manufacturerComparer;

        #endregion



        #region Presenter section
        /// <summary>
        /// The dependency injection method call. The object builder
        /// creates a new presenter and add it as object.
        /// </summary>
        [CreateNew]
        public CableListViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                // Gives the presenter its back-reference to this view, so the two are connected as
                // soon as the object builder injects the presenter.
                _presenter.View = this;
            }
        }
        #endregion


        #region Constructors and Eventhandler
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public CableListView()
        {
            this.InitializeComponent();
            // Column widths depend on the control width, so they are recomputed on every resize.
            this._itemList.SizeChanged += new System.EventHandler(this._itemList_SizeChanged);

            // Each comparer is keyed by the cable property it compares. The name comparer keeps
            // its default AtoZ, while the type and manufacturer comparers start with AtoZ set to
            // false.
            _nameComparer = new CableNodeComparer("Name");
            _typeComparer = new CableNodeComparer("Type");
            _typeComparer.AtoZ = false;
            _manufacturerComparer = new CableNodeComparer("Manufacturer");
            _manufacturerComparer.AtoZ = false;

            // The list sorts by name until a header is clicked.
            this._actualComparer = this._nameComparer;

        }	// CableListView

        /// <summary>
        /// Changes the size of the columns if the size of the list view changes.
        /// </summary>
        private void _itemList_SizeChanged(object sender, EventArgs e)
        {
            AdvTreeSizeHelper.CalculateColumnSizesCable(this._itemList);
        }

        #endregion

        #region IUserInterfaceBase Members

        /// <summary>
        /// Initialize the list with its columns.
        /// </summary>
        protected override void InitializeList()
        {
            base.InitializeList();

            // Columns are added in the same order as FillItemList fills a row: node text first,
            // then the type cell, then the manufacturer cell. Reordering one without the other
            // would put values under the wrong headers.
            this.nameColumn = new DevComponents.AdvTree.ColumnHeader();
            this.nameColumn.Editable = false;
            this.nameColumn.Click += new EventHandler(this.nameColumn_Click);
            this._itemList.Columns.Add(this.nameColumn);

            this.typeColumn = new DevComponents.AdvTree.ColumnHeader();
            this.typeColumn.Editable = false;
            this.typeColumn.Click += new EventHandler(this.typeColumn_Click);
            this._itemList.Columns.Add(this.typeColumn);

            this.manufacturerColumn = new DevComponents.AdvTree.ColumnHeader();
            this.manufacturerColumn.Editable = false;
            this.manufacturerColumn.Click += new EventHandler(this.manufacturerColumn_Click);
            this._itemList.Columns.Add(this.manufacturerColumn);

            // Header texts are set only after all three columns exist, because LocalizeList writes
            // to each of them.
            this.LocalizeList();

        }	// InitializeList

        private void nameColumn_Click(object sender, EventArgs e)
        {
            // All three header handlers follow the same pattern: switch the comparer, then re-sort
            // passing true, whereas FillItemList sorts passing false.
            this._actualComparer = _nameComparer;
            this.SortList(true);
        }

        private void typeColumn_Click(object sender, EventArgs e)
        {
            this._actualComparer = _typeComparer;
            this.SortList(true);
        }

        private void manufacturerColumn_Click(object sender, EventArgs e)
        {
            this._actualComparer = _manufacturerComparer;
            this.SortList(true);
        }

        /// <summary>
        /// Localize the list.
        /// </summary>
        /// <remarks>
        /// Don't set any property.Columns width is no property.
        /// </remarks>
        protected override void LocalizeList()
        {
            base.LocalizeList();

            // Header texts come from the language table, so they follow the current UI language.
            // Widths are recalculated after the texts change.
            this.nameColumn.Text = LanguagePicker.Instance.GetValueForID("ID_CableName");
            this.typeColumn.Text = LanguagePicker.Instance.GetValueForID("ID_CableType");
            this.manufacturerColumn.Text = LanguagePicker.Instance.GetValueForID("ID_CableManufacturer");

            AdvTreeSizeHelper.CalculateColumnSizesCable(this._itemList);
        }	// LocalizeList

        /// <summary>
        /// Fill the list with the available items.
        /// </summary>
        /// <param name="coll">The collection with all available items of the library.</param>
        public override void FillItemList<T>(IItemLongNameBaseCollection<T> coll)
        {
            base.FillItemList<T>(coll);

            // fill the list
            foreach (IItemLongNameBase item in coll)
            {
                // Items that are not ICable are skipped, so the list can show fewer rows than the
                // collection holds.
                Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces.ICable cable =
                    item as Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces.ICable;
                if (cable != null)
                {
                    DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                    node.CheckBoxVisible = false;
                    node.Style = new DevComponents.DotNetBar.ElementStyle();
                    // The cable object itself is kept in the node's Tag next to its display text.
                    node.Tag = cable;
                    node.Text = cable.LongName;
                    // Cables whose data is not valid are drawn in red; valid ones are drawn in
                    // black.
                    if (cable.IsDataValid)
                    {
                        node.Style.TextColor = Color.Black;
                    }
                    else
                    {
                        node.Style.TextColor = Color.Red;
                    }

                    DevComponents.AdvTree.Cell typeCell = new DevComponents.AdvTree.Cell(cable.TypeNumber);
                    node.Cells.Add(typeCell);

                    DevComponents.AdvTree.Cell manCell = new DevComponents.AdvTree.Cell(cable.Manufacturer);
                    node.Cells.Add(manCell);

                    this._itemList.Nodes.Add(node);
                }
            }

            // Once all rows are added they are sorted with the current comparer, and the widths
            // are then fitted to the new content.
            this.SortList(false);
            AdvTreeSizeHelper.CalculateColumnSizesCable(this._itemList);

        }	// FillItemList

        public override void AdjustColumn()
        {
            base.AdjustColumn();
        }

        #endregion

        protected override string GetTableName()
        {
            // The table caption is the localized text for ID_Cables.
            return LanguagePicker.Instance.GetValueForID("ID_Cables");
        } // GetTableName

        /// <summary>
        /// Local dispose implementation.
        /// </summary>
        /// <param name="disposing">
        /// Set to true, if unmanaged resources are disposed,
        /// too.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregistering happens before the presenter is disposed, because the WorkItem is
                // reached through the presenter.
                if (this._presenter != null &&
                    this._presenter.WorkItem != null)
                {
                    // remove this user control from the register
                    this._presenter.WorkItem.Items.Remove(this);
                }

                if (this._presenter != null)
                    this._presenter.Dispose();

                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);

        }	// Dispose

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Component designer method.
        /// </summary>        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CableListView";
            this.ResumeLayout(false);

        }	// InitializeComponent

        #region Designer variables

        private DevComponents.AdvTree.ColumnHeader nameColumn;
        private DevComponents.AdvTree.ColumnHeader typeColumn;
        private DevComponents.AdvTree.ColumnHeader manufacturerColumn;

        #endregion
    }
}
