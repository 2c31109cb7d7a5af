/*
 * Holds an antenna's description and calibration data: name strings, device identifiers,
 * calibration date, field type, MNOL, channel setting, coding and a collection of calibration
 * points. The validated property setters call matching TrySet methods. When a value is rejected,
 * the TrySet method leaves a localized message in LastError and the setter throws it as an
 * ArgumentException. Each TrySet method that accepts a new value raises NotifyItemChanged. Changes
 * inside the calibration-point collection are forwarded through the same notification, naming this
 * antenna as the item. Subclasses supply CreateNew, and Clone fills that instance through the
 * public setters to build a copy with its own calibration-point collection.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    /// <summary>
    /// Abstract base class for an antenna.
    /// </summary>
    [Serializable]
    public abstract class Antenna : ItemLongNameBase, IAntenna
    {
        #region fields

        /// <summary>
        /// The string fields start as empty strings rather than null. This lets the first TrySet
        /// call compare and measure them without a null check.
        /// </summary>
        private string _shortName = String.Empty;

        private string _manufacturer = String.Empty;
        private string _deviceName = String.Empty;
        private string _typeNumber = String.Empty;
        private string _serialNumber = String.Empty;

        /// <summary>
        /// Coding is the only field with a property setter that writes directly. TrySetCoding is
        /// the path that enforces the 1 to 15 range and raises a change notification.
        /// </summary>
        private int _coding;

        /// <summary>
        /// Left at DateTime's default until the constructor sets it to the current time.
        /// </summary>
        private DateTime _calibrationDate;

        /// <summary>
        /// The frequency strings have getters only, so they change solely through
        /// TrySetFrequencyMinimum and TrySetFrequencyMaximum. Clone copies them the same way.
        /// </summary>
        private string _frequencyMinimumString = String.Empty;
        private string _frequencyMaximumString = String.Empty;
        private FieldType _property;
        private float _mNOL;
        private ChannelNo _channels;

        /// <summary>
        /// Replaced only through the CalibrationPoints setter, which keeps the event subscription
        /// pointing at whichever collection is current.
        /// </summary>
        private IAntennaCalibrationPointCollection _calibrationPoints;

        #endregion
        #region abstract Members
        /// <summary>
        /// Creates a new instance of a concrete class implementing the IAntenna Interface.
        /// </summary>
        /// <returns>new instance of class</returns>
        protected abstract IAntenna CreateNew();

        #endregion
        #region c'tor

        /// <summary>
        /// This constructor is used for serialization.
        /// </summary>
        public Antenna() : this("New Antenna")
        {
        }

        /// <summary>
        /// Initializes a new instance of an Antenna.
        /// </summary>
        /// <param name="longname">The name of the class.</param>
        public Antenna(string longname) : base(longname)
        {
            // Goes through the validated setter. "NewAntenna" is exactly 10 characters, the
            // MaxCharsForShortname limit, so it passes the length check.
            this.ShortName = "NewAntenna";
            this.CalibrationDate = DateTime.Now;
            // Assigning through the property subscribes this antenna to the new collection's
            // change events from the start.
            this.CalibrationPoints = new AntennaCalibrationPointEntryCollection();
            // 50 is the upper end of the inclusive -50 to 50 range that TrySetMNOL accepts.
            this.MNOL = 50f;
        }

        #endregion
        #region getter/setter
        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                // The same pattern is used by each validated property below: the TrySet method
                // either stores the value or returns false, and the message it left in LastError
                // becomes the exception text.
                if (!TrySetShortName(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }
        public string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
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
            get
            {
                return _deviceName;
            }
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
            get
            {
                return _typeNumber;
            }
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
            get
            {
                return _serialNumber;
            }
            set
            {
                if (!TrySetSerialNumber(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }
        public int Coding
        {
            get
            {
                return _coding;
            }
            set
            {
                // Bypasses the range check and the change notification that TrySetCoding(int)
                // performs.
                _coding = value;
            }
        }
        public DateTime CalibrationDate
        {
            get
            {
                return _calibrationDate;
            }
            set
            {
                if (!TrySetCalibrationDate(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }
        public string FrequencyMinimumString
        {
            get
            {
                return _frequencyMinimumString;
            }
        }
        public string FrequencyMaximumString
        {
            get
            {
                return _frequencyMaximumString;
            }
        }

        public FieldType Property
        {
            get
            {
                return this._property;
            }
            set
            {
                if (!this.TrySetProperty(value))
                {
                    throw new System.ArgumentException(GetLastError());
                }
            }
        }

        public float MNOL
        {
            get
            {
                return this._mNOL;
            }
            set
            {
                if (!this.TrySetMNOL(value))
                {
                    throw new System.ArgumentException(GetLastError());
                }
            }
        }

        public ChannelNo Channels
        {
            get
            {
                return this._channels;
            }
            set
            {
                if (!this.TrySetChannels(value))
                {
                    throw new System.ArgumentException(GetLastError());
                }
            }
        }
        
        public short NumberCalibrationPoints
        {
            get
            {
                // The unchecked cast wraps for counts above 32767.
                return (short)this.CalibrationPoints.Count;
            }
        }

        public IAntennaCalibrationPointCollection CalibrationPoints
        {
            get
            {
                return this._calibrationPoints;
            }
            set
            {
                // Unsubscribes from the old collection before the swap. The old collection's later
                // edits then stop reaching this antenna, and reassigning the same collection does
                // not add a second handler.
                this.DeRegisterForCalibrationTableEvents(this._calibrationPoints);

                _calibrationPoints = value;

                this.RegisterForCalibrationTableEvents(this._calibrationPoints);

                // Fires even when the same collection is assigned again, because this setter makes
                // no equality check.
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }

        /// <summary>
        /// Limit used by the base class for the long name, separate from the 10-character
        /// short-name limit below.
        /// </summary>
        public override int MaxCharsForLongName
        {
            get
            {
                return 35;
            }
        }
        #endregion

        #region private members

        /// <summary>
        /// A null collection is skipped, so assigning null to CalibrationPoints leaves no
        /// subscription and raises no error here.
        /// </summary>
        void RegisterForCalibrationTableEvents(IAntennaCalibrationPointCollection calibrationCollection)
        {
            if (calibrationCollection == null) return;
            calibrationCollection.OnItemChanged += new ItemChangedEventHandler(calibrationCollection_OnItemChanged);
        }

        void DeRegisterForCalibrationTableEvents(IAntennaCalibrationPointCollection calibrationCollection)
        {
            if (calibrationCollection == null) return;
            // A freshly built delegate still removes the earlier one, because delegates compare
            // equal when they have the same target and method.
            calibrationCollection.OnItemChanged -= new ItemChangedEventHandler(calibrationCollection_OnItemChanged);
        }

        void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            // Keeps the original sender but names this antenna in the event arguments. Listeners
            // on the antenna therefore see calibration edits as antenna changes.
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }

        #endregion 

        #region IAntenna Members

        /// <summary>
        /// Get a deep clone of the class.
        /// </summary>
        /// <returns>clone</returns>
        public object Clone()
        {
            // The concrete type of the copy comes from the subclass, for example a
            // ThirdPartyAntenna for a ThirdPartyAntenna.
            IAntenna newAntenna = CreateNew();
            newAntenna.IsDataValid = true;
            // Each copied value passes through the copy's validated setters. A value that the
            // copy's own TrySet methods would reject throws ArgumentException here.
            newAntenna.ShortName = this.ShortName;

            // LongName is assigned through this interface. An exception is thrown when the created
            // instance does not implement it.
            IItemLongNameBaseInternal longnameInternalAccess = newAntenna as IItemLongNameBaseInternal;

            if (longnameInternalAccess == null)
            {
                throw new Exception("No ItemLongnameBaseInternal");
            }
            longnameInternalAccess.LongName = this.LongName;

            newAntenna.Manufacturer = this.Manufacturer;
            newAntenna.DeviceName = this.DeviceName;
            newAntenna.TypeNumber = this.TypeNumber;
            newAntenna.SerialNumber = this.SerialNumber;
            newAntenna.CalibrationDate = this.CalibrationDate;
            newAntenna.Property = this.Property;
            newAntenna.MNOL = this.MNOL;
            newAntenna.Channels = this.Channels;
            // The collection is cloned rather than shared. Assigning it also subscribes the copy
            // to its own collection's events, not to this antenna's.
            newAntenna.CalibrationPoints = (IAntennaCalibrationPointCollection)this.CalibrationPoints.Clone();
            // Uses the unvalidated property, so a Coding outside 1 to 15 is copied as is.
            newAntenna.Coding = this.Coding;
            // The return values are ignored. A frequency string that the copy rejects leaves the
            // copy's string unchanged.
            newAntenna.TrySetFrequencyMinimum(this.FrequencyMinimumString);
            newAntenna.TrySetFrequencyMaximum(this.FrequencyMaximumString);
            // The parent reference is shared, not cloned.
            newAntenna.Parent = this.Parent;

            return newAntenna;
        }

        /// <summary>
        /// Compares short name, long name, device strings, calibration date, field type, MNOL,
        /// channels, calibration points and both frequency strings in that order. It returns false
        /// at the first mismatch.
        /// </summary>
        public bool Equals(IAntenna other)
        {
            if (other.ShortName != this.ShortName)
            {
                return false;
            }

            if (other.LongName != this.LongName)
            {
                return false;
            }

            if (other.Manufacturer != this.Manufacturer)
            {
                return false;
            }
            if (other.DeviceName != this.DeviceName)
            {
                return false;
            }
            if (other.TypeNumber != this.TypeNumber)
            {
                return false;
            }
            if (other.SerialNumber != this.SerialNumber)
            {
                return false;
            }
            if (other.CalibrationDate != this.CalibrationDate)
            {
                return false;
            }
            if (other.Property != this.Property)
            {
                return false;
            }
            if (other.MNOL != this.MNOL)
            {
                return false;
            }
            if (other.Channels != this.Channels)
            {
                return false;
            }
            // Delegates to the collection's own Equals, so point-by-point equality depends on that
            // implementation.
            if (!other.CalibrationPoints.Equals(this.CalibrationPoints))
            {
                return false;
            }

            if (other.FrequencyMinimumString != this.FrequencyMinimumString)
            {
                return false;
            }

            if (other.FrequencyMaximumString != this.FrequencyMaximumString)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// These limits are used by the matching TrySet methods both for the length check and as
        /// the number inserted into the localized error text.
        /// </summary>
        public int MaxCharsForShortname
        {
            get
            {
                return 10;
            }
        }

        public int MaxCharsForManufacturer
        {
            get
            {
                return 15;
            }
        }

        public int MaxCharsForDeviceName
        {
            get
            {
                return 15;
            }
        }

        public int MaxCharsForModel
        {
            get
            {
                return 15;
            }
        }

        public int MaxCharsForSerialNo
        {
            get
            {
                return 15;
            }
        }

        public int MaxCharsForFmin
        {
            get
            {
                return 15;
            }
        }

        public int MaxCharsForFmax
        {
            get
            {
                return 15;
            }
        }
        public bool TrySetShortName(string value)
        {
            // An unchanged value returns true before any check and raises no notification. A value
            // equal to the current one is therefore accepted even if it would fail validation.
            if (value == _shortName)
                return true;

            // Length is checked before characters. With MaxCharsForShortname at 10, an
            // 11-character name is rejected and the message is formatted with 10.
            if (value.Length > this.MaxCharsForShortname)
            {
                this.LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForShortname);
                return false;
            }

            // The string is stored only when InvalidCharacterChecker reports no invalid
            // characters.
            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _shortName = value;

            // The notification is raised only after the field holds the new value, so handlers
            // read the updated state.
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        public bool TrySetManufacturer(string value)
        {
            if (value == _manufacturer)
                return true;

            if (value.Length > this.MaxCharsForManufacturer)
            {
                this.LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForManufacturer);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _manufacturer = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        public bool TrySetDeviceName(string value)
        {
            if (value == _deviceName)
                return true;

            if (value.Length > this.MaxCharsForDeviceName)
            {
                this.LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForDeviceName);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _deviceName = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        public bool TrySetTypeNumber(string value)
        {
            if (value == _typeNumber)
                return true;

            if (value.Length > this.MaxCharsForModel)
            {
                this.LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForModel);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _typeNumber = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        public bool TrySetSerialNumber(string value)
        {
            if (value == _serialNumber)
                return true;

            if (value.Length > this.MaxCharsForSerialNo)
            {
                this.LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForSerialNo);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _serialNumber = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        /// <summary>
        /// Never returns false. Every date is accepted, and only a changed value raises a
        /// notification.
        /// </summary>
        public bool TrySetCalibrationDate(DateTime value)
        {
            if (_calibrationDate == value)
                return true;

            _calibrationDate = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        public bool TrySetFrequencyMinimum(string minimum)
        {
            if (minimum == this._frequencyMinimumString)
            {
                return true;                
            }

            // Null is rejected without writing LastError, so GetLastError still returns whatever
            // message was stored before.
            if (null == minimum)
            {
                return false;
            }

            if (minimum.Length > this.MaxCharsForFmin)
            {
                this.LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForFmin);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(minimum))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            this._frequencyMinimumString = minimum;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        public bool TrySetFrequencyMaximum(string maximum)
        {
            if (maximum == this._frequencyMaximumString)
            {
                return true;
            }

            if (null == maximum)
            {
                return false;
            }

            if (maximum.Length > this.MaxCharsForFmax)
            {
                this.LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForFmax);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(maximum))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            this._frequencyMaximumString = maximum;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetProperty(FieldType value)
        {
            if (value == this._property)
            {
                return true;
            }

            this._property = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetMNOL(float value)
        {
            if (value == this._mNOL)
            {
                return true;
            }

            // The range is inclusive at both ends: -50 and 50 are accepted, while 50.1 is rejected
            // with a localized out-of-range message.
            if ((value < -50f) || (value > 50f))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_AntennaMnolOutOfRange");
                return false;
            }

            this._mNOL = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        public bool TrySetChannels(ChannelNo value)
        {
            if (value == this._channels)
            {
                return true;
            }

            this._channels = value;

            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        /// <summary>
        /// Parses the text and then applies the integer rules. For example, "7" is stored as 7,
        /// while "16" or "abc" returns false.
        /// </summary>
        public bool TrySetCoding(string value)
        {
            try
            {
                return this.TrySetCoding(int.Parse(value));
            }
            catch
            {
                // Parse failures of any kind, such as null, non-numeric text or an int overflow,
                // end up here and return false without setting LastError.
                return false;
            }
        }
        public bool TrySetCoding(int value)
        {
            // Because this check runs before the range check, passing the current value returns
            // true. For example, 0 is accepted while the field still holds its default of 0.
            if (value == this._coding)
            {
                return true;
            }

            // Accepts 1 through 15 inclusive. Out-of-range values return false without a LastError
            // message.
            if (value >= 1 && value <= 15)
            {
                this._coding = value;
            }
            else
            {
                return false;
            }
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        #endregion

        #region ICheckMinTableEntriesForTransfer Members

        /// <summary>
        /// Delegates the check to the calibration-point collection. It passes a localized type
        /// label and this antenna's long name, which the collection can use when reporting failed
        /// items.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems)
        {
            return this.CalibrationPoints.CheckMinTableEntriesForTransfer(out failedItems,
                LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeAntennaCalCollection"), this.LongName);
        }

        /// <summary>
        /// Returns the localized display name for the antenna type, looked up by ID.
        /// </summary>
        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeAntenna");
        }

        #endregion
    }
}
