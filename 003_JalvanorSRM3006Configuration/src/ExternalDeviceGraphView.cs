using System.Drawing;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    #region ExternalDeviceGraphView

    /// <summary>
    /// Anzeiger (View) für die Graph-Anzeige der Kalibrierpunkte eines externen Geräts.
    /// </summary>
    [SmartPart]
    public partial class ExternalDeviceGraphView : CalibrationGraphViewBase<IExternalDeviceGraphView, IExternalDevice, ExternalDeviceViewOptionsSettings, IUnitExternalDeviceAttenuationFactor>, IExternalDeviceGraphView
    {
        #region Eigenschaften

        /// <summary>
        /// Gets or sets the presenter component.
        /// </summary>
        [CreateNew]
        public ExternalDeviceGraphViewPresenter Presenter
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
        /// Creates the view; the graph stays hidden until an external device is shown.
        /// </summary>
        public ExternalDeviceGraphView()
            : base("ID_Frequency", "ID_FactorAttenuation")
        {
            InitializeComponent();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Shows the curves of the external device with the default settings.
        /// </summary>
        public void ShowItem(IExternalDevice actualItem)
        {
            this.ShowItem(actualItem, null);
        }

        #endregion

        #region graph methods

        /// <summary>
        /// Without settings the curves are drawn in red and blue in MHz and dB.
        /// </summary>
        protected override void SetViewOptionSetting(ExternalDeviceViewOptionsSettings settings)
        {
            if (settings == null)
            {
                this.line1.Color = Color.Red;
                this.line1.LinePen.Width = 1;
                this.line2.Color = Color.Blue;
                this.line2.LinePen.Width = 1;
                _shownFrequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
                _shownFactorUnit = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);
                return;
            }

            this.line1.Color = Color.FromArgb(settings.LineColor1Argb);
            this.line1.LinePen.Width = settings.LineWidth1;
            this.line2.Color = Color.FromArgb(settings.LineColor2Argb);
            this.line2.LinePen.Width = settings.LineWidth2;
            _shownFrequencyUnit = settings.GetSelectedCombinedSIUnit;
            _shownFactorUnit = settings.SelectedUnitExternalDeviceAttenuationFactor;
        }

        /// <summary>
        /// Fills the first line from the calibration table and, for a switchable device, the
        /// second line from the table of the switched-off state.
        /// </summary>
        protected override void FillGraphData(IExternalDevice actualItem)
        {
            FillDataLine(actualItem.CalibrationPoints, this.line1);

            this.line2.Clear();
            if (actualItem.Switchable)
            {
                FillDataLine(actualItem.CalibrationPointsOff, this.line2);
            }
        }

        /// <summary>
        /// Adds one point per calibration point, in frequency order, converted into the shown
        /// units.
        /// </summary>
        private void FillDataLine(IExternalDeviceCalibrationPointCollection items, Steema.TeeChart.Styles.Line line)
        {
            line.Clear();

            foreach (IExternalDeviceCalibrationPointEntry entry in items.GetFrequencySortedCalPoints())
            {
                double frequency = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, _shownFrequencyUnit);
                double attenuation = SrmUnitConverter.Convert(entry.CalValue, entry.CalUnit, _shownFactorUnit);
                line.Add(frequency, attenuation);
            }
        }

        #endregion
    }

    #endregion
}
