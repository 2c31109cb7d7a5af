/*
 * Shows one setup item read-only in two grids: a one-row header grid with the item's long name,
 * and a value grid whose rows depend on the kind of setup (spectrum, safety, UMTS, level, scope,
 * IQ analyzer, directional or LTE). ShowItem is the entry point. It switches between the main
 * panel and an error label, and for a non-null setup FillData detaches the grid events, fills the
 * header and then FillTableData. FillTableData rebuilds all 23 labeled rows through LocalizeTable,
 * writes values at fixed row indices and only afterwards removes the rows that do not apply. The
 * field _shownSetup holds the setup being shown; LocalizeTable and LocalizeView read it, so it
 * must be set before the table is filled. The injected SetupViewPresenter is notified on load,
 * supplies the storage label text and is disposed with the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using SRMInterchange;
using SRMInterchange.Helper;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using System.Drawing;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Smart part view for a single setup. The row-index constants below give, for each kind of
    /// setup, where its fixed rows sit, where its four used-item rows start and where its block of
    /// trace rows starts in the value grid.
    /// </summary>
    [SmartPart]
    public class SetupView : UserControl, ISetupView, IRegisterToolbarEvents, IProvideCopyToClipboardData, IScrollbarMinSizeInfo
    {
        /// <summary>
        /// Column 0 of both grids holds the localized label and column 1 holds the value.
        /// </summary>
        private const int ColumnIndexId = 0;
        private const int ColumnIndexValue = 1;
        /// <summary>
        /// Rows created in the value grid before each fill. Twenty-three is the full spectrum
        /// layout: 11 fixed rows, 4 item rows and 8 trace rows.
        /// </summary>
        private const int MaxRowCountTableGrid = 23;

        /// <summary>
        /// Row counts kept by ShowOnlyNeededRows, which trims from the end of the grid. For
        /// example, safety is 13 + 7 = 20 and level is 7 + 4 = 11. Rows hidden later in the fill
        /// are subtracted from these counts afterwards.
        /// </summary>
        private const int RowCountSpectrum = 23;
        private const int RowCountSafety = 20;
        private const int RowCountUmts = 16;
        private const int RowCountLevel = 11;
        private const int RowCountScope = 11;
        private const int RowCountLte = 18;

        /// <summary>
        /// Set through the Presenter property. OnLoad and OnVisibleChanged dereference it without a
        /// null check, so it must be injected before the control loads or changes visibility.
        /// </summary>
        private SetupViewPresenter _presenter;

        #region Initialize private tablerows

        /// <summary>
        /// Spectrum layout: fixed rows 0 to 10, then the item rows 11 to 14, then trace rows from
        /// 15 (11 + 4) to 22.
        /// </summary>
        private const int RowIndexStartingModeSpec = 0;
        private const int RowIndexUnitSpec = 1;
        private const int RowIndexMeasurementRangeSpec = 2;
        private const int RowIndexFrequenySpec = 3;
        private const int RowIndexRbwSpec = 4;
        private const int RowIndexVbwOnSpec = 5;
        private const int RowIndexVbwValSpec = 6;
        private const int RowIndexPeakTableOnSpec = 7;
        private const int RowIndexIntegrationSpec = 8;
        private const int RowIndexMarkerOnSpec = 9;
        private const int RowIndexKeepMarkerOnSpec = 10;
        private const int RowIndexFirstItemSpec = 11;
        /// <summary>
        /// The trace block starts right after the four item rows.
        /// </summary>
        private const int RowIndexFirstResultTypeSpec = 11 + 4;

        #endregion

        #region SummationSafety

        private const int RowIndexStartingModeSaf = 0;
        private const int RowIndexUnitSaf = 1;
        private const int RowIndexMeasurementRangeSaf = 2;
        /// <summary>
        /// The safety rows are chained, so inserting a row shifts every later one. The result is
        /// RBW 3, RBW mode 4, distribution 5, marker 6, keep marker 7, view 8, items 9 to 12 and
        /// traces from 13.
        /// </summary>
        private const int RowIndexRbwSaf = RowIndexMeasurementRangeSaf + 1;
        private const int RowIndexRbwModeSaf = RowIndexRbwSaf + 1;
        private const int RowIndexDistributionSaf = RowIndexRbwModeSaf + 1;
        private const int RowIndexMarkerOnSaf = RowIndexDistributionSaf + 1;
        private const int RowIndexKeepMarkerOnSaf = RowIndexMarkerOnSaf + 1;
        private const int RowIndexViewSaf = RowIndexKeepMarkerOnSaf + 1;
        private const int RowIndexFirstItemSaf = RowIndexViewSaf + 1;
        private const int RowIndexFirstResultTypeSaf = RowIndexFirstItemSaf + 4;

        #endregion

        #region Summation UMTS

        /// <summary>
        /// UMTS layout: four fixed rows, items 4 to 7 and traces from 8.
        /// </summary>
        private const int RowIndexStartingModeUmts = 0;
        private const int RowIndexUnitUmts = 1;
        private const int RowIndexMeasurementRangeUmts = 2;
        private const int RowIndexFrequencyUmts = 3;
        private const int RowIndexFirstItemUmts = 4;
        private const int RowIndexFirstResultTypeUmts = 4 + 4;

        #endregion

        #region Summation Level

        /// <summary>
        /// Level layout: seven fixed rows and items 7 to 10. GetResultTypeOffset returns -1 for
        /// level, so it has no trace block.
        /// </summary>
        private const int RowIndexStartingModeLevel = 0;
        private const int RowIndexUnitLevel = 1;
        private const int RowIndexMeasurementRangeLevel = 2;
        private const int RowIndexFrequencyLevel = 3;
        private const int RowIndexRbwLevel = 4;
        private const int RowIndexVbwOnLevel = 5;
        private const int RowIndexVbwValLevel = 6;
        private const int RowIndexFirstItemLevel = 7;

        #endregion

        #region Summation Scope

        private const int RowIndexStartingModeScope = 0;
        private const int RowIndexUnitScope = 1;
        private const int RowIndexMeasurementRangeScope = 2;
        private const int RowIndexFrequencyScope = 3;
        private const int RowIndexRbwScope = 4;
        private const int RowIndexVbwOnScope = 5;
        private const int RowIndexVbwValScope = 6;
        private const int RowIndexFirstItemScope = 7;
        /// <summary>
        /// A value of -1 makes GetResultTypeOffset report no trace block for scope. The callers
        /// test for &gt;= 0 and skip both the trace labels and the trace values.
        /// </summary>
        private const int RowIndexFirstResultTypeScope = -1;

        #endregion

        #region IQ Analyzer

        /// <summary>
        /// The IQ analyzer has a magnitude-unit row at 2. This moves the measurement range to 3 and
        /// each later row one place down compared with level and scope.
        /// </summary>
        private const int RowIndexStartingModeIQAnalyzer = 0;
        private const int RowIndexUnitIQAnalyzer = 1;
        private const int RowIndexUnitMagnitudeIQAnalyzer = 2;
        private const int RowIndexMeasurementRangeIQAnalyzer = 3;
        private const int RowIndexFrequencyIQAnalyzer = 4;
        private const int RowIndexRbwIQAnalyzer = 5;
        private const int RowIndexVbwOnIQAnalyzer = 6;
        private const int RowIndexVbwValIQAnalyzer = 7;
        private const int RowIndexFirstItemIQAnalyzer = 8;
        /// <summary>
        /// IQ Analyzer shows no result trace rows either. It is not listed in ShowOnlyNeededRows,
        /// so it keeps all 23 rows.
        /// </summary>
        private const int RowIndexFirstResultTypeIQAnalyzer = -1;

        #endregion

        #region Summation Directionalmeasurement

        /// <summary>
        /// The directional layout starts with the same seven rows as level. View, horizontal scan
        /// and localization mode follow at 7 to 9, and the room sketch rows at 10 to 12.
        /// </summary>
        private const int RowIndexStartingModeDirectional = 0;
        private const int RowIndexUnitDirectional = 1;
        private const int RowIndexMeasurementRangeDirectional = 2;
        private const int RowIndexFrequencyDirectional = 3;
        private const int RowIndexRbwDirectional = 4;
        private const int RowIndexVbwOnDirectional = 5;
        private const int RowIndexVbwValDirectional = 6;
        private const int RowIndexViewDirectional = 7;
        private const int RowIndexHorizontScanModeDirectional = 8;
        private const int RowIndexLocalizationModeDirectional = 9;
        private const int RowIndexRoomWidthDirectional = 10;
        private const int RowIndexRoomLengthDirectional = 11;
        private const int RowIndexRoomAzimuthDirectional = 12;
        /// <summary>
        /// Directional is not listed in ShowOnlyNeededRows or GetResultTypeOffset. It keeps all 23
        /// rows and has no trace block.
        /// </summary>
        private const int RowIndexFirstItemDirectional = 13;

        #endregion

        #region Summation LTE

        /// <summary>
        /// In the LTE layout, channel bandwidth, cell synchronization and cyclic prefix length fill
        /// rows 4 to 6.
        /// </summary>
        private const int RowIndexStartingModeLte = 0;
        private const int RowIndexUnitLte = 1;
        private const int RowIndexMeasurementRangeLte = 2;
        private const int RowIndexFrequencyLte = 3;
        private const int RowIndexCbwLte = 4;
        private const int RowIndexCellSyncLte = 5;
        private const int RowIndexCplLte = 6;
        private const int RowIndexFirstItemLte = 7;
        /// <summary>
        /// LTE result traces start at 7 + 4 = 11. LTE is not listed in ShowOnlyNeededRows, so it
        /// keeps all 23 rows.
        /// </summary>
        private const int RowIndexFirstResultTypeLte = 7 + 4;

        #endregion

        #region Initialize common tablerow

        /// <summary>
        /// Positions inside the four-row item block that starts at GetItemOffset: antenna, cable,
        /// service table and standard.
        /// </summary>
        private const int RowOffsetUsedAntenna = 0;
        private const int RowOffsetUsedCable = 1;
        private const int RowOffsetUsedServiceTable = 2;
        private const int RowOffsetUsedStandard = 3;

        /// <summary>
        /// Positions inside the trace block that starts at GetResultTypeOffset. Spectrum and safety
        /// drop MaxAvg (2) and MinAvg (4), and only spectrum fills Ref (7).
        /// </summary>
        private const int RowOffsetRtAct = 0;
        private const int RowOffsetRtMax = 1;
        private const int RowOffsetRtMaxAvg = 2;
        private const int RowOffsetRtAvg = 3;
        private const int RowOffsetRtMinAvg = 4;
        private const int RowOffsetRtMin = 5;
        private const int RowOffsetRtStd = 6;
        private const int RowOffsetRtRef = 7;

        #endregion

        /// <summary>
        /// The header grid has a single row, which holds the long name.
        /// </summary>
        private const int NumberHeaderRows = 1;
        private const int RowIndexLongName = 0;

        #region Register/Deregister methods


        /// <summary>
        /// Runs on every visibility change of the error label. It acts only when the label becomes
        /// visible, that is when no valid item is shown, and then disables the category edit
        /// buttons bound to the header grid.
        /// </summary>
        private void errorText_VisibleChanged(object sender, EventArgs e)
        {
            if(!this.errorText.Visible)
                return;
            CategoryHelper<Presenter<ISetupView>, ISetupView> categoryHelper = new CategoryHelper<Presenter<ISetupView>, ISetupView>(_presenter, this.headerGrid.dataGridView1, null, null);
            categoryHelper.DisableAllCategoryEditButtons();
        }
        /// <summary>
        /// Call it only from constructor
        /// </summary>
        private void InitialRegisterEvents()
        {
            // Only the header events are attached here. The table events are first attached by
            // RegisterEvents during the first FillData.
            RegisterHeaderEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter is notified before base.OnLoad raises the Load event.
            _presenter.OnViewReady();
            base.OnLoad(e);
        }
        private void RegisterEvents()
        {
            // Used with DeRegisterEvents in FillData, so each handler stays attached once. The
            // header handlers attached in the constructor are removed by the first
            // DeRegisterEvents and added again here.
            RegisterHeaderEvents();
            RegisterTableEvents();
            RegisterToolbarEvents();
        }
        private void DeRegisterEvents()
        {
            DeRegisterHeaderEvents();
            DeRegisterTableEvents();
            DeRegisterToolbarEvents();
        }
        private void DeRegisterTableEvents()
        {
            // A new delegate instance removes the earlier one, because delegates with the same
            // target and method compare equal. Removing a handler that is not attached has no
            // effect.
            this.tableGrid.dataGridView1.GotFocus -= new System.EventHandler(this.TableGrid_GotFocus);
            this.tableGrid.dataGridView1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
        }

        private void DeRegisterHeaderEvents()
        {
            this.headerGrid.dataGridView1.DataError -= new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.headerGrid.dataGridView1.GotFocus -= new System.EventHandler(this.HeaderGrid_GotFocus);
            this.headerGrid.dataGridView1.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
        }

        private void RegisterTableEvents()
        {
            this.tableGrid.dataGridView1.GotFocus += new System.EventHandler(this.TableGrid_GotFocus);
            this.tableGrid.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
        }
        private void RegisterHeaderEvents()
        {
            this.headerGrid.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.headerGrid.dataGridView1.GotFocus += new System.EventHandler(this.HeaderGrid_GotFocus);
            this.headerGrid.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
        }
        #endregion

        #region Event Handler

        private void HeaderGrid_GotFocus(object sender, EventArgs e)
        {
            // Marks the focused grid as active and the other as inactive. TableGrid_GotFocus
            // mirrors this.
            TableGridHelper.ShowTableAsActive(this.headerGrid.dataGridView1, true);
            TableGridHelper.ShowTableAsActive(this.tableGrid.dataGridView1, false);
        }

        private void TableGrid_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(this.headerGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(this.tableGrid.dataGridView1, true);
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false; //disable exception bound to wrong input
        }
        #endregion


        public SetupView()
        {
            // The designer controls must exist before the error-label handler is attached and the
            // grids receive rows.
            InitializeComponent();
            this.errorText.VisibleChanged += new System.EventHandler(this.errorText_VisibleChanged);
            // Rows are created before the events are registered, so the initial row setup raises
            // no handled grid events.
            InitView();
            InitialRegisterEvents();
        }

        private void InitView()
        {
            InitHeader();
            InitTable();
            InitErrorText();
        }

        private void InitErrorText()
        {
            // AutoSize is turned off so the docked label fills the control and centres its text,
            // instead of sizing itself to the text.
            errorText.AutoSize = false;
            errorText.Dock = DockStyle.Fill;
            errorText.TextAlign = ContentAlignment.MiddleCenter;
        }

        private void InitTable()
        {
            // Creates the 23 empty rows. LocalizeTable clears and recreates them on each fill.
            this.tableGrid.dataGridView1.Rows.Add(MaxRowCountTableGrid);
            this.tableGrid.dataGridView1.Columns[ColumnIndexId].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.tableGrid.dataGridView1.ReadOnly = true;
            // The value grid starts out looking active and the header grid inactive, which matches
            // the focus handlers.
            TableGridHelper.ShowTableAsActive(this.tableGrid.dataGridView1, true);
        }
        private void InitHeader()
        {
            // Adds the single long-name row that LocalizeHeader and FillHeaderData address by
            // index.
            this.headerGrid.dataGridView1.Rows.Add(NumberHeaderRows);

            this.headerGrid.dataGridView1.ReadOnly = true;
            TableGridHelper.ShowTableAsActive(this.headerGrid.dataGridView1, false);
        }

        public void LocalizeView()
        {
            // The window text, header, table, error text and storage label are localized in turn.
            Text = LanguagePicker.Instance.GetValueForID("ID_SetupText");
            LocalizeHeader();
            LocalizeTable();
            LocalizeErrorText();
            LocalizeStorageInformation();
            // FillTableData runs again because LocalizeTable clears all value rows and would
            // otherwise leave only labels. With no shown setup it returns at once.
            FillTableData(_shownSetup);
        }
        private void LocalizeStorageInformation()
        {
            // Without a presenter, the storage label is cleared instead of localized.
            if( _presenter != null )
            {
                _presenter.LocalizeStorageInformation();
            }
            else
            {
                this.SetStorageInformation(string.Empty);
            }
        }

        private void LocalizeErrorText()
        {
            errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        private void LocalizeTable()
        {
            // The title is set even when no setup is shown. Everything after depends on the field
            // _shownSetup and not on an argument, so callers must set that field first.
            tableGrid.Title = LanguagePicker.Instance.GetValueForID("ID_SetupTableTitle");

            if(_shownSetup == null)
                return;
            // Clearing and re-adding restores all 23 rows and undoes any trimming or removals from
            // an earlier fill, so the indices below are absolute again.
            this.tableGrid.dataGridView1.Rows.Clear();
            this.tableGrid.dataGridView1.Rows.Add(MaxRowCountTableGrid);

            // Each branch labels the fixed rows of one kind of setup. The first interface that
            // matches decides the branch.
            if(_shownSetup is IConfSetupSpectrum)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                this.tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                this.tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_SetupFrequencyRange");
                tableGrid.dataGridView1[ColumnIndexId, 4].Value = LanguagePicker.Instance.GetValueForID("ID_RBWIDA");
                tableGrid.dataGridView1[ColumnIndexId, 5].Value = LanguagePicker.Instance.GetValueForID("ID_VBWOn");
                tableGrid.dataGridView1[ColumnIndexId, 6].Value = LanguagePicker.Instance.GetValueForID("ID_VBW");
                tableGrid.dataGridView1[ColumnIndexId, 7].Value = LanguagePicker.Instance.GetValueForID("ID_SetupPeakTable");
                tableGrid.dataGridView1[ColumnIndexId, 8].Value = LanguagePicker.Instance.GetValueForID("ID_SetupIntegration");
                tableGrid.dataGridView1[ColumnIndexId, 9].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMarker");
                tableGrid.dataGridView1[ColumnIndexId, 10].Value = LanguagePicker.Instance.GetValueForID("ID_SetupKeepMarker");
            }
            else if (_shownSetup is IConfSetupSafety)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                this.tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                this.tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_RBWIDA");
                tableGrid.dataGridView1[ColumnIndexId, 4].Value = LanguagePicker.Instance.GetValueForID("ID_RBWMode");
                tableGrid.dataGridView1[ColumnIndexId, 5].Value = LanguagePicker.Instance.GetValueForID("ID_SetupDistribution");
                tableGrid.dataGridView1[ColumnIndexId, 6].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMarker");
                tableGrid.dataGridView1[ColumnIndexId, 7].Value = LanguagePicker.Instance.GetValueForID("ID_SetupKeepMarker");
                tableGrid.dataGridView1[ColumnIndexId, 8].Value = LanguagePicker.Instance.GetValueForID("ID_SetupView");
            }
            else if (_shownSetup is IConfSetupUmts)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                this.tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                this.tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_SetupFrequencyCenter");
            }
            else if (_shownSetup is IConfSetupLevel)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                this.tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                this.tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_SetupFrequencyCenter");
                tableGrid.dataGridView1[ColumnIndexId, 4].Value = LanguagePicker.Instance.GetValueForID("ID_Cbw");
                tableGrid.dataGridView1[ColumnIndexId, 5].Value = LanguagePicker.Instance.GetValueForID("ID_VBWOn");
                tableGrid.dataGridView1[ColumnIndexId, 6].Value = LanguagePicker.Instance.GetValueForID("ID_VBW");
            }
            else if (_shownSetup is IConfSetupScope)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                this.tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                this.tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_SetupFrequencyCenter");
                tableGrid.dataGridView1[ColumnIndexId, 4].Value = LanguagePicker.Instance.GetValueForID("ID_Cbw");
                tableGrid.dataGridView1[ColumnIndexId, 5].Value = LanguagePicker.Instance.GetValueForID("ID_VBWOn");
                tableGrid.dataGridView1[ColumnIndexId, 6].Value = LanguagePicker.Instance.GetValueForID("ID_VBW");
            }
            else if (_shownSetup is IConfSetupDirectional)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                this.tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                this.tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_SetupFrequencyCenter");
                tableGrid.dataGridView1[ColumnIndexId, 4].Value = LanguagePicker.Instance.GetValueForID("ID_Cbw");
                tableGrid.dataGridView1[ColumnIndexId, 5].Value = LanguagePicker.Instance.GetValueForID("ID_VBWOn");
                tableGrid.dataGridView1[ColumnIndexId, 6].Value = LanguagePicker.Instance.GetValueForID("ID_VBW");
                tableGrid.dataGridView1[ColumnIndexId, 7].Value = LanguagePicker.Instance.GetValueForID("ID_SetupDirectionView");
                tableGrid.dataGridView1[ColumnIndexId, 8].Value = LanguagePicker.Instance.GetValueForID("ID_SetupDirectionHorizontalScan");
                tableGrid.dataGridView1[ColumnIndexId, 9].Value = LanguagePicker.Instance.GetValueForID("ID_SetupDirectionLocalization");
                tableGrid.dataGridView1[ColumnIndexId, 10].Value = LanguagePicker.Instance.GetValueForID("ID_SetupDirectionRoomWidth");
                tableGrid.dataGridView1[ColumnIndexId, 11].Value = LanguagePicker.Instance.GetValueForID("ID_SetupDirectionRoomLength");
                tableGrid.dataGridView1[ColumnIndexId, RowIndexRoomAzimuthDirectional].Value = LanguagePicker.Instance.GetValueForID("ID_SetupDirectionRoomAzimuth");
            }
            else if (_shownSetup is IConfSetupLte)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                this.tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                this.tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_SetupFrequencyCenter");
                tableGrid.dataGridView1[ColumnIndexId, 4].Value = LanguagePicker.Instance.GetValueForID("ID_CbwLte");
                tableGrid.dataGridView1[ColumnIndexId, 5].Value = LanguagePicker.Instance.GetValueForID("ID_CellSync");
                tableGrid.dataGridView1[ColumnIndexId, 6].Value = LanguagePicker.Instance.GetValueForID("ID_CPLength");
            }
            else if (_shownSetup is IConfSetupIQAnalyzer)
            {
                // Row 2 is the magnitude unit for the IQ analyzer, so the measurement range moves
                // to row 3.
                tableGrid.dataGridView1[ColumnIndexId, 0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode");
                tableGrid.dataGridView1[ColumnIndexId, 3].Value = LanguagePicker.Instance.GetValueForID("ID_SetupMeasurementRange");
                tableGrid.dataGridView1[ColumnIndexId, 1].Value = LanguagePicker.Instance.GetValueForID("ID_IQAnalyzerUnit");
                tableGrid.dataGridView1[ColumnIndexId, 2].Value = LanguagePicker.Instance.GetValueForID("ID_IQAnalyzerUnitMagnitude");
                tableGrid.dataGridView1[ColumnIndexId, 4].Value = LanguagePicker.Instance.GetValueForID("ID_SetupFrequencyCenter");
                tableGrid.dataGridView1[ColumnIndexId, 5].Value = LanguagePicker.Instance.GetValueForID("ID_Cbw");
                tableGrid.dataGridView1[ColumnIndexId, 6].Value = LanguagePicker.Instance.GetValueForID("ID_VBWOn");
                tableGrid.dataGridView1[ColumnIndexId, 7].Value = LanguagePicker.Instance.GetValueForID("ID_VBW");
            }


            // Item labels go at offsets 0 to 3 from the first item row of the kind, for example
            // rows 11 to 14 for spectrum. An unknown kind gives -1 and no labels.
            int usedItemRow = GetItemOffset(_shownSetup);
            if(usedItemRow >= 0)
            {
                this.tableGrid.dataGridView1[ColumnIndexId, 0 + usedItemRow].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUsedAntenna");
                this.tableGrid.dataGridView1[ColumnIndexId, 1 + usedItemRow].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUsedCable");
                this.tableGrid.dataGridView1[ColumnIndexId, 3 + usedItemRow].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUsedStandard");
                this.tableGrid.dataGridView1[ColumnIndexId, 2 + usedItemRow].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUsedServiceTable");
            }

            int resultTypeRow = GetResultTypeOffset(_shownSetup);
            if(resultTypeRow >= 0)
            {
                // Spectrum and safety give rows 2 and 4 of the block no label, because
                // FillTableData removes those rows.
                if (_shownSetup is IConfSetupSpectrum || _shownSetup is IConfSetupSafety)
                {
                    this.tableGrid.dataGridView1[ColumnIndexId, 0 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceActIDA");
                    this.tableGrid.dataGridView1[ColumnIndexId, 1 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceMaxIDA");
                    this.tableGrid.dataGridView1[ColumnIndexId, 3 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceAvgIDA");
                    this.tableGrid.dataGridView1[ColumnIndexId, 5 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceMinIDA");
                    this.tableGrid.dataGridView1[ColumnIndexId, 6 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceStd");
                }
                else
                {
                    this.tableGrid.dataGridView1[ColumnIndexId, 0 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceAct");
                    this.tableGrid.dataGridView1[ColumnIndexId, 1 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceMax");
                    this.tableGrid.dataGridView1[ColumnIndexId, 2 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceMaxAvg");
                    this.tableGrid.dataGridView1[ColumnIndexId, 3 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceAvg");
                    this.tableGrid.dataGridView1[ColumnIndexId, 4 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceMinAvg");
                    this.tableGrid.dataGridView1[ColumnIndexId, 5 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceMin");
                    this.tableGrid.dataGridView1[ColumnIndexId, 6 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceStd");
                }
                if (_shownSetup is IConfSetupSpectrum)
                {
                    this.tableGrid.dataGridView1[ColumnIndexId, 7 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceRef");
                }
                // For safety, the first trace label written above is replaced.
                if (_shownSetup is IConfSetupSafety)
                {
                    this.tableGrid.dataGridView1[ColumnIndexId, 0 + resultTypeRow].Value = LanguagePicker.Instance.GetValueForID("ID_TraceRMS");
                }
            }
        }

        /// <summary>
        /// Returns the first item row for the kind of setup, or -1 when no listed interface
        /// matches, which includes null. The first matching check wins.
        /// </summary>
        private int GetItemOffset(ISetup setup)
        {
            if (setup is IConfSetupSpectrum)
            {
                return RowIndexFirstItemSpec;
            }
            if (setup is IConfSetupSafety)
            {
                return RowIndexFirstItemSaf;
            }
            if (setup is IConfSetupUmts)
            {
                return RowIndexFirstItemUmts;
            }
            if (setup is IConfSetupScope)
            {
                return RowIndexFirstItemScope;
            }
            if (setup is IConfSetupLevel)
            {
                return RowIndexFirstItemLevel;
            }
            if (setup is IConfSetupDirectional)
            {
                return RowIndexFirstItemDirectional;
            }
            if (setup is IConfSetupLte)
            {
                return RowIndexFirstItemLte;
            }
            if (setup is IConfSetupIQAnalyzer)
            {
                return RowIndexFirstItemIQAnalyzer;
            }
            return -1;
        }

        /// <summary>
        /// Level and directional fall through to -1, as do unknown kinds. Scope and IQ analyzer
        /// return their -1 constants. So only spectrum (15), safety (13), UMTS (8) and LTE (11) get
        /// a trace block.
        /// </summary>
        private int GetResultTypeOffset(ISetup setup)
        {
            if (setup is IConfSetupSpectrum)
            {
                return RowIndexFirstResultTypeSpec;
            }
            if (setup is IConfSetupSafety)
            {
                return RowIndexFirstResultTypeSaf;
            }
            if (setup is IConfSetupUmts)
            {
                return RowIndexFirstResultTypeUmts;
            }
            if (setup is IConfSetupScope)
            {
                return RowIndexFirstResultTypeScope;
            }
            if (setup is IConfSetupLte)
            {
                return RowIndexFirstResultTypeLte;
            }
            if (setup is IConfSetupIQAnalyzer)
            {
                return RowIndexFirstResultTypeIQAnalyzer;
            }
            return -1;
        }

        private void LocalizeHeader()
        {
            headerGrid.Title = LanguagePicker.Instance.GetValueForID("ID_SetupHeaderTitle");
            // The label goes in column 0 of the single header row. FillHeaderData puts the value
            // in column 1.
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexId].Value = Jalvanor.SRM3006.ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_CableLongname");

        }
        /// <summary>
        /// Sets _shownSetup first, because LocalizeTable, called from FillTableData, reads the
        /// field and not its argument. Grid events are detached while the rows are rebuilt and
        /// attached again afterwards. A wait form tied to the parent form covers the whole fill and
        /// is closed at the end.
        /// </summary>
        private void FillData(ISetup setup)
        {
            WaitFormHelper helper = new WaitFormHelper(this.ParentForm);
            _shownSetup = setup;
            DeRegisterEvents();
            FillHeaderData(setup);
            FillTableData(setup);

            RegisterEvents();

            helper.WaitFormClose();
        }

        /// <summary>
        /// Builds the value column in three phases. LocalizeTable recreates 23 labeled rows,
        /// ShowOnlyNeededRows trims the tail to the row count of the layout, and the values are
        /// then written at absolute indices. Rows that do not apply are collected as row objects
        /// instead of being removed at once, so the fixed indices stay valid until every write is
        /// done. remainingRows drops by one per collected row and finally sets the grid size. For
        /// example, spectrum with VBW off gives 23 − 1 − 2 = 20.
        /// </summary>
        private void FillTableData(ISetup setup)
        {
            if (setup == null)
                return;

            LocalizeTable();
            int remainingRows = ShowOnlyNeededRows(setup);
            // Every frequency, RBW, VBW and bandwidth value below is shown in megahertz.
            ICombinedSIUnit freqUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            List<DataGridViewRow> removableRows = new List<DataGridViewRow>(MaxRowCountTableGrid);


            if (setup is IConfSetupSpectrum)
            {
                IConfSetupSpectrum spectrumSetup = setup as IConfSetupSpectrum;

                // The name of the start mode is appended to a fixed prefix to form the language
                // key for its text.
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeSpec].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + spectrumSetup.StartMode.ToString());
                // The measurement range is shown as the number followed by the dBm unit text.
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeSpec].Value = spectrumSetup.MeasurementRange + " " + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitSpec].Value = spectrumSetup.Unit;
                // Shown as "minimum - maximum", both values in MHz.
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexFrequenySpec].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(spectrumSetup.FrequencyMinimum, freqUnit) + " - " + ShownEntryHelper.Instance.ShownFreqValueWithUnit(spectrumSetup.FrequencyMaximum, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRbwSpec].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(spectrumSetup.Rbw, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwOnSpec].Value = ShowResultTypeSwitcheOn(spectrumSetup.VbwOn);
                // With VBW off, its value row is hidden instead of left blank, and one fewer row
                // counts toward the size.
                if (spectrumSetup.VbwOn == false)
                {
                    removableRows.Add(tableGrid.dataGridView1.Rows[RowIndexVbwValSpec]);
                    remainingRows--;
                }
                else
                {
                    tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwValSpec].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(spectrumSetup.Vbw, freqUnit);
                }
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexPeakTableOnSpec].Value = ShowResultTypeSwitcheOn(spectrumSetup.PeakTableOn);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexIntegrationSpec].Value = ShowResultTypeSwitcheOn(spectrumSetup.IntegrationOn);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMarkerOnSpec].Value = ShowResultTypeSwitcheOn(spectrumSetup.MarkerOn);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexKeepMarkerOnSpec].Value = ShowResultTypeSwitcheOn(spectrumSetup.KeepMarkerOn);
            }//if(setup is IConfSetupSpectrum)
            else if ( setup is IConfSetupSafety)
            {
                IConfSetupSafety safetySetup = setup as IConfSetupSafety;
                
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeSaf].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + safetySetup.StartMode.ToString());
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeSaf].Value = safetySetup.MeasurementRange + " "
                                                + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitSaf].Value = safetySetup.Unit;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRbwModeSaf].Value = safetySetup.RbwMode;
                // An RBW value is shown only in manual RBW mode. In any other mode the RBW row is
                // hidden.
                if (safetySetup.RbwMode != RbwModes.Manual)
                {
                    removableRows.Add(tableGrid.dataGridView1.Rows[RowIndexRbwSaf]);
                    remainingRows--;
                }
                else
                {
                    tableGrid.dataGridView1[ColumnIndexValue, RowIndexRbwSaf].Value =
                        ShownEntryHelper.Instance.ShownFreqValueWithUnit(safetySetup.Rbw, freqUnit);
                }

                tableGrid.dataGridView1[ColumnIndexValue, RowIndexDistributionSaf].Value = ShowResultTypeSwitcheOn(safetySetup.DistributionOn);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMarkerOnSaf].Value = ShowResultTypeSwitcheOn(safetySetup.MarkerOn);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexKeepMarkerOnSaf].Value = ShowResultTypeSwitcheOn(safetySetup.KeepMarkerOn);
                // ShowViewType turns the view enum into localized text. Kinds it does not know
                // give an empty cell.
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexViewSaf].Value = ShowViewType(safetySetup.View);
                
            }//if ( setup is IConfSetupSafety)
            else if (setup is IConfSetupUmts)
            {
                IConfSetupUmts umtsSetup = setup as IConfSetupUmts;

                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeUmts].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + umtsSetup.StartMode.ToString());
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeSpec].Value = umtsSetup.MeasurementRange + " "
                                    + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitUmts].Value = umtsSetup.Unit;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexFrequencyUmts].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(umtsSetup.FrequencyCent, freqUnit);
            }//if(setup is IConfSetupUmts)
            else if (setup is IConfSetupLevel)
            {

                IConfSetupLevel levelSetup = setup as IConfSetupLevel;

                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeLevel].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + levelSetup.StartMode.ToString());
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeLevel].Value = levelSetup.MeasurementRange + " "
                                        + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitLevel].Value = levelSetup.Unit;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexFrequencyLevel].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(levelSetup.FrequencyCent, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRbwLevel].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(levelSetup.Rbw, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwOnLevel].Value = ShowResultTypeSwitcheOn(levelSetup.VbwOn);
                if (levelSetup.VbwOn == false)
                {
                    removableRows.Add(tableGrid.dataGridView1.Rows[RowIndexVbwValSpec]);
                    remainingRows--;
                }
                else
                {
                    tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwValLevel].Value =
                                    ShownEntryHelper.Instance.ShownFreqValueWithUnit(levelSetup.Vbw, freqUnit);
                }
            }//if(setup is IConfSetupLevel)
            else if (setup is IConfSetupScope)
            {
                IConfSetupScope scopeSetup = setup as IConfSetupScope;

                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeScope].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + scopeSetup.StartMode.ToString());
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeScope].Value = scopeSetup.MeasurementRange + " "
                                        + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitScope].Value = scopeSetup.Unit;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexFrequencyScope].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(scopeSetup.FrequencyCent, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRbwScope].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(scopeSetup.Rbw, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwOnScope].Value = ShowResultTypeSwitcheOn(scopeSetup.VbwOn);
                if (scopeSetup.VbwOn == false)
                {
                    removableRows.Add(tableGrid.dataGridView1.Rows[RowIndexVbwValSpec]);
                    remainingRows--;
                }
                else
                {
                    tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwValScope].Value =
                                    ShownEntryHelper.Instance.ShownFreqValueWithUnit(scopeSetup.Vbw, freqUnit);
                }
            }//if (setup is IConfSetupScope)
            else if (setup is IConfSetupIQAnalyzer)
            {
                IConfSetupIQAnalyzer iqAnalyzerSetup = setup as IConfSetupIQAnalyzer;

                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeIQAnalyzer].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + iqAnalyzerSetup.StartMode.ToString());
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeIQAnalyzer].Value = iqAnalyzerSetup.MeasurementRange + " "
                                        + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitIQAnalyzer].Value = iqAnalyzerSetup.Unit;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitMagnitudeIQAnalyzer].Value = iqAnalyzerSetup.UnitMagnitude;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexFrequencyIQAnalyzer].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(iqAnalyzerSetup.FrequencyCent, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRbwIQAnalyzer].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(iqAnalyzerSetup.Rbw, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwOnIQAnalyzer].Value = ShowResultTypeSwitcheOn(iqAnalyzerSetup.VbwOn);
                if (iqAnalyzerSetup.VbwOn == false)
                {
                    removableRows.Add(tableGrid.dataGridView1.Rows[RowIndexVbwValIQAnalyzer]);
                    remainingRows--;
                }
                else
                {
                    tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwValIQAnalyzer].Value =
                                    ShownEntryHelper.Instance.ShownFreqValueWithUnit(iqAnalyzerSetup.Vbw, freqUnit);
                }
            }//if(setup is IConfSetupIQAnalyzer)
            else if (setup is IConfSetupDirectional)
            {
                IConfSetupDirectional directionalSetup = setup as IConfSetupDirectional;

                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeDirectional].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + directionalSetup.StartMode.ToString());
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeDirectional].Value = directionalSetup.MeasurementRange + " "
                                        + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitDirectional].Value = directionalSetup.Unit;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexFrequencyDirectional].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(directionalSetup.FrequencyCenter, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRbwDirectional].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(directionalSetup.Rbw, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwOnDirectional].Value = ShowResultTypeSwitcheOn(directionalSetup.VbwOn);
                if (directionalSetup.VbwOn == false)
                {
                    removableRows.Add(tableGrid.dataGridView1.Rows[6]);
                    remainingRows--;
                }
                else
                {
                    tableGrid.dataGridView1[ColumnIndexValue, RowIndexVbwValDirectional].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(directionalSetup.Vbw, freqUnit);
                }
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexViewDirectional].Value = directionalSetup.ViewMode;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexLocalizationModeDirectional].Value = directionalSetup.LocalizationMode;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexHorizontScanModeDirectional].Value = directionalSetup.ScanMode;
                // The custom format keeps up to two decimals and a literal metre suffix. For
                // example, 3.5 gives "3.5 m" and 4 gives "4 m".
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRoomWidthDirectional].Value = directionalSetup.SketchWidth.ToString("0.## m");
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRoomLengthDirectional].Value = directionalSetup.SketchLength.ToString("0.## m");
                // The format gives one decimal and a degree suffix. For example, 12 gives "12.0
                // °".
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexRoomAzimuthDirectional].Value = directionalSetup.SketchAzimuth.ToString("0.0 °");

            }//if (setup is IConfSetupDirectional)
            else if (setup is IConfSetupLte)
            {
                IConfSetupLte lteSetup = setup as IConfSetupLte;

                tableGrid.dataGridView1[ColumnIndexValue, RowIndexStartingModeLte].Value = LanguagePicker.Instance.GetValueForID("ID_SetupStartingMode." + lteSetup.StartMode.ToString());
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexMeasurementRangeLte].Value = lteSetup.MeasurementRange + " "
                                    + SrmUnitConverter.FormatSrmUnit(SRMUnit.dBm);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexUnitLte].Value = lteSetup.Unit;
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexFrequencyLte].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(lteSetup.FrequencyCent, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexCbwLte].Value = ShownEntryHelper.Instance.ShownFreqValueWithUnit(lteSetup.Cbw, freqUnit);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexCellSyncLte].Value = ShowResultTypeSwitcheOn(lteSetup.CellSynchronization);
                tableGrid.dataGridView1[ColumnIndexValue, RowIndexCplLte].Value = lteSetup.CyclicPrefixLength;

            }//if (setup is IConfSetupLte)


            #region Dynamic Rows

            // Applies to every kind that has an item block. An empty or null name shows the "---"
            // placeholder.
            int itemRowOffset = GetItemOffset(setup);
            if(itemRowOffset >= 0)
            {
                tableGrid.dataGridView1[ColumnIndexValue, 0 + itemRowOffset].Value = string.IsNullOrEmpty(setup.AntennaName) ? GetEmptyItemString() : setup.AntennaName;
                tableGrid.dataGridView1[ColumnIndexValue, 1 + itemRowOffset].Value = string.IsNullOrEmpty(setup.CableName) ? GetEmptyItemString() : setup.CableName;
                tableGrid.dataGridView1[ColumnIndexValue, 2 + itemRowOffset].Value = string.IsNullOrEmpty(setup.ServiceTableName) ? GetEmptyItemString() : setup.ServiceTableName;
                tableGrid.dataGridView1[ColumnIndexValue, 3 + itemRowOffset].Value = string.IsNullOrEmpty(setup.StandardName) ? GetEmptyItemString() : setup.StandardName;
            }
            int typeRowOffset = GetResultTypeOffset(setup);
            if(typeRowOffset >= 0)
            {
                // If the setup does not implement IConfSetupResultType, the method returns here.
                // This happens before the collected rows are removed and before the minimum size
                // is set.
                IConfSetupResultType resultSetup = setup as IConfSetupResultType;
                if(resultSetup == null)
                    return;
                tableGrid.dataGridView1[ColumnIndexValue, 0 + typeRowOffset].Value = ShowResultTypeSwitcheOn(resultSetup.TraceAct);
                tableGrid.dataGridView1[ColumnIndexValue, 1 + typeRowOffset].Value = ShowResultTypeSwitcheOn(resultSetup.TraceMax);
                // Spectrum's block starts at 15, so rows 17 and 19 are collected. Safety's block
                // starts at 13, so rows 15 and 17 are collected.
                if(setup is IConfSetupSpectrum || setup is IConfSetupSafety)
                {
                    removableRows.Add(tableGrid.dataGridView1.Rows[typeRowOffset + 2]);
                    remainingRows--;

                    removableRows.Add(tableGrid.dataGridView1.Rows[typeRowOffset + 4]);
                    remainingRows--;
                }
                else
                {
                    tableGrid.dataGridView1[ColumnIndexValue, 2 + typeRowOffset].Value = ShowResultTypeSwitcheOn(resultSetup.TraceMaxAvg);
                    tableGrid.dataGridView1[ColumnIndexValue, 4 + typeRowOffset].Value = ShowResultTypeSwitcheOn(resultSetup.TraceMinAvg);
                }
                tableGrid.dataGridView1[ColumnIndexValue, 3 + typeRowOffset].Value = ShowResultTypeSwitcheOn(resultSetup.TraceAvg);
                tableGrid.dataGridView1[ColumnIndexValue, 5 + typeRowOffset].Value = ShowResultTypeSwitcheOn(resultSetup.TraceMin);
                tableGrid.dataGridView1[ColumnIndexValue, 6 + typeRowOffset].Value = ShowResultTypeSwitcheOn(resultSetup.TraceStd);
                if (setup is IConfSetupSpectrum)
                {
                    // Only spectrum has the reference trace row, at offset 7 (row 22).
                    tableGrid.dataGridView1[ColumnIndexValue, 7 + typeRowOffset].Value = ShowResultTypeSwitcheOn(((IConfSetupSpectrum)setup).TraceRef);
                }
            }
            #endregion

            // Removing by row object after every write means an earlier removal cannot shift the
            // target of a later one.
            if (removableRows.Count != 0)
            {
                foreach (DataGridViewRow item in removableRows)
                {
                    tableGrid.dataGridView1.Rows.Remove(item);
                }
            }
            // The minimum size comes from remainingRows, not from the grid's current row count.
            Size setSize = tableGrid.GetNeededSize(remainingRows);
            tableGrid.MinimumSize = setSize;
            
        }

        private string GetEmptyItemString()
        {
            // Placeholder shown in an item cell when no name is assigned.
            return "---";
        }

        private string ShowViewType(ViewTypes viewType)
        {
            // Only table and bar graph have texts. Any other view type yields an empty string.
            if (viewType == ViewTypes.Table)
            {
                return LanguagePicker.Instance.GetValueForID("ID_ViewTypeTable");
            }
            if (viewType == ViewTypes.BarGraph)
            {
                return LanguagePicker.Instance.GetValueForID("ID_ViewTypeBargraph");
            }
            return string.Empty;
        }

        private string ShowResultTypeSwitcheOn(bool isSwitchedOn)
        {
            // Maps a flag to the localized on or off text. It is used for every boolean row, not
            // only for traces.
            if (isSwitchedOn == true)
                return LanguagePicker.Instance.GetValueForID("ID_TraceIsOn");
            return LanguagePicker.Instance.GetValueForID("ID_TraceIsOff");
        }

        /// <summary>
        /// Kinds without an entry here (directional, LTE and IQ analyzer) keep
        /// MaxRowCountTableGrid. Rows are removed from the end one at a time. For example, UMTS
        /// goes from 23 to 16 by removing indices 22 down to 16. The returned count is the starting
        /// value that FillTableData reduces further.
        /// </summary>
        private int ShowOnlyNeededRows(ISetup setup)
        {
            int remainingRows = MaxRowCountTableGrid;
            if (setup is IConfSetupSpectrum)
            {
                remainingRows = RowCountSpectrum;
            }
            else if (setup is IConfSetupSafety)
            {
                remainingRows = RowCountSafety;
            }
            else if (setup is IConfSetupUmts)
            {
                remainingRows = RowCountUmts;
            }
            else if (setup is IConfSetupLevel)
            {
                remainingRows = RowCountLevel;
            }
            else if (setup is IConfSetupScope)
            {
                remainingRows = RowCountScope;
            }

            if (remainingRows < tableGrid.dataGridView1.Rows.Count)
            {
                for (int min = tableGrid.dataGridView1.Rows.Count; min > remainingRows; min--)
                {
                    tableGrid.dataGridView1.Rows.RemoveAt(min - 1);
                }
            }
            return remainingRows;

        }
        private void FillHeaderData(ISetup setup)
        {
            if (setup == null)
                return;

            // Any pending cell edit is discarded and closed before the value is written, so it
            // cannot overwrite the new long name.
            headerGrid.dataGridView1.CancelEdit();
            headerGrid.dataGridView1.EndEdit();
            // The setup must also implement IItemLongNameBase, otherwise the cast throws.
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexValue].Value = ((IItemLongNameBase)setup).LongName;

            Size newheaderSize = headerGrid.GetNeededSize();
            // The header is sized to its content after the new name is in place.
            headerGrid.MinimumSize = newheaderSize;
        }

        
        public void ShowItem(ISetup setup)
        {
            // The main panel is visible only for a non-null setup whose data is valid. The error
            // label shows in every other case.
            _mainLayoutPanel.Visible = setup != null && ((IItemLongNameBase)setup).IsDataValid;

            if (setup != null && ((IItemLongNameBase)setup).IsDataValid == true)
            {
                errorText.Visible = false;
            }
            else
            {
                // Making the label visible raises errorText_VisibleChanged, which disables the
                // category edit buttons.
                errorText.Visible = true;
            }

            if (setup != null && ((IItemLongNameBase)setup).IsDataValid == false)
            {
                // For a null setup the label keeps the no-item text from LocalizeErrorText. Only
                // invalid data replaces it with the configuration error text.
                errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");
            }

            _shownSetup = setup;
            // With no setup, the events are detached and nothing is filled. A setup with invalid
            // data is still filled behind the hidden panel.
            if (setup == null)
            {
                DeRegisterEvents();
                return;
            }
            FillData(setup);

        }

        #region IProvideCopyToClipboardData Members

        /// <summary>
        /// Gets the clipboard data.
        /// </summary>
        /// <returns></returns>
        public CopyToClipboardData GetClipboardData()
        {
            // The header table is added before the value table, so that is the order on the
            // clipboard.
            CopyToClipboardData data = new CopyToClipboardData();
            // The title of each grid becomes the name of its clipboard table.
            CopyToClipboardDataTable dt = CopyToClipboardTableCreator.CreateTable(this.headerGrid.Title, this.headerGrid.dataGridView1, false);
            data.Tables.Add(dt);

            dt = CopyToClipboardTableCreator.CreateTable(this.tableGrid.Title, this.tableGrid.dataGridView1, false);
            data.Tables.Add(dt);
            return data;
        }

        public void RegisterToolbarEvents()
        {

        }

        public void DeRegisterToolbarEvents()
        {

        }
        #endregion

        #region ISetupView Members
        /// <summary>
        /// Sets the storage information.
        /// </summary>
        /// <param name="storageName">Name of the storage.</param>
        public void SetStorageInformation(string storageName)
        {
            // Called by the presenter, and with an empty string by LocalizeStorageInformation when
            // there is no presenter.
            this._lblStorageName.Text = storageName;
        }
        #endregion

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base class raises VisibleChanged first. The category helper is updated only
            // while the presenter is active.
            base.OnVisibleChanged(e);
            if( _presenter.IsActive == false )
                return;
            CategoryHelper<Presenter<ISetupView>, ISetupView> categoryHelper = new CategoryHelper<Presenter<ISetupView>, ISetupView>(_presenter, this.headerGrid.dataGridView1, null, null);
            categoryHelper.VisibleChanged();
        }

        #region IScrollbarMinSizeInfo Members
        /// <summary>
        /// Get the minimum size
        /// </summary>
        /// <returns></returns>
        public Size GetMinScrollSize()
        {
            // Combines the needed size of the header, the width of the value grid with a fixed
            // height of 100, and the height of the storage label. So the scroll minimum does not
            // grow with the number of value rows.
            return TableGridMinimumSizeHelper.GetMinimumViewSize(this.headerGrid.GetNeededSize(), new Size(this.tableGrid.GetNeededSize().Width, 100), _lblStorageName.Height);
        }
        #endregion

        public bool IsClipboardDataAvailable
        {
            get
            {
                // InitHeader gives the header grid one row and this class never removes it, so the
                // result is true once the view is constructed.
                return this.tableGrid.dataGridView1.Rows.Count > 0 || this.headerGrid.dataGridView1.Rows.Count > 0;
            }
        }
        #region Presenter

        /// <summary>
        /// ObjectBuilder creates a new presenter for this view and passes it here. The setter then
        /// links the presenter back to the view.
        /// </summary>
        [CreateNew]
        public SetupViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                // The back-reference lets the presenter call ShowItem and SetStorageInformation on
                // this view.
                _presenter.View = this;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view is removed from the presenter's WorkItem before the presenter is
                // disposed, because the WorkItem is reached through the presenter.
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.errorText = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lblStorageName = new DevComponents.DotNetBar.LabelX();
            this.headerGrid = new ItemHeaderGridView();
            this.tableGrid = new ItemHeaderGridView();
            this._mainLayoutPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            this._mainLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorText
            // 
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(237, 193);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(35, 13);
            this.errorText.TabIndex = 0;
            this.errorText.Text = "label1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this._lblStorageName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.headerGrid, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableGrid, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(296, 120);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // _lblStorageName
            // 
            this._lblStorageName.BackColor = System.Drawing.Color.Transparent;
            this._lblStorageName.BackgroundStyle.Class = "";
            this._lblStorageName.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblStorageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this._lblStorageName.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblStorageName.Location = new System.Drawing.Point(23, 48);
            this._lblStorageName.Name = "_lblStorageName";
            this._lblStorageName.Size = new System.Drawing.Size(250, 24);
            this._lblStorageName.TabIndex = 7;
            this._lblStorageName.Text = "Stored in Library or Configuration";
            this._lblStorageName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // headerGrid
            // 
            this.headerGrid.AutoSize = true;
            this.headerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGrid.Location = new System.Drawing.Point(23, 23);
            this.headerGrid.Name = "headerGrid";
            this.headerGrid.Size = new System.Drawing.Size(250, 19);
            this.headerGrid.TabIndex = 0;
            this.headerGrid.Title = "title";
            // 
            // tableGrid
            // 
            this.tableGrid.AutoSize = true;
            this.tableGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGrid.Location = new System.Drawing.Point(23, 78);
            this.tableGrid.Name = "tableGrid";
            this.tableGrid.Size = new System.Drawing.Size(250, 19);
            this.tableGrid.TabIndex = 2;
            this.tableGrid.Title = "title";
            // 
            // _mainLayoutPanel
            // 
            this._mainLayoutPanel.AutoScroll = true;
            this._mainLayoutPanel.AutoSize = true;
            this._mainLayoutPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainLayoutPanel.Style.BackColor1.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BackColor2.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BorderColor.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainLayoutPanel.Style.GradientAngle = 90;
            this._mainLayoutPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainLayoutPanel.Controls.Add(this.tableLayoutPanel1);
            this._mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainLayoutPanel.Name = "_mainLayoutPanel";
            this._mainLayoutPanel.CanvasColor = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Size = new System.Drawing.Size(296, 135);
            this._mainLayoutPanel.TabIndex = 6;
            // 
            // SetupView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this._mainLayoutPanel);
            this.Controls.Add(this.errorText);
            this.Name = "SetupView";
            this.Size = new System.Drawing.Size(296, 135);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._mainLayoutPanel.ResumeLayout(false);
            this._mainLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The setup last passed to ShowItem or FillData, or null when nothing is shown.
        /// LocalizeTable and LocalizeView read it.
        /// </summary>
        private ISetup _shownSetup;

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

            // The key is read as its character code. Ctrl+C arrives as control character 3, and
            // every other key is ignored.
            int key = (int)e.KeyChar;

            switch (key)
            {
                case 3://Strg+c
                    // Passes this view as the clipboard data provider. Its GetClipboardData
                    // returns the header grid and the value grid.
                    CopyToClipboardManager.CopyDataToClipboard(this);
                    break;
                default:
                    break;
            }

        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Shown instead of the main panel when no valid item is displayed. Its becoming visible
        /// disables the category edit buttons.
        /// </summary>
        private Label errorText;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Holds the single long-name row.
        /// </summary>
        private ItemHeaderGridView headerGrid;
        /// <summary>
        /// The value grid, whose rows are rebuilt on every fill.
        /// </summary>
        private ItemHeaderGridView tableGrid;
        /// <summary>
        /// Shows the text set through SetStorageInformation.
        /// </summary>
        private DevComponents.DotNetBar.LabelX _lblStorageName;
        /// <summary>
        /// Visible only while a valid setup is shown.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx _mainLayoutPanel;



        #endregion
    }
}
