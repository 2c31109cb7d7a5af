/*
 * Shows the view settings of one cable in four stacked option panels inside a scrollable panel,
 * and passes the user's edits to the presenter. The presenter is injected through the property
 * setter, and OnLoad then calls its OnViewReady. ShowItem checks the cable, keeps the cable and
 * its settings, and fills the panels from that settings object. Each edit handler first calls a
 * presenter method and then refills the affected panel from the same `_settings` reference, so the
 * panel shows what the presenter changed. Whenever a panel reports a size change, the scroll
 * minimum size is computed again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels;
using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;

using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Jalvanor.SRM3006.Configuration {
    [SmartPart]
    public partial class CableDataViewOptionsView : UserControl, ICableDataViewOptionsView {
        #region view model data
        /// <summary>
        /// Set only by ShowItem when a valid item arrives, and passed by reference to every
        /// FillDatas call and to the zoom point dialogs; until then the handlers pass null.
        /// </summary>
        ViewOptionsSettings _settings;
        ICable _shownItem;
        DefaultOption _defaultOption;
        GraphicalZoomOption _graphicalZoomOption;
        StyleOption _styleOption;
        UnitOption _unitOption;
        /// <summary>
        /// Holds the largest GetControlMinWidth among the four panels, raised step by step in the
        /// Init*Option methods.
        /// </summary>
        int _autoScrollMinWidth;
        #endregion

        CableDataViewOptionsViewPresenter _presenter;
        /// <summary>
        /// ObjectBuilder creates the presenter and calls this setter. The setter links the
        /// presenter back to this view, and it must run before OnLoad, which calls `_presenter`.
        /// </summary>
        [CreateNew]
        public CableDataViewOptionsViewPresenter Presenter {
            set {
                _presenter = value;
                _presenter.View = this;
            }
        }

        /// <summary>
        /// InitializeComponent creates `_mainPanelEx` and `_errorText`, which InitView uses.
        /// RegisterEvents subscribes to members of the panels that InitView creates, so the three
        /// calls must stay in this order.
        /// </summary>
        public CableDataViewOptionsView() {
            InitializeComponent();
            InitView();
            RegisterEvents();
        }

        /// <summary>
        /// The four panels must exist before InitMainPanel, because SetMinimumSize reads their
        /// minimum sizes, and before SetVisibleOptions, which changes their rows.
        /// </summary>
        private void InitView() {
            BackColor = Globals.ControlBackgroundColor;
            InitStyleOption();
            InitUnitOption();
            InitGraphicalZoomOption();
            InitDefaultOption();
            InitMainPanel();
            InitErrorText();
            SetVisibleOptions();
        }

        /// <summary>
        /// Called after the Init*Option methods; if it ran earlier, GetMinimumSize would read panel
        /// fields that are still null.
        /// </summary>
        private void InitMainPanel() {
            _mainPanelEx.Style.BorderColor.Color = Globals.ControlBackgroundColor;
            SetMinimumSize();
        }

        /// <summary>
        /// Each Init*Option method creates its panel, docks it at the top of `_mainPanelEx`, and
        /// raises the width maximum. For example, if the current maximum is 250 and this panel
        /// needs 300, the maximum becomes 300.
        /// </summary>
        private void InitStyleOption() {
            _styleOption = new StyleOption();
            _mainPanelEx.Controls.Add(_styleOption);
            _styleOption.Dock = DockStyle.Top;
            if (_autoScrollMinWidth < _styleOption.GetControlMinWidth) {
                _autoScrollMinWidth = _styleOption.GetControlMinWidth;
            }
        }

        private void InitUnitOption() {
            _unitOption = new UnitOption();
            _mainPanelEx.Controls.Add(_unitOption);
            _unitOption.Dock = DockStyle.Top;
            if (_autoScrollMinWidth < _unitOption.GetControlMinWidth) {
                _autoScrollMinWidth = _unitOption.GetControlMinWidth;
            }
        }

        private void InitGraphicalZoomOption() {
            _graphicalZoomOption = new GraphicalZoomOption();
            _mainPanelEx.Controls.Add(_graphicalZoomOption);
            _graphicalZoomOption.Dock = DockStyle.Top;
            if (_autoScrollMinWidth < _graphicalZoomOption.GetControlMinWidth) {
                _autoScrollMinWidth = _graphicalZoomOption.GetControlMinWidth;
            }
        }

        private void InitDefaultOption() {
            _defaultOption = new DefaultOption();
            _mainPanelEx.Controls.Add(_defaultOption);
            _defaultOption.Dock = DockStyle.Top;
            if (_autoScrollMinWidth < _defaultOption.GetControlMinWidth) {
                _autoScrollMinWidth = _defaultOption.GetControlMinWidth;
            }
        }

        /// <summary>
        /// Both the label and `_mainPanelEx` fill the control; CheckForSingleItem shows only one of
        /// them at a time. AutoSize is turned off so the label can fill the area and center its
        /// text.
        /// </summary>
        private void InitErrorText() {
            _errorText.BackColor = Globals.ControlBackgroundColor;
            _errorText.AutoSize = false;
            _errorText.Dock = DockStyle.Fill;
            _errorText.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Sets only the text shown when no item is given. CheckForSingleItem may replace it with
        /// the configuration error text, which then stays until this method runs again.
        /// </summary>
        public void LocalizeView() {
            LocalizeErrorText();
        }

        private void LocalizeErrorText() {
            _errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        /// <summary>
        /// The presenter gets ready before base.OnLoad raises the Load event, so Load subscribers
        /// run after that setup.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        /// <summary>
        /// For a null or invalid item the method returns early and keeps the previous `_shownItem`
        /// and `_settings`. Rows are hidden before the panels are filled, and the size is computed
        /// last, after filling may have changed the panels' heights. The default panel is not
        /// filled.
        /// </summary>
        public void ShowItem(ICable actualItem, ViewOptionsSettings settings) {
            if (!CheckForSingleItem(actualItem)) {
                return;
            }

            _shownItem = actualItem;
            _settings = settings;

            SetVisibleOptions();
            _styleOption.FillDatas(_settings);
            _unitOption.FillDatas(_settings);
            _graphicalZoomOption.FillDatas(_settings);
            SetMinimumSize();
        }

        /// <summary>
        /// A valid item shows the panel, hides the label and returns true. A null item shows the
        /// label with its current text and returns false. A non-null but invalid item shows the
        /// label with the configuration error text and returns false.
        /// </summary>
        private bool CheckForSingleItem(ICable actualItem) {
            _mainPanelEx.Visible = (actualItem != null && actualItem.IsDataValid) ? true : false;
            if (actualItem != null && actualItem.IsDataValid) {
                _errorText.Visible = false;
            }
            else {
                _errorText.Visible = true;
            }
            if (actualItem != null && !actualItem.IsDataValid) {
                _errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");
            }
            if (actualItem == null || !actualItem.IsDataValid) {
                return false;
            }
            return true;
        }

        // Anzeige der einstellbaren Merkmale
        private void SetVisibleOptions() {
            // Only the first line color and the first line width rows stay visible. The second
            // color picker is removed from its panel instead of being hidden; removing it again on
            // later calls has no effect.
            _graphicalZoomOption.Visible = true;

            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor1].Visible = true;
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor2].Visible = false;
            _styleOption.colorPickerButton1.Visible = true;
            _styleOption.expandablePanel1.Controls.Remove(_styleOption.colorPickerButton2);
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Visible = true;
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth2].Visible = false;
            _styleOption.Visible = true;

            _unitOption.Visible = true;
        }

        private void RegisterEvents() {
            RegisterResetSettingsEvent();
            RegisterUnitOptionEvents();
            RegisterStyleOptionEvents();
            RegisterGraphicalZoomEvent();
        }

        /// <summary>
        /// The unit grid's edit combo raises the unit change. The size event from each panel goes
        /// to the same minimumSizeChanged handler.
        /// </summary>
        private void RegisterUnitOptionEvents() {
            _unitOption.dataGridViewX1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(unitOptionDataGridViewX1_EditingControlShowing);
            _unitOption.dataGridViewX1.DataError += new DataGridViewDataErrorEventHandler(unitOptionDataGridViewX1_DataError);
            _unitOption.UnitOptionSizeChanged += new EventHandler(minimumSizeChanged);
        }

        private void RegisterStyleOptionEvents() {
            _styleOption.colorPickerButton1.SelectedColorChanged += new EventHandler(colorPickerButton1_SelectedColorChanged);
            _styleOption.dataGridViewX1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(styleOptionDataGridViewX1_EditingControlShowing);
            _styleOption.StyleOptionSizeChanged += new EventHandler(minimumSizeChanged);
        }

        private void RegisterResetSettingsEvent() {
            _defaultOption.resetSettingsButton.Click += new EventHandler(resetSettingsButton_Click);
            _defaultOption.DefaultOptionSizeChanged += new EventHandler(minimumSizeChanged);
        }

        private void RegisterGraphicalZoomEvent() {
            _graphicalZoomOption.dataGridViewX1.CellContentClick += new DataGridViewCellEventHandler(dataGridViewX1_CellContentClick);
            _graphicalZoomOption.GraphicalZoomOptionSizeChanged += new EventHandler(minimumSizeChanged);
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog.
        /// </summary>
        private void unitOptionDataGridViewX1_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            e.Cancel = false;
        }

        /// <summary>
        /// The grid reuses its editing control, so the handler is removed before it is added; this
        /// keeps one subscription per combo box.
        /// </summary>
        private void unitOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            if (e.Control == null)
                return;
            ComboBox c = e.Control as ComboBox;
            if (c != null) {
                c.SelectedIndexChanged -= new System.EventHandler(editingUnitComboBox_SelectedIndexChanged);
                c.SelectedIndexChanged += new System.EventHandler(editingUnitComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// The presenter first stores the unit and then computes the zoom values for the shown
        /// cable. Only after both calls is the zoom panel refilled, so it shows the values in the
        /// new unit.
        /// </summary>
        private void editingUnitComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (sender == null) return;
            ComboBox c = (ComboBox)sender;
            _presenter.SetSelectedUnit(c.Text);

            _presenter.GraphicalZoomUnitChanged(_shownItem);
            _graphicalZoomOption.FillDatas(_settings);
        }

        /// <summary>
        /// The color is passed as an ARGB int, and only the first color row is refilled.
        /// </summary>
        private void colorPickerButton1_SelectedColorChanged(object sender, EventArgs e) {
            _presenter.SetLineColor1(_styleOption.colorPickerButton1.SelectedColor.ToArgb());
            _styleOption.FillColorRow1(_settings);
        }

        private void styleOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            ComboBox c = e.Control as ComboBox;
            if (c != null) {
                c.SelectedIndexChanged -= new System.EventHandler(editingLineComboBox_SelectedIndexChanged);
                c.SelectedIndexChanged += new System.EventHandler(editingLineComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Acts only while the first line width row is selected. The combo text is converted to a
        /// byte, for example "3" becomes 3. Text that is not a number throws FormatException, and a
        /// value above 255 throws OverflowException.
        /// </summary>
        private void editingLineComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBox c = (ComboBox)sender;
            if (_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Selected) {
                _presenter.SetLineWidth1(Convert.ToByte(c.Text));
            }
        }

        /// <summary>
        /// Clicks outside the button column are ignored. The two vertical rows open the label
        /// dialog, the two frequency rows open the point dialog, and other rows do nothing.
        /// </summary>
        private void dataGridViewX1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex != _graphicalZoomOption.GetColumnIndexButton) { return; }
            if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMin) {
                ShowPointLabelView(GraphicalZoomRowIndex.VerticalMin);
            } else if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMax) {
                ShowPointLabelView(GraphicalZoomRowIndex.VerticalMax);
            } else if (e.RowIndex == _graphicalZoomOption.GetRowIndexFMin) {
                ShowPointView(GraphicalZoomRowIndex.FrequencyMin);
            } else if (e.RowIndex == _graphicalZoomOption.GetRowIndexFMax) {
                ShowPointView(GraphicalZoomRowIndex.FrequencyMax);
            }
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. The presenter is then told and the panel
        /// refilled, whatever the dialog result was, because the result is not checked.
        /// </summary>
        private void ShowPointView(GraphicalZoomRowIndex rowIndex) {
            GraphicalZoomPointView pointViewNew = new GraphicalZoomPointView(rowIndex, _settings);
            pointViewNew.ShowDialog();
            _presenter.SetChangedZoomPointValue();
            _graphicalZoomOption.FillDatas(_settings);
        }

        private void ShowPointLabelView(GraphicalZoomRowIndex rowIndex) {
            GraphicalZoomPointLabelView pointViewNew = new GraphicalZoomPointLabelView(rowIndex, _settings);
            pointViewNew.ShowDialog();
            _presenter.SetChangedZoomPointValue();
            _graphicalZoomOption.FillDatas(_settings);
        }

        /// <summary>
        /// After the presenter resets the settings, three panels are refilled from `_settings`; the
        /// default panel itself is not refilled.
        /// </summary>
        private void resetSettingsButton_Click(object sender, EventArgs e) {
            _presenter.SetDefaultSettings();
            _styleOption.FillDatas(_settings);
            _unitOption.FillDatas(_settings);
            _graphicalZoomOption.FillDatas(_settings);
        }

        private void minimumSizeChanged(object sender, EventArgs e) {
            SetMinimumSize();
        }

        /// <summary>
        /// Height is the sum of the panels' heights because they stack; width is the widest panel.
        /// For example, heights 100, 150, 200 and 40 give 490, and widths 300, 320, 280 and 120
        /// give 320.
        /// </summary>
        private Size GetMinimumSize() {
            int minHeight;
            int minWidth;
            Size unitOptionSize = _unitOption.GetControlMinSize;
            Size styleOptionSize = _styleOption.GetControlMinSize;
            Size graphicalZoomOptionSize = _graphicalZoomOption.GetControlMinSize;
            Size resetOptionSize = _defaultOption.GetControlMinSize;
            minHeight = unitOptionSize.Height +
                styleOptionSize.Height +
                graphicalZoomOptionSize.Height +
                resetOptionSize.Height;
            minWidth = 0;
            if (unitOptionSize.Width > minWidth) {
                minWidth = unitOptionSize.Width;
            }
            if (styleOptionSize.Width > minWidth) {
                minWidth = styleOptionSize.Width;
            }
            if (graphicalZoomOptionSize.Width > minWidth) {
                minWidth = graphicalZoomOptionSize.Width;
            }
            if (resetOptionSize.Width > minWidth) {
                minWidth = resetOptionSize.Width;
            }
            return new Size(minWidth, minHeight);
        }

        /// <summary>
        /// The outer control's scrolling is turned off and its minimum size set to zero, so only
        /// `_mainPanelEx` scrolls, using the computed minimum size.
        /// </summary>
        private void SetMinimumSize() {
            AutoScrollMinSize = new Size(0, 0);
            _mainPanelEx.AutoScrollMinSize = GetMinimumSize();
            _mainPanelEx.AutoScroll = true;
            AutoScroll = false;
        }

        /// <summary>
        /// Turns off scrolling on both levels. It lasts until the next ShowItem or panel size event
        /// calls SetMinimumSize.
        /// </summary>
        public void DisableMinimumSize() {
            AutoScrollMinSize = new Size(0, 0);
            _mainPanelEx.AutoScrollMinSize = new Size(0, 0);
            _mainPanelEx.AutoScroll = false;
            AutoScroll = false;
        }

        internal void EnableCopyToClipboardButton(bool p) {
            _presenter.EnableCopyToClipboardButton(p);
        }

        public void ActivateMe() {
            this.BringToFront();
        }

        /// <summary>
        /// The null checks cover a presenter that was never injected. The view is removed from the
        /// WorkItem's items before the presenter is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (_presenter != null && _presenter.WorkItem != null)
                    _presenter.WorkItem.Items.Remove(this);
                if (_presenter != null)
                    _presenter.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
