/*
 * Lists antennas in a three-column tree: long name, type number and manufacturer. An injected
 * presenter is wired back to this view, and disposing the view unregisters it and disposes that
 * presenter. Clicking a column header makes that column's comparer current and re-sorts the list.
 * Column texts are localized, and column widths are recalculated on resize, after localizing and
 * after every fill.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using DevComponents.DotNetBar;

using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// This is the initial view of the antenna area in SmartClient for configuring SRM
    /// </summary>
	[SmartPart]
	public class AntennaListView : Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView, IAntennaListView
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.AdvTree.ColumnHeader nameColumn;
		private DevComponents.AdvTree.ColumnHeader typeColumn;
		private DevComponents.AdvTree.ColumnHeader manufacturerColumn;

		/// <summary>
		/// One comparer per column; _actualComparer points to the one used by SortList.
		/// </summary>
		private TextNodeComparer _nameComparer;
		private TextNodeComparer _typeComparer;
		private TextNodeComparer _manufacturerComparer;

		/// <summary>
		/// Dependency to the antenna list presenter
		/// </summary>
		/// <value>
		/// The presenter.
		/// </value>
		[CreateNew]
		public new AntennaListViewPresenter Presenter
		{
			set
			{
				// Setting the presenter also gives it a reference back to this view.
				_presenter = value;
				_presenter.View = this;
			}
		}
		
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
	            // The view is removed from the WorkItem before the presenter is disposed, because
	            // the WorkItem is reached through the presenter.
	            if (_presenter != null && _presenter.WorkItem != null)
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
        
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nameColumn = new DevComponents.AdvTree.ColumnHeader();
			this.typeColumn = new DevComponents.AdvTree.ColumnHeader();
			this.manufacturerColumn = new DevComponents.AdvTree.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this._itemList)).BeginInit();
			this.SuspendLayout();
			// 
			// _itemList
			// 
			this._itemList.BackgroundStyle.Class = "TreeBorderKey";
			this._itemList.Columns.Add(this.nameColumn);
			this._itemList.Columns.Add(this.typeColumn);
			this._itemList.Columns.Add(this.manufacturerColumn);
			this._itemList.Size = new System.Drawing.Size(322, 522);
			// 
			// nameColumn
			// 
			this.nameColumn.Editable = false;
			this.nameColumn.MinimumWidth = 220;
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.Text = "Name";
			this.nameColumn.Click += new System.EventHandler(this.nameColumn_Click);
			// 
			// typeColumn
			// 
			this.typeColumn.MinimumWidth = 70;
			this.typeColumn.Name = "typeColumn";
			this.typeColumn.Text = "Type";
			this.typeColumn.Click += new System.EventHandler(this.typeColumn_Click);
			// 
			// manufacturerColumn
			// 
			this.manufacturerColumn.Editable = false;
			this.manufacturerColumn.MinimumWidth = 70;
			this.manufacturerColumn.Name = "manufacturerColumn";
			this.manufacturerColumn.Text = "Manufacturer";
			this.manufacturerColumn.Click += new System.EventHandler(this.manufacturerColumn_Click);
			// 
			// AntennaListView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "AntennaListView";
			this.Size = new System.Drawing.Size(324, 552);
			((System.ComponentModel.ISupportInitialize)(this._itemList)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

        #region c'tor
        /// <summary>
        /// Default c'tor
        /// </summary>
        public AntennaListView()
		{			
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
			LocalizeList();

			_nameComparer = new AntennaNodeComparer("Name");
			_typeComparer = new AntennaNodeComparer("Type");
			// Type and manufacturer comparers start with AtoZ set to false, while the name
			// comparer keeps its initial setting and is the initial sort key.
			_typeComparer.AtoZ = false;
			_manufacturerComparer = new AntennaNodeComparer("Manufacturer");
			_manufacturerComparer.AtoZ = false;
			
			_actualComparer = _nameComparer;	
			
		    this.SizeChanged += new System.EventHandler(this.AntennaListView_SizeChanged);
		}

		/// <summary>
		/// Changes during the SizeChanged event the size of the columns name,
        /// type and manufacturer if they are too small for the displayed 
        /// characters.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"> The Event Arguments. </param>
		private void AntennaListView_SizeChanged(object sender, EventArgs e)
		{
			SRMInterchange.Helper.AdvTreeSizeHelper.CalculateColumnSizesAntenna(_itemList);
		}
		#endregion

		/// <summary>
		/// Sets the localized texts of the columns.
		/// </summary>
		protected override void LocalizeList()
		{
			// Skips lookups in the designer, where the language resources are not used.
			if (IDEHelper.DesignTime)
			{
				return;
			}

			base.LocalizeList();

			// Each column is checked for null, so the method can run before the columns exist.
			if (nameColumn != null)
			{
				nameColumn.Text = LanguagePicker.Instance.GetValueForID("ID_AntennaName");
			}

			if (typeColumn != null)
			{
				typeColumn.Text = LanguagePicker.Instance.GetValueForID("ID_AntennaType");
			}

			if (manufacturerColumn != null)
			{
				manufacturerColumn.Text = LanguagePicker.Instance.GetValueForID("ID_AntennaManufacturer");
			}

			SRMInterchange.Helper.AdvTreeSizeHelper.CalculateColumnSizesAntenna(_itemList);
		}

		/// <summary>
		/// Fills the list with one node per antenna.
		/// </summary>
		/// <param name="coll">The antennas to show.</param>
		public override void FillItemList<T>(IItemLongNameBaseCollection<T> coll)
		{
			// Base filling runs first; this loop then adds one node per collection item that is an
			// IAntenna and skips all other items.
			base.FillItemList<T>(coll);

			foreach (IItemLongNameBase item in coll)
			{
				IAntenna antenna = item as IAntenna;
				if (antenna == null)
				{
					continue;
				}

				DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
				node.CheckBoxVisible = false;
				node.Style = new ElementStyle();
				node.Style.TextColor = Color.Black;
				node.Tag = antenna;
				node.Text = item.LongName;

				// Antennas with invalid data are drawn in red and all others in black.
				if (item.IsDataValid)
				{
					node.Style.TextColor = Color.Black;
				}
				else
				{
					node.Style.TextColor = Color.Red;
				}

				// Cells are added in column order after the name text: type number, then
				// manufacturer.
				node.Cells.Add(new DevComponents.AdvTree.Cell(antenna.TypeNumber));
				node.Cells.Add(new DevComponents.AdvTree.Cell(antenna.Manufacturer));

				_itemList.Nodes.Add(node);
			}

			// Sorts with the current comparer after filling, passing false where the header clicks
			// pass true, then refits the columns.
			SortList(false);
			SRMInterchange.Helper.AdvTreeSizeHelper.CalculateColumnSizesAntenna(_itemList);
		}

		public override void AdjustColumn()
		{
			base.AdjustColumn();
		}

		protected override string GetTableName()
		{
			return LanguagePicker.Instance.GetValueForID("ID_Antennas");
		}

		private void nameColumn_Click(object sender, EventArgs e)
		{
			// Each header click switches the active comparer and sorts with true.
			_actualComparer = _nameComparer;
			SortList(true);
		}

		private void typeColumn_Click(object sender, EventArgs e)
		{
			_actualComparer = _typeComparer;
			SortList(true);
		}

		private void manufacturerColumn_Click(object sender, EventArgs e)
		{
			_actualComparer = _manufacturerComparer;
			SortList(true);
		}
	}
}
