/*
 * Shows the view options for one standard item: style, unit, graphical zoom and reset panels
 * stacked in a scrolling panel, or an error label when no item is given. The constructor builds
 * the panels and then hooks their events. The injected presenter is told the view is ready on
 * load. ShowItem keeps the item and its settings object, and each panel fills itself from that
 * object. Every later edit is passed to a presenter method, after which the affected panels refill
 * from the same stored settings. Each panel's size-changed event recomputes the scroll area.
 */
namespace Jalvanor.SRM3006.Configuration
{
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
    using System.Configuration;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using System.Windows.Forms;
    using Microsoft.Practices.ObjectBuilder;
    using System;
    using System.Drawing;
    using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
    using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels;
    using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView;
    using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews;

    [SmartPart]
    public partial class StandardDataViewOptionsView : UserControl, IStandardDataViewOptionsView
    {
        /// <summary>
        /// Settings object last accepted by ShowItem; every panel refill reads it, so it stays null
        /// until ShowItem has been called with a non-null item.
        /// </summary>
        private ViewOptionsSettings _settings;
        /// <summary>
        /// Item last accepted by ShowItem; it is passed to the presenter when the unit changes.
        /// </summary>
        private IStandard _shownItem;
        private DefaultOption _defaultOption;
        private GraphicalZoomOption _graphicalZoomOption;
        private StyleOption _styleOption;
        private UnitOption _unitOption;
        private StandardDataViewOptionsViewPresenter _presenter;

        #region Construction
        public StandardDataViewOptionsView()
        {
            // InitializeComponent must run first because it creates _mainPanelEx and _errorText,
            // which InitView uses. InitView must run before RegisterEvents, whose handlers attach
            // to the option panels InitView creates.
            InitializeComponent();
            InitView();
            RegisterEvents();
        }
        #endregion

        #region IStandardDataViewOptionsView Member

