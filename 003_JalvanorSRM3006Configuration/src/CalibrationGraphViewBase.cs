using System;
using System.Drawing;
using System.Windows.Forms;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    #region CalibrationGraphViewBase

    /// <summary>
    /// Gemeinsame Grundlage der Graph-Anzeigen der Kalibrierpunkte (Antenne, Kabel, externes Gerät):
    /// the chart with its error text, the axes, the chart events and the copy to the clipboard.
    /// </summary>
    /// <typeparam name="TView">The view interface the presenter serves.</typeparam>
    /// <typeparam name="TItem">The shown item.</typeparam>
    /// <typeparam name="TSettings">The view option settings of the item's category.</typeparam>
    /// <typeparam name="TFactorUnit">The unit of the values of the y axis.</typeparam>
    public abstract partial class CalibrationGraphViewBase<TView, TItem, TSettings, TFactorUnit> : UserControl, SRMInterchange.IProvideCopyToClipboardData
        where TItem : class, IItemLongNameBase
        where TSettings : ViewOptionsSettings
        where TFactorUnit : class
    {
        #region fields

        /// <summary>
        /// The presenter; the view tells it when it is loaded and disposes it with itself.
        /// </summary>
        protected Presenter<TView> _presenter;

        private readonly string _frequencyTextId;
        private readonly string _factorTextId;

        private string _textXAxisFrequency;
        private string _textYAxisFactor;

        /// <summary>
        /// The frequency unit of the x axis.
        /// </summary>
        protected ICombinedSIUnit _shownFrequencyUnit;

        /// <summary>
        /// The unit of the values of the y axis.
        /// </summary>
        protected TFactorUnit _shownFactorUnit;

        #endregion

        #region Construction

        /// <summary>
        /// Creates the view; the graph stays hidden until an item is shown.
        /// </summary>
        /// <param name="frequencyTextId">Text ID of the title of the x axis.</param>
        /// <param name="factorTextId">Text ID of the title of the y axis.</param>
        protected CalibrationGraphViewBase(string frequencyTextId, string factorTextId)
        {
            _frequencyTextId = frequencyTextId;
            _factorTextId = factorTextId;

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
            _textXAxisFrequency = LanguagePicker.Instance.GetValueForID(_frequencyTextId);
            if (_shownFrequencyUnit != null)
                _textXAxisFrequency = _textXAxisFrequency + " [" + _shownFrequencyUnit + "]";

            _textYAxisFactor = LanguagePicker.Instance.GetValueForID(_factorTextId);
            if (_shownFactorUnit != null)
                _textYAxisFactor = _textYAxisFactor + " [" + _shownFactorUnit + "]";

            this.tChart1.Axes.Bottom.Title.Caption = _textXAxisFrequency;
            this.tChart1.Axes.Left.Title.Caption = _textYAxisFactor;

            this.errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        #endregion

        #region public methods

        /// <summary>
        /// Shows the curves of the item, or the error text when there is no item. Without settings
        /// the curves are drawn in the view's default colours and units, and the axes follow the data.
        /// </summary>
        public void ShowItem(TItem actualItem, TSettings settings)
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

        /// <summary>
        /// Sets the colours and widths of the lines and the shown units from the settings, or the
        /// defaults without settings.
        /// </summary>
        protected abstract void SetViewOptionSetting(TSettings settings);

        /// <summary>
        /// Fills the lines from the calibration points of the item.
        /// </summary>
        protected abstract void FillGraphData(TItem actualItem);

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
