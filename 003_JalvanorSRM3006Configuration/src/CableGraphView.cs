using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    #region CableGraphView

    /// <summary>
    /// Anzeiger (View) für die Graph-Anzeige der Dämpfungspunkte eines Kabels.
    /// </summary>
    [SmartPart]
    public partial class CableGraphView : UserControl, ICableGraphView, SRMInterchange.IProvideCopyToClipboardData
    {
        #region fields

        private CableGraphViewPresenter _presenter;

        private string _textXAxisFrequency;
        private string _textYAxisFactor;

        private ICombinedSIUnit _shownFrequencyUnit;
        private IUnitCableAttenuationFactor _shownFactorUnit;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gets or sets the presenter component.
        /// </summary>
        [CreateNew]
        public CableGraphViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Creates the view; the graph stays hidden until a cable is shown.
        /// </summary>
        public CableGraphView()
        {
            InitializeComponent();
            InitView();
        }

        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();

            RegisterEvents();
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null && _presenter.WorkItem != null)
                    _presenter.WorkItem.Items.Remove(this);

                if (_presenter != null)
                    _presenter.Dispose();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitView()
        {
            this.BackColor = Globals.ControlBackgroundColor;
            this.errorText.BackColor = Globals.ControlBackgroundColor;
            this.errorText.AutoSize = false;
            this.errorText.Dock = DockStyle.Fill;
            this.errorText.TextAlign = ContentAlignment.MiddleCenter;
            this._mainPanel.Visible = false;
        }

        #endregion

        #region Localisation

        /// <summary>
        /// Sets the axis titles and the error text in the selected language.
        /// </summary>
        public void LocalizeView()
        {
            _textXAxisFrequency = LanguagePicker.Instance.GetValueForID("ID_Frequency");
            if (_shownFrequencyUnit != null)
                _textXAxisFrequency = _textXAxisFrequency + " [" + _shownFrequencyUnit + "]";

            _textYAxisFactor = LanguagePicker.Instance.GetValueForID("ID_FactorAttenuation");
            if (_shownFactorUnit != null)
                _textYAxisFactor = _textYAxisFactor + " [" + _shownFactorUnit + "]";

            this.tChart1.Axes.Bottom.Title.Caption = _textXAxisFrequency;
            this.tChart1.Axes.Left.Title.Caption = _textYAxisFactor;

            this.errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        #endregion

        #region public methods

        /// <summary>
        /// Shows the attenuation curve of the cable with the default settings.
        /// </summary>
        public void ShowItem(ICable actualItem)
        {
            this.ShowItem(actualItem, null);
        }

        /// <summary>
        /// Shows the attenuation curve of the cable. Without settings the curve is drawn in red in
        /// MHz and dB, and the axes follow the data.
        /// </summary>
        public void ShowItem(ICable actualItem, CableViewOptionsSettings settings)
        {
            this._mainPanel.Visible = actualItem != null;
            this.errorText.Visible = actualItem == null;

            if (actualItem == null)
                return;

            SetViewOptionSetting(settings);
            this.tChart1.Header.Text = actualItem.LongName;
            LocalizeView();

            FillGraphData(actualItem);
            SetAxesRange(settings);
            SetTeeChartTextSize();
        }

        /// <summary>
        /// Brings the graph in front of the other graphs of the pane.
        /// </summary>
        public void ActivateMe()
        {
            BringToFront();
        }

        #endregion

        #region graph methods

        private void SetViewOptionSetting(CableViewOptionsSettings settings)
        {
            if (settings == null)
            {
                this.line1.Color = Color.Red;
                this.line1.LinePen.Width = 1;
                _shownFrequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
                _shownFactorUnit = UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel);
                return;
            }

            this.line1.Color = Color.FromArgb(settings.LineColor1Argb);
            this.line1.LinePen.Width = settings.LineWidth1;
            _shownFrequencyUnit = settings.GetSelectedCombinedSIUnit;
            _shownFactorUnit = settings.SelectedUnitCableAttenuationFactor;
        }

        /// <summary>
        /// Adds one point per calibration point, in frequency order, converted into the shown
        /// units.
        /// </summary>
        private void FillGraphData(ICable actualItem)
        {
            this.line1.Clear();

            foreach (ICableCalibrationPointEntry entry in actualItem.CalibrationPoints.GetFrequencySortedCalPoints())
            {
                double frequency = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, _shownFrequencyUnit);
                double attenuation = SrmUnitConverter.Convert(entry.CalValue, entry.CalUnit, _shownFactorUnit);
                this.line1.Add(frequency, attenuation);
            }
        }

        /// <summary>
        /// Applies the graphical zoom of the settings, or lets the axes follow the data.
        /// </summary>
        private void SetAxesRange(ViewOptionsSettings settings)
        {
            if (settings == null)
            {
                this.tChart1.Axes.Bottom.Automatic = true;
                this.tChart1.Axes.Left.Automatic = true;
            }
            else
            {
                this.tChart1.Axes.Bottom.SetMinMax(
                    SrmUnitConverter.Convert(settings.FreqValMin, settings.FreqMinUnit, _shownFrequencyUnit),
                    SrmUnitConverter.Convert(settings.FreqValMax, settings.FreqMaxUnit, _shownFrequencyUnit));
                this.tChart1.Axes.Left.SetMinMax(settings.VerticalValMin, settings.VerticalValMax);
            }

            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(this.tChart1.Axes.Bottom, true);
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(this.tChart1.Axes.Left, false);
        }

        private void SetTeeChartTextSize()
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.SetTeeChartAxisTitle(tChart1, g);
        }

        #endregion

        #region tChart events

        private void RegisterEvents()
        {
            this.tChart1.Zoomed += new System.EventHandler(this.tChart1_Zoomed);
            this.tChart1.UndoneZoom += new System.EventHandler(this.tChart1_Zoomed);
            this.tChart1.SizeChanged += new System.EventHandler(this.tChart1_SizeChanged);
            this.tChart1.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChart1_AfterDraw);
        }

        private void tChart1_Zoomed(object sender, System.EventArgs e)
        {
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(this.tChart1.Axes.Bottom, true);
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(this.tChart1.Axes.Left, false);
        }

        private void tChart1_SizeChanged(object sender, System.EventArgs e)
        {
            tChart1.Draw();
        }

        private void tChart1_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            SetTeeChartTextSize();
        }

        private void tChart1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character code 3 is Ctrl+C: the graph is copied as a bitmap.
            if (e.KeyChar == 3)
            {
                SRMInterchange.CopyToClipboardManager.CopyDataToClipboard(this);
            }
        }

        #endregion

        #region IProvideCopyToClipboardData

        /// <summary>
        /// Gets the graph as a bitmap.
        /// </summary>
        public SRMInterchange.CopyToClipboardData GetClipboardData()
        {
            SRMInterchange.CopyToClipboardData copyToClipboardData = new SRMInterchange.CopyToClipboardData();
            copyToClipboardData.CopiedImage = SRMInterchange.Helper.CopyToClipboardBitmapCreator.CreateBitmap(this);
            return copyToClipboardData;
        }

        /// <summary>
        /// The graph can always be copied.
        /// </summary>
        public bool IsClipboardDataAvailable
        {
            get { return true; }
        }

        #endregion
    }

    #endregion
}
