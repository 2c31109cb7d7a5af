/*
 * Holds the display settings of the standard view graph: the chosen field unit and the colour and
 * width of two lines. Setting SelectedUnit to text that matches one of eight level units, ignoring
 * case, sets StandardFieldUnit, and setting StandardFieldUnit writes the unit's exact text back to
 * SelectedUnit. SelectedLevelUnit follows StandardFieldUnit and starts as the volt-per-meter unit.
 * Both line widths only accept values from 1 to 5.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    /// <summary>
    /// Settings of Standardview graph
    /// </summary>
    public class StandardViewOptionsSettings : ViewOptionsSettings, ILine1Available, ILine2Available
    {
        /// <summary>
        /// Stays null until SelectedUnit or StandardFieldUnit is set; the constructor does not set
        /// it.
        /// </summary>
        private Utilities.Units.LevelUnitConverter.Interfaces.ILevelUnit _standardFieldUnit = null;
        private Utilities.Units.LevelUnitConverter.Interfaces.ILevelUnit _selectedLevelUnit = null;
        private int _lineColor1Argb;
        private byte _lineWidth1;
        private int _lineColor2Argb;
        private byte _lineWidth2;

        /// <summary>
        /// Only SelectedLevelUnit gets the default here; SelectedUnit and StandardFieldUnit keep
        /// whatever the base constructor leaves.
        /// </summary>
        public StandardViewOptionsSettings():base()
        {
            this.SelectedLevelUnit = DefaultLevelUnit;
            this.LineColor2Argb = -16776961;
            // Width fields start at 0, so the constructor must set them; 1 is the smallest value
            // the setters accept.
            this.LineWidth2 = 1;

            this.LineColor1Argb = -65536;
            this.LineWidth1 = 1;
        }

        /// <summary>
        /// Rebuilds the list from scratch with the text of eight level units; the order of the Add
        /// calls is the order of the list.
        /// </summary>
        protected override void FillUnitList()
        {
            UnitList.Clear();
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter).ToString());
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.UnitWattPerSquareMeter).ToString());
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter ).ToString());
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelAmperePerMeter).ToString());
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMicroWattVoltPerMeter).ToString());
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelVoltPerMeter).ToString());
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMilliWattVoltPerMeter).ToString());
            UnitList.Add(UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.WattPerSquareCentimeter).ToString());
        }

        #region ILine1 und ILine2available impl
        /// <summary>
        /// The eight branches check the same units as FillUnitList, so any list entry selects a
        /// matching StandardFieldUnit.
        /// </summary>
        public override string SelectedUnit
        {
            get
            {
                return base.SelectedUnit;
            }
            set
            {
                // The text is stored before the unit is matched; text matching no unit is still
                // stored, and StandardFieldUnit keeps its previous value.
                base.SelectedUnit = value;
                // ToUpper on both sides makes the match case-insensitive; a null value throws
                // NullReferenceException here, after the base value was already set.
                if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
                }
                else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.UnitWattPerSquareMeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.UnitWattPerSquareMeter);
                }
                else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter);
                }
                else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelAmperePerMeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelAmperePerMeter);
                }
                else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMicroWattVoltPerMeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMicroWattVoltPerMeter);
                }
                else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelVoltPerMeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelVoltPerMeter);
                }
                else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMilliWattVoltPerMeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMilliWattVoltPerMeter);
                }
                else if (value.ToUpper() == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.WattPerSquareCentimeter).ToString().ToUpper())
                {
                    StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.WattPerSquareCentimeter);
                }
            }
        }

        /// <summary>
        /// Setting a unit also sets SelectedLevelUnit and brings SelectedUnit into line with the
        /// unit's text.
        /// </summary>
        public Utilities.Units.LevelUnitConverter.Interfaces.ILevelUnit StandardFieldUnit
        {
            get
            { 
                return _standardFieldUnit; 
            }
            set
            { 
                _standardFieldUnit = value;
                SelectedLevelUnit = value;
                // When SelectedUnit was set with different casing, this assigns the unit's exact
                // text, which enters the SelectedUnit setter once more; that pass matches the same
                // unit, finds the texts equal and stops. A null value throws here.
                if (this.SelectedUnit != value.ToString())
                {
                    this.SelectedUnit = value.ToString();
                }
            }
        }
        #endregion

        /// <summary>
        /// Set only through StandardFieldUnit and the constructor's default.
        /// </summary>
        public Utilities.Units.LevelUnitConverter.Interfaces.ILevelUnit SelectedLevelUnit
        {
            get
            {
                return _selectedLevelUnit;
            }
            private set
            {
                _selectedLevelUnit = value;
            }
        }

        /// <summary>
        /// Gets the unit from the factory on each read rather than storing it.
        /// </summary>
        private Utilities.Units.LevelUnitConverter.Interfaces.ILevelUnit DefaultLevelUnit
        {
            get { return UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter); }
        }

        #region ILine1 Available Impl
        public int LineColor1Argb
        {
            get
            {
                return _lineColor1Argb;
            }
            set
            {
                _lineColor1Argb = value;
            }
        }

        public byte LineWidth1
        {
            get
            {
                return _lineWidth1;
            }
            set
            {
                // Out-of-range values are ignored, not clamped: setting 7 leaves the previous
                // width in place.
                if (value < 1)
                {
                    return;
                }
                if (value > 5)
                {
                    return;
                }
                    _lineWidth1 = value;
            }
        }
        #endregion

        #region ILine2 Available Impl
        public int LineColor2Argb
        {
            get
            {
                return _lineColor2Argb;
            }
            set
            {
                _lineColor2Argb = value;
            }
        }

        public byte LineWidth2
        {
            get
            {
                return _lineWidth2;
            }
            set
            {
                // Same 1 to 5 rule as LineWidth1, with ignored values leaving the old width.
                if (value < 1)
                {
                    return;
                }
                if (value > 5)
                {
                    return;
                }
                    _lineWidth2 = value;
            }
        }
        #endregion
    }
}
