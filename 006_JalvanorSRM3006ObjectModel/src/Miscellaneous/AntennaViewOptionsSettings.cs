/*
 * Holds display settings for an antenna view: the colour and width of one line and the
 * antenna-factor unit, which is kept in step with the selected unit string inherited from the base
 * settings. Setting SelectedUnit matches the string against the names of the flyweight
 * antenna-factor units, and FillUnitList offers those same names as the choices. The setters
 * ignore rejected values and keep the previous one rather than throwing.
 */
namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous {
    using System;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;

    public class AntennaViewOptionsSettings : ViewOptionsSettings, ILine1Available {
        #region Private Fields

        private int _lineColor1Argb;

        private byte _lineWidth1;

        private IUnitAntennaFactor _selectedUnitAntennaFactor;

        #endregion Private Fields

        #region Public Constructors

        public AntennaViewOptionsSettings()
            : base() {
            // The private setter ignores null, so the field is only set when the flyweight factory
            // returns a unit.
            SelectedUnitAntennaFactor = DefaultUnitAntennaFactor;
            LineColor1Argb = -65536;
            // The default of 1 lies within the 1 to 5 range that the LineWidth1 setter accepts.
            LineWidth1 = 1;
        }

        #endregion Public Constructors

        #region Public Properties

        public int LineColor1Argb {
            get { return _lineColor1Argb; }
            set { _lineColor1Argb = value; }
        }

        public byte LineWidth1 {
            get {
                return _lineWidth1;
            }
            set {
                // Values outside 1 to 5 are dropped silently. For example, setting 0 or 6 leaves
                // the current width unchanged.
                if (value < 1 || value > 5) {
                    return;
                }

                _lineWidth1 = value;
            }
        }

        public IUnitAntennaFactor SelectedUnitAntennaFactor {
            get {
                return _selectedUnitAntennaFactor;
            }
            private set {
                if (value == null) {
                    return;
                }

                _selectedUnitAntennaFactor = value;
            }
        }
        #endregion Public Properties

        #region Private Properties

        private IUnitAntennaFactor DefaultUnitAntennaFactor {
            get {
                return UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);
            }
        }

        #endregion Private Properties

        #region Public Methods

        public override string SelectedUnit {
            get {
                return base.SelectedUnit;
            }
            set {
                // The base value is stored first, even for null or unknown strings, so
                // SelectedUnit and SelectedUnitAntennaFactor can disagree afterwards.
                base.SelectedUnit = value;
                if (value == null) {
                    return;
                }

                // The comparison ignores case. A string that matches neither unit name leaves
                // SelectedUnitAntennaFactor at its previous value.
                if (value.ToUpper() == UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic).ToString().ToUpper()) {
                    SelectedUnitAntennaFactor = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);
                } else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter).ToString().ToUpper()) {
                    SelectedUnitAntennaFactor = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
                }
            }
        }

        protected override void FillUnitList() {
            // The list is cleared first, so repeated calls do not duplicate entries. Each
            // AntennaFactorUnitKeys value then adds the string form of its flyweight unit.
            UnitList.Clear();

            foreach (var item in Enum.GetValues(typeof(AntennaFactorUnitKeys))) {
                UnitList.Add(UnitFlyweightFactory.Instance.GetAntennaFactorUnit((AntennaFactorUnitKeys)item).ToString());
            }
        }
        #endregion Public Methods
    }
}
