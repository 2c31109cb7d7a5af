/*
 * Hosts the configuration editing area as a docking user control. The centre holds a tab strip of
 * category views, with a tab for each smart part shown in Document dock style. Configuration and
 * library panels are stacked on the left, and graph and data-view-options panels on the right. The
 * control also acts as a CompositeUI workspace: show, hide, close and activate calls go to a
 * WorkspaceComposer, while the control keeps its own map from each smart part to its tab. Once the
 * project manager service is injected, changes to the current configuration and library rewrite
 * the two left panel titles. Layouts are saved to and loaded from a per-user layouts folder, which
 * is seeded from embedded default resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.WinForms;


using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.PM.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Docking;

namespace Jalvanor.SRM3006.Configuration {
    public class ConfigurationDockingManager : UserControl, IComposableWorkspace<Control, DevComponentsDockPanelWorkspaceSmartPartInfo>, IWorkspace {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.DotNetBarManager _configurationManager;
        private DevComponents.DotNetBar.DockSite _bottomDockSite;
        private DevComponents.DotNetBar.DockSite _fillDockSite;
        private DevComponents.DotNetBar.DockContainerItem _categoryContainerItem;
        private DevComponents.DotNetBar.DockSite _leftDockSite;
        private DevComponents.DotNetBar.Bar _configurationBar;
        private DevComponents.DotNetBar.PanelDockContainer _configurationPanelDockContainer;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace ConfigurationWorkspace;
        private DevComponents.DotNetBar.DockContainerItem _configurationContainerItem;
        private DevComponents.DotNetBar.Bar _libraryBar;
        private DevComponents.DotNetBar.PanelDockContainer _libraryPanelDockContainer;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace LibraryWorkspace;
        private DevComponents.DotNetBar.DockContainerItem _libraryDockContainerItem;
        private DevComponents.DotNetBar.DockSite _rightDockSite;
        private DevComponents.DotNetBar.Bar _graphBar;
        private DevComponents.DotNetBar.PanelDockContainer _graphPanelDockContainer;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace GraphMainWorkspace;
        private DevComponents.DotNetBar.DockContainerItem _graphContainerItem;
        private DevComponents.DotNetBar.Bar _dataViewOptions;
        private DevComponents.DotNetBar.PanelDockContainer _dataViewOptionsPanelDockContainer;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace DataViewOptionsMainWorkspace;
        private DevComponents.DotNetBar.DockContainerItem _dataViewOptionsDockContainerItem;
        private DevComponents.DotNetBar.DockSite _topDockSite;
        private DevComponents.DotNetBar.DockSite _toolbarLeftDockSite;
        private DevComponents.DotNetBar.DockSite _toolbarRightDockSite;
        private DevComponents.DotNetBar.DockSite _toolbarTopDockSite;
        private DevComponents.DotNetBar.DockSite _toolbarBottomDockSite;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.Bar _categories;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem4;

        /// <summary>
        /// Does the IWorkspace bookkeeping (active smart part, smart part list,
        /// show/hide/close/activate); this control forwards those calls to it and adds the tab and
        /// scroll handling itself.
        /// </summary>
        private WorkspaceComposer<Control, DevComponentsDockPanelWorkspaceSmartPartInfo> composer;
        /// <summary>
        /// Receives the configuration's item change events and raises FilteredEventRaised, whose
        /// handler recomputes the configuration panel's item count.
        /// </summary>
        private readonly EventFilter<ItemEventArgs> _eventFilterConfigurationOnItemChanged;
        /// <summary>
        /// Same role as the configuration filter, for item changes coming from the library.
        /// </summary>
        private readonly EventFilter<ItemEventArgs> _eventFilterLibraryOnItemChanged;
        private IProjectManagerService _projectManager;
        private eDotNetBarStyle _barStyle;
        /// <summary>
        /// Backing delegate for the SmartPartActivated event; it is invoked from
        /// RaiseSmartPartActivated.
        /// </summary>
        private EventHandler<WorkspaceEventArgs> _smartPartActivated;
        private EventHandler<WorkspaceCancelEventArgs> _smartPartClosing;

        /// <summary>
        /// Disposes the designer container, which also owns the DotNetBarManager created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the docking layout. The fill site holds _categories as a document bar, which
        /// cannot be undocked, moved or auto-hidden. The left site stacks the configuration bar
        /// (height 220) above the library bar (224). The right site stacks the graph bar above the
        /// data view options bar. The four toolbar sites and the top and bottom sites have zero
        /// thickness. Captions set here are placeholders that LocalizeThis replaces.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this._configurationManager = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this._bottomDockSite = new DevComponents.DotNetBar.DockSite();
            this._fillDockSite = new DevComponents.DotNetBar.DockSite();
            this._categories = new DevComponents.DotNetBar.Bar();
            this._leftDockSite = new DevComponents.DotNetBar.DockSite();
            this._libraryBar = new DevComponents.DotNetBar.Bar();
            this._libraryPanelDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.LibraryWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._libraryDockContainerItem = new DevComponents.DotNetBar.DockContainerItem();
            this._configurationBar = new DevComponents.DotNetBar.Bar();
            this._configurationPanelDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.ConfigurationWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._configurationContainerItem = new DevComponents.DotNetBar.DockContainerItem();
            this._rightDockSite = new DevComponents.DotNetBar.DockSite();
            this._dataViewOptions = new DevComponents.DotNetBar.Bar();
            this._dataViewOptionsPanelDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.DataViewOptionsMainWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._dataViewOptionsDockContainerItem = new DevComponents.DotNetBar.DockContainerItem();
            this._graphBar = new DevComponents.DotNetBar.Bar();
            this._graphPanelDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.GraphMainWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._graphContainerItem = new DevComponents.DotNetBar.DockContainerItem();
            this._toolbarBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this._toolbarLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this._toolbarRightDockSite = new DevComponents.DotNetBar.DockSite();
            this._toolbarTopDockSite = new DevComponents.DotNetBar.DockSite();
            this._topDockSite = new DevComponents.DotNetBar.DockSite();
            this._categoryContainerItem = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem3 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem4 = new DevComponents.DotNetBar.DockContainerItem();
            this._fillDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._categories)).BeginInit();
            this._leftDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._libraryBar)).BeginInit();
            this._libraryBar.SuspendLayout();
            this._libraryPanelDockContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._configurationBar)).BeginInit();
            this._configurationBar.SuspendLayout();
            this._configurationPanelDockContainer.SuspendLayout();
            this._rightDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataViewOptions)).BeginInit();
            this._dataViewOptions.SuspendLayout();
            this._dataViewOptionsPanelDockContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._graphBar)).BeginInit();
            this._graphBar.SuspendLayout();
            this._graphPanelDockContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _configurationManager
            // 
            this._configurationManager.AutoDispatchShortcuts.AddRange(new DevComponents.DotNetBar.eShortcut[] {
            DevComponents.DotNetBar.eShortcut.F1,
            DevComponents.DotNetBar.eShortcut.CtrlC,
            DevComponents.DotNetBar.eShortcut.CtrlA,
            DevComponents.DotNetBar.eShortcut.CtrlV,
            DevComponents.DotNetBar.eShortcut.CtrlX,
            DevComponents.DotNetBar.eShortcut.CtrlZ,
            DevComponents.DotNetBar.eShortcut.CtrlY,
            DevComponents.DotNetBar.eShortcut.Del,
            DevComponents.DotNetBar.eShortcut.Ins});
            this._configurationManager.BottomDockSite = this._bottomDockSite;
            this._configurationManager.EnableFullSizeDock = false;
            this._configurationManager.FillDockSite = this._fillDockSite;
            this._configurationManager.LeftDockSite = this._leftDockSite;
            // 
            // _configurationManager.LicenseKey
            // 
            this._configurationManager.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // _configurationManager.ParentForm
            // 
            this._configurationManager.ParentForm = null;
            // 
            // _configurationManager.ParentUserControl
            // 
            this._configurationManager.ParentUserControl = this;
            this._configurationManager.RightDockSite = this._rightDockSite;
            this._configurationManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._configurationManager.ToolbarBottomDockSite = this._toolbarBottomDockSite;
            this._configurationManager.ToolbarLeftDockSite = this._toolbarLeftDockSite;
            this._configurationManager.ToolbarRightDockSite = this._toolbarRightDockSite;
            this._configurationManager.ToolbarTopDockSite = this._toolbarTopDockSite;
            this._configurationManager.TopDockSite = this._topDockSite;
            // 
            // _bottomDockSite
            // 
            this._bottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._bottomDockSite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._bottomDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this._bottomDockSite.Location = new System.Drawing.Point(0, 447);
            this._bottomDockSite.Name = "_bottomDockSite";
            this._bottomDockSite.Size = new System.Drawing.Size(655, 0);
            this._bottomDockSite.TabIndex = 3;
            this._bottomDockSite.TabStop = false;
            // 
            // _fillDockSite
            // 
            this._fillDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._fillDockSite.Controls.Add(this._categories);
            this._fillDockSite.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // _fillDockSite.DocumentDockContainer
            // 
            this._fillDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this._categories, 402, 447)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this._fillDockSite.Location = new System.Drawing.Point(134, 0);
            this._fillDockSite.Name = "_fillDockSite";
            this._fillDockSite.Size = new System.Drawing.Size(402, 447);
            this._fillDockSite.TabIndex = 8;
            this._fillDockSite.TabStop = false;
            // 
            // _categories
            // 
            this._categories.AccessibleDescription = "DotNetBar Bar (_categories)";
            this._categories.AccessibleName = "DotNetBar Bar";
            this._categories.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._categories.CanAutoHide = false;
            this._categories.CanCustomize = false;
            this._categories.CanDockBottom = false;
            this._categories.CanDockDocument = true;
            this._categories.CanDockLeft = false;
            this._categories.CanDockRight = false;
            this._categories.CanDockTab = false;
            this._categories.CanDockTop = false;
            this._categories.CanReorderTabs = false;
            this._categories.CanUndock = false;
            this._categories.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this._categories.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this._categories.Location = new System.Drawing.Point(0, 0);
            this._categories.Margin = new System.Windows.Forms.Padding(0);
            this._categories.Name = "_categories";
            this._categories.PaddingBottom = 0;
            this._categories.PaddingLeft = 0;
            this._categories.PaddingRight = 0;
            this._categories.PaddingTop = 0;
            this._categories.Size = new System.Drawing.Size(402, 447);
            this._categories.Stretch = true;
            this._categories.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._categories.TabIndex = 0;
            this._categories.TabNavigation = true;
            this._categories.TabStop = false;
            // 
            // _leftDockSite
            // 
            this._leftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._leftDockSite.Controls.Add(this._libraryBar);
            this._leftDockSite.Controls.Add(this._configurationBar);
            this._leftDockSite.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // _leftDockSite.DocumentDockContainer
            // 
            this._leftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this._configurationBar, 131, 220),
            new DevComponents.DotNetBar.DocumentBarContainer(this._libraryBar, 131, 224)}, DevComponents.DotNetBar.eOrientation.Vertical);
            this._leftDockSite.Location = new System.Drawing.Point(0, 0);
            this._leftDockSite.Name = "_leftDockSite";
            this._leftDockSite.Size = new System.Drawing.Size(134, 447);
            this._leftDockSite.TabIndex = 0;
            this._leftDockSite.TabStop = false;
            // 
            // _libraryBar
            // 
            this._libraryBar.AccessibleDescription = "DotNetBar Bar (_libraryBar)";
            this._libraryBar.AccessibleName = "DotNetBar Bar";
            this._libraryBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._libraryBar.AutoSyncBarCaption = true;
            this._libraryBar.CanCustomize = false;
            this._libraryBar.CloseSingleTab = true;
            this._libraryBar.Controls.Add(this._libraryPanelDockContainer);
            this._libraryBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this._libraryBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._libraryDockContainerItem});
            this._libraryBar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this._libraryBar.Location = new System.Drawing.Point(0, 223);
            this._libraryBar.Name = "_libraryBar";
            this._libraryBar.Size = new System.Drawing.Size(131, 224);
            this._libraryBar.Stretch = true;
            this._libraryBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._libraryBar.TabIndex = 1;
            this._libraryBar.TabStop = false;
            this._libraryBar.Text = "dockContainerItem4";
            this._libraryBar.Leave += new System.EventHandler(this._libraryBar_Leave);
            this._libraryBar.Enter += new System.EventHandler(this._libraryBar_Enter);
            // 
            // _libraryPanelDockContainer
            // 
            this._libraryPanelDockContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._libraryPanelDockContainer.Controls.Add(this.LibraryWorkspace);
            this._libraryPanelDockContainer.Location = new System.Drawing.Point(3, 23);
            this._libraryPanelDockContainer.Name = "_libraryPanelDockContainer";
            this._libraryPanelDockContainer.Size = new System.Drawing.Size(125, 198);
            // 
            // _libraryPanelDockContainer.Style
            // 
            this._libraryPanelDockContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._libraryPanelDockContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._libraryPanelDockContainer.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._libraryPanelDockContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._libraryPanelDockContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._libraryPanelDockContainer.Style.GradientAngle = 90;
            this._libraryPanelDockContainer.TabIndex = 0;
            // 
            // LibraryWorkspace
            // 
            this.LibraryWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LibraryWorkspace.Location = new System.Drawing.Point(0, 0);
            this.LibraryWorkspace.Name = "LibraryWorkspace";
            this.LibraryWorkspace.Size = new System.Drawing.Size(125, 198);
            this.LibraryWorkspace.TabIndex = 0;
            this.LibraryWorkspace.Text = "deckWorkspace2";
            // 
            // _libraryDockContainerItem
            // 
            this._libraryDockContainerItem.Control = this._libraryPanelDockContainer;
            this._libraryDockContainerItem.Name = "_libraryDockContainerItem";
            this._libraryDockContainerItem.Text = "dockContainerItem4";
            // 
            // _configurationBar
            // 
            this._configurationBar.AccessibleDescription = "DotNetBar Bar (_configurationBar)";
            this._configurationBar.AccessibleName = "DotNetBar Bar";
            this._configurationBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._configurationBar.AutoSyncBarCaption = true;
            this._configurationBar.CanCustomize = false;
            this._configurationBar.CloseSingleTab = true;
            this._configurationBar.Controls.Add(this._configurationPanelDockContainer);
            this._configurationBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this._configurationBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._configurationContainerItem});
            this._configurationBar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this._configurationBar.Location = new System.Drawing.Point(0, 0);
            this._configurationBar.Name = "_configurationBar";
            this._configurationBar.Size = new System.Drawing.Size(131, 220);
            this._configurationBar.Stretch = true;
            this._configurationBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._configurationBar.TabIndex = 0;
            this._configurationBar.TabStop = false;
            this._configurationBar.Text = "dockContainerItem1";
            this._configurationBar.Leave += new System.EventHandler(this._configurationBar_Leave);
            this._configurationBar.Enter += new System.EventHandler(this._configurationBar_Enter);
            // 
            // _configurationPanelDockContainer
            // 
            this._configurationPanelDockContainer.AutoScroll = true;
            this._configurationPanelDockContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._configurationPanelDockContainer.Controls.Add(this.ConfigurationWorkspace);
            this._configurationPanelDockContainer.Location = new System.Drawing.Point(3, 23);
            this._configurationPanelDockContainer.Name = "_configurationPanelDockContainer";
            this._configurationPanelDockContainer.Size = new System.Drawing.Size(125, 194);
            // 
            // _configurationPanelDockContainer.Style
            // 
            this._configurationPanelDockContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._configurationPanelDockContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._configurationPanelDockContainer.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._configurationPanelDockContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._configurationPanelDockContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._configurationPanelDockContainer.Style.GradientAngle = 90;
            this._configurationPanelDockContainer.TabIndex = 0;
            // 
            // ConfigurationWorkspace
            // 
            this.ConfigurationWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigurationWorkspace.Location = new System.Drawing.Point(0, 0);
            this.ConfigurationWorkspace.Name = "ConfigurationWorkspace";
            this.ConfigurationWorkspace.Size = new System.Drawing.Size(125, 194);
            this.ConfigurationWorkspace.TabIndex = 0;
            this.ConfigurationWorkspace.Text = "deckWorkspace1";
            // 
            // _configurationContainerItem
            // 
            this._configurationContainerItem.Control = this._configurationPanelDockContainer;
            this._configurationContainerItem.Name = "_configurationContainerItem";
            this._configurationContainerItem.Text = "dockContainerItem1";
            // 
            // _rightDockSite
            // 
            this._rightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._rightDockSite.Controls.Add(this._dataViewOptions);
            this._rightDockSite.Controls.Add(this._graphBar);
            this._rightDockSite.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // _rightDockSite.DocumentDockContainer
            // 
            this._rightDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this._graphBar, 116, 220),
            new DevComponents.DotNetBar.DocumentBarContainer(this._dataViewOptions, 116, 224)}, DevComponents.DotNetBar.eOrientation.Vertical);
            this._rightDockSite.Location = new System.Drawing.Point(536, 0);
            this._rightDockSite.Name = "_rightDockSite";
            this._rightDockSite.Size = new System.Drawing.Size(119, 447);
            this._rightDockSite.TabIndex = 1;
            this._rightDockSite.TabStop = false;
            // 
            // _dataViewOptions
            // 
            this._dataViewOptions.AccessibleDescription = "DotNetBar Bar (_dataViewOptions)";
            this._dataViewOptions.AccessibleName = "DotNetBar Bar";
            this._dataViewOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._dataViewOptions.AutoSyncBarCaption = true;
            this._dataViewOptions.CanCustomize = false;
            this._dataViewOptions.CloseSingleTab = true;
            this._dataViewOptions.Controls.Add(this._dataViewOptionsPanelDockContainer);
            this._dataViewOptions.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this._dataViewOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._dataViewOptionsDockContainerItem});
            this._dataViewOptions.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this._dataViewOptions.Location = new System.Drawing.Point(3, 223);
            this._dataViewOptions.Name = "_dataViewOptions";
            this._dataViewOptions.Size = new System.Drawing.Size(116, 224);
            this._dataViewOptions.Stretch = true;
            this._dataViewOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._dataViewOptions.TabIndex = 0;
            this._dataViewOptions.TabStop = false;
            this._dataViewOptions.Text = "dockContainerItem2";
            // 
            // _dataViewOptionsPanelDockContainer
            // 
            this._dataViewOptionsPanelDockContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._dataViewOptionsPanelDockContainer.Controls.Add(this.DataViewOptionsMainWorkspace);
            this._dataViewOptionsPanelDockContainer.Location = new System.Drawing.Point(3, 23);
            this._dataViewOptionsPanelDockContainer.Name = "_dataViewOptionsPanelDockContainer";
            this._dataViewOptionsPanelDockContainer.Size = new System.Drawing.Size(110, 198);
            // 
            // _dataViewOptionsPanelDockContainer.Style
            // 
            this._dataViewOptionsPanelDockContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._dataViewOptionsPanelDockContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._dataViewOptionsPanelDockContainer.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._dataViewOptionsPanelDockContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._dataViewOptionsPanelDockContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._dataViewOptionsPanelDockContainer.Style.GradientAngle = 90;
            this._dataViewOptionsPanelDockContainer.TabIndex = 0;
            // 
            // DataViewOptionsMainWorkspace
            // 
            this.DataViewOptionsMainWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataViewOptionsMainWorkspace.Location = new System.Drawing.Point(0, 0);
            this.DataViewOptionsMainWorkspace.Name = "DataViewOptionsMainWorkspace";
            this.DataViewOptionsMainWorkspace.Size = new System.Drawing.Size(110, 198);
            this.DataViewOptionsMainWorkspace.TabIndex = 0;
            this.DataViewOptionsMainWorkspace.Text = "deckWorkspace4";
            // 
            // _dataViewOptionsDockContainerItem
            // 
            this._dataViewOptionsDockContainerItem.Control = this._dataViewOptionsPanelDockContainer;
            this._dataViewOptionsDockContainerItem.Name = "_dataViewOptionsDockContainerItem";
            this._dataViewOptionsDockContainerItem.Text = "dockContainerItem2";
            // 
            // _graphBar
            // 
            this._graphBar.AccessibleDescription = "DotNetBar Bar (_graphBar)";
            this._graphBar.AccessibleName = "DotNetBar Bar";
            this._graphBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._graphBar.AutoSyncBarCaption = true;
            this._graphBar.CanCustomize = false;
            this._graphBar.CloseSingleTab = true;
            this._graphBar.Controls.Add(this._graphPanelDockContainer);
            this._graphBar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this._graphBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this._graphBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._graphContainerItem});
            this._graphBar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this._graphBar.Location = new System.Drawing.Point(3, 0);
            this._graphBar.Name = "_graphBar";
            this._graphBar.Size = new System.Drawing.Size(116, 220);
            this._graphBar.Stretch = true;
            this._graphBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._graphBar.TabIndex = 1;
            this._graphBar.TabStop = false;
            this._graphBar.Text = "dockContainerItem5";
            // 
            // _graphPanelDockContainer
            // 
            this._graphPanelDockContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._graphPanelDockContainer.Controls.Add(this.GraphMainWorkspace);
            this._graphPanelDockContainer.Location = new System.Drawing.Point(3, 23);
            this._graphPanelDockContainer.Name = "_graphPanelDockContainer";
            this._graphPanelDockContainer.Size = new System.Drawing.Size(110, 194);
            // 
            // _graphPanelDockContainer.Style
            // 
            this._graphPanelDockContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._graphPanelDockContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._graphPanelDockContainer.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._graphPanelDockContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._graphPanelDockContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._graphPanelDockContainer.Style.GradientAngle = 90;
            this._graphPanelDockContainer.TabIndex = 0;
            // 
            // GraphMainWorkspace
            // 
            this.GraphMainWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphMainWorkspace.Location = new System.Drawing.Point(0, 0);
            this.GraphMainWorkspace.Name = "GraphMainWorkspace";
            this.GraphMainWorkspace.Size = new System.Drawing.Size(110, 194);
            this.GraphMainWorkspace.TabIndex = 0;
            this.GraphMainWorkspace.Text = "deckWorkspace3";
            // 
            // _graphContainerItem
            // 
            this._graphContainerItem.Control = this._graphPanelDockContainer;
            this._graphContainerItem.Name = "_graphContainerItem";
            this._graphContainerItem.Text = "dockContainerItem5";
            // 
            // _toolbarBottomDockSite
            // 
            this._toolbarBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._toolbarBottomDockSite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._toolbarBottomDockSite.Location = new System.Drawing.Point(0, 447);
            this._toolbarBottomDockSite.Name = "_toolbarBottomDockSite";
            this._toolbarBottomDockSite.Size = new System.Drawing.Size(655, 0);
            this._toolbarBottomDockSite.TabIndex = 7;
            this._toolbarBottomDockSite.TabStop = false;
            // 
            // _toolbarLeftDockSite
            // 
            this._toolbarLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._toolbarLeftDockSite.Dock = System.Windows.Forms.DockStyle.Left;
            this._toolbarLeftDockSite.Location = new System.Drawing.Point(0, 0);
            this._toolbarLeftDockSite.Name = "_toolbarLeftDockSite";
            this._toolbarLeftDockSite.Size = new System.Drawing.Size(0, 447);
            this._toolbarLeftDockSite.TabIndex = 4;
            this._toolbarLeftDockSite.TabStop = false;
            // 
            // _toolbarRightDockSite
            // 
            this._toolbarRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._toolbarRightDockSite.Dock = System.Windows.Forms.DockStyle.Right;
            this._toolbarRightDockSite.Location = new System.Drawing.Point(655, 0);
            this._toolbarRightDockSite.Name = "_toolbarRightDockSite";
            this._toolbarRightDockSite.Size = new System.Drawing.Size(0, 447);
            this._toolbarRightDockSite.TabIndex = 5;
            this._toolbarRightDockSite.TabStop = false;
            // 
            // _toolbarTopDockSite
            // 
            this._toolbarTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._toolbarTopDockSite.Dock = System.Windows.Forms.DockStyle.Top;
            this._toolbarTopDockSite.Location = new System.Drawing.Point(0, 0);
            this._toolbarTopDockSite.Name = "_toolbarTopDockSite";
            this._toolbarTopDockSite.Size = new System.Drawing.Size(655, 0);
            this._toolbarTopDockSite.TabIndex = 6;
            this._toolbarTopDockSite.TabStop = false;
            // 
            // _topDockSite
            // 
            this._topDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this._topDockSite.Dock = System.Windows.Forms.DockStyle.Top;
            this._topDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this._topDockSite.Location = new System.Drawing.Point(0, 0);
            this._topDockSite.Name = "_topDockSite";
            this._topDockSite.Size = new System.Drawing.Size(655, 0);
            this._topDockSite.TabIndex = 2;
            this._topDockSite.TabStop = false;
            // 
            // _categoryContainerItem
            // 
            this._categoryContainerItem.Name = "_categoryContainerItem";
            this._categoryContainerItem.Text = "categoryContainerItem";
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "dockContainerItem1";
            // 
            // dockContainerItem2
            // 
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "dockContainerItem2";
            // 
            // dockContainerItem3
            // 
            this.dockContainerItem3.Name = "dockContainerItem3";
            // 
            // dockContainerItem4
            // 
            this.dockContainerItem4.Name = "dockContainerItem4";
            this.dockContainerItem4.Text = "dockContainerItem4";
            // 
            // ConfigurationDockingManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._fillDockSite);
            this.Controls.Add(this._rightDockSite);
            this.Controls.Add(this._leftDockSite);
            this.Controls.Add(this._topDockSite);
            this.Controls.Add(this._bottomDockSite);
            this.Controls.Add(this._toolbarLeftDockSite);
            this.Controls.Add(this._toolbarRightDockSite);
            this.Controls.Add(this._toolbarTopDockSite);
            this.Controls.Add(this._toolbarBottomDockSite);
            this.Name = "ConfigurationDockingManager";
            this.Size = new System.Drawing.Size(655, 447);
            this._fillDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._categories)).EndInit();
            this._leftDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._libraryBar)).EndInit();
            this._libraryBar.ResumeLayout(false);
            this._libraryPanelDockContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._configurationBar)).EndInit();
            this._configurationBar.ResumeLayout(false);
            this._configurationPanelDockContainer.ResumeLayout(false);
            this._rightDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dataViewOptions)).EndInit();
            this._dataViewOptions.ResumeLayout(false);
            this._dataViewOptionsPanelDockContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._graphBar)).EndInit();
            this._graphBar.ResumeLayout(false);
            this._graphPanelDockContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Project Manager Service

        /// <summary>
        /// Set by CompositeUI dependency injection. Assigning null only clears the field and
        /// subscribes nothing. Assigning a service subscribes to its current library and
        /// configuration, then to its new/open/save-as lifecycle events.
        /// </summary>
        [ServiceDependency]
        public IProjectManagerService ProjectManager {
            get {
                return this._projectManager;
            }
            set {
                this._projectManager = value;
                if (value == null) {
                    return;
                }

                // Must run before the lifecycle handlers fire, because each Before handler removes
                // these subscriptions from the object about to be replaced.
                RegisterEvents();

                _projectManager.OnBeforeNewLibray += new EventHandler(_projectManager_OnBeforeNewLibray);
                _projectManager.OnNewLibray += new EventHandler(_projectManager_OnNewLibray);
                _projectManager.OnAfterNewLibray += new EventHandler(_projectManager_OnAfterNewLibray);

                _projectManager.OnBeforeNewConfiguration += new EventHandler(_projectManager_OnBeforeNewConfiguration);
                _projectManager.OnNewConfiguration += new EventHandler(_projectManager_OnNewConfiguration);
                _projectManager.OnAfterNewConfiguration += new EventHandler(_projectManager_OnAfterNewConfiguration);

                _projectManager.OnBeforeOpenConfiguration += new EventHandler(_projectManager_OnBeforeOpenConfiguration);
                _projectManager.OnAfterOpenConfiguration += new EventHandler(_projectManager_OnAfterOpenConfiguration);
                _projectManager.OnBeforeOpenLibray += new EventHandler(_projectManager_OnBeforeOpenLibray);
                _projectManager.OnAfterOpenLibray += new EventHandler(_projectManager_OnAfterOpenLibray);
                _projectManager.OnAfterSaveAsConfiguration += new EventHandler(_projectManager_OnAfterSaveAsConfiguration);
                _projectManager.OnAfterSaveAsLibrary += new EventHandler(_projectManager_OnAfterSaveAsLibrary);
            }
        }

        /// <summary>
        /// After Save As the file name and read-only state may differ, so the title counts and file
        /// suffix are rebuilt.
        /// </summary>
        void _projectManager_OnAfterSaveAsLibrary(object sender, EventArgs e) {
            UpdateLibraryTitle();
        }

        void _projectManager_OnAfterSaveAsConfiguration(object sender, EventArgs e) {
            UpdateConfigurationTitle();
        }

        /// <summary>
        /// Runs once the new library is in place: it subscribes to the new object and selects its
        /// bar. It then calls the dirty handler directly, so the " *" marker matches the new
        /// library's state without waiting for a change event.
        /// </summary>
        void _projectManager_OnAfterNewLibray(object sender, EventArgs e) {
            RegisterLibraryEvents();

            // focus problems with STA main thread...
            _libraryBar.Select();
            // The sender is expected to be the project manager service; its Library property now
            // returns the new object.
            Library_IsDirtyChanged(((IProjectManagerService)sender).Library, e);
        }

        /// <summary>
        /// Runs while Library still returns the old object, so the handlers are removed from that
        /// object before it is replaced.
        /// </summary>
        void _projectManager_OnBeforeNewLibray(object sender, EventArgs e) {
            DeRegisterLibraryEvents();
        }

        /// <summary>
        /// Mirrors the library handler for a new configuration: it subscribes, selects the bar and
        /// syncs the dirty marker.
        /// </summary>
        void _projectManager_OnAfterNewConfiguration(object sender, EventArgs e) {
            RegisterConfigurationEvents();

            // focus problems with STA main thread...
            _configurationBar.Select();
            Configuration_IsDirtyChanged(((IProjectManagerService)sender).Configuration, e);
        }

        /// <summary>
        /// Removes the handlers from the outgoing configuration while it is still reachable through
        /// the service.
        /// </summary>
        void _projectManager_OnBeforeNewConfiguration(object sender, EventArgs e) {
            DeRegisterConfigurationEvents();
        }

        void _projectManager_OnAfterOpenLibray(object sender, EventArgs e) {
            RegisterLibraryEvents();

            // focus problems with STA main thread...
            _libraryBar.Select();
            Library_IsDirtyChanged(((IProjectManagerService)sender).Library, e);
        }

        void _projectManager_OnBeforeOpenLibray(object sender, EventArgs e) {
            DeRegisterLibraryEvents();
        }

        void _projectManager_OnAfterOpenConfiguration(object sender, EventArgs e) {
            RegisterConfigurationEvents();
            
            // focus problems with STA main thread...
            _configurationBar.Select();
            Configuration_IsDirtyChanged(((IProjectManagerService)sender).Configuration, e);
        }

        void _projectManager_OnBeforeOpenConfiguration(object sender, EventArgs e) {
            DeRegisterConfigurationEvents();
        }

        /// <summary>
        /// Resets the configuration panel title to the bare localized text, which drops any count,
        /// file name or dirty marker from the previous configuration.
        /// </summary>
        void _projectManager_OnNewConfiguration(object sender, EventArgs e) {
            _configurationContainerItem.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
        }

        /// <summary>
        /// Resets the library panel title to the bare localized text for a new library.
        /// </summary>
        void _projectManager_OnNewLibray(object sender, EventArgs e) {
            _libraryDockContainerItem.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
        }

        /// <summary>
        /// Subscribes to whatever Library and Configuration the service currently exposes; both
        /// must be non-null at this point.
        /// </summary>
        private void RegisterEvents() {
            RegisterLibraryEvents();
            RegisterConfigurationEvents();
        }

        private void DeRegisterEvents() {
            DeRegisterLibraryEvents();
            DeRegisterConfigurationEvents();
        }

        /// <summary>
        /// Adds three handlers: dirty state and item changes on the configuration object, and file
        /// changes on the service itself. The Before handlers remove exactly this set.
        /// </summary>
        private void RegisterConfigurationEvents() {
            this._projectManager.Configuration.IsDirtyChanged += new EventHandler(Configuration_IsDirtyChanged);
            this._projectManager.Configuration.OnItemChanged += new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(Configuration_OnItemChanged);
            this._projectManager.ConfigurationFileChanged += new EventHandler(_projectManager_ConfigurationFileChanged);
        }

        private void RegisterLibraryEvents() {
            this._projectManager.Library.IsDirtyChanged += new EventHandler(Library_IsDirtyChanged);
            this._projectManager.Library.OnItemChanged += new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(Library_OnItemChanged);
            this._projectManager.LibraryFileChanged += new EventHandler(_projectManager_LibraryFileChanged);
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method. Removing a handler that was never added does nothing.
        /// </summary>
        private void DeRegisterConfigurationEvents() {
            this._projectManager.Configuration.IsDirtyChanged -= new EventHandler(Configuration_IsDirtyChanged);
            this._projectManager.Configuration.OnItemChanged -= new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(Configuration_OnItemChanged);
            this._projectManager.ConfigurationFileChanged -= new EventHandler(_projectManager_ConfigurationFileChanged);
        }

        private void DeRegisterLibraryEvents() {
            this._projectManager.Library.IsDirtyChanged -= new EventHandler(Library_IsDirtyChanged);
            this._projectManager.Library.OnItemChanged -= new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(Library_OnItemChanged);
            this._projectManager.LibraryFileChanged -= new EventHandler(_projectManager_LibraryFileChanged);
        }

        /// <summary>
        /// Raised by the service when the library's file changes; the title is rebuilt with the new
        /// file name.
        /// </summary>
        private void _projectManager_LibraryFileChanged(object sender, EventArgs e) {
            UpdateLibraryTitle();
        }

        /// <summary>
        /// Matches the library bar text against the digit pattern, so an existing "(n)" count is
        /// replaced rather than appended. It then refreshes the count for every category type.
        /// </summary>
        private void UpdateLibraryTitle() {
            Regex regex = GetRegex();
            Match match = regex.Match(this._libraryBar.Text);

            ILibraryBase libbase = this._projectManager.Library;
            DockContainerItem item = _libraryDockContainerItem;
            ChangeBarTextsForLibraryBase(libbase, match, item);
        }

        void _projectManager_ConfigurationFileChanged(object sender, EventArgs e) {
            UpdateConfigurationTitle();
        }

        #endregion

        #region Filtered Update Events

        /// <summary>
        /// Delivered on the UI thread after a transfer from the device. Removing and then re-adding
        /// the handlers leaves exactly one subscription on the configuration that is current now,
        /// whether or not the object was replaced.
        /// </summary>
        [EventSubscription("OnTransferFromDeviceFinished", ThreadOption.UserInterface)]
        public void OnTransferFromSRMFinished(object sender, EventArgs e) {
            DeRegisterConfigurationEvents();
            RegisterConfigurationEvents();

            // Selects the tab whose smart part text equals the localized antenna caption. If no
            // tab has that text, nothing is activated.
            Activate(LanguagePicker.Instance.GetValueForID("ID_AntennaText"));
            ChangeBarTexts(BarText.Antenna);
            // Syncs the dirty marker with the transferred configuration's state.
            Configuration_IsDirtyChanged(this._projectManager.Configuration, new EventArgs());
        }

        /// <summary>
        /// Same as UpdateLibraryTitle, for the configuration panel.
        /// </summary>
        private void UpdateConfigurationTitle() {
            Regex regex = GetRegex();
            Match match = regex.Match(this._configurationBar.Text);


            ILibraryBase libbase = this._projectManager.Configuration;
            DockContainerItem item = _configurationContainerItem;
            ChangeBarTextsForLibraryBase(libbase, match, item);
            
        }

        /// <summary>
        /// Tries each of the seven category types. ChangeBarText writes a count only for the type
        /// whose view is active, so at most one call changes the title.
        /// </summary>
        private void ChangeBarTextsForLibraryBase(ILibraryBase libBase, Match match, DockContainerItem dockItem) {
            ChangeBarText(typeof(Antenna), libBase, match, dockItem);
            ChangeBarText(typeof(Cable), libBase, match, dockItem);
            ChangeBarText(typeof(ExternalDevice), libBase, match, dockItem);
            ChangeBarText(typeof(MeasurementRoutine), libBase, match, dockItem);
            ChangeBarText(typeof(ServiceTable), libBase, match, dockItem);
            ChangeBarText(typeof(Setup), libBase, match, dockItem);
            ChangeBarText(typeof(Standard), libBase, match, dockItem);
        }

        /// <summary>
        /// Maps each category smart part to the dock tab created for it in AddCategory. Tab
        /// changes, caption activation, text sync and scroll sizing all look up through this map.
        /// </summary>
        Dictionary<Control, DockContainerItem> _categoryDictionary = new Dictionary<Control, DockContainerItem>();

        public ConfigurationDockingManager() {
            // The composer is created before InitializeComponent so that it already exists when
            // workspace members are used.
            this.composer = new WorkspaceComposer<Control, DevComponentsDockPanelWorkspaceSmartPartInfo>(this);

            this.InitializeComponent();

            // Runs after InitializeComponent because it splits the existing item texts and keeps
            // every word after the first.
            this.LocalizeThis();

            // Lets these four bars show their auto-hide state. _categories is left out, since it
            // cannot auto-hide.
            this._graphBar.AutoHideVisible = true;
            this._dataViewOptions.AutoHideVisible = true;
            this._configurationBar.AutoHideVisible = true;
            this._libraryBar.AutoHideVisible = true;

            this._graphContainerItem.DefaultFloatingSize = new System.Drawing.Size(500, 500);
            this._dataViewOptionsDockContainerItem.DefaultFloatingSize = new System.Drawing.Size(400, 600);
            this._configurationContainerItem.DefaultFloatingSize = new System.Drawing.Size(400, 600);
            this._libraryDockContainerItem.DefaultFloatingSize = new System.Drawing.Size(400, 600);

            // Floating bars first appear at point (1, 1) with the default floating sizes set
            // above.
            this._graphBar.InitalFloatLocation = new System.Drawing.Point(1, 1);
            this._dataViewOptions.InitalFloatLocation = new System.Drawing.Point(1, 1);
            this._configurationBar.InitalFloatLocation = new System.Drawing.Point(1, 1);
            this._libraryBar.InitalFloatLocation = new System.Drawing.Point(1, 1);

            this._eventFilterConfigurationOnItemChanged = new EventFilter<ItemEventArgs>();
            this._eventFilterLibraryOnItemChanged = new EventFilter<ItemEventArgs>();

            // Item change events pass through the filters and come back here; see the
            // FilteredEventRaised handlers below.
            this._eventFilterConfigurationOnItemChanged.FilteredEventRaised += new EventHandler<ItemEventArgs>(_eventFilterConfigurationOnItemChanged_FilteredEventRaised);
            this._eventFilterLibraryOnItemChanged.FilteredEventRaised += new EventHandler<ItemEventArgs>(_eventFilterLibraryOnItemChanged_FilteredEventRaised);
            // Keeps the composer's active smart part in step with the tab the user clicks.
            this._categories.DockTabChange += new DotNetBarManager.DockTabChangeEventHandler(_categories_DockTabChange);
        }

        /// <summary>
        /// Recomputes the library panel count for the type of the changed item. The count is
        /// written only while that type's view is active.
        /// </summary>
        void _eventFilterLibraryOnItemChanged_FilteredEventRaised(object sender, ItemEventArgs e) {
            Regex regex = GetRegex();
            Match match = regex.Match(this._libraryBar.Text);

            Library libBase = sender as Library;
            Type itemType = e.Item.GetType();
            ChangeBarText(itemType, libBase, match, _libraryDockContainerItem);
        }

        /// <summary>
        /// Configuration counterpart of the library filter handler; the sender is cast to the
        /// concrete Configuration class.
        /// </summary>
        void _eventFilterConfigurationOnItemChanged_FilteredEventRaised(object sender, ItemEventArgs e) {
            Regex regex = GetRegex();
            Match match = regex.Match(this._configurationBar.Text);

            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Configuration libBase = sender as Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Configuration;
            Type itemType = e.Item.GetType();
            ChangeBarText(itemType, libBase, match, _configurationContainerItem);
        }

        /// <summary>
        /// Forwards the raw event into the filter rather than updating the title directly.
        /// </summary>
        void Library_OnItemChanged(object obj, ItemEventArgs args) {
            this._eventFilterLibraryOnItemChanged.HandleOriginalEvent(obj, args);
        }

        void Configuration_OnItemChanged(object obj, ItemEventArgs args) {
            this._eventFilterConfigurationOnItemChanged.HandleOriginalEvent(obj, args);
        }

        /// <summary>
        /// Writes the item count into the container item's title, but only for the category whose
        /// view is currently active. For example, a changed Cable updates the count while CableView
        /// is active and leaves the title unchanged while AntennaView is active.
        /// </summary>
        private void ChangeBarText(Type itemType, ILibraryBase libbase, Match match, DockContainerItem containerItem) {
            // With no active smart part there is no category to match, so the title is left as it
            // is.
            if (itemType == null || ActiveSmartPart == null) {
                return;
            }

            // The BaseType test accepts the type itself or a direct subclass; deeper subclasses
            // fall through every branch.
            if (itemType == typeof(Antenna) ||
                itemType.BaseType == typeof(Antenna)) {
                if (ActiveSmartPart.GetType() == typeof(AntennaView)) {
                    SetBarText(libbase.Antennas.Count.ToString(), match, containerItem);
                }
            } else if (itemType == typeof(Cable) ||
                itemType.BaseType == typeof(Cable)) {
                if (ActiveSmartPart.GetType() == typeof(CableView)) {
                    SetBarText(libbase.Cables.Count.ToString(), match, containerItem);
                }
            } else if (itemType == typeof(ExternalDevice) ||
                itemType.BaseType == typeof(ExternalDevice)) {
                if (ActiveSmartPart.GetType() == typeof(ExternalDeviceView)) {
                    SetBarText(libbase.ExternalDevices.Count.ToString(), match, containerItem);
                }
            } else if (itemType == typeof(MeasurementRoutine)) {
                if (ActiveSmartPart.GetType() == typeof(MeasurementView)) {
                    SetBarText(libbase.MeasurementRoutines.Count.ToString(), match, containerItem);
                }
            } else if (itemType == typeof(ServiceTable)) {
                if (ActiveSmartPart.GetType() == typeof(ServiceView)) {
                    SetBarText(libbase.ServiceTables.Count.ToString(), match, containerItem);
                }
            } else if (itemType == typeof(Setup) ||
                (itemType.BaseType != null && itemType.BaseType == typeof(Setup))) {
                if (ActiveSmartPart.GetType() == typeof(SetupView)) {
                    SetBarText(libbase.Setups.Count.ToString(), match, containerItem);
                }
            } else if (itemType == typeof(Standard) ||
                (itemType.BaseType != null && itemType.BaseType == typeof(Standard))) {
                if (ActiveSmartPart.GetType() == typeof(StandardView)) {
                    SetBarText(libbase.Standards.Count.ToString(), match, containerItem);
                }
            }
        }
        #endregion

        #region Snap-In UI Event

        /// <summary>
        /// Raised when the antenna view is shown; it refreshes both panel counts for antennas.
        /// </summary>
        [EventSubscription("OnShowAntenna")]
        public void OnShowAntenna(object sender, EventArgs e) {
            ChangeBarTexts(BarText.Antenna);
        }

        [EventSubscription("OnShowCable")]
        public void OnShowCable(object sender, EventArgs e) {
            ChangeBarTexts(BarText.Cable);
        }

        [EventSubscription("OnShowExternalDevice")]
        public void OnShowExternalDevice(object sender, EventArgs e) {
            ChangeBarTexts(BarText.ExternalDevice);
        }

        [EventSubscription("OnShowMeasurementRoutine")]
        public void OnShowMeasurementRoutine(object sender, EventArgs e) {
            ChangeBarTexts(BarText.MeasurementRoutine);
        }

        [EventSubscription("OnShowServiceTable")]
        public void OnShowServiceTable(object sender, EventArgs e) {
            ChangeBarTexts(BarText.ServiceTable);
        }

        [EventSubscription("OnShowSetup")]
        public void OnShowSetup(object sender, EventArgs e) {
            ChangeBarTexts(BarText.Setup);
        }

        [EventSubscription("OnShowStandard")]
        public void OnShowStandard(object sender, EventArgs e) {
            ChangeBarTexts(BarText.Standard);
        }

        #region Helper

        /// <summary>
        /// Turns a category enum value into its item type and refreshes the configuration and
        /// library titles for it. Each title is matched against its own bar text.
        /// </summary>
        private void ChangeBarTexts(BarText barText) {
            Regex regex = GetRegex();
            Match matchConfiguration = regex.Match(this._configurationBar.Text);
            Match matchLibrary = regex.Match(this._libraryBar.Text);

            ILibraryBase configuration = this._projectManager.Configuration;
            ILibraryBase library = this._projectManager.Library;
            Type itemType = null;

            // Any BarText value outside these seven returns before either title is touched.
            switch (barText) {
                case BarText.Antenna:
                    itemType = typeof(Antenna);
                    break;
                case BarText.Cable:
                    itemType = typeof(Cable);
                    break;
                case BarText.ExternalDevice:
                    itemType = typeof(ExternalDevice);
                    break;
                case BarText.MeasurementRoutine:
                    itemType = typeof(MeasurementRoutine);
                    break;
                case BarText.ServiceTable:
                    itemType = typeof(ServiceTable);
                    break;
                case BarText.Setup:
                    itemType = typeof(Setup);
                    break;
                case BarText.Standard:
                    itemType = typeof(Standard);
                    break;
                default:
                    return;
            }
            // The configuration is refreshed first and then the library; the two updates do not
            // depend on each other.
            ChangeBarText(itemType, configuration, matchConfiguration, _configurationContainerItem);
            ChangeBarText(itemType, library, matchLibrary, _libraryDockContainerItem);

        }

        /// <summary>
        /// Matches the first run of one or more digits. In a title such as "Configuration (12)
        /// a.cfg" that is "12" at index 15.
        /// </summary>
        private Regex GetRegex() {
            string pattern = @"\d{1,}";
            return new Regex(pattern);
        }

        /// <summary>
        /// Rebuilds a title as prefix, count, ")", file name and read-only flag. The match index
        /// comes from the bar text but cuts the item text, so both must put the first digit at the
        /// same position.
        /// </summary>
        private void SetBarText(string itemCount, Match match, DockContainerItem item) {
            if (match.Success) {
                // Keeps everything before the first digit, including " (" and any dirty marker.
                // For example, "Configuration (3) a.cfg" with count 5 becomes "Configuration (5)
                // a.cfg".
                string substring = item.Text.Substring(0, match.Index);
                item.Text = substring + itemCount + ")" + AddFilenameToTitle(item) + CheckAndSetReadOnlyToTitle(item); ;
            } else {
                // With no digits yet, for example "Configuration", the count is appended as
                // "Configuration (5) a.cfg".
                item.Text = item.Text + " (" + itemCount + ")" + AddFilenameToTitle(item) + CheckAndSetReadOnlyToTitle(item);
            }
        }


        /// <summary>
        /// Returns a space followed by the last backslash-separated part of the item's file name.
        /// For example, "dir\sub\setup.cfg" gives " setup.cfg". Items other than the configuration
        /// and library panels get an empty string.
        /// </summary>
        private String AddFilenameToTitle(DockContainerItem item) {
            // get the filename for the item
            String[] splitResult;
            if (item == this._configurationContainerItem) {
                splitResult = this.ProjectManager.Configuration.Filename.Split('\\');
            } else if (item == this._libraryDockContainerItem) {
                splitResult = this.ProjectManager.Library.Filename.Split('\\');
            } else {
                return String.Empty;
            }

            return " " + splitResult[splitResult.Length - 1];
        }

        /// <summary>
        /// Returns " read-only" when the item's file exists and has the ReadOnly attribute set.
        /// Other panels, missing files and files whose attributes cannot be read give an empty
        /// string.
        /// </summary>
        private String CheckAndSetReadOnlyToTitle(DockContainerItem item) {
            // get the filename for the item
            String filename;
            if (item == this._configurationContainerItem) {
                filename = this.ProjectManager.Configuration.Filename;
            } else if (item == this._libraryDockContainerItem) {
                filename = this.ProjectManager.Library.Filename;
            } else {
                return String.Empty;
            }

            if (!File.Exists(filename)) {
                return String.Empty;
            }

            // Any exception from reading the attributes is swallowed, and the method returns the
            // empty string below.
            try {
                if ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    return " read-only";
            } catch {
            }
            return String.Empty;
        }

        #endregion

        /// <summary>
        /// Searches the map for the smart part whose tab became active and activates it through the
        /// composer. A tab that is not in the map is ignored.
        /// </summary>
        private void _categories_DockTabChange(object sender, DockTabChangeEventArgs e) {
            foreach (KeyValuePair<Control, DockContainerItem> kvPair in this._categoryDictionary) {
                if (e.NewTab == kvPair.Value) {
                    this.Activate(kvPair.Key);
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Adds or removes the " *" marker in the library title. When the current text is empty,
        /// the bare localized library text is used as the base.
        /// </summary>
        private void Library_IsDirtyChanged(object sender, EventArgs e) {
            ILibrary lib = sender as ILibrary;
            String dirtyText = " *";
            if (lib != null) {
                String isDirtyValue = lib.IsDirty ? dirtyText : String.Empty;

                string libText = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
                // Keeps the existing title, with its count and file name, so that only the marker
                // changes.
                string libText2 = (String.IsNullOrEmpty(_libraryDockContainerItem.Text)) ? libText : _libraryDockContainerItem.Text;

                // This reads the service's current library rather than the sender, so the marker
                // reflects whatever library is loaded now.
                if (this.ProjectManager.Library.IsDirty) {
                    // add only if not already present
                    if (!libText2.Contains(isDirtyValue)) {
                        // The marker goes directly after the localized title. For example, with
                        // the title "Library" (7 chars), "Library (2) x.lib" becomes "Library *
                        // (2) x.lib". This assumes the title text is still at the front.
                        libText2 = libText2.Insert(libText.Length, isDirtyValue);
                    }
                } else {
                    // Removes every " *" occurrence, so a marker inserted twice is also cleared.
                    libText2 = libText2.Replace(dirtyText, String.Empty);
                }

                this._libraryDockContainerItem.Text = libText2;
            }
        }

        /// <summary>
        /// Configuration counterpart of Library_IsDirtyChanged, with the same insert position and
        /// removal rules.
        /// </summary>
        private void Configuration_IsDirtyChanged(object sender, EventArgs e) {
            IConfiguration configuration = sender as IConfiguration;
            String dirtyText = " *";
            if (configuration != null) {
                String isDirtyValue = configuration.IsDirty ? dirtyText : String.Empty;

                string confText = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
                string confText2 = String.Empty;
                if (String.IsNullOrEmpty(_configurationContainerItem.Text)) {
                    confText2 = confText;
                } else {
                    confText2 = _configurationContainerItem.Text;
                }

                if (this.ProjectManager.Configuration.IsDirty) {
                    // add only if not already present
                    if (!confText2.Contains(isDirtyValue)) {
                        // Inserting after the localized title keeps the marker ahead of " (n)",
                        // and SetBarText preserves it because it keeps everything before the first
                        // digit.
                        confText2 = confText2.Insert(confText.Length, isDirtyValue);
                    }
                } else {
                    confText2 = confText2.Replace(dirtyText, String.Empty);
                }

                this._configurationContainerItem.Text = confText2;
            }
        }

        #region Language

        /// <summary>
        /// Raised on the UI thread when the language changes. The panel titles are re-localized but
        /// keep their suffixes.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<string> e) {
            LocalizeThis();
        }

        /// <summary>
        /// Does nothing in the designer, where the language lookup is not used.
        /// </summary>
        private void LocalizeThis() {
            if (IDEHelper.DesignTime) {
                return;
            }

            String textConfiguration = this._configurationContainerItem.Text;
            String textLibrary = this._libraryDockContainerItem.Text;

            String newConfigurationText = LanguagePicker.Instance.GetValueForID("ID_ConfigurationViewTitle");
            String newLibraryText = LanguagePicker.Instance.GetValueForID("ID_LibraryViewTitle");

            // Splitting on spaces lets the first word be swapped for the new title while later
            // words such as "*", "(5)" and the file name are kept. For example, "Konfig (5) a.cfg"
            // with the new title "Configuration" becomes "Configuration (5) a.cfg".
            string[] configurationTextarray = textConfiguration.Split(' ');
            string[] libraryTextarray = textLibrary.Split(' ');

            for (int i = 1; i < configurationTextarray.Length; i++) {
                newConfigurationText += " ";
                newConfigurationText += configurationTextarray[i];
            }

            for (int i = 1; i < libraryTextarray.Length; i++) {
                newLibraryText += " ";
                newLibraryText += libraryTextarray[i];
            }

            // The graph and data view options titles carry no suffix, so they are replaced
            // outright.
            this._configurationContainerItem.Text = newConfigurationText;
            this._libraryDockContainerItem.Text = newLibraryText;
            this._dataViewOptionsDockContainerItem.Text = LanguagePicker.Instance.GetValueForID("ID_ViewOptionsViewTitle");
            this._graphContainerItem.Text = LanguagePicker.Instance.GetValueForID("ID_GraphViewTitle");
        }

        #endregion

        #region public members

        /// <summary>
        /// Only stores the value; nothing in this control reads it back.
        /// </summary>
        [Browsable(true)]
        public eDotNetBarStyle BarStyle {
            get {
                return _barStyle;
            }
            set {
                this._barStyle = value;
            }
        }

        /// <summary>
        /// Wraps a smart part in a new PanelDockContainer and DockContainerItem, whose names come
        /// from smartPart.Name, and adds it as a tab of _categories. The tab title comes from
        /// info.Title.
        /// </summary>
        public void AddCategory(Control smartPart, DevComponentsDockPanelWorkspaceSmartPartInfo info) {
            DockContainerItem nci = new DockContainerItem(smartPart.Name + "ContainerItem");
            nci.Text = info.Title;

            PanelDockContainer pdc = new PanelDockContainer();
            pdc.Name = smartPart.Name + "PanelDockContainer";
            pdc.Dock = DockStyle.Fill;
            nci.Control = pdc;

            smartPart.Dock = DockStyle.Fill;
            pdc.Controls.Add(smartPart);

            // Keeps the tab caption equal to the smart part's Text, and lets the part's own size
            // changes reset the scroll minimum.
            smartPart.TextChanged += new EventHandler(smartPart_TextChanged);
            smartPart.SizeChanged += new EventHandler(smartPart_SizeChanged);
            // Dictionary.Add throws if the same smart part is added a second time.
            this._categoryDictionary.Add(smartPart, nci);
            SetAutoScrollMinSize(smartPart);

            // The tab is added last, so the map entry and scroll size are ready before the tab
            // becomes visible.
            this._categories.Items.Add(nci);
        }

        /// <summary>
        /// The first sized category becomes active when nothing is active yet. After that, only the
        /// active part's resizes update the scroll minimum.
        /// </summary>
        void smartPart_SizeChanged(object sender, EventArgs e) {
            Control sp = sender as Control;
            if (sp == null) {
                return;
            }

            // set initial tab visible
            if (this.ActiveSmartPart == null) {
                Activate(sp);
            }

            if (sp == this.ActiveSmartPart) {
                SetAutoScrollMinSize(sp);
            }
        }

        /// <summary>
        /// The cast and lookup assume the sender is a control that AddCategory registered.
        /// </summary>
        void smartPart_TextChanged(object sender, EventArgs e) {
            Control c = (Control)sender;
            this._categoryDictionary[c].Text = c.Text;
        }

        /// <summary>
        /// Both visibility setters hand the work to BarUtilities for the given container item.
        /// </summary>
        public void SetDataViewOptionsVisible(bool visible) {
            BarUtilities.SetDockContainerVisible(this._dataViewOptionsDockContainerItem, visible);
        }

        public void SetGraphVisible(bool visible) {
            BarUtilities.SetDockContainerVisible(this._graphContainerItem, visible);
        }

        /// <summary>
        /// When both panels are on the right dock site, hiding collapses the whole site and leaves
        /// the items' own visibility untouched. Showing restores both the site and the items. When
        /// the panels are anywhere else, only the items are toggled.
        /// </summary>
        public void SetGraphAndDataViewOptionsVisible(bool visible) {
            SuspendLayoutDataViewOptionsAndGraph();

            // Decides which of the two hiding strategies applies, before any visibility is
            // changed.
            bool isDataViewOptionsAndGraphOnRightSite = CheckIsDataViewOptionsAndGraphOnRightSite();

            if (isDataViewOptionsAndGraphOnRightSite) {
                this._rightDockSite.Visible = visible;
            }

            if (!isDataViewOptionsAndGraphOnRightSite || visible) {
                SetGraphVisible(visible);
                SetDataViewOptionsVisible(visible);
            }

            ResumLayoutDataViewOptionsAndGraph();
        }

        /// <summary>
        /// Holds off layout on the right site and both container items so that the visibility
        /// changes are applied together. ResumLayoutDataViewOptionsAndGraph undoes this.
        /// </summary>
        private void SuspendLayoutDataViewOptionsAndGraph() {
            this._rightDockSite.SuspendLayout();
            this._dataViewOptionsDockContainerItem.SuspendLayout = true;
            this._graphContainerItem.SuspendLayout = true;
        }

        private void ResumLayoutDataViewOptionsAndGraph() {
            this._dataViewOptionsDockContainerItem.SuspendLayout = false;
            this._graphContainerItem.SuspendLayout = false;
            this._rightDockSite.ResumeLayout();
        }

        /// <summary>
        /// True only when the right dock site has exactly two controls and each one's Text equals
        /// one of the two localized panel titles. A site with one or three controls, or a panel
        /// under another caption, gives false.
        /// </summary>
        private bool CheckIsDataViewOptionsAndGraphOnRightSite() {
            if (this._rightDockSite.Controls.Count == 2) {
                if (this._rightDockSite.Controls[0].Text == LanguagePicker.Instance.GetValueForID("ID_ViewOptionsViewTitle") ||
                    this._rightDockSite.Controls[0].Text == LanguagePicker.Instance.GetValueForID("ID_GraphViewTitle")) {
                    if (this._rightDockSite.Controls[1].Text == LanguagePicker.Instance.GetValueForID("ID_ViewOptionsViewTitle") ||
                        this._rightDockSite.Controls[1].Text == LanguagePicker.Instance.GetValueForID("ID_GraphViewTitle")) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the DotNetBar layout to a file of the given name inside the per-user layouts
        /// folder.
        /// </summary>
        public void SaveLayout(String filename) {
            String layoutFolder = CheckLayoutFolder();
            this._configurationManager.SaveLayout(Path.Combine(layoutFolder, filename));
        }

        /// <summary>
        /// creates the layout folder if it does not exist
        /// </summary>
        /// <returns>layout folder path</returns>
        private static String CheckLayoutFolder() {
            // The folder sits beside the per-user roaming and local application configuration
            // file, in a subfolder named "layouts".
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
            String homePath = System.IO.Path.GetDirectoryName(config.FilePath);
            DirectoryInfo di = new DirectoryInfo(Path.Combine(homePath, "layouts"));
            if (!di.Exists) {
                di.Create();
            }

            return di.FullName;
        }

        /// <summary>
        /// Always rewrites the layout file from the embedded default before loading it.
        /// </summary>
        public void LoadDefaultLayout(String filename) {
            LoadLayout(filename, true);
        }

        /// <summary>
        /// Reads the layout from the layouts folder. The default resource is written first when the
        /// file is missing or loadDefault is true, so an existing custom layout is overwritten only
        /// in that case.
        /// </summary>
        private void LoadLayout(String filename, Boolean loadDefault) {
            String layoutFolder = CheckLayoutFolder();
            FileInfo fi = new FileInfo(Path.Combine(layoutFolder, filename));
            if (!fi.Exists || loadDefault) {
                CreateDefaultIfNecessarry(filename, fi);
            }

            // fix for dockcontainerimte.suspendlayout()
            this._configurationManager.LoadLayout(Path.Combine(layoutFolder, filename));
            this._configurationManager.LoadLayout(Path.Combine(layoutFolder, filename));
        }

        /// <summary>
        /// Keeps the user's saved file if it exists and falls back to the embedded default
        /// otherwise.
        /// </summary>
        public void LoadLayout(String filename) {
            LoadLayout(filename, false);
        }

        /// <summary>
        /// The resource name is "Jalvanor.SRM3006.Configuration." + filename + ".default". If no
        /// resource matches, an empty file is still written and then loaded. Any existing file is
        /// overwritten.
        /// </summary>
        private void CreateDefaultIfNecessarry(String filename, FileInfo fileInfo) {
            String defaultContent = String.Empty;
            Assembly asm = Assembly.GetExecutingAssembly();
            // A missing resource gives a null stream, and the content then stays empty.
            using (Stream strm = asm.GetManifestResourceStream("Jalvanor.SRM3006.Configuration." + filename + ".default")) {
                if (strm != null) {
                    using (StreamReader reader = new StreamReader(strm)) {
                        defaultContent = reader.ReadToEnd();
                    }
                }
            }

            // Creates or truncates the target file before writing.
            using (StreamWriter wr = new StreamWriter(fileInfo.FullName)) {
                wr.Write(defaultContent);
            }
        }
        #endregion

        #region IComposableWorkspace Members

        public DevComponentsDockPanelWorkspaceSmartPartInfo ConvertFrom(ISmartPartInfo source) {
            return null;
        }

        /// <summary>
        /// Called by the composer on activation; it resizes the scroll area of the newly active
        /// category.
        /// </summary>
        public void OnActivate(Control smartPart) {
            SetAutoScrollMinSize(smartPart);
        }

        public void OnApplySmartPartInfo(Control smartPart, DevComponentsDockPanelWorkspaceSmartPartInfo smartPartInfo) {
        }

        public void OnClose(Control smartPart) {
        }

        public void OnHide(Control smartPart) {
        }

        /// <summary>
        /// Only smart parts shown with Document dock style become category tabs; any other style is
        /// not added to this control.
        /// </summary>
        public void OnShow(Control smartPart, DevComponentsDockPanelWorkspaceSmartPartInfo smartPartInfo) {
            if (smartPartInfo.DockStyle == DevComponentDockPanelWorkspaceDockStyle.Document) {
                AddCategory(smartPart, smartPartInfo);
            }
        }

        #endregion

        #region IWorkspace Members

        /// <summary>
        /// Raises SmartPartActivated first and then applies the scroll minimum for the activated
        /// control. Non-control smart parts only raise the event.
        /// </summary>
        public void RaiseSmartPartActivated(WorkspaceEventArgs e) {
            InvokeSmartPartActivated(e);
            Control c = e.SmartPart as Control;

            if (c == null) {
                return;
            }

            SetAutoScrollMinSize(c);
        }

        /// <summary>
        /// Copies the size that the smart part reports into its tab panel's AutoScrollMinSize.
        /// Controls without a tab, without a panel, or without IScrollbarMinSizeInfo are skipped.
        /// </summary>
        private void SetAutoScrollMinSize(Control control) {
            if (control == null) {
                return;
            }
            if (!this._categoryDictionary.ContainsKey(control)) {
                return;
            }

            DockContainerItem dci = this._categoryDictionary[control];
            PanelDockContainer pdc = dci.Control as PanelDockContainer;

            if (pdc == null) {
                return;
            }

            IScrollbarMinSizeInfo scrollbarInfo = control as IScrollbarMinSizeInfo;
            if (scrollbarInfo == null) {
                return;
            }

            pdc.AutoScrollMinSize = scrollbarInfo.GetMinScrollSize();
        }
        public void RaiseSmartPartClosing(WorkspaceCancelEventArgs e) {
        }

        #endregion


        #region IDeckWorkspace Members

        /// <summary>
        /// Finds a category whose smart part Text equals the caption under String.CompareTo. It
        /// then selects that tab and activates the part. Only the first match is used, and an
        /// unknown caption does nothing.
        /// </summary>
        public void Activate(String caption) {
            foreach (Control c in this._categoryDictionary.Keys) {
                if (caption.CompareTo(c.Text) == 0) {
                    this._categoryDictionary[c].Selected = true;
                    this.Activate(c);
                    break;
                }
            }
        }

        /// <summary>
        /// Activates through the composer and then resizes the scroll area. Objects that are not
        /// category controls are passed to the composer and skip the resizing.
        /// </summary>
        public void Activate(object smartPart) {
            this.composer.Activate(smartPart);
            SetAutoScrollMinSize(smartPart as Control);
        }


        public object ActiveSmartPart {
            get {
                return this.composer.ActiveSmartPart;
            }
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo) {
            this.composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }


        public void Close(object smartPart) {
            this.composer.Close(smartPart);
        }


        public void Hide(object smartPart) {
            this.composer.Hide(smartPart);
        }


        public void Show(object smartPart) {
            this.composer.Show(smartPart);
        }


        public void Show(object smartPart, ISmartPartInfo smartPartInfo) {
            this.composer.Show(smartPart, smartPartInfo);
        }


        public event EventHandler<WorkspaceEventArgs> SmartPartActivated {
            add {
                _smartPartActivated += value;
            }
            remove {
                _smartPartActivated -= value;
            }
        }

        /// <summary>
        /// Raises the <see cref="SmartPartActivated"/> event.
        /// </summary>
        /// <param name="e">The `WorkspaceEventArgs` that contains the event data.</param>
        private void InvokeSmartPartActivated(WorkspaceEventArgs e) {
            // Copying the delegate to a local first means a handler removed on another thread
            // cannot make the null check and the call disagree.
            EventHandler<WorkspaceEventArgs> handler = this._smartPartActivated;
            if (handler != null) {
                handler(this, e);
            }
        }

        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing {
            add {
                _smartPartClosing += value;
            }
            remove {
                _smartPartClosing -= value;
            }
        }

        /// <summary>
        /// Raises the <see cref="SmartPartClosing"/> event.
        /// </summary>
        /// <param name="e">The `WorkspaceCancelEventArgs` that contains the event data.</param>
        private void InvokeSmartPartClosing(WorkspaceCancelEventArgs e) {
            EventHandler<WorkspaceCancelEventArgs> handler = this._smartPartClosing;
            if (handler != null) {
                handler(this, e);
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<object> SmartParts {
            get {
                return this.composer.SmartParts;
            }
        }

        #endregion

        /// <summary>
        /// Raised when focus enters or leaves the library or configuration bar, so other parts can
        /// follow which panel is active.
        /// </summary>
        public event EventHandler LibrarySelected;
        public event EventHandler ConfigurationSelected;
        public event EventHandler OnLeaveConfiguration;
        public event EventHandler OnLeaveLibrary;

        /// <summary>
        /// Fires when focus enters the configuration bar, including when the bar is selected after
        /// a new or opened configuration.
        /// </summary>
        private void _configurationBar_Enter(object sender, EventArgs e) {
            if (ConfigurationSelected != null) {
                ConfigurationSelected(this, new EventArgs());
            }
        }

        private void _libraryBar_Enter(object sender, EventArgs e) {
            if (LibrarySelected != null) {
                LibrarySelected(this, new EventArgs());
            }
        }

        /// <summary>
        /// Shows this area only when the selected area name is exactly "Configuration"; any other
        /// name hides it.
        /// </summary>
        [EventSubscriptionAttribute("OnAreaSelectionChanged", ThreadOption.UserInterface)]
        public void OnAreaSelectionChanged(object sender, Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<String> e) {
            if (e.Data.Equals("Configuration")) {
                SetVisibility(true);
            } else {
                SetVisibility(false);
            }
        }

        /// <summary>
        /// Hiding the parent hides the docked bars with it. A floating bar has DockSide None and is
        /// outside the parent, so each non-empty floating bar that is not auto-hidden is toggled
        /// separately.
        /// </summary>
        public void SetVisibility(bool visible) {
            if (this.Parent != null) {
                this.Parent.Visible = visible;
            }

            if (this._graphBar.DockSide == eDockSide.None &&
                !this._graphBar.AutoHide &&
                this._graphBar.Items.Count != 0) {
                this._graphBar.Visible = visible;
            }

            if (this._dataViewOptions.DockSide == eDockSide.None &&
                !this._dataViewOptions.AutoHide &&
                this._dataViewOptions.Items.Count != 0) {
                this._dataViewOptions.Visible = visible;
            }

            if (this._libraryBar.DockSide == eDockSide.None &&
                !this._libraryBar.AutoHide &&
                this._libraryBar.Items.Count != 0) {
                this._libraryBar.Visible = visible;
            }

            if (this._configurationBar.DockSide == eDockSide.None &&
                !this._configurationBar.AutoHide &&
                this._configurationBar.Items.Count != 0) {
                this._configurationBar.Visible = visible;
            }

            if (this._categories.DockSide == eDockSide.None &&
                !this._categories.AutoHide &&
                this._categories.Items.Count != 0) {
                this._categories.Visible = visible;
            }
        }

        /// <summary>
        /// Passes on the bar as the sender, unlike the Enter handlers, which pass this control.
        /// </summary>
        private void _configurationBar_Leave(object sender, EventArgs e) {
            if (OnLeaveConfiguration != null) {
                OnLeaveConfiguration(sender, e);
            }
        }

        private void _libraryBar_Leave(object sender, EventArgs e) {
            if (OnLeaveLibrary != null) {
                OnLeaveLibrary(sender, e);
            }
        }
    }
}
