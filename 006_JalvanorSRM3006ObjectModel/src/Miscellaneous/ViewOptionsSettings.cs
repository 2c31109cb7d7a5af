namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    using System.Collections.Generic;

    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

    /// <summary>
    /// Base of the graph view options: the selected unit text, the units the user may choose
    /// from, and the graphical zoom (vertical range and frequency range).
    /// </summary>
    public abstract class ViewOptionsSettings
    {
        #region Fields

        private string _selectedUnit;
        private readonly List<string> _unitList;
        private readonly ICombinedSIUnit _selectedCombinedSIUnit;

        private double _verticalValMin;
        private double _verticalValMax;
        private double _freqValMin;
        private ICombinedSIUnit _freqMinUnit;
        private double _freqValMax;
        private ICombinedSIUnit _freqMaxUnit;

        #endregion

        #region Constructor

        /// <summary>
        /// Fills the unit list and starts with the range 9 kHz to 6 GHz, shown in MHz.
        /// </summary>
        protected ViewOptionsSettings()
        {
            _unitList = new List<string>();
            FillUnitList();

            _selectedCombinedSIUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);

            _verticalValMin = 0.0;
            _verticalValMax = 100.0;
            _freqValMin = 9.0;
            _freqMinUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
            _freqValMax = 6.0;
            _freqMaxUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
        }

        #endregion

        #region Unit

        /// <summary>
        /// Fills <see cref="UnitList"/> with the texts of the units the user may choose from.
        /// </summary>
        protected abstract void FillUnitList();

        /// <summary>
        /// Gets the texts of the units the user may choose from.
        /// </summary>
        public List<string> UnitList
        {
            get { return _unitList; }
        }

        /// <summary>
        /// Gets or sets the selected unit string from unit dropdown.
        /// </summary>
        public virtual string SelectedUnit
        {
            get { return _selectedUnit; }
            set { _selectedUnit = value; }
        }

        /// <summary>
        /// Gets the frequency unit in which the frequency axis is shown.
        /// </summary>
        public ICombinedSIUnit GetSelectedCombinedSIUnit
        {
            get { return _selectedCombinedSIUnit; }
        }

        #endregion

        #region Graphical zoom

        /// <summary>
        /// Gets or sets the lower end of the vertical axis, in the selected unit.
        /// </summary>
        public double VerticalValMin
        {
            get { return _verticalValMin; }
            set { _verticalValMin = value; }
        }

        /// <summary>
        /// Gets or sets the upper end of the vertical axis, in the selected unit.
        /// </summary>
        public double VerticalValMax
        {
            get { return _verticalValMax; }
            set { _verticalValMax = value; }
        }

        /// <summary>
        /// Gets or sets the lower end of the frequency axis, in <see cref="FreqMinUnit"/>.
        /// </summary>
        public double FreqValMin
        {
            get { return _freqValMin; }
            set { _freqValMin = value; }
        }

        /// <summary>
        /// Gets or sets the unit of <see cref="FreqValMin"/>.
        /// </summary>
        public ICombinedSIUnit FreqMinUnit
        {
            get { return _freqMinUnit; }
            set { _freqMinUnit = value; }
        }

        /// <summary>
        /// Gets or sets the upper end of the frequency axis, in <see cref="FreqMaxUnit"/>.
        /// </summary>
        public double FreqValMax
        {
            get { return _freqValMax; }
            set { _freqValMax = value; }
        }

        /// <summary>
        /// Gets or sets the unit of <see cref="FreqValMax"/>.
        /// </summary>
        public ICombinedSIUnit FreqMaxUnit
        {
            get { return _freqMaxUnit; }
            set { _freqMaxUnit = value; }
        }

        #endregion
    }
}
