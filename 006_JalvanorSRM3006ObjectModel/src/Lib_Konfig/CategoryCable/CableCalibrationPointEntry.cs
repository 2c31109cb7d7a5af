using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable
{
    /// <summary>
    /// A entry of a calibration table for cables: freq and a value
    /// </summary>
    [Serializable]
    public class CableCalibrationPointEntry : FrequencyPointEntry, ICableCalibrationPointEntryInternal
    {
        #region FieldMembers ------------------------------------------------------------------

        /// <summary>
        /// Calibration value
        /// </summary>
        private float _calValue;

        /// <summary>
        /// Unit of calibration value
        /// </summary>
        private IUnitCableAttenuationFactor _calUnit;

        #endregion -----------------------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">Frequency</param>
        /// <param name="frequencyUnit">Frequency unit</param>
        /// <param name="calibrationValue">CalibrationValue</param>
        /// <param name="calibrationValueUnit">Calibration value unit</param>
        public CableCalibrationPointEntry(double frequency, ICombinedSIUnit frequencyUnit, float calibrationValue, IUnitCableAttenuationFactor calibrationValueUnit)
            : base(frequency, frequencyUnit)
        {
            // The constructor does not validate: null units and NaN or infinite values are
            // accepted here, unlike in TryChangeCalibrationValue.
            _calValue = calibrationValue;
            _calUnit = calibrationValueUnit;
        }

        #region ICableCalibrationPointEntry Members -------------------------------------------

        #region Clone -------------------------------------------------------------------------

        /// <summary>
        /// Return a deep copy of the entry
        /// </summary>
        /// <returns>a new independent copy</returns>
        public new object  Clone()
        {
            // The clone shares the unit references and keeps the same Parent.
            ICableCalibrationPointEntry clone = new CableCalibrationPointEntry(Frequency, FrequencyUnit, CalValue, CalUnit);
            clone.Parent = this.Parent;
            return clone;
        }
        #endregion Clone ----------------------------------------------------------------------

        /// <summary>
        /// Returns true, if other is not null and value is the same
        /// </summary>
        /// <param name="other">element to compare</param>
        /// <returns>true, if OK</returns>
        public bool Equals(ICableCalibrationPointEntry other)
        {
            ///// Base class equal?
            if (base.Equals(other) == false)
            {
                // Frequency equality is decided by the base class before the values are compared.
                return false;
            }

            ///// Values equal?
            // db unit used in both cases
            IUnitCableAttenuationFactor db = UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel);
            double calValueDb = SrmUnitConverter.Convert(this.CalValue, this.CalUnit, db);
            double otherCalValueDb = SrmUnitConverter.Convert(other.CalValue, other.CalUnit, db);

            // The values are compared in dB with exact equality, so conversions with rounding
            // error can make equivalent values unequal. A null other is not handled here.
            if (calValueDb != otherCalValueDb)
            {
                return false;
            }

            return true;
        }
        #region Properties --------------------------------------------------------------------

        /// <summary>
        /// Calibration value
        /// </summary>
        public float CalValue
        {
            get { return _calValue; }
        }

        /// <summary>
        /// Unit of calibration value
        /// </summary>
        public IUnitCableAttenuationFactor CalUnit
        {
            get { return _calUnit; }
        }
        #endregion Properties -----------------------------------------------------------------
        #endregion ICableCalibrationPointEntry Members ----------------------------------------

        #region ICableCalibrationPointEntryInternal Members -----------------------------------

        #region Properties --------------------------------------------------------------------

        /// <summary>
        /// calibration value
        /// </summary>
        float ICableCalibrationPointEntryInternal.CalValue
        {
            get { return _calValue; }
            set
            {
                ICableCalibrationPointEntryInternal tempThis = this;
                // A cast of this to an interface it implements is never null, so this check never
                // throws.
                if (tempThis == null)
                {
                    throw new Exception("No ICableCalibrationPointEntryInternal");
                }

                // The setter goes through the throwing path, so an invalid value raises an
                // ArgumentException.
                tempThis.ChangeCalibrationValue(value, this.CalUnit);
            }
        }

        /// <summary>
        /// Unit of calibration value
        /// </summary>
        IUnitCableAttenuationFactor ICableCalibrationPointEntryInternal.CalUnit
        {
            get { return _calUnit; }
            set
            {
                ICableCalibrationPointEntryInternal tempThis = this;
                if (tempThis == null)
                {
                    throw new Exception("No ICableCalibrationPointEntryInternal");
                }

                tempThis.ChangeCalibrationValue(this.CalValue, value);
            }
        }
        #endregion Properties -----------------------------------------------------------------
        #region Methods -----------------------------------------------------------------------
        /// <summary>
        /// Changes calibration value of an entry, exception thrown when an error is encountered
        /// </summary>
        /// <param name="value">new value</param>
        /// <param name="unit">new unit</param>
        void ICableCalibrationPointEntryInternal.ChangeCalibrationValue(float value, IUnitCableAttenuationFactor unit)
        {
            ICableCalibrationPointEntryInternal tempThis = this;
            if (tempThis == null)
            {
                throw new Exception("No ICableCalibrationPointEntryInternal");
            }
            if (!tempThis.TryChangeCalibrationValue(value, unit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Tries to change CalibrationValue of an entry
        /// </summary>
        /// <param name="value">new value</param>
        /// <param name="unit">new unit</param>
        bool ICableCalibrationPointEntryInternal.TryChangeCalibrationValue(float value, IUnitCableAttenuationFactor unit)
        {
            // Same value, no message    
        	if (unit==this._calUnit && value==this._calValue)
            {
                // The unit comparison is by reference, so an equal but distinct unit instance is
                // treated as a change. An unchanged entry raises no event.
                return true;
            }

            // Null invalid
            if (unit == null)
            {
                // LastError is not set on this path, so a caller using ChangeCalibrationValue gets
                // a stale or empty message.
                return false;
            }

            // inf and NaN invalid
            if (float.IsInfinity(value) || float.IsNaN(value))
            {
                base.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValue");
                return false;
            }

            this._calValue = value;
            this._calUnit = unit;
            // The event is raised only after both fields are assigned, so handlers see a
            // consistent pair.
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        #endregion Methods --------------------------------------------------------------------
        #endregion ICableCalibrationPointEntryInternal Members --------------------------------
    }
}
