/*
 * Shows one external device as an editable form made of three grids: a fifteen-row header grid of
 * device properties, a calibration-point table, and a second "off" table that appears only when
 * the device is switchable. The presenter is injected through the Presenter setter and calls
 * ShowItem. ShowItem checks the device, then FillData detaches the grid handlers, refills the
 * header and tables, sets read-only mode and colours from the presenter's IsEditAllowed, resizes,
 * and reattaches the handlers. User edits go back through the validating and value-changed
 * handlers into the presenter's Change… methods, which return success and an error message. When a
 * change fails, the view shows a message box and writes the remembered cell text back. The static
 * activeTableGrid is set by mouse, focus, key and edit events, and it decides which table the
 * context menu and the add, edit and delete commands act on.
 */
namespace Jalvanor.SRM3006.Configuration.Views
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.ObjectBuilder;
    using SRMInterchange;
    using SRMInterchange.Helper;
    using SRMUserControls;
    using Alritra.Logging;

    using Jalvanor.SRM3006.Configuration.GridHelper;
    using Jalvanor.SRM3006.Configuration.Views.DeleteItemsAnimationView;
    using Jalvanor.SRM3006.Configuration.Views.ExternalDeviceCalibrationPointView;
    using Jalvanor.SRM3006.Configuration.Views.ExternalDeviceCalibrationPointViewEdit;
    using Jalvanor.SRM3006.Infrastructure.Interface;
    using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
    using Jalvanor.SRM3006.Infrastructure.Library;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig; // Added because of reference to enum compMethod and class FrequencyPointComparer
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.Windows.Forms.Controls;
    using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations;
    using Jalvanor.SRM3006.Windows.Forms.SRMInterchange;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
    using Jalvanor.SRM3006.Configuration.ViewHelper;

    /// <summary>
    /// Marks the control as a smart part for the composite UI framework, so it can be placed in
    /// workspaces through its view interface.
    /// </summary>
    [SmartPart()]
    public class ExternalDeviceView : UserControl, IExternalDeviceView, IRegisterToolbarEvents, IProvideCopyToClipboardData, IScrollbarMinSizeInfo
    {
        #region private constants

        /// <summary>
        /// Column layout of both calibration tables: frequency in column 0 and attenuation or
        /// factor in column 1. ColumnIndexID and ColumnIndexValue address the header grid's label
        /// and value columns. FillTableData also uses ColumnIndexValue for table column 1, which
        /// works only because it has the same value as ColumnIndexAttenuationFactor.
        /// </summary>
        private const int ColumnIndexAttenuationFactor = 1;

        private const int ColumnIndexFrequencyValue = 0;

        private const int ColumnIndexID = 0;

        private const int ColumnIndexValue = 1;

        /// <summary>
        /// Header row positions. InitHeader, LocalizeHeader, FillHeaderData and
        /// headerGrid_CellValidating all address rows through these constants, so every constant
        /// must stay unique and below NumberHeaderRows.
        /// </summary>
        private const int RowIndexShortName = 0;

        private const int RowIndexLongName = 1;

        private const int RowIndexManufacturer = 2;

        private const int RowIndexDeviceName = 3;

        private const int RowIndexModelNumber = 4;

        private const int RowIndexSerialNumber = 5;

        private const int RowIndexCalibrationDate = 6;

        private const int RowIndexType = 7;

        private const int RowIndexSwitchable = 8;

        private const int RowIndexMinimumFrequency = 9;

        private const int RowIndexMaximumFrequency = 10;

        private const int RowIndexMNOL = 11;

        private const int RowIndexMinimumFrequencyOff = 12;

        private const int RowIndexMaximumFrequencyOff = 13;

        private const int RowIndexMNOLOff = 14;

        /// <summary>
        /// Number of rows InitHeader adds to the header grid; it must be one more than the highest
        /// row index, here 14 + 1 = 15.
        /// </summary>
        private const int NumberHeaderRows = 15;
        #endregion

        #region private fields

        /// <summary>
        /// Set through the Presenter setter. Several handlers and OnLoad dereference it without a
        /// null check, so it must be assigned before the view is loaded, shown or edited.
        /// </summary>
        private ExternalDeviceViewPresenter _presenter;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label errorText;
        private ItemHeaderGridView headerGrid;
        private ItemTableGridView tableGrid;
        private ContextMenuStrip contextMenuStripTableGrid;
        private ToolStripMenuItem addNewItemToolStripMenuItem;
        private ToolStripMenuItem editItemToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private LabelX _lblStorageName;
        private PanelEx _mainLayoutPanel;
        private ItemTableGridView tableGridOff;
        private ContextMenuStrip contextMenuStripTableGridOff;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        /// <summary>
        /// Created on first read of Helper and reused afterwards.
        /// </summary>
        private CategoryHelper<Presenter<IExternalDeviceView>, IExternalDeviceView> _helper;

        /// <summary>
        /// Category which is shown
        /// </summary>
        private IExternalDevice _shownExternalDevice;

        /// <summary>
        /// Static, so its value is shared by every instance of this view. Mouse-down, focus,
        /// key-down, editing, header-click and value-changed events each overwrite it with the
        /// table grid involved. The add, edit and delete commands and the context menu read it to
        /// pick between CalibrationPoints and CalibrationPointsOff.
        /// </summary>
        private static ItemTableGridView activeTableGrid;
        #endregion

        #region fields

        /// <summary>
        /// ItemList which is bind to the comboBoxCell. The comboBoxCell contains all switchable items which can be shown
        /// </summary>
        private ExternalDeviceSwitchableItemList _switchableItemList;

        /// <summary>
        /// ItemList which is bind to the comboBoxCell. The comboBoxCell contains all types which can be shown
        /// </summary>
        private ExternalDeviceTypeItemList _deviceTypeItemList;

        /// <summary>
        /// Method which would be used to sort the columns "Frequency" and "Factor"
        /// </summary>
        private compMethod _sortingMethodFreq;

        /// <summary>
        /// Cell text captured by tableDataGridView1_CellEnter when editing is allowed and the cell
        /// is not empty; ResetContent writes it back when a new value is rejected.
        /// </summary>
        private string _rememberContent;
        #endregion

        #region Construction

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only for an explicit Dispose. The view is first removed from
            // the presenter's work item, while _presenter.WorkItem is still reachable, and only
            // then is the presenter disposed.
            if (disposing)
            {
                if ((_presenter != null) && (_presenter.WorkItem != null))
                    _presenter.WorkItem.Items.Remove(this);

                if (_presenter != null)
                    _presenter.Dispose();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. A three-column table panel has 20-pixel margin columns
        /// around a filling centre column. Its seven rows hold, from top to bottom, the header grid
        /// in row 1, the storage label in row 2, tableGrid in row 3 and tableGridOff in row 5, with
        /// fixed spacer rows between them. Both table grids share contextMenuStripTableGrid.
        /// errorText sits on the control itself, outside the main panel, so it stays visible when
        /// ShowItem hides that panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableGridOff = new Jalvanor.SRM3006.Configuration.ItemTableGridView();
            this.contextMenuStripTableGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._lblStorageName = new DevComponents.DotNetBar.LabelX();
            this.headerGrid = new Jalvanor.SRM3006.Configuration.ItemHeaderGridView();
            this.tableGrid = new Jalvanor.SRM3006.Configuration.ItemTableGridView();
            this.errorText = new System.Windows.Forms.Label();
            this._mainLayoutPanel = new DevComponents.DotNetBar.PanelEx();
            this.contextMenuStripTableGridOff = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStripTableGrid.SuspendLayout();
            this._mainLayoutPanel.SuspendLayout();
            this.contextMenuStripTableGridOff.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.tableGridOff, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this._lblStorageName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.headerGrid, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableGrid, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(472, 373);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // tableGridOff
            //
            this.tableGridOff.AutoScroll = true;
            this.tableGridOff.AutoSize = true;
            this.tableGridOff.ContextMenuStrip = this.contextMenuStripTableGrid;
            this.tableGridOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGridOff.Location = new System.Drawing.Point(23, 244);
            this.tableGridOff.MinimumSize = new System.Drawing.Size(300, 100);
            this.tableGridOff.Name = "tableGridOff";
            this.tableGridOff.Size = new System.Drawing.Size(426, 100);
            this.tableGridOff.TabIndex = 2;
            this.tableGridOff.Title = "title(off)";
            //
            // contextMenuStripTableGrid
            //
            this.contextMenuStripTableGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewItemToolStripMenuItem,
            this.editItemToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuStripTableGrid.Name = "contextMenuStripTableGrid";
            this.contextMenuStripTableGrid.Size = new System.Drawing.Size(148, 70);
            this.contextMenuStripTableGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTableGrid_Opening);
            //
            // addNewItemToolStripMenuItem
            //
            this.addNewItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this.addNewItemToolStripMenuItem.Name = "addNewItemToolStripMenuItem";
            this.addNewItemToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.addNewItemToolStripMenuItem.Text = "AddNewItem";
            this.addNewItemToolStripMenuItem.Click += new System.EventHandler(this.addNewItemToolStripMenuItem_Click);
            //
            // editItemToolStripMenuItem
            //
            this.editItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this.editItemToolStripMenuItem.Name = "editItemToolStripMenuItem";
            this.editItemToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.editItemToolStripMenuItem.Text = "Edit Item";
            this.editItemToolStripMenuItem.Click += new System.EventHandler(this.editItemToolStripMenuItem_Click);
            //
            // removeToolStripMenuItem
            //
            this.removeToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            //
            // _lblStorageName
            //
            this._lblStorageName.BackColor = System.Drawing.Color.Transparent;
            this._lblStorageName.BackgroundStyle.Class = "";
            this._lblStorageName.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblStorageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStorageName.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblStorageName.Location = new System.Drawing.Point(23, 88);
            this._lblStorageName.Name = "_lblStorageName";
            this._lblStorageName.Size = new System.Drawing.Size(426, 24);
            this._lblStorageName.TabIndex = 3;
            this._lblStorageName.Text = "Stored in Library or Configuration";
            this._lblStorageName.TextAlignment = System.Drawing.StringAlignment.Center;
            //
            // headerGrid
            //
            this.headerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGrid.Location = new System.Drawing.Point(23, 23);
            this.headerGrid.Name = "headerGrid";
            this.headerGrid.Size = new System.Drawing.Size(426, 59);
            this.headerGrid.TabIndex = 0;
            this.headerGrid.Title = "title";
            //
            // tableGrid
            //
            this.tableGrid.AutoScroll = true;
            this.tableGrid.AutoSize = true;
            this.tableGrid.ContextMenuStrip = this.contextMenuStripTableGrid;
            this.tableGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGrid.Location = new System.Drawing.Point(23, 118);
            this.tableGrid.MinimumSize = new System.Drawing.Size(300, 100);
            this.tableGrid.Name = "tableGrid";
            this.tableGrid.Size = new System.Drawing.Size(426, 100);
            this.tableGrid.TabIndex = 1;
            this.tableGrid.Title = "title";
            //
            // errorText
            //
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(25, 134);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(35, 13);
            this.errorText.TabIndex = 1;
            this.errorText.Text = "label1";
            //
            // _mainLayoutPanel
            //
            this._mainLayoutPanel.AutoScroll = true;
            this._mainLayoutPanel.CanvasColor = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainLayoutPanel.Controls.Add(this.tableLayoutPanel1);
            this._mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainLayoutPanel.Name = "_mainLayoutPanel";
            this._mainLayoutPanel.Size = new System.Drawing.Size(472, 373);
            this._mainLayoutPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainLayoutPanel.Style.BackColor1.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BackColor2.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BorderColor.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuToolbarButtonText;
            this._mainLayoutPanel.Style.GradientAngle = 90;
            this._mainLayoutPanel.TabIndex = 2;
            //
            // contextMenuStripTableGridOff
            //
            this.contextMenuStripTableGridOff.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStripTableGridOff.Name = "contextMenuStripTableGrid";
            this.contextMenuStripTableGridOff.Size = new System.Drawing.Size(148, 70);
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(147, 22);
            this.toolStripMenuItem1.Text = "AddNewItem";
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(147, 22);
            this.toolStripMenuItem2.Text = "Edit Item";
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(147, 22);
            this.toolStripMenuItem3.Text = "Remove";
            //
            // ExternalDeviceView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this._mainLayoutPanel);
            this.Controls.Add(this.errorText);
            this.Name = "ExternalDeviceView";
            this.Size = new System.Drawing.Size(472, 373);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.contextMenuStripTableGrid.ResumeLayout(false);
            this._mainLayoutPanel.ResumeLayout(false);
            this.contextMenuStripTableGridOff.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The object builder creates a new presenter and passes it through this setter. The setter
        /// hands the view back to the presenter so that each side can call the other.
        /// </summary>
        [CreateNew]
        public ExternalDeviceViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        /// <summary>
        /// Built lazily from the presenter and the inner grids of all three grid controls. It
        /// captures _presenter at first access, so reading it before the Presenter setter has run
        /// would bind it to null.
        /// </summary>
        public CategoryHelper<Presenter<IExternalDeviceView>, IExternalDeviceView> Helper
        {
            get
            {
                if (_helper == null)
                    _helper = new CategoryHelper<Presenter<IExternalDeviceView>, IExternalDeviceView>(_presenter, headerGrid.dataGridView1, tableGrid.dataGridView1, tableGridOff.dataGridView1);

                return _helper;
            }
        }

        #endregion

        #region protected attributes

        /// <summary>
        /// Minimum size of the whole view, recalculated by InitView, LocalizeView and FillData from
        /// the header's needed size, both table grids and the storage label height.
        /// </summary>
        private Size _minViewSize = new Size();

        #endregion

        #region Construction
        /// <summary>
        /// Order matters here. InitializeComponent creates the controls. The KeyDown handlers are
        /// attached once, outside Register/DeRegisterEvents, so the Delete key keeps working while
        /// FillData has the other handlers detached. InitView builds the columns and header cells
        /// before InitialRegisterEvents attaches the handlers that read them.
        /// </summary>
        public ExternalDeviceView()
        {
            InitializeComponent();
            tableGrid.dataGridView1.KeyDown += new KeyEventHandler(tableGrid_KeyDown);
            tableGridOff.dataGridView1.KeyDown += new KeyEventHandler(tableGrid_KeyDown);
            errorText.VisibleChanged += new EventHandler(errorText_VisibleChanged);
            InitView();
            InitialRegisterEvents();
        }

        /// <summary>
        /// Reacts only when the error text becomes visible, which ShowItem does for a null or
        /// invalid device; the category edit buttons are then disabled through the helper. Hiding
        /// the text does not re-enable them.
        /// </summary>
        private void errorText_VisibleChanged(object sender, EventArgs e)
        {
            if (!errorText.Visible)
                return;

            Helper.DisableAllCategoryEditButtons();
        }

        #endregion

        #region IExternalDeviceView-Member

        /// <summary>
        /// Lets the presenter act on the view before the base class raises the Load event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
			_presenter.OnViewReady();
			
            base.OnLoad(e);
        }

        /// <summary>
        /// Register header-, table- and toolbar-events. Should only be called, when instantiating this view the first time.
        /// </summary>
        public void InitialRegisterEvents()
        {
            // Toolbar events are left out here; RegisterEvents adds them once FillData first shows
            // a valid device.
            RegisterHeaderEvents();
            RegisterTableEvents();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Register and DeRegister calls must stay paired, because each += adds another copy of a
        /// handler. FillData always detaches before attaching, so only one copy stays registered
        /// however often a device is shown.
        /// </summary>
        private void RegisterEvents()
        {
            RegisterHeaderEvents();
            RegisterTableEvents();
            RegisterToolbarEvents();
        }

        /// <summary>
        /// Used before programmatic filling so that writing cell values does not run the validation
        /// and value-changed handlers, which would send the displayed values back to the presenter.
        /// </summary>
        private void DeRegisterEvents()
        {
            DeRegisterHeaderEvents();
            DeRegisterTableEvents();
            DeRegisterToolbarEvents();
        }

        /// <summary>
        /// Removing with a newly created delegate works because delegates compare equal when their
        /// target and method match; removing a handler that is not attached does nothing.
        /// </summary>
        private void DeRegisterTableEvents()
        {
            tableGrid.dataGridView1.MouseDown -= dataGridView1_MouseClick;
            tableGrid.dataGridView1.DoubleClick -= new EventHandler(dataGridView1_DoubleClick);
            tableGrid.dataGridView1.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            tableGrid.dataGridView1.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGrid.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(tableDataGridView1_CellEnter);
            tableGrid.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(tableDataGridView1_CellValueChanged);
            tableGrid.dataGridView1.GotFocus -= TableGrid_GotFocus;
            tableGrid.dataGridView1.KeyPress -= new KeyPressEventHandler(anyGrid_KeyPress);

            tableGridOff.dataGridView1.MouseDown -= dataGridView1_MouseClick;
            tableGridOff.dataGridView1.DoubleClick -= new EventHandler(dataGridView1_DoubleClick);
            tableGridOff.dataGridView1.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            tableGridOff.dataGridView1.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGridOff.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(tableDataGridView1_CellEnter);
            tableGridOff.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(tableDataGridView1_CellValueChanged);
            tableGridOff.dataGridView1.GotFocus -= TableGridOff_GotFocus;
            tableGridOff.dataGridView1.KeyPress -= new KeyPressEventHandler(anyGrid_KeyPress);
        }

        /// <summary>
        /// Detaches the header handlers, mirroring RegisterHeaderEvents.
        /// </summary>
        private void DeRegisterHeaderEvents()
        {
            headerGrid.dataGridView1.DataError -= new DataGridViewDataErrorEventHandler(headerGrid_DataError);
            headerGrid.dataGridView1.CellValidating -= new DataGridViewCellValidatingEventHandler(headerGrid_CellValidating);
            headerGrid.dataGridView1.CellValidated -= new DataGridViewCellEventHandler(headerGrid_CellValidated);
            headerGrid.dataGridView1.CellFormatting -= new DataGridViewCellFormattingEventHandler(headerGrid_CellFormatting);
            headerGrid.dataGridView1.GotFocus -= HeaderGrid_GotFocus;
            headerGrid.dataGridView1.KeyPress -= new KeyPressEventHandler(anyGrid_KeyPress);
        }

        /// <summary>
        /// Both table grids get the same handlers; each handler tells them apart through the
        /// sender's parent control.
        /// </summary>
        private void RegisterTableEvents()
        {
            tableGrid.dataGridView1.MouseDown += dataGridView1_MouseClick;
            tableGrid.dataGridView1.DoubleClick += new EventHandler(dataGridView1_DoubleClick);
            tableGrid.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            tableGrid.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGrid.dataGridView1.CellEnter += new DataGridViewCellEventHandler(tableDataGridView1_CellEnter);
            tableGrid.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(tableDataGridView1_CellValueChanged);
            tableGrid.dataGridView1.GotFocus += TableGrid_GotFocus;
            tableGrid.dataGridView1.KeyPress += new KeyPressEventHandler(anyGrid_KeyPress);

            tableGridOff.dataGridView1.MouseDown += dataGridView1_MouseClick;
            tableGridOff.dataGridView1.DoubleClick += new EventHandler(dataGridView1_DoubleClick);
            tableGridOff.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            tableGridOff.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGridOff.dataGridView1.CellEnter += new DataGridViewCellEventHandler(tableDataGridView1_CellEnter);
            tableGridOff.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(tableDataGridView1_CellValueChanged);
            tableGridOff.dataGridView1.GotFocus += TableGridOff_GotFocus;
            tableGridOff.dataGridView1.KeyPress += new KeyPressEventHandler(anyGrid_KeyPress);
        }

        /// <summary>
        /// Hooked to MouseDown, so the table becomes active before a context menu opens. The cast
        /// assumes the inner grid's direct parent is an ItemTableGridView; any other parent throws
        /// InvalidCastException.
        /// </summary>
        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            activeTableGrid = (ItemTableGridView)((DataGridViewX)sender).Parent;
        }

        /// <summary>
        /// Header-only handlers: validation, data errors, date formatting, focus highlighting and
        /// Ctrl+C.
        /// </summary>
        private void RegisterHeaderEvents()
        {
            headerGrid.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(headerGrid_DataError);
            headerGrid.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(headerGrid_CellValidating);
            headerGrid.dataGridView1.CellValidated += new DataGridViewCellEventHandler(headerGrid_CellValidated);
            headerGrid.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(headerGrid_CellFormatting);
            headerGrid.dataGridView1.GotFocus += HeaderGrid_GotFocus;
            headerGrid.dataGridView1.KeyPress += new KeyPressEventHandler(anyGrid_KeyPress);
        }

        /// <summary>
        /// After any header cell is validated, the whole header is rewritten from the model. The
        /// grid then shows the stored values, including any value a Change… call kept unchanged. It
        /// returns at once while no device is shown.
        /// </summary>
        private void headerGrid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            FillHeaderData(_shownExternalDevice);
        }

        /// <summary>
        /// Focus highlighting: exactly one of the three grids is shown as active at a time.
        /// </summary>
        private void HeaderGrid_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, true);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(tableGridOff.dataGridView1, false);
        }

        /// <summary>
        /// Same pattern for the main table; it also records this grid as the target for
        /// context-menu commands.
        /// </summary>
        private void TableGrid_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
            // Need this for the contextMenu
            activeTableGrid = tableGrid;
            TableGridHelper.ShowTableAsActive(tableGridOff.dataGridView1, false);
        }

        /// <summary>
        /// Same pattern for the off table.
        /// </summary>
        private void TableGridOff_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(tableGridOff.dataGridView1, true);
            // Need this for the contextMenu
            activeTableGrid = tableGridOff;
        }

        /// <summary>
        /// When editing is not allowed, any edit ends as soon as its editing control appears, so
        /// cells cannot be typed into. Otherwise the editing control gets the shared context menu,
        /// so a right-click inside a cell being edited still offers add, edit and remove.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            activeTableGrid = (ItemTableGridView)((DataGridViewX)sender).Parent;

            if (e.Control == null)
                return;

            if (!_presenter.IsEditAllowed())
            {
                activeTableGrid = (ItemTableGridView)((DataGridViewX)sender).Parent;
                TableGridHelper.EndEdit(sender);
                return;
            }

            e.Control.ContextMenuStrip = contextMenuStripTableGrid;
        }

        /// <summary>
        /// Only the calibration date cell in the value column is reformatted. If its value parses
        /// as a date, the displayed text is built from the model's CalibrationDate using the long
        /// date pattern "D" and the user's format provider, not from e.Value itself.
        /// </summary>
        private void headerGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != 1)
                return;

            // Is it the calibrationDate?
            if (e.RowIndex == RowIndexCalibrationDate)
            {
                if (e.Value == null)
                    return;

                // Is it an DateTime?
                DateTime placeholder;

                if (!DateTime.TryParse(e.Value.ToString(), out placeholder))
                    return;

                // Now convert the date-value to a date-string, using the current culture format
                e.Value = _shownExternalDevice.CalibrationDate.ToString("D", SRMUserSettings.Instance.SRMDateTimeFormatProvider);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Handling the event keeps the grid from showing its default data-error dialog; Cancel is
        /// left false.
        /// </summary>
        private void headerGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // No further error-handling required, because the value is always set in the event CellValueChanged
            e.Cancel = false;
        }
        /// <summary>
        /// Does nothing when editing is not allowed. Otherwise it ends any open edit and opens the
        /// edit dialog for the selection, or the add dialog when no row is selected.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!_presenter.IsEditAllowed())
                return;

            activeTableGrid = (ItemTableGridView)((DataGridViewX)sender).Parent;
            TableGridHelper.EndEdit(sender);
            EditEntryPoint();
        }

        /// <summary>
        /// Shows the <see cref="ExternalDeviceCalibrationPointViewAdd"/>
        /// </summary>
        private void ShowExternalDeviceCalibrationPointView_Add()
        {
            // The add dialog always starts with the decibel attenuation unit and targets the
            // collection of the active table. If activeTableGrid is neither of this view's table
            // grids, no dialog is shown.
            ExternalDeviceCalibrationPointViewAdd view = null;

            if (activeTableGrid == tableGrid)
                view = new ExternalDeviceCalibrationPointViewAdd(UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel), _shownExternalDevice.CalibrationPoints);

            if (activeTableGrid == tableGridOff)
                view = new ExternalDeviceCalibrationPointViewAdd(UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel), _shownExternalDevice.CalibrationPointsOff);

            if (view != null)
                view.ShowDialog();
        }

        /// <summary>
        /// Only value-column edits are checked. Each row forwards its text to the matching
        /// presenter Change method, which returns validity and an error message.
        /// </summary>
        private void headerGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 1)
                return;

            string errorMessage = string.Empty;
            bool IsInputValid = true;

            // Used by change long name
            DialogResult longNameDialog = DialogResult.OK;

            // IsInputValid starts as true, so a row whose case sets no result accepts the edit;
            // CellValidated then refreshes the header from the model.
            switch (e.RowIndex)
            {
                case RowIndexShortName:
                    IsInputValid = _presenter.ChangeShortName(e.FormattedValue as string, out errorMessage);
                    break;
                case RowIndexLongName:
                    IsInputValid = _presenter.ChangeLongName(e.FormattedValue as string, out errorMessage, out longNameDialog);
                    break;
                case RowIndexManufacturer:
                    IsInputValid = _presenter.ChangeManufacturer(e.FormattedValue as string, out errorMessage);
                    break;
                case RowIndexDeviceName:
                    IsInputValid = _presenter.ChangeDeviceName(e.FormattedValue as string, out errorMessage);
                    break;
                case RowIndexModelNumber:
                    IsInputValid = _presenter.ChangeModelNumber(e.FormattedValue as string, out errorMessage);
                    break;
                case RowIndexSerialNumber:
                    IsInputValid = _presenter.ChangeSerialNumber(e.FormattedValue as string, out errorMessage);
                    break;
                // If the text parses with neither the long "D" nor the short "d" pattern, the
                // presenter is not called and the edit is accepted by the grid. The following
                // CellValidated refresh then shows the stored date again.
                case RowIndexCalibrationDate:
                    // Calibration date needs a specific handling, because normally a date is edited with a datepicker. For external devices the presenter waits for the date itself,
                    // so another solution must be found

                    // Check the content of the cell. It should contain a DateTime, because in the event CellFormatting the value is checked. 
                    string[] formatStrings = { "D", "d" };

                    // An example for a date-string in "Long format"(D): For the culture de-DE like "Donnerstag, 30. August 2012"
                    DateTime value;
                    bool success = DateTime.TryParseExact(e.FormattedValue as string, formatStrings, SRMUserSettings.Instance.SRMDateTimeFormatProvider, System.Globalization.DateTimeStyles.None, out value);

                    if (success)
                        IsInputValid = _presenter.ChangeCalibrationDate(value, out errorMessage);

                    break;
                // The combo box shows localized text. GetValueFromFormattedValue maps that text
                // back to the enum value before it is passed on.
                case RowIndexType:
                    // e.FormattedValue returns the value which should be displayed
                    IsInputValid = _presenter.ChangeDeviceType(_deviceTypeItemList.GetValueFromFormattedValue(e.FormattedValue.ToString()), out errorMessage);
                    break;
                // Same mapping for the switchable yes/no choice, which yields the bool value.
                case RowIndexSwitchable:
                    IsInputValid = _presenter.ChangeSwitchable(_switchableItemList.GetValueFromFormattedValue(e.FormattedValue.ToString()), out errorMessage);
                    break;
                // Frequency text is passed as typed, unit included; parsing is left to the
                // presenter.
                case RowIndexMinimumFrequency:
                    IsInputValid = _presenter.ChangeFrequencyMinimum(e.FormattedValue.ToString(), out errorMessage);

                    break;
                case RowIndexMaximumFrequency:
                    IsInputValid = _presenter.ChangeFrequencyMaximum(e.FormattedValue.ToString(), out errorMessage);

                    break;
                // Both MNOL rows share this parsing; the row index then decides whether ChangeMnol
                // or ChangeMnolOff receives the number. If the cell cannot extract a value with
                // unit, the remembered text is restored and validation passes.
                case RowIndexMNOL:
                case RowIndexMNOLOff:
                    var MNOLCell = headerGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as CustomMNOLUnitCell;

                    if (MNOLCell == null)
                        break;

                    if (MNOLCell.ExtractCellValueWithUnit() == null)
                    {
                        ResetContent(MNOLCell);
                        break;
                    }

                    string valueString = e.FormattedValue as string;

                    string numberString = string.Empty;

                    // Cuts the text at the first letter or whitespace to drop the unit. Example:
                    // "12.5 dBµV" matches the space at index 4, giving "12.5"; "40dB" matches 'd'
                    // at index 2, giving "40". float.TryParse uses the current culture's decimal
                    // separator.
                    var re = new Regex(@"[A-Za-z\s]");
                    var m = re.Match(valueString);

                    if (m.Success)
                        numberString = valueString.Substring(0, m.Index);
                    else
                        numberString = valueString;

                    // Is it a float?
                    float floatValue;

                    bool parseSuccess = float.TryParse(numberString, out floatValue);

                    if (parseSuccess)
                    {
                        // MNOL
                        if (e.RowIndex == RowIndexMNOL)
                            IsInputValid = _presenter.ChangeMnol(floatValue, out errorMessage);

                        // MNOL Off
                        if (e.RowIndex == RowIndexMNOLOff)
                            IsInputValid = _presenter.ChangeMnolOff(floatValue, out errorMessage);
                    }
                    else
                        errorMessage = LanguagePicker.Instance.GetValueForID("ID_WrongNumberFormat");

                    break;
                // "---" is the placeholder FillHeaderData writes for a non-switchable device, so
                // it is accepted without asking the presenter.
                case RowIndexMinimumFrequencyOff:
                    IsInputValid = (e.FormattedValue.ToString().Equals("---")) || _presenter.ChangeFrequencyMinimumOff(e.FormattedValue.ToString(), out errorMessage);

                    break;
                case RowIndexMaximumFrequencyOff:
                    IsInputValid = (e.FormattedValue.ToString().Equals("---")) || _presenter.ChangeFrequencyMaximumOff(e.FormattedValue.ToString(), out errorMessage);

                    break;
            }

            // ChangeLongName can return a dialog result. Anything but OK cancels the edit,
            // whatever the validity result.
            if (longNameDialog != DialogResult.OK)
            {
                e.Cancel = true;
                headerGrid.dataGridView1.CancelEdit();
            }

            // An invalid value cancels validation so the cell keeps focus. After the error box
            // closes, CancelEdit puts back the value the cell held before editing.
            if (IsInputValid)
                return;

            e.Cancel = true;

            var errorBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            errorBox.ShowDialog();
            headerGrid.dataGridView1.CancelEdit();
        }

        /// <summary>
        /// Only a click on the frequency column header changes anything: it toggles
        /// _sortingMethodFreq between ascending and descending. FillTableData applies the new order
        /// when the presenter's RefreshDataFilling leads to a refill.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            activeTableGrid = (ItemTableGridView)((DataGridViewX)sender).Parent;
            switch (e.ColumnIndex)
            {
                case ColumnIndexFrequencyValue: // Switch the sorting method for Frequency
                    _sortingMethodFreq = TableGridHelper.ToggleSortMethod(_sortingMethodFreq);
                    _presenter.RefreshDataFilling();
                    break;
            }
        }
        /// <summary>
        /// Enables the menu items by the selection size of the active table. With 0 rows only add
        /// is enabled, with 1 row all three are, and with 2 or more rows add and remove are. When
        /// no table has been active yet, the items keep their previous state.
        /// </summary>
        private void contextMenuStripTableGrid_Opening(object sender, CancelEventArgs e)
        {
            if (!_presenter.IsEditAllowed())
            {
                addNewItemToolStripMenuItem.Enabled = false;
                editItemToolStripMenuItem.Enabled = false;
                removeToolStripMenuItem.Enabled = false;
                return;
            }

            if (activeTableGrid != null)
            {
                switch (activeTableGrid.dataGridView1.SelectedRows.Count)
                {
                    case 0:
						addNewItemToolStripMenuItem.Enabled = true;
                        editItemToolStripMenuItem.Enabled = false;
                        removeToolStripMenuItem.Enabled = false;
                        break;
                    case 1:
                        addNewItemToolStripMenuItem.Enabled = true;
                        editItemToolStripMenuItem.Enabled = true;
                        removeToolStripMenuItem.Enabled = true;
                        break;
                    default:
                        addNewItemToolStripMenuItem.Enabled = true;
                        editItemToolStripMenuItem.Enabled = false;
                        removeToolStripMenuItem.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Same path as the toolbar's add command, but without the exception logging of
        /// AddNewEntryPoint.
        /// </summary>
        private void addNewItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowExternalDeviceCalibrationPointView_Add();
        }

        private void editItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditEntryPoint();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteEntryPoint();
        }

        /// <summary>
        /// Records the cell's text on entry so a rejected edit can be rolled back. Nothing is
        /// recorded when editing is forbidden or the cell is empty, and _rememberContent then keeps
        /// its older text.
        /// </summary>
        private void tableDataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            var active = (DataGridViewX)sender;

            // Is cell allowed to change?
            if (!_presenter.IsEditAllowed())
                return;

            // Remember the content of the cell
            if (active.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                _rememberContent = active.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }

        /// <summary>
        /// updatingTable is the flag passed to the presenter: 0 for the main table, 1 for the off
        /// table. Column-header events (row -1) and rows without an entry in Tag are ignored.
        /// FillTableData sets Tag on every filled row.
        /// </summary>
        private void tableDataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            activeTableGrid = (ItemTableGridView)((DataGridViewX)sender).Parent;
            int updatingTable = 0;

            // Are we in updating the table off?
            if (activeTableGrid == tableGridOff)
                updatingTable = 1;

            if (e.RowIndex < 0)
                return;

            if (activeTableGrid == null)
                return;

            // Determine corresponding cells
            var correspondingCalibrationPointEntry = activeTableGrid.dataGridView1.Rows[e.RowIndex].Tag as IExternalDeviceCalibrationPointEntry;
            if (correspondingCalibrationPointEntry == null)
                return;

            // Convert the values in the calibrationPoint
            string errorMessage;
            bool success = false;

            // Determine the value which should be changed
            var virtualCell = activeTableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

            switch (e.ColumnIndex)
            {
                // Frequency edit. If the cell cannot extract a value, the remembered text is
                // restored and nothing is sent.
                case ColumnIndexFrequencyValue:
                    var cellFrequency = virtualCell as CustomCombinedSIUnitCell;
                    if (cellFrequency == null)
                        return;

                    CombinedSIUnitValueAndUnitPair valueFrequencyPair = cellFrequency.ExtractCellValueWithUnit();
                    if (valueFrequencyPair == null)
                    {
                        ResetContent(cellFrequency);
                        return;
                    }

                    ICombinedSIUnit newFrequencyUnit = valueFrequencyPair.Unit;
                    // If the user enters a number only, the Unit is null. In this case the Unit of the CalPoint must be used.
                    if (valueFrequencyPair.Unit == null)
                    {
                        // Get Unit for conversion
                        newFrequencyUnit = ViewHelper.ShownEntryHelper.Instance.ShownFreqUnit(correspondingCalibrationPointEntry.Frequency, correspondingCalibrationPointEntry.FrequencyUnit);
                    }
                    
                    success = _presenter.ChangeCalibrationPointFrequency(correspondingCalibrationPointEntry, _shownExternalDevice, valueFrequencyPair.UnitValue, newFrequencyUnit, out errorMessage, updatingTable);

                    break;
                // Attenuation or factor edit, following the same extract-or-reset pattern as the
                // frequency column.
                case ColumnIndexAttenuationFactor:
                    // Calibration value
                    var cellFactorOrAttenuation = virtualCell as CustomExternalDeviceAttenuationFactorUnitCell;
                    if (cellFactorOrAttenuation == null)
                        return;

                    ExternalDeviceAttenuationFactorValueAndUnitPair valueFactorOrAttenuationPair = cellFactorOrAttenuation.ExtractCellValueWithUnit();
                    if (valueFactorOrAttenuationPair == null)
                    {
                        ResetContent(cellFactorOrAttenuation);
                        return;
                    }

                    IUnitExternalDeviceAttenuationFactor newFactoroOrAttenuationUnit = valueFactorOrAttenuationPair.Unit;
                    // If the user enters a number only, the Unit is null. In this case the Unit of the CalPoint must be used.
                    if (valueFactorOrAttenuationPair.Unit == null)
                    {
                        // Get Unit for conversion
                        newFactoroOrAttenuationUnit = correspondingCalibrationPointEntry.CalUnit;
                    }

                    success = _presenter.ChangeCalibrationPointCalibrationValue(correspondingCalibrationPointEntry, _shownExternalDevice, valueFactorOrAttenuationPair.UnitValue, newFactoroOrAttenuationUnit, out errorMessage, updatingTable);

                    break;
                default:
                    return;
            }


            // On failure, the error box appears only when the presenter supplied a message; the
            // cell is always reset to the remembered text.
            if (!success)
            {
                if (errorMessage != string.Empty)
                {
                    var errorBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorBox.ShowDialog();
                }

                ResetContent(virtualCell);
            }
        }

        /// <summary>
        /// Writes back the text captured on cell entry, which may come from another cell if this
        /// cell was empty when entered.
        /// </summary>
        private void ResetContent(DataGridViewCell cell)
        {
            cell.Value = _rememberContent;
        }

        /// <summary>
        /// Builds the header rows and both table column sets, and marks the main table as active.
        /// It then calculates the first minimum view size from the needed sizes of the three grids.
        /// </summary>
        private void InitView()
        {
            InitHeader();
            InitTable(tableGrid);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
            InitTable(tableGridOff);
            TableGridHelper.ShowTableAsActive(tableGridOff.dataGridView1, false);
            InitErrorText();
            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), tableGridOff.GetNeededSize(4), _lblStorageName.Height);
        }

        /// <summary>
        /// Lets the error label fill the control and centre its text.
        /// </summary>
        private void InitErrorText()
        {
            errorText.AutoSize = false;
            errorText.Dock = DockStyle.Fill;
            errorText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Adds the frequency column and the attenuation or factor column in the order the column
        /// constants expect, each with its custom unit cell type. Column 1 fills the remaining
        /// width.
        /// </summary>
        private void InitTable(ItemTableGridView aTableGrid)
        {

            // Save setFrequency as columName, because this would be used in SortingComparer
            var columnFreqCell = new UnitTextBoxColumn<CustomCombinedSIUnitCell>();

            columnFreqCell.Name = "Frequency";
            columnFreqCell.HeaderText = "Frequency";
            aTableGrid.dataGridView1.Columns.Add(columnFreqCell);

            var columnFactorAttenuationCell = new UnitTextBoxColumn<CustomExternalDeviceAttenuationFactorUnitCell>();
            columnFactorAttenuationCell.Name = "AttenuationFactor";
            aTableGrid.dataGridView1.Columns.Add(columnFactorAttenuationCell);

            aTableGrid.dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Adds the fixed header rows, then replaces the value cells of special rows with typed
        /// cells. The type and switchable cells also create the item lists, which LocalizeHeader
        /// dereferences, so this must run before the first LocalizeView. The header starts out not
        /// highlighted.
        /// </summary>
        private void InitHeader()
        {
            headerGrid.dataGridView1.Rows.Add(NumberHeaderRows);
            SetMaxInputForCells();
            InitCalibrationDateSelectionCell();
            InitSwitchableCell();
            InitTypeCell();

            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[1] = new CustomCombinedSIUnitCell();
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[1] = new CustomCombinedSIUnitCell();
            headerGrid.dataGridView1.Rows[RowIndexMNOL].Cells[1] = new CustomMNOLUnitCell();
            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequencyOff].Cells[1] = new CustomCombinedSIUnitCell();
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequencyOff].Cells[1] = new CustomCombinedSIUnitCell();
            headerGrid.dataGridView1.Rows[RowIndexMNOLOff].Cells[1] = new CustomMNOLUnitCell();

            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
        }

        /// <summary>
        /// Does nothing until a device is shown, so the call during construction has no effect.
        /// FillHeaderData calls it again on every fill with the device's limits. The MNOL and off
        /// rows get no length limit.
        /// </summary>
        private void SetMaxInputForCells()
        {
            if (_shownExternalDevice == null) return;
            headerGrid.SetMaxInputLength(RowIndexLongName, ColumnIndexValue, _shownExternalDevice.MaxCharsForLongName);
            headerGrid.SetMaxInputLength(RowIndexShortName, ColumnIndexValue, _shownExternalDevice.MaxCharsForShortname);

            headerGrid.SetMaxInputLength(RowIndexManufacturer, ColumnIndexValue, _shownExternalDevice.MaxCharsForManufacturer);
            headerGrid.SetMaxInputLength(RowIndexDeviceName, ColumnIndexValue, _shownExternalDevice.MaxCharsForDeviceName);
            headerGrid.SetMaxInputLength(RowIndexModelNumber, ColumnIndexValue, _shownExternalDevice.MaxCharsForModel);
            headerGrid.SetMaxInputLength(RowIndexSerialNumber, ColumnIndexValue, _shownExternalDevice.MaxCharsForSerialNo);
            headerGrid.SetMaxInputLength(RowIndexMinimumFrequency, ColumnIndexValue, _shownExternalDevice.MaxCharsForFmin);
            headerGrid.SetMaxInputLength(RowIndexMaximumFrequency, ColumnIndexValue, _shownExternalDevice.MaxCharsForFmax);
        }

        /// <summary>
        /// The calibration date row uses a calendar cell instead of a plain text cell.
        /// </summary>
        private void InitCalibrationDateSelectionCell()
        {
            var cell = new CalendarCell();
            headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[1] = cell;
        }

        #endregion

        #region Localizable members
        /// <summary>
        /// Sets every visible text from the language resources. It must run after InitView has
        /// created the rows, columns and item lists, and it then recalculates the minimum view size
        /// for the new texts.
        /// </summary>
        public void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceText");

            LocalizeHeader();
            LocalizeTable();
            LocalizeTableOff();
            LocalizeTableGridContexMenu();
            LocalizeStorageInformation();
            LocalizeErrorText();

            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), tableGridOff.GetNeededSize(4), _lblStorageName.Height);
        }

        /// <summary>
        /// Localizes the three context-menu items used by both table grids.
        /// </summary>
        private void LocalizeTableGridContexMenu()
        {
            addNewItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextAddNewItem");
            editItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextEditItem");
            removeToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem");
        }

        /// <summary>
        /// Default message for the case where no single item is shown; ShowItem replaces it with a
        /// configuration-error text for an invalid device.
        /// </summary>
        private void LocalizeErrorText()
        {
            errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        /// <summary>
        /// Sets the main table's title and column headers. FillTableData later overwrites column
        /// 1's header with the combined factor/attenuation text.
        /// </summary>
        private void LocalizeTable()
        {
            tableGrid.Title = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceTableHeaderTitle");
            tableGrid.dataGridView1.Columns[ColumnIndexFrequencyValue].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceTableFrequency");
            tableGrid.dataGridView1.Columns[ColumnIndexAttenuationFactor].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceTableFactor");
        }

        /// <summary>
        /// Sets the off table's title and column headers in the same way.
        /// </summary>
        private void LocalizeTableOff()
        {
            tableGridOff.Title = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceTableOffHeaderTitle");
            tableGridOff.dataGridView1.Columns[ColumnIndexFrequencyValue].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceTableFrequency");
            tableGridOff.dataGridView1.Columns[ColumnIndexAttenuationFactor].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceTableFactor");
        }

        /// <summary>
        /// Writes the label column of every header row. It also relocalizes the two combo-box item
        /// lists, which must already exist.
        /// </summary>
        private void LocalizeHeader()
        {
            headerGrid.Title = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceHeaderTitle");

            headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceShortname");
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceLongname");
            headerGrid.dataGridView1.Rows[RowIndexManufacturer].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceManufacturer");
            headerGrid.dataGridView1.Rows[RowIndexDeviceName].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceName");
            headerGrid.dataGridView1.Rows[RowIndexModelNumber].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceModel");
            headerGrid.dataGridView1.Rows[RowIndexSerialNumber].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceSerialNumber");
            headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceCalibrationDate");
            headerGrid.dataGridView1.Rows[RowIndexType].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceDeviceType");
            headerGrid.dataGridView1.Rows[RowIndexSwitchable].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceSwitchable");
            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceFrequencyMinimum");
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceFrequencyMaximum");
            headerGrid.dataGridView1.Rows[RowIndexMNOL].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceMnol");
            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequencyOff].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceFrequencyMinimumOff");
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequencyOff].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceFrequencyMaximumOff");
            headerGrid.dataGridView1.Rows[RowIndexMNOLOff].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceMnolOff");

            _deviceTypeItemList.LocalizeThis();
            _switchableItemList.LocalizeThis();
        }

        /// <summary>
        /// The combo cell is bound to the item list: it displays ValueToDisplay and stores Value as
        /// an ExternalDeviceType. The value FillHeaderData writes must therefore match one of the
        /// list's Value entries.
        /// </summary>
        private void InitTypeCell()
        {
            // Type of External Device
            _deviceTypeItemList = new ExternalDeviceTypeItemList();
            var cellType = new DataGridViewComboBoxCell();

            headerGrid.dataGridView1.Rows[RowIndexType].Cells[1] = cellType;
            cellType.ValueType = typeof(ExternalDeviceType);
            cellType.DisplayMember = "ValueToDisplay";
            cellType.ValueMember = "Value";
            cellType.DataSource = _deviceTypeItemList.Items;
        }

        /// <summary>
        /// Same binding for the switchable row, with bool values.
        /// </summary>
        private void InitSwitchableCell()
        {
            // Switchable
            _switchableItemList = new ExternalDeviceSwitchableItemList();
            var cellSwitchable = new DataGridViewComboBoxCell();

            headerGrid.dataGridView1.Rows[RowIndexSwitchable].Cells[1] = cellSwitchable;
            cellSwitchable.ValueType = typeof(bool);
            cellSwitchable.DisplayMember = "ValueToDisplay";
            cellSwitchable.ValueMember = "Value";
            cellSwitchable.DataSource = _switchableItemList.Items;
        }

        #endregion

        /// <summary>
        /// Resets sorting to ascending only when a different device object is shown, so refreshing
        /// the same device keeps the user's chosen order. A wait form stays open while filling.
        /// </summary>
        private void FillData(IExternalDevice externalDevice)
        {
            var helpForm = new WaitFormHelper(this.ParentForm);

            if (_shownExternalDevice != externalDevice)
                _sortingMethodFreq = compMethod.SortAscending;

            _shownExternalDevice = externalDevice;

            // Handlers are detached while the cells are filled and reattached at the end, so the
            // filling itself raises no validation or value-changed work.
            DeRegisterEvents();
            FillHeaderData(externalDevice);
            // Hidden off tables keep their old rows, because FillTableData fills the off table
            // only for a switchable device.
            tableGridOff.Visible = externalDevice.Switchable;
            FillTableData(externalDevice);

            // The header value column is made editable or read-only, and the background colour is
            // set to match.
            if (_presenter.IsEditAllowed())
            {
                SetColumnsReadOnlyMode(false);
                this.SetEditBackgroundColor(true);
            }
            else
            {
                SetColumnsReadOnlyMode(true);
                this.SetEditBackgroundColor(false);
            }

            SetTableGridScrollBar();

            // The minimum view size includes the off table only when the device is switchable.
            if (_shownExternalDevice.Switchable)
                _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), tableGridOff.GetNeededSize(4), _lblStorageName.Height);
            else
                _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), _lblStorageName.Height);

            RegisterEvents();

            helpForm.WaitFormClose();
        }

        /// <summary>
        /// Editable views use the lighter grey (247) and read-only views the darker grey (224). The
        /// colour is applied to the control and to each column's default cell style in both tables;
        /// the header grid is not recoloured here.
        /// </summary>
        private void SetEditBackgroundColor(bool IsEditAllowed)
        {
            if (IsEditAllowed)
            {
                this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));

                foreach (DataGridViewColumn column in tableGrid.dataGridView1.Columns)
                {
                    column.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
                }

                foreach (DataGridViewColumn column in tableGridOff.dataGridView1.Columns)
                {
                    column.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
                }
            }
            else
            {
                this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));

                foreach (DataGridViewColumn column in tableGrid.dataGridView1.Columns)
                {
                    column.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                }

                foreach (DataGridViewColumn column in tableGridOff.dataGridView1.Columns)
                {
                    column.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                }
            }
        }

        /// <summary>
        /// Only the header value column gets ReadOnly. The tables are kept from being edited by the
        /// IsEditAllowed check in dataGridView1_EditingControlShowing.
        /// </summary>
        private void SetColumnsReadOnlyMode(bool isReadOnly)
        {
            headerGrid.dataGridView1.Columns[ColumnIndexValue].ReadOnly = isReadOnly;
        }

        /// <summary>
        /// The main table is always filled; the off table is filled only when the shown device is
        /// switchable.
        /// </summary>
        private void FillTableData(IExternalDevice externalDevice)
        {
            if (externalDevice == null)
                return;

            FillTableData(externalDevice.CalibrationPoints, (DataGridView)tableGrid.dataGridView1);

            if ((_shownExternalDevice != null) && _shownExternalDevice.Switchable)
                FillTableData(externalDevice.CalibrationPointsOff, (DataGridView)tableGridOff.dataGridView1);
        }

        /// <summary>
        /// Pending edits are dropped first, and the grid's row count is adjusted to the collection
        /// size. The loop below indexes rows 0 to Count - 1, so the grid must hold at least that
        /// many rows.
        /// </summary>
        private void FillTableData(IExternalDeviceCalibrationPointCollection aCalibrationPointCollection, DataGridView aDataGridView)
        {
            aDataGridView.CancelEdit();
            aDataGridView.EndEdit();
            TableGridHelper.CorrectTableViewEntries(aCalibrationPointCollection.Count, aDataGridView);

            int counter = 0;

            // Order CalibrationPoints by frequency
            List<IExternalDeviceCalibrationPointEntry> orderedItems = new List<IExternalDeviceCalibrationPointEntry>();

            foreach (IExternalDeviceCalibrationPointEntry calPoint in aCalibrationPointCollection)
            {
                orderedItems.Add(calPoint);
            }

            switch (_sortingMethodFreq)
            {
                case compMethod.SortAscending:
                    orderedItems.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);
                    break;
                case compMethod.SortDescending:
                    orderedItems.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPointsDescending);
                    break;
            }

            // Each cell is written as value, one space, unit, for example "100 MHz".
            // GetItemTableGridViewForClipboard splits on that space, so the format must stay. The
            // row's Tag keeps the entry for the edit, delete and value-changed handlers.
            aDataGridView.Columns[ColumnIndexValue].HeaderText = LanguagePicker.Instance.GetValueForID("ID_FactorAttenuation"); // Factor or Attenuation
            foreach (var entry in orderedItems)
            {
                aDataGridView.Rows[counter].Tag = entry;
                aDataGridView.Rows[counter].Cells[ColumnIndexFrequencyValue].Value = ViewHelper.ShownEntryHelper.Instance.ShownFreqValue(entry.Frequency, entry.FrequencyUnit) + " " + ViewHelper.ShownEntryHelper.Instance.ShownFreqUnit(entry.Frequency, entry.FrequencyUnit);
                aDataGridView.Rows[counter].Cells[ColumnIndexValue].Value = entry.CalValue + " " + entry.CalUnit;

                counter++;
            }
        }

        /// <summary>
        /// Refreshes every header value from the model; it returns for null. The calibration date
        /// is stored as a DateTime and rendered by headerGrid_CellFormatting. MNOL values get the
        /// decibel-microvolt activity unit appended.
        /// </summary>
        private void FillHeaderData(IExternalDevice externalDevice)
        {
            if (externalDevice == null)
                return;

            headerGrid.dataGridView1.CancelEdit();
            headerGrid.dataGridView1.EndEdit();

            // Set length of the input for each cell, because the size of some controls depends of the length of the input
            SetMaxInputForCells();

            // Short name
            headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[ColumnIndexValue].Value = (externalDevice.ShortName);

            // Long name
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexValue].Value = externalDevice.LongName;

            // Manufacturer
            headerGrid.dataGridView1.Rows[RowIndexManufacturer].Cells[ColumnIndexValue].Value = (externalDevice.Manufacturer);

            // Name
            headerGrid.dataGridView1.Rows[RowIndexDeviceName].Cells[ColumnIndexValue].Value = (externalDevice.DeviceName);

            // Model
            headerGrid.dataGridView1.Rows[RowIndexModelNumber].Cells[ColumnIndexValue].Value = (externalDevice.TypeNumber);

            // Serialnumber
            headerGrid.dataGridView1.Rows[RowIndexSerialNumber].Cells[ColumnIndexValue].Value = (externalDevice.SerialNumber);

            // Calibration date
            headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexValue].Value = externalDevice.CalibrationDate;

            // Switchable
            headerGrid.dataGridView1.Rows[RowIndexSwitchable].Cells[ColumnIndexValue].Value = externalDevice.Switchable;

            // Type
            headerGrid.dataGridView1.Rows[RowIndexType].Cells[ColumnIndexValue].Value = externalDevice.ExternalDeviceType;

            // Minimum frequency
            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[ColumnIndexValue].Value = (externalDevice.FrequencyMinimumString);

            // Maximum frequency
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[ColumnIndexValue].Value = (externalDevice.FrequencyMaximumString);

            // MNOL
            headerGrid.dataGridView1.Rows[RowIndexMNOL].Cells[ColumnIndexValue].Value = externalDevice.MNOL + " " + UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMicroVolt);


            // Used to show headerdata when externalDevice has no tableGridOff
            string notAvailableString = "---";

            // For a switchable device, the off rows are made editable and filled. Otherwise they
            // are locked and show "---", which headerGrid_CellValidating accepts unchanged.
            if ((_shownExternalDevice != null) && _shownExternalDevice.Switchable)
            {
                headerGrid.dataGridView1.Rows[RowIndexMinimumFrequencyOff].ReadOnly = false;
                headerGrid.dataGridView1.Rows[RowIndexMaximumFrequencyOff].ReadOnly = false;
                headerGrid.dataGridView1.Rows[RowIndexMNOLOff].ReadOnly = false;

                // Minimum frequency
                headerGrid.dataGridView1.Rows[RowIndexMinimumFrequencyOff].Cells[ColumnIndexValue].Value = (externalDevice.FrequencyMinimumOffString);

                // Maximum frequency
                headerGrid.dataGridView1.Rows[RowIndexMaximumFrequencyOff].Cells[ColumnIndexValue].Value = (externalDevice.FrequencyMaximumOffString);

                // MNOL Off
                headerGrid.dataGridView1.Rows[RowIndexMNOLOff].Cells[ColumnIndexValue].Value = externalDevice.MNOLOff + " " + UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMicroVolt);
            }
            else
            {
                headerGrid.dataGridView1.Rows[RowIndexMinimumFrequencyOff].ReadOnly = true;
                headerGrid.dataGridView1.Rows[RowIndexMaximumFrequencyOff].ReadOnly = true;
                headerGrid.dataGridView1.Rows[RowIndexMNOLOff].ReadOnly = true;

                headerGrid.dataGridView1.Rows[RowIndexMinimumFrequencyOff].Cells[ColumnIndexValue].Value = notAvailableString;
                headerGrid.dataGridView1.Rows[RowIndexMaximumFrequencyOff].Cells[ColumnIndexValue].Value = notAvailableString;
                headerGrid.dataGridView1.Rows[RowIndexMNOLOff].Cells[ColumnIndexValue].Value = notAvailableString;
            }

            // Need to call GetNeededSzie because the view is updated reat time
            var newSize = headerGrid.GetNeededSize();
            headerGrid.MinimumSize = newSize;
        }

        /// <summary>
        /// A null or invalid device hides the layout panel and shows the error text. The error text
        /// is set to the configuration-error message only for a non-null invalid device; a null
        /// device keeps the localized default. Handlers are then detached and the editable colours
        /// restored.
        /// </summary>
        public void ShowItem(IExternalDevice externalDevice)
        {
            // Dont show the layout, when selected item is not configurationitem
            _mainLayoutPanel.Visible = (externalDevice == null) || !externalDevice.IsDataValid ? false : true;

            // Show errortext, when all items are removed
            if ((externalDevice != null) && externalDevice.IsDataValid)
                errorText.Visible = false;
            else
                errorText.Visible = true;

            // set errortext
            if (externalDevice != null && !externalDevice.IsDataValid)
            {
                errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");
            }

            // LayoutPanel should not be visible or another item has been selected
            if ((externalDevice == null) || !externalDevice.IsDataValid)
            {
                DeRegisterEvents();
                this.SetEditBackgroundColor(true);
                return; // Return because now show has got to be done
            }

            // A valid device is filled, and the view height is set to the combined minimum of the
            // header, the table(s) and the storage label.
            FillData(externalDevice);

            // Set MinimumSize of this view to make the scrollbars working
            var tableMinimumSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);
            int height;

            // The off table's minimum size is included only for a switchable device.
            if ((_shownExternalDevice != null) && _shownExternalDevice.Switchable)
            {
                var tableOffMinimumSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGridOff);
                var viewMinSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableMinimumSize, tableOffMinimumSize, _lblStorageName.Height);
                height = viewMinSize.Height;
            }
            else
            {
                height = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableMinimumSize, _lblStorageName.Height).Height;
            }

            Height = height;
        }

        /// <summary>
        /// The header is copied as it is, while the tables are first split into value and unit
        /// columns. The off table is included only for a switchable device.
        /// </summary>
        public SRMInterchange.CopyToClipboardData GetClipboardData()
        {
            var clipboardData = new CopyToClipboardData();

            CopyToClipboardDataTable headerTable = CopyToClipboardTableCreator.CreateTable(headerGrid.Title, headerGrid.dataGridView1, false);
            clipboardData.Tables.Add(headerTable);

            // For the tableGrids it is necessary to modify the columns, because the UnitGrid is 2 columns used for the display of the data
            CopyToClipboardDataTable tableTable = CopyToClipboardTableCreator.CreateTable(tableGrid.Title, GetItemTableGridViewForClipboard(tableGrid), true);
            clipboardData.Tables.Add(tableTable);

            if ((_shownExternalDevice != null) && _shownExternalDevice.Switchable)
            {
                CopyToClipboardDataTable tableOffTable = CopyToClipboardTableCreator.CreateTable(tableGridOff.Title, GetItemTableGridViewForClipboard(tableGridOff), true);
                clipboardData.Tables.Add(tableOffTable);
            }

            return clipboardData;
        }

        /// <summary>
        /// Builds a <see cref="System.Windows.Forms.DataGridView"/> for clipboard output
        /// </summary>
        /// <param name="aItemTableGrid"><see cref="ItemTableGridView"/> which should be converted for clipboard output</param>
        /// <returns><see cref="System.Windows.Forms.DataGridView"/> which should be for clipboard output out</returns>
        private DataGridView GetItemTableGridViewForClipboard(ItemTableGridView aItemTableGrid)
        {
            // Builds a four-column grid: frequency value, frequency unit, factor value, factor
            // unit. Example: the cells "2.5 GHz" and "3 dB" become "2.5", "GHz", "3", "dB". The
            // unit headers read as the localized prefix followed by the column header in square
            // brackets.
            ItemTableGridView clipboardTable = new ItemTableGridView();

            int columnFrequency = 0;
            int columnFrequencyUnit = 1;
            int columnAttenuationOrFactor = 2;
            int columnAttenuationOrFactorUnit = 3;

            int unitIndex = 0;
            int shortSortOfUnitIndex = 1;
            
            try
            {
                string valueUnitString = LanguagePicker.Instance.GetValueForID("ID_UnitValueUnit") + "[";

                clipboardTable.dataGridView1.Columns.Add("", aItemTableGrid.dataGridView1.Columns[ColumnIndexFrequencyValue].HeaderText);
                clipboardTable.dataGridView1.Columns.Add("", valueUnitString + aItemTableGrid.dataGridView1.Columns[ColumnIndexFrequencyValue].HeaderText + "]");
                clipboardTable.dataGridView1.Columns.Add("", aItemTableGrid.dataGridView1.Columns[ColumnIndexAttenuationFactor].HeaderText);
                clipboardTable.dataGridView1.Columns.Add("", valueUnitString + aItemTableGrid.dataGridView1.Columns[ColumnIndexAttenuationFactor].HeaderText + "]");

                // A row with an empty cell, or text without a space, throws inside the loop. The
                // catch then returns the original two-column grid in place of the split one.
                if (aItemTableGrid.dataGridView1.Rows.Count > 0)
                {
                    clipboardTable.dataGridView1.Rows.Add(aItemTableGrid.dataGridView1.Rows.Count);

                    for (int rows = 0; rows < aItemTableGrid.dataGridView1.Rows.Count; rows++)
                    {
                        // Extract frequency
                        var stringValue = aItemTableGrid.dataGridView1[ColumnIndexFrequencyValue, rows].Value.ToString();
                        var values = stringValue.Split(' ');
                        clipboardTable.dataGridView1.Rows[rows].Cells[columnFrequency].Value = values[unitIndex];
                        clipboardTable.dataGridView1.Rows[rows].Cells[columnFrequencyUnit].Value = values[shortSortOfUnitIndex];

                        stringValue = aItemTableGrid.dataGridView1[ColumnIndexAttenuationFactor, rows].Value.ToString();
                        values = stringValue.Split(' ');
                        clipboardTable.dataGridView1.Rows[rows].Cells[columnAttenuationOrFactor].Value = values[unitIndex];
                        clipboardTable.dataGridView1.Rows[rows].Cells[columnAttenuationOrFactorUnit].Value = values[shortSortOfUnitIndex];
                    }
                }
            }
            catch (Exception)
            {
                return aItemTableGrid.dataGridView1;
            }

            return clipboardTable.dataGridView1;
        }

        #region IRegisterToolbarEvents-Members

        /// <summary>
        /// Toolbar events go through the category helper, which was given the presenter and all
        /// three grids.
        /// </summary>
        public void RegisterToolbarEvents()
        {
            Helper.Register();
        }

        public void DeRegisterToolbarEvents()
        {
            Helper.DeRegister();
        }
        #endregion

        #region IExternalDevice Members

        /// <summary>
        /// Shows where the device is stored, such as library or configuration.
        /// </summary>
        public void SetStorageInformation(string storageName)
        {
            _lblStorageName.Text = storageName;
        }
        #endregion

        #region IToolbar_ExternalDevice-Members

        /// <summary>
        /// The storage text comes from the presenter when one is set; without a presenter the label
        /// is cleared.
        /// </summary>
        private void LocalizeStorageInformation()
        {
            if (_presenter != null)
                _presenter.LocalizeStorageInformation();
            else
                SetStorageInformation(string.Empty);
        }

        /// <summary>
        /// Exceptions from building or showing the add dialog are logged, not rethrown to the
        /// toolbar.
        /// </summary>
        public void AddNewEntryPoint()
        {
            try
            {
                ShowExternalDeviceCalibrationPointView_Add();
            }
            catch (Exception exc)
            {
                Logger.WriteException(exc);
            }
        }

        /// <summary>
        /// Works on the active table's collection. With no row selected it opens the add dialog;
        /// with one row it opens the edit dialog for that row's entry; with several rows it does
        /// nothing.
        /// </summary>
        public void EditEntryPoint()
        {
            if (activeTableGrid == null)
                return;

            // Determine which CalibrationPoint should be changed
            IExternalDeviceCalibrationPointCollection destinationCollection = null;

            if (activeTableGrid == tableGrid)
                destinationCollection = _shownExternalDevice.CalibrationPoints;

            if (activeTableGrid == tableGridOff)
                destinationCollection = _shownExternalDevice.CalibrationPointsOff;

            switch (activeTableGrid.dataGridView1.SelectedRows.Count)
            {
                case 0:
                    // It is the same as calling "add new entry"
                    ShowExternalDeviceCalibrationPointView_Add();
                    break;
                case 1:
                    var ExternalDeviceCalibrationPointView_Edit = new ExternalDeviceCalibrationPointViewEdit.ExternalDeviceCalibrationPointViewEdit(activeTableGrid.dataGridView1.SelectedRows[0].Tag as IExternalDeviceCalibrationPointEntry, destinationCollection);
                    ExternalDeviceCalibrationPointView_Edit.ShowDialog();
                    break;
                default:
                    // Multi-selection is not allowed for editing
                    break;
            }
        }

        /// <summary>
        /// Works on the active table and asks for confirmation first. The entries are copied out of
        /// the row tags before removal, because removing entries loses the selection. The message
        /// names the count when more than one entry is removed.
        /// </summary>
        public void DeleteEntryPoint()
        {
            if (activeTableGrid == null)
                return;

            int updatingTable = 0;

            // Are we in updating the table off?
            if (activeTableGrid == tableGridOff)
                updatingTable = 1;

            // To remember the selected row index for update highlighting
            int dataGridViewSelectedRowIndex = 0;

            // Eliminate the trouble with the multiselect column and pillar
            int numberSelectedRows = activeTableGrid.dataGridView1.SelectedRows.Count;

            if (numberSelectedRows <= 0)
                return;

            // Each time an entrance is deleted the selections will be lost, therefore first I clone the selected rows
            List<IExternalDeviceCalibrationPointEntry> clonedItems = new List<IExternalDeviceCalibrationPointEntry>();

            // After the loop, dataGridViewSelectedRowIndex holds the index of the last row the
            // SelectedRows enumeration returned; that row position is selected again after the
            // removal.
            foreach (DataGridViewRow dataGridViewRow in activeTableGrid.dataGridView1.SelectedRows)
            {
                clonedItems.Add(dataGridViewRow.Tag as IExternalDeviceCalibrationPointEntry);
                dataGridViewSelectedRowIndex = dataGridViewRow.Index;
            }

            // Define message for the message box depending on how many entries are selected
            string message = string.Empty;

            if (clonedItems.Count > 1)
            {
                message = clonedItems.Count.ToString() + " " + LanguagePicker.Instance.GetValueForID("ID_ItemsRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");
            }
            else
            {
                message = LanguagePicker.Instance.GetValueForID("ID_ItemRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
            }

            // Define title for the message box
            string messageTitle = LanguagePicker.Instance.GetValueForID("ID_RemoveItemsTitle");

            // Ask the user for confirmation
            var messageBox = new MessageBoxView(message, messageTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (messageBox.ShowDialog() == DialogResult.Cancel)
                return;

            Cursor.Current = Cursors.WaitCursor;

            // Remove for all selected entries
            var progressform = new DeleteItemsAnimationViewForm(clonedItems.Count);
            progressform.Show();
            foreach (IExternalDeviceCalibrationPointEntry entry in clonedItems)
            {

                _presenter.RemoveExternalDeviceCalibrationPointEntry(entry, updatingTable);
                progressform.PerformStep();
            }

            TableGridHelper.SetSelectionRow(dataGridViewSelectedRowIndex, activeTableGrid.dataGridView1);

            progressform.Close();

            Cursor.Current = Cursors.Arrow;
        }
        #endregion

        /// <summary>
        /// Attached once in the constructor. The Delete key deletes the selected calibration points
        /// only when editing is allowed, after confirmation in DeleteEntryPoint.
        /// </summary>
        private void tableGrid_KeyDown(object sender, KeyEventArgs e)
        {
            activeTableGrid = (ItemTableGridView)((DataGridViewX)sender).Parent;
            if (activeTableGrid == null)
                return;

            if (e.KeyCode == Keys.Delete)
                if (_presenter.IsEditAllowed())
                    this.DeleteEntryPoint();
        }

        /// <summary>
        /// Reads _presenter.IsActive, so the presenter must be set before the view's visibility
        /// changes; the helper is told only while the presenter is active.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Call this only when presenter is active, so ExternalDevices view can be disposed
            if (!_presenter.IsActive)
                return;

            Helper.VisibleChanged();
        }

        #region IScrollbarMinSize Members

        /// <summary>
        /// Returns the minimum size which is necessary to show all controls on Window (title included) 
        /// </summary>
        /// <returns>Minimum size</returns>
        public Size GetMinScrollSize()
        {
            // Updates the table grids' minimum sizes first. It then uses each table's minimum
            // width together with the height GetNeededSize(4) reports, adding the off table only
            // for a switchable device.
            SetTableGridScrollBar();
            Size tableMinimumSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);

            // Add title-size
            Size tableMinSize = tableGrid.GetNeededSize(4);
            tableMinimumSize.Height = tableMinSize.Height;

            // Materialgrid has switchableGrid
            if ((_shownExternalDevice != null) && _shownExternalDevice.Switchable)
            {
                var tableOffMinimumSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGridOff);
                tableOffMinimumSize.Height = tableGridOff.GetNeededSize(4).Height;

                return TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableMinimumSize, tableOffMinimumSize, _lblStorageName.Height);
            }
            else // Materialgrid has no switchableGrid
            {
                return TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableMinimumSize, _lblStorageName.Height);
            }

        }

        /// <summary>
        /// Sets the minimums size of the TableGrids to ensure showing the grids completely.
        /// </summary>
        /// <returns>Minimum size</returns>
        private Size SetTableGridScrollBar()
        {
            // Sets each table's minimum size so that both fit within the maximum height of a
            // single table. The off table counts only for a switchable device; otherwise its size
            // has zero height. It returns the wider of the two widths and the summed heights, plus
            // padding when the off table has height.
            int heightMaxSingleTable = TableGridHelper.GetTableGridMaxHeightForSingleTableGrid(tableGrid);
            int padding = Globals.TablePaddingHeight;
            
            int heightMaxDoubleTablesMinNeeded = 0;
            Size tableMinimumSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);

            Size tableOffMinimumSize = new Size(tableGridOff.Width, 0);
            // Check table: Materialgrid has switchable table < No table has occured so far
            if ((_shownExternalDevice != null) && _shownExternalDevice.Switchable)
            {
                tableOffMinimumSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGridOff);
            }

            // Calculate the missing height
            int heightNeededDoubleTable = tableMinimumSize.Height;
            if (tableOffMinimumSize.Height > 0)
            {
                heightNeededDoubleTable += tableOffMinimumSize.Height + padding;
            }

            Size tableBestSuitedMinimumSize;
            Size tableOffBestSuitedMinimumSize;

            // Example: max 400, padding 10, table 300, off table 200. Then 300 + 200 + 10 = 510 ≥
            // 400, so the main table is capped at 400 / 2 - 10 / 2 = 195. A result smaller than
            // the table's needed size is raised to that size again.
            if (heightNeededDoubleTable >= heightMaxSingleTable)
            {
                // Table is visible
                tableBestSuitedMinimumSize = tableMinimumSize;
                int toValue;
                if (tableOffMinimumSize.Height > 0)
                {
                    // TableOff is visible
                    toValue = Convert.ToInt32(heightMaxSingleTable / 2) -
                              Convert.ToInt32(padding / 2);
                }
                else
                {
                    toValue = heightMaxSingleTable;
                }
                if (tableBestSuitedMinimumSize.Height > toValue )
                {
                    tableBestSuitedMinimumSize.Height = toValue;
                }

                if (tableBestSuitedMinimumSize.Height < tableGrid.GetNeededSize(4).Height)
                {
                    Size tableMinSize = tableGrid.GetNeededSize(4);
                    tableBestSuitedMinimumSize.Height = tableMinSize.Height;
                }

                // TableOff is visible
                tableOffBestSuitedMinimumSize = tableOffMinimumSize;
                // The off table is capped at its own maximum height and is likewise never set
                // below its needed size.
                if (tableOffBestSuitedMinimumSize.Height > 0)
                {
                    var heightMaxSingleTableOff = TableGridHelper.GetTableGridMaxHeightForSingleTableGrid(tableGridOff);
                    if (tableOffBestSuitedMinimumSize.Height > heightMaxSingleTableOff)
                    {
                        tableOffBestSuitedMinimumSize.Height = heightMaxSingleTableOff;
                    }

                    if (tableOffBestSuitedMinimumSize.Height < tableGridOff.GetNeededSize(4).Height)
                    {
                        tableOffBestSuitedMinimumSize.Height = tableGridOff.GetNeededSize(4).Height;
                    }
                }
            }
            else
            {
                // Both TablesGrids are in full view
                tableBestSuitedMinimumSize = tableMinimumSize;
                tableOffBestSuitedMinimumSize = tableOffMinimumSize;
            }

            // Set the minimumsize
            tableGrid.MinimumSize = tableBestSuitedMinimumSize;
            tableGridOff.MinimumSize = tableOffBestSuitedMinimumSize;

            int width = (tableBestSuitedMinimumSize.Width > tableOffBestSuitedMinimumSize.Width) ? tableBestSuitedMinimumSize.Width : tableOffBestSuitedMinimumSize.Width;
            int height = tableBestSuitedMinimumSize.Height;

            if (tableOffBestSuitedMinimumSize.Height > 0)
            {
                height += tableOffBestSuitedMinimumSize.Height + padding;
            }
            return new Size(width, height);
        }

        #endregion

        /// <summary>
        /// Ends editing in all three grids through the shared helper.
        /// </summary>
        public void EndEditMode()
        {
            TableGridHelper.EndEditModeForTables(headerGrid, tableGrid, tableGridOff);
        }

        #region IProvideCopyToClipboardData Members

        /// <summary>
        /// Gets a value indicating whether is clipboard data available.
        /// </summary>
        /// <value>
        /// <c>true</c> if clipboard data available; otherwise, <c>false</c>.
        /// </value>
        public bool IsClipboardDataAvailable
        {
            // The off table is checked only for a switchable device.
            get
            {
                if ((_shownExternalDevice != null) && _shownExternalDevice.Switchable)
                    return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(headerGrid.dataGridView1, tableGrid.dataGridView1, tableGridOff.dataGridView1);
                else
                    return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(headerGrid.dataGridView1, tableGrid.dataGridView1);
            }
        }

        /// <summary>
        /// KeyPress delivers Ctrl+C as control character 3. This view is handed to the clipboard
        /// manager as the data provider, so the whole view is copied, not just the focused grid.
        /// </summary>
        private void anyGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            char eChar = e.KeyChar;
            int cInt = eChar;
            switch (cInt)
            {
                case 3: //Ctrl+c
                    CopyToClipboardManager.CopyDataToClipboard(this);
                    break;
            }
        }

        #endregion IProvideCopyToClipboardData Members

        /// <summary>
        /// Returns the highlighted table grid, preferring the main table. It returns null when only
        /// the header or no grid is marked active.
        /// </summary>
        private DataGridViewX ActiveDataGrid
        {
            get
            {
                if (TableGridHelper.IsTableActive(tableGrid.dataGridView1))
                    return tableGrid.dataGridView1;
                if (TableGridHelper.IsTableActive(tableGridOff.dataGridView1))
                    return tableGridOff.dataGridView1;

                return null;
            }
        }

    }
}
