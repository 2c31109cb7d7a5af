/*
 * Models a configurable external device: descriptive strings, calibration date, device type, a
 * switchable flag, MNOL values, and two calibration-point tables with their frequency strings, one
 * for the normal state and one marked Off. Each value has a TrySet method. It accepts an unchanged
 * value silently, otherwise validates the value, and on failure puts a localized message into
 * LastError. On success it stores the value and raises NotifyItemChanged. The validating
 * properties wrap these methods and throw ArgumentException. Change events from both tables are
 * forwarded as changes of the device itself. Clone builds copies through CreateNew, so
 * JalvanorAutoHandle clones to its own type.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice
{
    [Serializable]
    public class ExternalDevice : ExternalDeviceBase, IExternalDevice
    {
        /// <summary>
        /// Factory that Clone calls. JalvanorAutoHandle overrides it so that its copies keep the
        /// subclass type.
        /// </summary>
        protected override IExternalDevice CreateNew()
        {
            return new ExternalDevice();
        }

        /// <summary>
        /// Delegates to the long-name constructor, so the defaults set there also apply here.
        /// </summary>
        public ExternalDevice() : this("New External Device")
        {
        }

        /// <summary>
        /// The Off-suffixed fields describe the switched-off state. They are checked for transfer
        /// only when _switchable is true.
        /// </summary>
        private DateTime _calibrationDate;
        private IExternalDeviceCalibrationPointCollection _calibrationPoints;
        private ExternalDeviceType _externalDeviceType;
        private bool _switchable;
        private float _mNOL;
        private IExternalDeviceCalibrationPointCollection _calibrationPointsOff;
        private float _mNOLOff;
        /// <summary>
        /// String fields start as empty strings, so a new device reports "" for them until a TrySet
        /// call stores something else.
        /// </summary>
        private string _shortName = String.Empty;
        private string _manufacturer = String.Empty;
        private string _deviceName = String.Empty;
        private string _typeNumber = String.Empty;
        private string _serialNumber = String.Empty;
        private string _frequencyMinimumString = String.Empty;
        private string _frequencyMaximumString = String.Empty;
        private string _frequencyMinimumOffString = String.Empty;
        private string _frequencyMaximumOffString = String.Empty;


        /// <summary>
        /// Defaults go through the validating setters and face the same checks as user input. "New
        /// ExtDev" is 10 characters, exactly MaxCharsForShortname. Assigning the two new tables
        /// through their properties subscribes this device to their change events.
        /// </summary>
        public ExternalDevice(string longname) : base(longname)
        {
            ShortName = "New ExtDev";
            CalibrationDate = DateTime.Now;
            CalibrationPoints = new ExternalDeviceCalibrationPointEntryCollection();
            CalibrationPointsOff = new ExternalDeviceCalibrationPointEntryCollection();
        }

        /// <summary>
        /// An unchanged value returns true with no event. A value longer than MaxCharsForShortname,
        /// or one that InvalidCharacterChecker rejects, sets LastError and returns false. Only a
        /// value that passes both checks is stored and triggers NotifyItemChanged. For example, an
        /// 11-character name fails with the length message formatted with 10. The other string
        /// TrySet methods follow the same order of checks.
        /// </summary>
        public bool TrySetShortName(string value)
        {
            if (value == _shortName)
            {
                return true;
            }

            if (value.Length > MaxCharsForShortname)
            {
                // The localized text is a format string, and its placeholder receives the numeric
                // limit.
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                     MaxCharsForShortname);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(value) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _shortName = value;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Same checks as TrySetShortName, using the 15-character MaxCharsForManufacturer limit.
        /// </summary>
        public bool TrySetManufacturer(string value)
        {
            if (value == _manufacturer)
            {
                return true;
            }
                
            if (value.Length > MaxCharsForManufacturer)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    MaxCharsForManufacturer);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(value) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _manufacturer = value;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Same checks, using the 15-character MaxCharsForDeviceName limit.
        /// </summary>
        public bool TrySetDeviceName(string value)
        {
            if (value == _deviceName)
            {
                return true;
            }

            if (value.Length > MaxCharsForDeviceName)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    MaxCharsForDeviceName);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(value) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _deviceName = value;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// The type number is bounded by MaxCharsForModel, which is 15 characters.
        /// </summary>
        public bool TrySetTypeNumber(string value)
        {
            if (value == _typeNumber)
            {
                return true;
            }

            if (value.Length > MaxCharsForModel)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    MaxCharsForModel);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(value) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _typeNumber = value;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Same checks, using the 15-character MaxCharsForSerialNo limit.
        /// </summary>
        public bool TrySetSerialNumber(string value)
        {
            if (value == _serialNumber)
            {
                return true;
            }

            if (value.Length > MaxCharsForSerialNo)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    MaxCharsForSerialNo);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(value) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _serialNumber = value;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        /// <summary>
        /// Performs no validation, so it returns true in every case and the CalibrationDate setter
        /// can never throw.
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

        /// <summary>
        /// Accepts YES or TRUE and NO or FALSE in any letter case, for example "yes" or "False".
        /// Any other text returns false, leaves LastError untouched and keeps the flag unchanged.
        /// </summary>
        public bool TrySetSwitchable(string aSwitchableYesNo)
        {
            switch (aSwitchableYesNo.ToUpper())
            {
                case "YES":
                case "TRUE":
                    return TrySetSwitchable(true);
                case "NO":
                case "FALSE":
                    return TrySetSwitchable(false);
            }

            return false;
        }

        /// <summary>
        /// Stores through the plain Switchable property, which raises no event, and then raises the
        /// notification itself. Assigning Switchable directly skips that notification.
        /// </summary>
        public bool TrySetSwitchable(bool aSwitchable)
        {
            if (aSwitchable == _switchable)
            {
                return true;
            }
            Switchable = aSwitchable;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        /// <summary>
        /// Maps the four names case-insensitively, so "preamp" becomes PREAMP. Every matching case
        /// overwrites the initial ANT_HANDLE. Unmatched text returns false without touching
        /// LastError.
        /// </summary>
        public bool TrySetDeviceType(string aDeviceTypeString)
        {
            ExternalDeviceType devType = ExternalDeviceType.ANT_HANDLE;
            switch (aDeviceTypeString.ToUpper())
            {
                case "ANT_HANDLE":
                    devType = ExternalDeviceType.ANT_HANDLE;
                    break;
                case "ATTENUATOR":
                    devType = ExternalDeviceType.ATTENUATOR;
                    break;
                case "FILTER":
                    devType = ExternalDeviceType.FILTER;
                    break;
                case "PREAMP":
                    devType = ExternalDeviceType.PREAMP;
                    break;
                default:
                    return false;
            }
            return TrySetDeviceType(devType);
        }

        /// <summary>
        /// As with Switchable, the ExternalDeviceType property stores silently, so only this method
        /// raises the change notification.
        /// </summary>
        public bool TrySetDeviceType(ExternalDeviceType aExternalDeviceType)
        {
            if (aExternalDeviceType == _externalDeviceType)
            {
                return true;
            }
            ExternalDeviceType = aExternalDeviceType;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        /// <summary>
        /// Accepts -50 to 50 inclusive: 50 is stored, and 50.5 is rejected with
        /// ID_ExternalDeviceMnolOutOfRange in LastError. The equality test runs first, so sending
        /// the current value again succeeds without a notification.
        /// </summary>
        public bool TrySetMNOL(float value)
        {
            if (value == _mNOL)
            {
                return true;
            }
            if (value < -50f || value > 50f)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceMnolOutOfRange");
                return false;
            }
            _mNOL = value;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;

        }

        /// <summary>
        /// Same range and message as TrySetMNOL, applied to the switched-off value.
        /// </summary>
        public bool TrySetMNOLOff(float value)
        {
            if (value == _mNOLOff)
            {
                return true;
            }
            if (value < -50f || value > 50f)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceMnolOutOfRange");
                return false;
            }
            _mNOLOff = value;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }


        /// <summary>
        /// Unlike the earlier string setters, this one checks for null explicitly and returns false
        /// without setting LastError. The null check comes after the equality test, and that test
        /// cannot match null because the field starts empty and a null is never stored.
        /// </summary>
        public bool TrySetFrequencyMinimum(string minimum)
        {
            if(minimum == _frequencyMinimumString)
            {
                return true;
            }

            if(minimum == null)
            {
                return false;
            }

            if(minimum.Length > MaxCharsForFmin)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                     MaxCharsForFmin);
                return false;
            }

            if(InvalidCharacterChecker.CheckStringForInvalidCharacters(minimum) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _frequencyMinimumString = minimum;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Same rules as TrySetFrequencyMinimum, including the MaxCharsForFmin limit, for the
        /// switched-off string.
        /// </summary>
        public bool TrySetFrequencyMinimumOff(string minimum)
        {
            if (minimum == _frequencyMinimumOffString)
            {
                return true;
            }

            if (minimum == null)
            {
                return false;
            }

            if (minimum.Length > MaxCharsForFmin)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                     MaxCharsForFmin);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(minimum) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _frequencyMinimumOffString = minimum;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Limited by MaxCharsForFmax. A null value returns false and leaves LastError untouched.
        /// </summary>
        public bool TrySetFrequencyMaximum(string maximum)
        {
            if (maximum == _frequencyMaximumString)
            {
                return true;
            }

            if (maximum == null)
            {
                return false;
            }

            if (maximum.Length > MaxCharsForFmax)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                     MaxCharsForFmax);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(maximum) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _frequencyMaximumString = maximum;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Same rules as TrySetFrequencyMaximum, for the switched-off string.
        /// </summary>
        public bool TrySetFrequencyMaximumOff(string maximum)
        {
            if (maximum == _frequencyMaximumOffString)
            {
                return true;
            }

            if (maximum == null)
            {
                return false;
            }

            if (maximum.Length > MaxCharsForFmax)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                     MaxCharsForFmax);
                return false;
            }

            if (InvalidCharacterChecker.CheckStringForInvalidCharacters(maximum) == false)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _frequencyMaximumOffString = maximum;
            NotifyItemChanged(this, new ItemEventArgs(this));

            return true;
        }


        /// <summary>
        /// Each validating property setter forwards to its TrySet method and turns a false result
        /// into an ArgumentException carrying the text from GetLastError().
        /// </summary>
        public string ShortName
        {
            get
            {
                return _shortName;
            }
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

        /// <summary>
        /// The four frequency strings have no setters and change only through their TrySetFrequency
        /// methods.
        /// </summary>
        public string FrequencyMinimumString
        {
            get
            {
                return _frequencyMinimumString;
            }
        }

        public string FrequencyMinimumOffString
        {
            get
            {
                return _frequencyMinimumOffString;
            }
        }

        public string FrequencyMaximumString
        {
            get
            {
                return _frequencyMaximumString;
            }
        }

        public string FrequencyMaximumOffString
        {
            get
            {
                return _frequencyMaximumOffString;
            }
        }

        /// <summary>
        /// Reads the table through the property and narrows its count to short, so the table must
        /// not be null.
        /// </summary>
        public short NumberCalibrationPoints
        {
            get
            {
                return (short)CalibrationPoints.Count;
            }
        }

        public short NumberCalibrationPointsOff
        {
            get
            {
                return (short)CalibrationPointsOff.Count;
            }
        }

        /// <summary>
        /// Unsubscribes from the table being replaced before storing and subscribing to the new
        /// one, so edits in a discarded table no longer flag this device as changed. Null is
        /// allowed on either side because both helpers skip it. The setter notifies every time,
        /// even when the same collection is assigned again.
        /// </summary>
        public IExternalDeviceCalibrationPointCollection CalibrationPoints
        {
            get
            {
                return _calibrationPoints;
            }
            set
            {
                DeRegisterForCalibrationTableEvents(CalibrationPoints);
                _calibrationPoints = value;
                RegisterForCalibrationTableEvents(CalibrationPoints);
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }

        /// <summary>
        /// Same event hand-over as CalibrationPoints, for the switched-off table.
        /// </summary>
        public IExternalDeviceCalibrationPointCollection CalibrationPointsOff
        {
            get
            {
                return _calibrationPointsOff;
            }
            set
            {
                DeRegisterForCalibrationTableEvents(CalibrationPointsOff);
                _calibrationPointsOff = value;
                RegisterForCalibrationTableEvents(CalibrationPointsOff);
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }

        /// <summary>
        /// The setter goes through TrySetMNOL, so a value outside -50 to 50 throws
        /// ArgumentException.
        /// </summary>
        public float MNOL
        {
            get { return _mNOL; }
            set 
            {
                if (!TrySetMNOL(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        public float MNOLOff
        {
            get { return _mNOLOff; }
            set
            {
                if (!TrySetMNOLOff(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        /// <summary>
        /// Both setters store without validation or a change event. TrySetDeviceType and
        /// TrySetSwitchable add the event, while Clone assigns through these setters directly.
        /// </summary>
        public ExternalDeviceType ExternalDeviceType { get { return _externalDeviceType; } set { _externalDeviceType = value; } }

        public bool Switchable { get {return _switchable;} set { _switchable = value; } }


        /// <summary>
        /// Overrides the inherited long-name limit with 35 characters.
        /// </summary>
        public override int MaxCharsForLongName
        {
            get { return 35; }
        }

        private void RegisterForCalibrationTableEvents(IExternalDeviceCalibrationPointCollection calibrationCollection)
        {
            if (calibrationCollection == null)
            {
                return;
            }
            calibrationCollection.OnItemChanged += calibrationCollection_OnItemChanged;
        }

        private void DeRegisterForCalibrationTableEvents(IExternalDeviceCalibrationPointCollection calibrationCollection)
        {
            if (calibrationCollection == null)
            {
                return;
            }
            calibrationCollection.OnItemChanged -= calibrationCollection_OnItemChanged;
        }

        /// <summary>
        /// Re-raises a table change as a device change. The sender is still the collection, but the
        /// event arguments carry this device as the item.
        /// </summary>
        private void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }

        /// <summary>
        /// Builds the copy through CreateNew and then copies values through the new item's
        /// validating setters, so any value that fails validation there throws. The frequency
        /// TrySet results are ignored. The casts to ExternalDevice rely on CreateNew returning
        /// ExternalDevice or a subclass, which both shown overrides do. The tables are cloned, so
        /// the copy subscribes to its own collections. Parent is set to this item's Parent.
        /// </summary>
        public object Clone()
        {
            IExternalDevice newItem = CreateNew();
            // The copy is marked valid regardless of this item's IsDataValid.
            newItem.IsDataValid = true;

            newItem.ShortName = ShortName;

            // LongName is assigned through this internal interface, and an item that does not
            // implement it makes Clone throw.
            IItemLongNameBaseInternal newItemLongNameBaseInternal = (newItem) as IItemLongNameBaseInternal;
            if (newItemLongNameBaseInternal == null)
            {
                throw new Exception("No ItemLongnameBaseInternal");
            }
            newItemLongNameBaseInternal.LongName = LongName;

            newItem.Manufacturer = Manufacturer;
            newItem.DeviceName = DeviceName;
            newItem.TypeNumber = TypeNumber;
            newItem.SerialNumber = SerialNumber;
            newItem.CalibrationDate = CalibrationDate;
            newItem.ExternalDeviceType = ExternalDeviceType;
            newItem.Switchable = Switchable;
            newItem.TrySetFrequencyMinimum(FrequencyMinimumString);
            newItem.TrySetFrequencyMaximum(FrequencyMaximumString);
            ((ExternalDevice)newItem).MNOL =  MNOL;
            newItem.TrySetFrequencyMinimumOff(FrequencyMinimumOffString);
            newItem.TrySetFrequencyMaximumOff(FrequencyMaximumOffString);
            ((ExternalDevice)newItem).MNOLOff = MNOLOff;

            newItem.CalibrationPoints = (IExternalDeviceCalibrationPointCollection)CalibrationPoints.Clone();
            newItem.CalibrationPointsOff = (IExternalDeviceCalibrationPointCollection)CalibrationPointsOff.Clone();

            newItem.Parent = this.Parent;

            return newItem;
        }

        /// <summary>
        /// Compares the short and long names, the four descriptive strings, the calibration date,
        /// the main table and the main frequency strings, and returns false at the first
        /// difference. Device type, switchable flag, MNOL values and all switched-off data are not
        /// compared.
        /// </summary>
        public bool Equals(IExternalDevice other)
        {
            if (other.ShortName != ShortName)
                return false;
            if ( other.LongName != LongName )
                return false;
            if ( other.Manufacturer != Manufacturer )
                return false;
            if ( other.DeviceName != DeviceName )
                return false;
            if ( other.TypeNumber != TypeNumber )
                return false;
            if ( other.SerialNumber != SerialNumber )
                return false;
            if ( other.CalibrationDate != CalibrationDate )
                return false;
            if(other.CalibrationPoints.Equals(CalibrationPoints) == false)
                return false;
            if ( other.FrequencyMinimumString != FrequencyMinimumString )
                return false;
            if ( other.FrequencyMaximumString != FrequencyMaximumString )
                return false;

            return true;
        }

        /// <summary>
        /// Checks the main table first and returns false at once if it fails, with aFailedItems as
        /// that check filled it. The switched-off table is checked only when _switchable is true,
        /// and aFailedItems then holds the list from that second check. A non-switchable device
        /// passes on the main table alone.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> aFailedItems)
        {
            bool result = CalibrationPoints.CheckMinTableEntriesForTransfer(out aFailedItems, LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeExternalDeviceCalCollection"), LongName);
            if(result == false)
            {
                return false;     
            }
            bool resultOff;
            if(_switchable)
            {
                resultOff = CalibrationPointsOff.CheckMinTableEntriesForTransfer(out aFailedItems, LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeExternalDeviceCalCollectionOff"), LongName);
            }
            else
            {
                resultOff = true;
            }

            if( result == false)
            {
                return false;
            }
            return resultOff;
        }

        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeExternalDevice");
        }

        /// <summary>
        /// Fixed per-field length limits that the TrySet methods and their error messages use.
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

    /// <summary>
    /// Changes only CreateNew, so cloning a handle yields a JalvanorAutoHandle with the same
    /// defaults and validation as ExternalDevice.
    /// </summary>
    [Serializable]
    public class JalvanorAutoHandle : ExternalDevice
    {
        public JalvanorAutoHandle()
            : base()
        {
        }

        public JalvanorAutoHandle(string longname)
            : base(longname)
        {
        }

        protected override IExternalDevice CreateNew()
        {
            return new JalvanorAutoHandle();
        }
    }
}
