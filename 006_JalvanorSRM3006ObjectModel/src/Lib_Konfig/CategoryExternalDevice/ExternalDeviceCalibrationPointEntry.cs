/*
 * Represents a calibration point for an external device: a frequency from the base entry plus a
 * float calibration value and its attenuation unit. The public view is read-only, and changes go
 * through the internal interface. Its setters and ChangeCalibrationValue all end in
 * TryChangeCalibrationValue, which checks the input, stores it and raises an item-changed
 * notification. Equality first compares frequencies through the base, then compares both values
 * after conversion to decibel.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice
{
    [Serializable]
    public class ExternalDeviceCalibrationPointEntry :
        FrequencyPointEntry,
        IExternalDeviceCalibrationPointEntryInternal
    {
        private float _calValue;
        private IUnitExternalDeviceAttenuationFactor _calUnit;

        public ExternalDeviceCalibrationPointEntry(double frequency, ICombinedSIUnit frequencyUnit,
            float calibrationValue, IUnitExternalDeviceAttenuationFactor calibrationValueUnit)
            : base(frequency, frequencyUnit)
        {
            _calValue = calibrationValue;
            _calUnit = calibrationValueUnit;
        }

        /// <summary>
        /// Builds a new entry from the current frequency, value and units. The clone shares the
        /// same Parent reference rather than getting a copy of the parent.
        /// </summary>
        new public object Clone()
        {
            IExternalDeviceCalibrationPointEntry cloned =
                new ExternalDeviceCalibrationPointEntry(Frequency, FrequencyUnit, CalValue, CalUnit);
            cloned.Parent = Parent;
            return cloned;
        }

        /// <summary>
        /// Values are compared after conversion to decibel using exact equality. The same level
        /// held in two different units counts as equal only when both conversions yield identical
        /// doubles.
        /// </summary>
        new public bool Equals(IExternalDeviceCalibrationPointEntry other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            IUnitExternalDeviceAttenuationFactor commonUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(Utilities.Units.ExternalDeviceFactorUnitKeys.Dezibel);
            double calValueAsDecubel = Utilities.Units.SrmUnitConverter.Convert(CalValue, CalUnit, commonUnit);
            double otherCalValueAsDecibel = Utilities.Units.SrmUnitConverter.Convert(other.CalValue, other.CalUnit, commonUnit);
            if (calValueAsDecubel != otherCalValueAsDecibel) { return false; }
            return true;
        }

        public float CalValue
        {
            get { return _calValue; }
        }

        public IUnitExternalDeviceAttenuationFactor CalUnit
        {
            get { return _calUnit; }
        }

        #region IExternalDeviceCalibrationPointEntryInternal Members

        #region Properties

        /// <summary>
        /// Setting the value keeps the current unit and goes through ChangeCalibrationValue, so a
        /// NaN or infinite value throws.
        /// </summary>
        float IExternalDeviceCalibrationPointEntryInternal.CalValue
        {
            get { return _calValue; }
            set
            {
                IExternalDeviceCalibrationPointEntryInternal internalEntry = this;
                if (internalEntry == null)
                {
                    throw new Exception("No IExternalDeviceCalibrationPointEntryInternal");
                }
                internalEntry.ChangeCalibrationValue(value, CalUnit);
            }
        }

        /// <summary>
        /// Setting the unit keeps the current value, and a null unit makes ChangeCalibrationValue
        /// throw.
        /// </summary>
        IUnitExternalDeviceAttenuationFactor IExternalDeviceCalibrationPointEntryInternal.CalUnit
        {
            get { return _calUnit; }
            set
            {
                IExternalDeviceCalibrationPointEntryInternal internalEntry = this;
                if (internalEntry == null)
                {
                    throw new Exception("No IExternalDeviceCalibrationPointEntryInternal");
                }
                internalEntry.ChangeCalibrationValue(CalValue, value);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Throwing counterpart of TryChangeCalibrationValue: on refusal it throws an
        /// ArgumentException carrying GetLastError(). For a null unit that message is whatever
        /// LastError held before, since that path does not set it.
        /// </summary>
        void IExternalDeviceCalibrationPointEntryInternal.ChangeCalibrationValue(float value, IUnitExternalDeviceAttenuationFactor unit)
        {
            IExternalDeviceCalibrationPointEntryInternal internalEntry = this;
            if (internalEntry == null)
            {
                throw new Exception("No IExternalDeviceCalibrationPointEntryInternal");
            }
            if(!internalEntry.TryChangeCalibrationValue(value, unit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// An unchanged value with the same unit reference returns true without notifying. A null
        /// unit is refused without setting LastError, while NaN and infinities set LastError from
        /// the language table. Otherwise both fields are replaced and NotifyItemChanged fires once.
        /// </summary>
        bool IExternalDeviceCalibrationPointEntryInternal.TryChangeCalibrationValue(float value, IUnitExternalDeviceAttenuationFactor unit)
        {
            if ((_calUnit == unit) && (_calValue == value))
            {
                return true;
            }
            if (unit == null)
            {
                return false;
            }
            if (float.IsInfinity(value) || float.IsNaN(value))
            {
                LastError = Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_InvalidValue");
                return false;
            }

            this._calValue = value;
            this._calUnit = unit;
            NotifyItemChanged(this, new Common.ItemEventArgs(this));
            return true;
        }


        #endregion
        #endregion
    }
}