        public void LocalizeView()
        {
            LocalizeErrorText();

            // The row indices come from the style panel itself, and column 0 holds each row's
            // caption, so only the captions are localized here.
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor1].Cells[0].Value       = LanguagePicker.Instance.GetValueForID("ID_StyleLineColorEField");
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor2].Cells[0].Value       = LanguagePicker.Instance.GetValueForID("ID_StyleLineColorHField");
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Cells[0].Value       = LanguagePicker.Instance.GetValueForID("ID_StyleLineWidthEField");
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth2].Cells[0].Value       = LanguagePicker.Instance.GetValueForID("ID_StyleLineWidthHField");
        }

        private void LocalizeErrorText()
        {
            _errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }
        protected override void OnLoad(EventArgs e)
        {
            // The presenter is called before base.OnLoad, so the Presenter setter must already
            // have run by the time the control loads.
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        public void ShowItem(IStandard actualItem, ViewOptionsSettings settings)
        {
            // A null item only swaps the visible panel for the error text; the previously stored
            // item and settings are kept.
            if (!CheckForSingleItem(actualItem))
            {
                return;
            }

            _shownItem = actualItem;
            _settings = settings;

            // Rows and panels are made visible before they are filled, and the minimum size is
            // computed last, from the filled panels.
            SetVisibleOptions();

            _styleOption.FillDatas(_settings);
            _unitOption.FillDatas(_settings);
            _graphicalZoomOption.FillDatas(_settings);

            SetMinimumSize();
        }

        private bool CheckForSingleItem(IStandard actualItem)
        {
            // Exactly one of the two controls is visible: the options panel for an item, the error
            // label for null.
            _mainPanelEx.Visible = (actualItem != null);
            _errorText.Visible = (actualItem == null);

            if (actualItem == null)
            {
                return false;
            }

            return true;
        }

        private void SetVisibleOptions()
        {
            // Standard setup
            _graphicalZoomOption.Visible = true;
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor1].Visible = true;
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor2].Visible = true;
            _styleOption.colorPickerButton1.Visible = true;
            _styleOption.colorPickerButton2.Visible = true;
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Visible = true;
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth2].Visible = true;
            _styleOption.Visible = true;
            _unitOption.Visible = true;
        }
        #endregion

        #region Set Settings
        private void RegisterEvents()
        {
            RegisterResetSettingsEvent();
            RegisterUnitOptionEvents();
            RegisterStyleOptionEvents();
            RegisterGraphicalZoomEvent();
        }

        private void RegisterUnitOptionEvents()
        {
            _unitOption.dataGridViewX1.EditingControlShowing += unitOptionDataGridViewX1_EditingControlShowing;
            _unitOption.dataGridViewX1.DataError             += unitOptionDataGridViewX1_DataError;
            _unitOption.UnitOptionSizeChanged                += minimumSizeChange;
        }

        private void RegisterStyleOptionEvents()
        {
            _styleOption.colorPickerButton1.SelectedColorChanged    += colorPickerButton1_SelectedColorChanged;
            _styleOption.colorPickerButton2.SelectedColorChanged    += colorPickerButton2_SelectedColorChanged;
            _styleOption.dataGridViewX1.EditingControlShowing       += styleOptionDataGridViewX1_EditingControlShowing;
            _styleOption.StyleOptionSizeChanged                     += minimumSizeChange;
        }

        private void RegisterResetSettingsEvent()
        {
            _defaultOption.resetSettingsButton.Click    += resetSettingsButton_Click;
            _defaultOption.DefaultOptionSizeChanged     += minimumSizeChange;
        }

        private void RegisterGraphicalZoomEvent()
        {
            _graphicalZoomOption.dataGridViewX1.CellContentClick    += dataGridViewX1_CellContentClick;
            _graphicalZoomOption.GraphicalZoomOptionSizeChanged     += minimumSizeChange;
        }

        void unitOptionDataGridViewX1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError at all keeps the grid from showing its default error dialog when
            // a cell value can't be shown or committed.
            e.Cancel = false;
        }

        void unitOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The null check covers the case where the grid supplies no editing control.
            ComboBox combo = (ComboBox)e.Control;
            if (combo != null)
            {

                // The grid reuses its editing control, so the handler is removed before it is added.
                combo.SelectedIndexChanged -= editingUnitComboBox_SelectedIndexChanged;
                combo.SelectedIndexChanged += editingUnitComboBox_SelectedIndexChanged;
            }
        }

        void editingUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ComboBox cb = (ComboBox)sender;
            // The presenter receives the shown item and the chosen unit text. Afterwards only the
            // zoom panel is refilled from _settings; the unit panel is not refilled.
            _presenter.GraphicalZoomUnitChanged(_shownItem, cb.Text);
            _graphicalZoomOption.FillDatas(_settings);
        }

        private void colorPickerButton1_SelectedColorChanged(object sender, System.EventArgs e)
        {
            // ToArgb packs the colour into one int; opaque red, for example, becomes 0xFFFF0000,
            // which is -65536.
            _presenter.SetLineColor1(_styleOption.colorPickerButton1.SelectedColor.ToArgb());
            _styleOption.FillColorRow1(_settings);
        }

        private void colorPickerButton2_SelectedColorChanged(object sender, System.EventArgs e)
        {
            _presenter.SetLineColor2(_styleOption.colorPickerButton2.SelectedColor.ToArgb());
            _styleOption.FillColorRow2(_settings);
        }

        private void styleOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox combo = (ComboBox)e.Control;
            if (combo != null)
            {

                // Removed before it is added for the same reason as in the unit grid: a reused
                // editing control would otherwise get the handler twice.
                combo.SelectedIndexChanged -= editingLineComboBox_SelectedIndexChanged;
                combo.SelectedIndexChanged += editingLineComboBox_SelectedIndexChanged;
            }
        }

        private void editingLineComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;

            // The width that is changed depends on which of the two width rows is selected; if
            // neither is, the selection is ignored. Text such as "3" becomes 3, while non-numeric
            // text throws FormatException and anything above 255 throws OverflowException.
            if (_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Selected)
            {
                _presenter.SetLineWidth1(Convert.ToByte(cb.Text));
            }
            else if (_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth2].Selected)
            {
                _presenter.SetLineWidth2(Convert.ToByte(cb.Text));
            }
        }

        private void dataGridViewX1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the button column open a dialog.
            if (e.ColumnIndex != _graphicalZoomOption.GetColumnIndexButton)
            {
                // Nothing has clicked here. 
                return;
            }

            // The two Y rows open the label dialog and the two F rows open the point dialog;
            // clicks on any other row do nothing.
            if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMin)
            {
                ShowPointLabelView(GraphicalZoomRowIndex.VerticalMin);
            }
            else if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMax)
            {
                ShowPointLabelView(GraphicalZoomRowIndex.VerticalMax);
            }
            else if (e.RowIndex == _graphicalZoomOption.GetRowIndexFMin)
            {
                ShowPointView(GraphicalZoomRowIndex.FrequencyMin);
            }
            else if (e.RowIndex == _graphicalZoomOption.GetRowIndexFMax)
            {
                ShowPointView(GraphicalZoomRowIndex.FrequencyMax);
            }
        }

        private void ShowPointView(GraphicalZoomRowIndex rowIndex)
        {
            var point = new GraphicalZoomPointView(rowIndex, _settings, new StandardGraphViewValueChecker());
            // The dialog is modal and reads _settings. Once it closes, the presenter is notified
            // and the panel refilled, whatever the dialog result was.
            point.ShowDialog();

            _presenter.SetChangedZoomPointValue();

            _graphicalZoomOption.FillDatas(_settings);
        }

        private void ShowPointLabelView(GraphicalZoomRowIndex rowIndex)
        {
            var point = new GraphicalZoomPointLabelView(rowIndex, _settings, new StandardGraphViewValueChecker());
            point.ShowDialog();

            _presenter.SetChangedZoomPointValue();

            _graphicalZoomOption.FillDatas(_settings);
        }

        private void resetSettingsButton_Click(object sender, EventArgs e)
        {
            // After the presenter resets, the three data panels refill from _settings; the reset
            // panel itself has nothing to refill.
            _presenter.SetDefaultSettings();
            
            _styleOption.FillDatas(_settings);
            _unitOption.FillDatas(_settings);
            _graphicalZoomOption.FillDatas(_settings);
        }

        void minimumSizeChange(object sender, EventArgs e)
        {
            SetMinimumSize();
        }

        private Size GetMinimumSize()
        {
            Size unitMinSize            = _unitOption.GetControlMinSize;
            Size styleMinSize           = _styleOption.GetControlMinSize;
            Size graphicalZoomMinSize   = _graphicalZoomOption.GetControlMinSize;
            Size defaultMinSize         = _defaultOption.GetControlMinSize;

            // The panels are docked to the top and stacked, so their heights add up while the
            // width is the widest one. For example, widths 300, 250, 400, 200 and heights 100, 80,
            // 120, 40 give Size(400, 340). Because width starts at 0, it never goes below zero.
            int height      = unitMinSize.Height + styleMinSize.Height + graphicalZoomMinSize.Height + defaultMinSize.Height;
            int width       = 0;

            if (unitMinSize.Width > width)
            {
                width = unitMinSize.Width;
            }
            if (styleMinSize.Width > width)
            {
                width = styleMinSize.Width;
            }
            if (graphicalZoomMinSize.Width > width)
            {
                width = graphicalZoomMinSize.Width;
            }
            if (defaultMinSize.Width > width)
            {
                width = defaultMinSize.Width;
            }

            return new Size(width,height);
        }

        private void SetMinimumSize()
        {
            // Scrolling moves from the control to the inner panel, so only one set of scrollbars
            // appears, sized to the stacked panels.
            this.AutoScrollMinSize = new Size(0,0);

            _mainPanelEx.AutoScrollMinSize = GetMinimumSize();

            _mainPanelEx.AutoScroll = true;
            this.AutoScroll = false;
        }

        public void DisableMinimumSize()
        {
            // Clears both scroll minimums and turns off scrolling on both the control and the
            // inner panel, so the content just clips at the control's size.
            this.AutoScrollMinSize = new Size(0, 0);

            _mainPanelEx.AutoScrollMinSize = new Size(0, 0);
            _mainPanelEx.AutoScroll = false;
            this.AutoScroll = false;
        }

        internal void EnableCopyToClipboardButton(bool p)
        {
            _presenter.EnableCopyToClipboardButton(p);
        }
        #endregion

        #region IView Member
        public void ActivateMe()
        {
            // Brings this control to the front of its parent's z-order.
            BringToFront();
        }

        #endregion

        #region local Member

        /// <summary>
        /// ObjectBuilder creates a new presenter and injects it here. The setter also gives the
        /// presenter its back-reference to this view, and there is no getter.
        /// </summary>
        [CreateNew]
        public StandardDataViewOptionsViewPresenter Presenter
        {
            set
            {
                this._presenter      = value;
                this._presenter.View = this;
            }
        }

        #endregion

        #region Style
        private void InitView()
        {
            // The panels are docked to the top in the order they are added. In WinForms the
            // control added last docks first, so from top to bottom they appear as reset, zoom,
            // unit, style.
            this.BackColor      = Globals.ControlBackgroundColor;
            
            InitStyleOption();
            InitUnitOption();
            InitGraphicalZoomOption();
            InitDefaultOption();

            // InitMainPanel calls SetMinimumSize, which reads all four panels, so it must follow
            // their creation.
            InitMainPanel();
            InitErrorText();
        }

        private void InitMainPanel()
        {
            this._mainPanelEx.Style.BorderColor.Color   = Globals.ControlBackgroundColor;

            SetMinimumSize();
        }

        private void InitStyleOption()
        {
            _styleOption                 = new Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.StyleOption();
            _mainPanelEx.Controls.Add(_styleOption);
            _styleOption.Dock            = DockStyle.Top;
        }

        private void InitUnitOption()
        {
            _unitOption                  = new Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.UnitOption();
            _mainPanelEx.Controls.Add(_unitOption);
            _unitOption.Dock             = DockStyle.Top;
        }

        private void InitGraphicalZoomOption()
        {
            _graphicalZoomOption         = new Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomOption();
            _mainPanelEx.Controls.Add(_graphicalZoomOption);
            _graphicalZoomOption.Dock    = DockStyle.Top;
        }

        private void InitDefaultOption()
        {
            _defaultOption               = new Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.DefaultOption();
            _mainPanelEx.Controls.Add(_defaultOption);
            _defaultOption.Dock          = DockStyle.Top;
        }

        private void InitErrorText()
        {
            // The label fills the whole control with centred text; CheckForSingleItem decides
            // whether it or the options panel is shown.
            _errorText.BackColor    = Globals.ControlBackgroundColor;
            _errorText.AutoSize     = false;
            _errorText.Dock         = DockStyle.Fill;
            _errorText.TextAlign    = ContentAlignment.MiddleCenter;
        }
        #endregion
    }
}
