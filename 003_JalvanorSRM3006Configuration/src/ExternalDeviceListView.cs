/*
 * Lists external devices in a tree-based list inherited from CategoryBaseListView, with name, type
 * and manufacturer columns. FillItemList adds one node per external device, colored red when its
 * data is invalid, and sorts with the comparer of the last clicked column. Column widths are
 * recalculated on resize, after localization and after each fill.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Alritra.Logging;
using Microsoft.Practices.CompositeUI.SmartParts;
using SRMInterchange.Helper;

namespace Jalvanor.SRM3006.Configuration
{
  [SmartPart]
  public class ExternalDeviceListView : CategoryBaseListView, IExternalDeviceListView
  {
    /// <summary>
    /// One comparer per column; clicking a header stores one of them in the inherited
    /// _actualComparer, which SortList then uses.
    /// </summary>
    private TextNodeComparer _nameComparer;
    private TextNodeComparer _typeComparer;
    private TextNodeComparer _manufacturerComparer;

    private ColumnHeader nameColumn;
    private ColumnHeader typeColumn;
    private ColumnHeader manufacturerColumn;

    private System.ComponentModel.IContainer components;

    #region public ExternalDeviceListViewPresenter Presenter

    [CreateNew]
    public ExternalDeviceListViewPresenter Presenter
    {
      set
      {
        _presenter = value;
        _presenter.View = this;
      }
    }

    #endregion

    /// <summary>
    /// Name is the initial sort. The type and manufacturer comparers start with AtoZ set to false;
    /// the name comparer keeps its default.
    /// </summary>
    public ExternalDeviceListView()
    {
      InitializeComponent();
      _itemList.SizeChanged += new EventHandler(_itemList_SizeChanged);

      _nameComparer = new ExternalDeviceNodeComparer("Name");
      
      _typeComparer = new ExternalDeviceNodeComparer("Type");
      _typeComparer.AtoZ = false;

      _manufacturerComparer = new ExternalDeviceNodeComparer("Manufacturer");
      _manufacturerComparer.AtoZ = false;

      _actualComparer = _nameComparer;
    }

    private void _itemList_SizeChanged(object sender, EventArgs e)
    {
      AdvTreeSizeHelper.CalculateColumnSizesExternalDevice( _itemList );
    }

    /// <summary>
    /// Column order must match FillItemList: the node text fills the name column, then the type and
    /// manufacturer cells follow in that order. LocalizeList runs last because it writes into the
    /// columns created here.
    /// </summary>
    protected override void InitializeList()
    {
      base.InitializeList();

      nameColumn = new ColumnHeader();
      nameColumn.Editable = false;
      nameColumn.Click += new EventHandler(nameColumn_Click);
      _itemList.Columns.Add(nameColumn);

      typeColumn = new ColumnHeader();
      typeColumn.Editable = false;
      typeColumn.Click += new EventHandler(typeColumn_Click);
      _itemList.Columns.Add(typeColumn);

      manufacturerColumn = new ColumnHeader();
      manufacturerColumn.Editable = false;
      manufacturerColumn.Click += new EventHandler(manufacturerColumn_Click);
      _itemList.Columns.Add(manufacturerColumn);


      LocalizeList();
    }
    /// <summary>
    /// A header click makes that column's comparer current and sorts with true, while FillItemList
    /// sorts with false.
    /// </summary>
    private void nameColumn_Click(object sender, EventArgs e)
    {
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

    protected override void LocalizeList()
    {
      base.LocalizeList();
      nameColumn.Text = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceName");
      typeColumn.Text = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceType");
      manufacturerColumn.Text = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceManufacturer");

      AdvTreeSizeHelper.CalculateColumnSizesExternalDevice(_itemList);
     }

    #region IExternalDeviceListView Members

    /// <summary>
    /// Items that are not IExternalDevice are skipped. Tag keeps the device object on its node.
    /// </summary>
    public override void FillItemList<T>(IItemLongNameBaseCollection<T> coll)
    {
      base.FillItemList<T>(coll);

      foreach (IItemLongNameBase item in coll)
      {
        IExternalDevice kat = item as IExternalDevice;
        if (kat != null)
        {
          Node catNode = new Node();
          catNode.CheckBoxVisible = false;
          catNode.Style = new ElementStyle();
          catNode.Tag = kat;
          catNode.Text = kat.LongName;

          if (kat.IsDataValid)
          {
            catNode.Style.TextColor = Color.Black;
          }
          else
          {
            catNode.Style.TextColor = Color.Red;
          }

          Cell TypeCell = new Cell(kat.TypeNumber);
          catNode.Cells.Add(TypeCell);

          Cell ManufacturerCell = new Cell(kat.Manufacturer);
          catNode.Cells.Add(ManufacturerCell);

          _itemList.Nodes.Add(catNode);
        }
      }

      SortList(false);

      AdvTreeSizeHelper.CalculateColumnSizesExternalDevice(_itemList);
    }

    #endregion

    #region IAdjustColumn Members

    public override void AdjustColumn()
    {
      base.AdjustColumn();
    }

    #endregion

    protected override string GetTableName()
    {
      return LanguagePicker.Instance.GetValueForID("ID_ExternalDevices");
    }

    /// <summary>
    /// The view leaves the work item before the presenter is disposed, since that step reaches
    /// WorkItem through the presenter.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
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

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ExternalDeviceListView";
      this.ResumeLayout(false);
    }

    #endregion

  }
}
