using System;
using System.Linq;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    /// <summary>
    /// This class provides cable specific view options settings.
    /// </summary>
    public class CableViewOptionsSettings : ViewOptionsSettings, ILine1Available
    {
        #region Fields

        private byte _lineWidth1;
        private IUnitCableAttenuationFactor _selectedUnitCableAttenuationFactor;
        private IUnitCableAttenuationFactor _cableAttenuationUnit;

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CableViewOptionsSettings()
        {
            // The constructor starts with dB as attenuation unit, a red line and width 1.
            SelectedUnitCableAttenuationFactor = DefaultUnitCableAttenuationFactor;
            LineColor1Argb = System.Drawing.Color.Red.ToArgb();
            LineWidth1 = 1;
        }

        #endregion
        #region implementation of abstract base class



        /// <summary>
        /// Fills the dropdown with the display string of every cable attenuation unit key in enum
        /// order.
        /// </summary>
        protected override void FillUnitList()
        {
            UnitList.Clear();
            foreach (CableFactorUnitKeys value in Enum.GetValues(typeof(CableFactorUnitKeys)))
            {
                UnitList.Add(UnitFlyweightFactory.Instance.GetCableAttenuationUnit(value).ToString());
            }
        }

        public int LineColor1Argb { get; set; }

        /// <summary>
        /// Gets or sets the line width (has to lie in the interval [1,5]).
        /// </summary>
        public byte LineWidth1
        {
            get
            { return _lineWidth1; }
            // Values outside 1 to 5 are silently ignored and the previous width is kept.
            set
            {
                if (value < 1 || value > 5)
                    return;
                _lineWidth1 = value;
            }
        }
        
       
        #endregion
        #region SelectedUnit methods

        /// <summary>
        /// Gets or sets the selected unit string from unit dropdown.
        /// </summary>
        /// <value>
        /// The selected unit.
        /// </value>
        public override string SelectedUnit
        {
            get
            {
                return base.SelectedUnit;
            }
            // Only a string matching the dB unit, ignoring case, changes the attenuation factor;
            // any other value leaves the previously selected factor in place.
            set
            {
                base.SelectedUnit = value;
                if (value == null)
                    return;
                if (value.ToUpper() ==
                    UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel).ToString().ToUpper())
                {
                    SelectedUnitCableAttenuationFactor = UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel);
                    return;
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected unit cable attenuation factor.
        /// </summary>
        /// <value>
        /// The selected unit cable attenuation factor.
        /// </value>
        public IUnitCableAttenuationFactor SelectedUnitCableAttenuationFactor
        {
            get { return _selectedUnitCableAttenuationFactor; }
            private set { _selectedUnitCableAttenuationFactor = value; }
        }

        /// <summary>
        /// Gets the default unit cable attenuation factor.
        /// </summary>
        /// <value>
        /// The default unit cable attenuation factor.
        /// </value>
        private IUnitCableAttenuationFactor DefaultUnitCableAttenuationFactor { get { return UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel); } }
        #endregion
        #region Basisfaktor und Einheit des Kabels

        /// <summary>
        /// Gets the cable attenuation unit.
        /// </summary>
        /// <value>
        /// The cable attenuation unit.
        /// </value>
        public IUnitCableAttenuationFactor CableAttenuationUnit
        {
            get { return _cableAttenuationUnit; }
            set { _cableAttenuationUnit = value; }
        }

        #endregion
    }
}
