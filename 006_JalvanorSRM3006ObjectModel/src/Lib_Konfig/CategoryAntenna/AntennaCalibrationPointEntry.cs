namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    using System;
    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

    /// <summary>
    /// A Point on the antenna factor calibration-curve.
    /// </summary>
    [Serializable]
    public class AntennaCalibrationPointEntry : FrequencyPointEntry, IAntennaCalibrationPointEntryInternal, IAntennaCalibrationPointEntry, IEquatable<IAntennaCalibrationPointEntry>, ICloneable
    {
        /// <summary>
        /// The calibration value at the point for the antenna factor curve.
        /// </summary>
        private float _calValue;

        /// <summary>
        /// The unit of the calibration value.
        /// </summary>
        private IUnitAntennaFactor _antennaFactorUnit;

        /// <summary>
        /// Initializes a new instance of the <see cref="AntennaCalibrationPointEntry"/> class.
        /// </summary>
        /// <param name="frequency">
        /// The frequency.
        /// </param>
        /// <param name="frequencyUnit">
        /// The frequency unit.
        /// </param>
        /// <param name="calibrationValue">
        /// The calibration value.
        /// </param>
        /// <param name="antennafactorunit">
        /// The unit of the calibration value.
        /// </param>
        public AntennaCalibrationPointEntry(
            double frequency,
            ICombinedSIUnit frequencyUnit,
            float calibrationValue,
            IUnitAntennaFactor antennafactorunit)
            : base(frequency, frequencyUnit)
        {
            // The constructor goes through the same checked path as later changes, so a NaN,
            // infinite or null-unit value throws here instead of building an invalid point.
            IAntennaCalibrationPointEntryInternal internalEntry = this;
            // With a fresh object both fields start at 0 and null, so the early return for an
            // unchanged value cannot fire unless the unit passed is null.
            internalEntry.ChangeCalibrationValue(
                calibrationValue,
                antennafactorunit);
        }

        /// <summary>
        /// The calibration value as float.
        /// </summary>
        float IAntennaCalibrationPointEntryInternal.CalValue
        {
            get
            {
                return this._calValue;
            }

            set
            {
                // Setting only the value keeps the current unit, and the same validation and
                // change notification apply.
                IAntennaCalibrationPointEntryInternal internalEntry = this;
                internalEntry.ChangeCalibrationValue(value, this.AntennaFactorUnit);
            }
        }

        /// <summary>
        /// The unit used to represent the calibration Value.
        /// </summary>
        IUnitAntennaFactor IAntennaCalibrationPointEntryInternal.AntennaFactorUnit
        {
            get
            {
                return this._antennaFactorUnit;
            }

            set
            {
                // Setting only the unit keeps the stored number as it is; the value is not
                // converted into the new unit.
                IAntennaCalibrationPointEntryInternal internalEntry = this;
                internalEntry.ChangeCalibrationValue(this.CalValue, value);
            }
        }

        /// <summary>
        /// Change the calibration value and its unit.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit.
        /// </param>
        void IAntennaCalibrationPointEntryInternal.ChangeCalibrationValue(
            float value,
            IUnitAntennaFactor unit)
        {
            // This turns a false result from the Try variant into an exception carrying the last
            // error text.
            IAntennaCalibrationPointEntryInternal internalEntry = this;
            if (!internalEntry.TryChangeCalibrationValue(value, unit))
            {
                // For a null unit the Try variant sets no error text, so this message is whatever
                // was stored before.
                throw new ArgumentException(this.GetLastError());
            }
        }

        /// <summary>
        /// Change the value and the unit without conversion.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unit">
        /// The unit.
        /// </param>
        /// <returns>
        /// <c>true</c> when the value is valid and set, otherwise <c>false</c>.
        /// </returns>
        bool IAntennaCalibrationPointEntryInternal.TryChangeCalibrationValue(
            float value,
            IUnitAntennaFactor unit)
        {
            // An unchanged value and the same unit instance return success without raising a
            // change notification. The check is by reference, so an equal but different unit
            // object still counts as a change.
            if (ReferenceEquals(unit, this._antennaFactorUnit)
                && value == this._calValue)
            {
                return true;
            }

            // A null unit fails without setting LastError.
            if (unit == null)
            {
                return false;
            }

            // Only NaN and the infinities are rejected; there is no range check, so zero and
            // negative values are accepted.
            if (float.IsInfinity(value) || float.IsNaN(value))
            {
                LastError = LanguagePicker.Instance.GetValueForID(
                    "ID_InvalidValue");
                return false;
            }

            // Both fields are written before the notification, so listeners always see the new
            // pair.
            this._calValue = value;
            this._antennaFactorUnit = unit;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        /// <summary>
        /// Gets the calibration value.
        /// </summary>
        public float CalValue
        {
            get { return this._calValue; }
        }

        /// <summary>
        /// Gets the antenna factor unit.
        /// </summary>
        public IUnitAntennaFactor AntennaFactorUnit
        {
            get { return this._antennaFactorUnit; }
        }

        /// <summary>
        /// Compares two antenna calibration points for equality of values.
        /// It is not checked if both point share the same parent.
        /// </summary>
        /// <param name="other">
        /// The <see cref="IAntennaCalibrationPointEntry"/> to compare to.
        /// </param>
        /// <returns>
        /// <c>true</c> if the value of the calibration is equal, otherwise <c>false</c>.
        /// </returns>
        public bool Equals(IAntennaCalibrationPointEntry other)
        {
            // Frequencies are compared in MHz so the same point stored in different units compares
            // equal, for example 1 GHz and 1000 MHz.
            var megaHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(
                CombinedSIUnitKeys.MegaHertz);
            var freqThis = SrmUnitConverter.Convert(this.Frequency, this.FrequencyUnit, megaHertz);
            var freqOther = SrmUnitConverter.Convert(
                other.Frequency,
                other.FrequencyUnit,
                megaHertz);
            // This is an exact floating-point comparison after conversion, so rounding in the
            // conversion can make nearly equal frequencies unequal.
            if (freqThis != freqOther)
            {
                return false;
            }

            // The calibration values are normalised to dBi at the point's own frequency, because
            // the conversion of an antenna factor depends on frequency.
            var dezibelIsotropic = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(
                AntennaFactorUnitKeys.DezibelIsotropic);
            var calThis = SrmUnitConverter.Convert(
                this.CalValue,
                freqThis,
                this.AntennaFactorUnit,
                dezibelIsotropic);
            var calOther = SrmUnitConverter.Convert(
                other.CalValue,
                freqOther,
                other.AntennaFactorUnit,
                dezibelIsotropic);
            if (calThis != calOther)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the parameter as string without newlines and the last list separator.
        /// </summary>
        /// <returns>
        /// Corresponding string.
        /// </returns>
        public override string ToString()
        {
            // This throws if the antenna factor unit is null, which the checked setters never
            // allow.
            return base.ToString()
                   + ": "
                   + this.CalValue.ToString()
                   + this.AntennaFactorUnit.ToString();
        }

        /// <summary>
        /// Creates a copy of this point with the same parent.
        /// </summary>
        /// <returns>
        /// The copy.
        /// </returns>
        public object Clone()
        {
            // The constructor checks the values again and raises a change notification on the new
            // object before Parent is copied.
            IAntennaCalibrationPointEntry clone = new AntennaCalibrationPointEntry(
                this.Frequency,
                this.FrequencyUnit,
                this.CalValue,
                this.AntennaFactorUnit);
            // The copy keeps the same parent reference, so it points to the same owner as the
            // original.
            clone.Parent = Parent;
            return clone;
        }
    }
}
