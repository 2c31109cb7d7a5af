using System.Drawing;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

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
    public partial class CableGraphView : CalibrationGraphViewBase<ICableGraphView, ICable, CableViewOptionsSettings, IUnitCableAttenuationFactor>, ICableGraphView
    {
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
            : base("ID_Frequency", "ID_FactorAttenuation")
        {
            InitializeComponent();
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

        #endregion

        #region graph methods

        /// <summary>
        /// Without settings the curve is drawn in red in MHz and dB.
        /// </summary>
        protected override void SetViewOptionSetting(CableViewOptionsSettings settings)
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
        protected override void FillGraphData(ICable actualItem)
        {
            this.line1.Clear();

            foreach (ICableCalibrationPointEntry entry in actualItem.CalibrationPoints.GetFrequencySortedCalPoints())
            {
                double frequency = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, _shownFrequencyUnit);
                double attenuation = SrmUnitConverter.Convert(entry.CalValue, entry.CalUnit, _shownFactorUnit);
                this.line1.Add(frequency, attenuation);
            }
        }

        #endregion
    }

    #endregion
}
