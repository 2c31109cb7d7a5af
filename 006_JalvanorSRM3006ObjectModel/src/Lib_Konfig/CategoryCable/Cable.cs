/*
 * Stores one cable definition: short and long name, manufacturer, device name, type and serial
 * number, calibration date, minimum and maximum frequency strings, and a collection of calibration
 * points. Each text field is guarded by a TrySet method that enforces a length limit and a
 * character check, writes LastError on rejection and raises NotifyItemChanged on a real change.
 * The public setters wrap these methods and throw on failure. Change events from the calibration
 * collection are forwarded as changes of the cable. Clone fills an instance from CreateNew field
 * by field, and Equals compares the same fields.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable
{
    [Serializable]
    public abstract class Cable : ItemLongNameBase, ICable
    {
        private DateTime _calibrationDate;
        private ICableCalibrationPointCollection _calibrationPoints;
        /// <summary>
        /// Derived classes return a fresh instance of their own type; Clone fills it, so a clone
        /// keeps the concrete cable type.
        /// </summary>
        protected abstract ICable CreateNew();

        /// <summary>
        /// Chains to the named constructor, so a default cable gets New Cable as both its long name
        /// and its short name.
        /// </summary>
        public Cable() : this("New Cable")
        {
        }

        #region Private Fields

        /// <summary>
        /// The text fields start as empty strings, not null. The two frequency strings stay empty
        /// until a TrySet call stores a value, since they have no public setter.
        /// </summary>
        private string _shortName = string.Empty;
        private string _manufacturer = string.Empty;
        private string _deviceName = string.Empty;
        private string _typeNumber = string.Empty;
        private string _serialNumber = string.Empty;
        private string _frequencyMinimumString = string.Empty;
        private string _frequencyMaximumString = string.Empty;

        #endregion

        #region Public Constructors

        public Cable(string longname) : base(longname)
        {
            // The short name goes through the validating setter; New Cable has 9 characters,
            // within the short-name limit of 10.
            ShortName = "New Cable";

            // The calibration date defaults to the local time at construction.
            CalibrationDate = DateTime.Now;

            // Assigning through the property subscribes this cable to the new collection's change
            // events; the previous value is still null here, which the deregistration step
            // ignores.
            CalibrationPoints = new CableCalibrationPointEntryCollection();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each validated property follows the same pattern: the matching TrySet method decides,
        /// and on failure the setter throws ArgumentException carrying the message that method
        /// stored in LastError.
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
            set
            {
                if (!TrySetShortName(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                if (!TrySetManufacturer(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        public string DeviceName
        {
            get { return _deviceName; }
            set
            {
                if (!TrySetDeviceName(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        public string TypeNumber
        {
            get { return _typeNumber; }
            set
            {
                if (!TrySetTypeNumber(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (!TrySetSerialNumber(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        /// <summary>
        /// This setter cannot throw, because TrySetCalibrationDate returns true for every value.
        /// </summary>
        public DateTime CalibrationDate
        {
            get { return _calibrationDate; }
            set
            {
                if (!TrySetCalibrationDate(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        /// <summary>
        /// Read-only here; the value changes only through TrySetFrequencyMinimum or
        /// TrySetFrequencyMaximum.
        /// </summary>
        public string FrequencyMinimumString
        {
            get { return _frequencyMinimumString; }
        }

        public string FrequencyMaximumString
        {
            get { return _frequencyMaximumString; }
        }

        /// <summary>
        /// Derived from the collection's count on every read and cast to short.
        /// </summary>
        public short NumberCalibrationPoints
        {
            get { return (short)CalibrationPoints.Count; }
        }

        /// <summary>
        /// Swapping the collection moves the change subscription from the old collection to the new
        /// one, so edits to a replaced collection no longer mark this cable as changed. It then
        /// raises a change for the cable itself, even when the same collection is assigned again.
        /// </summary>
        public ICableCalibrationPointCollection CalibrationPoints
        {
            get { return _calibrationPoints; }
            set
            {
                DeRegisterForCalibrationTableEvents(CalibrationPoints);
                _calibrationPoints = value;
                RegisterForCalibrationTableEvents(CalibrationPoints);
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }

        #endregion

        #region ItemLongnameBase Overrides

        /// <summary>
        /// Long names may have up to 35 characters, against 10 for the short name and 15 for the
        /// other text fields.
        /// </summary>
        public override int MaxCharsForLongName
        {
            get { return 35; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Null collections are ignored, so the CalibrationPoints setter can pass its old and new
        /// values without checking them first.
        /// </summary>
        private void RegisterForCalibrationTableEvents(ICableCalibrationPointCollection calibrationCollection)
        {
            if (calibrationCollection == null)
            {
                return;
            }
            calibrationCollection.OnItemChanged += calibrationCollection_OnItemChanged;
        }

        private void DeRegisterForCalibrationTableEvents(ICableCalibrationPointCollection calibrationCollection)
        {
            if (calibrationCollection == null)
            {
                return;
            }
            calibrationCollection.OnItemChanged -= calibrationCollection_OnItemChanged;
        }

        /// <summary>
        /// Forwards a change inside the calibration collection as a change of this cable: the
        /// original sender is kept, but the event arguments refer to the cable.
        /// </summary>
        private void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }

        #endregion

        #region ICloneable Member

        /// <summary>
        /// Builds the clone through CreateNew and copies each value through the same setters and
        /// TrySet methods used elsewhere. The copied values are therefore validated again, and each
        /// real change raises an event on the clone.
        /// </summary>
        public object Clone()
        {
            ICable clone = CreateNew();
            // The clone is marked valid whatever this cable's IsDataValid holds.
            clone.IsDataValid = true;

            clone.ShortName = ShortName;

            // LongName is written through IItemLongNameBaseInternal; if the new instance does not
            // implement it, Clone throws.
            IItemLongNameBaseInternal internalClone = clone as IItemLongNameBaseInternal;
            if (internalClone == null)
            {
                throw new Exception("No ItemLongnameBaseInternal");
            }
            internalClone.LongName = LongName;


            clone.Manufacturer = Manufacturer;
            clone.DeviceName = DeviceName;
            clone.TypeNumber = TypeNumber;
            clone.SerialNumber = SerialNumber;
            clone.CalibrationDate = CalibrationDate;
            // The clone receives the result of the collection's Clone rather than this cable's
            // collection object, and the setter subscribes the clone to it.
            clone.CalibrationPoints = (ICableCalibrationPointCollection)CalibrationPoints.Clone();
            // The frequency strings have no public setter, so the TrySet methods are used and
            // their return values are ignored.
            clone.TrySetFrequencyMinimum(FrequencyMinimumString);
            clone.TrySetFrequencyMaximum(FrequencyMaximumString);
            // Parent is copied as a reference, so the clone points to the same parent object.
            clone.Parent = Parent;

            

            return clone;
        }

        #endregion

        #region IEquatable<ICable> Member

        /// <summary>
        /// Compares the names, descriptive fields, calibration date, calibration points (through
        /// the collection's Equals) and both frequency strings, in that order. Parent and
        /// IsDataValid play no part. The string comparisons are ordinal and case-sensitive.
        /// </summary>
        public bool Equals(ICable other)
        {
            if (other.ShortName != ShortName)
            {
                return false;
            }

            if (other.LongName != LongName)
            {
                return false;
            }

            if (other.Manufacturer != Manufacturer)
            {
                return false;
            }

            if (other.DeviceName != DeviceName)
            {
                return false;
            }

            if (other.TypeNumber != TypeNumber)
            {
                return false;
            }

            if (other.SerialNumber != SerialNumber)
            {
                return false;
            }

            if (other.CalibrationDate != CalibrationDate)
            {
                return false;
            }

            if (!other.CalibrationPoints.Equals(CalibrationPoints))
            {
                return false;
            }

            if (other.FrequencyMinimumString != FrequencyMinimumString)
            {
                return false;
            }

            if (other.FrequencyMaximumString != FrequencyMaximumString)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region ITryParse Member

        #region set properties

        /// <summary>
        /// Each text TrySet method runs the same steps. An unchanged value returns true without
        /// raising an event. A value longer than the field limit, or one rejected by
        /// InvalidCharacterChecker, sets LastError and returns false, leaving the old value in
        /// place. Otherwise the value is stored and a change event is raised. For example, an
        /// 11-character short name fails with the message formatted with 10.
        /// </summary>
        public bool TrySetShortName(string value)
        {
            if (value == _shortName)
            {
                return true;
            }
            if (value.Length > MaxCharsForShortname)
            {
                // The localized message is formatted with the limit, so the text shows the allowed
                // maximum.
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForShortname);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _shortName = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetManufacturer(string value)
        {
            if (value == _manufacturer)
            {
                return true;
            }
            if (value.Length > MaxCharsForManufacturer)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForManufacturer);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _manufacturer = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetDeviceName(string value)
        {
            if (value == _deviceName)
            {
                return true;
            }
            if (value.Length > MaxCharsForDeviceName)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForDeviceName);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _deviceName = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetTypeNumber(string value)
        {
            if (value == _typeNumber)
            {
                return true;
            }
            if (value.Length > MaxCharsForModel)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForModel);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _typeNumber = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetSerialNumber(string value)
        {
            if (value == _serialNumber)
            {
                return true;
            }
            if (value.Length > MaxCharsForSerialNo)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForSerialNo);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _serialNumber = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        /// <summary>
        /// No validation takes place: any new date is stored and raises a change, so the method
        /// returns true in every case.
        /// </summary>
        public bool TrySetCalibrationDate(DateTime value)
        {
            if (value == _calibrationDate)
            {
                return true;
            }
            _calibrationDate = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetFrequencyMinimum(string minimum)
        {
            if (minimum == _frequencyMinimumString)
            {
                return true;
            }
            // Unlike the other text setters, null is rejected explicitly here, returning false
            // without writing LastError.
            if (minimum == null)
            {
                return false;
            }

            if (minimum.Length > MaxCharsForFmin)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForFmin);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(minimum))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _frequencyMinimumString = minimum;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetFrequencyMaximum(string maximum)
        {
            if (maximum == _frequencyMaximumString)
            {
                return true;
            }
            // Same null handling as TrySetFrequencyMinimum: false is returned and LastError is
            // left as it was.
            if (maximum == null)
            {
                return false;
            }

            if (maximum.Length > MaxCharsForFmax)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForFmax);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(maximum))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _frequencyMaximumString = maximum;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        #endregion //set properties

        #endregion

        #region ICanCheckMinSettings Member

        /// <summary>
        /// Delegates to the calibration collection, passing a localized label for cable calibration
        /// tables and this cable's long name along with the failedItems out list.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems)
        {
            return CalibrationPoints.CheckMinTableEntriesForTransfer(out failedItems,
                LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeCableCalCollection"), LongName);
        }

        #endregion

        #region IGetTypeName Member

        /// <summary>
        /// Returns a localized display name for the cable category, the same for every concrete
        /// subclass.
        /// </summary>
        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeCable");
        }

        #endregion

        /// <summary>
        /// Fixed field length limits read by the TrySet methods: 10 for the short name and 15 for
        /// each field below.
        /// </summary>
        public int MaxCharsForShortname
        {
            get { return 10; }
        }

        public int MaxCharsForManufacturer
        {
            get { return 15; }
        }

        public int MaxCharsForDeviceName
        {
            get { return 15; }
        }

        public int MaxCharsForModel
        {
            get { return 15; }
        }

        public int MaxCharsForSerialNo
        {
            get { return 15; }
        }

        public int MaxCharsForFmin
        {
            get { return 15; }
        }

        public int MaxCharsForFmax
        {
            get { return 15; }
        }
    }
}
