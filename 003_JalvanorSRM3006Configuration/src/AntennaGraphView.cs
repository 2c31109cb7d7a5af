using System.Drawing;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    #region AntennaGraphView

    /// <summary>
    /// Anzeiger (View) für die Graph-Anzeige der Kalibrierpunkte einer Antenne.
    /// </summary>
    [SmartPart]
    public partial class AntennaGraphView : CalibrationGraphViewBase<IAntennaGraphView, IAntenna, AntennaViewOptionsSettings, IUnitAntennaFactor>, IAntennaGraphView
    {
        #region Eigenschaften

        /// <summary>
        /// Gets or sets the presenter component.
        /// </summary>
        [CreateNew]
        public AntennaGraphViewPresenter Presenter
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
        /// Creates the view; the graph stays hidden until an antenna is shown.
        /// </summary>
        public AntennaGraphView()
            : base("ID_AntennaTableFrequency", "ID_Factor")
        {
            InitializeComponent();
        }

        #endregion

        #region graph methods

        /// <summary>
        /// Without settings the curve is drawn in red in MHz and dB/m.
        /// </summary>
        protected override void SetViewOptionSetting(AntennaViewOptionsSettings settings)
        {
            if (settings == null)
            {
                this.line1.Color = Color.Red;
                this.line1.LinePen.Width = 1;
                _shownFrequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
                _shownFactorUnit = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
                return;
            }

            this.line1.Color = Color.FromArgb(settings.LineColor1Argb);
            this.line1.LinePen.Width = settings.LineWidth1;
            _shownFrequencyUnit = settings.GetSelectedCombinedSIUnit;
            _shownFactorUnit = settings.SelectedUnitAntennaFactor;
        }

        /// <summary>
        /// Adds one point per calibration point, in frequency order, converted into the shown
        /// units. The conversion of an antenna factor needs the frequency in MHz.
        /// </summary>
        protected override void FillGraphData(IAntenna actualItem)
        {
            this.line1.Clear();

            ICombinedSIUnit megaHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            foreach (IAntennaCalibrationPointEntry entry in actualItem.CalibrationPoints.GetFrequencySortedCalPoints())
            {
                double frequency = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, _shownFrequencyUnit);
                double frequencyMHz = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, megaHertz);
                double factor = SrmUnitConverter.Convert(entry.CalValue, frequencyMHz, entry.AntennaFactorUnit, _shownFactorUnit);
                this.line1.Add(frequency, factor);
            }
        }

        #endregion
    }

    #endregion
}
