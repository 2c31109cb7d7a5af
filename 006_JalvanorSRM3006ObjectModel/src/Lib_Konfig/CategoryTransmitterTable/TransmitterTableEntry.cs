/*
 * Models one row of a transmitter table: a center frequency and a CBW value, each kept with its
 * own unit, plus a transmitter name, an antenna name and a polarization. Every field is written
 * only inside its Try method, which applies any checks, stores the value and calls
 * NotifyItemChanged only when the value or unit differs. The matching Change method turns a failed
 * Try into an ArgumentException carrying GetLastError, and the internal-interface setters route
 * through the Change methods. So the constructor and Clone reject bad data by throwing, while
 * Equals compares names and polarization exactly and both frequency quantities after conversion to
 * hertz.
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable
{
    /// <summary>
    /// Implementation of <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
    /// </summary>
    [Serializable]
    public class TransmitterTableEntry : Common.ItemTryParseBase, ITransmitterTableEntryInternal
    {
        #region Konstants
        /// <summary>
        /// What is allowed for a Transmitter entry
        /// </summary>
        public const int MaxTransmitterNameLength = 15;
        
        /// <summary>
        /// What is allowed for a Antenna entry
        /// </summary>
        public const int MaxAntennaNameLength = 10;
        #endregion

        #region Attributes
        /// <summary>
        /// Both names start as empty strings, so passing an empty name to TryChangeTransmitterName
        /// or TryChangeAntennaName hits the no-change shortcut and succeeds without the length or
        /// character checks.
        /// </summary>
        private string _transmitterName=string.Empty;     
        private string _antName = string.Empty;
        /// <summary>
        /// The frequency is kept in the unit it was given, not normalized; it and
        /// _unitCenterFrequency are written together only by TryChangeCenterFrequency, and only the
        /// range check and Equals convert it to hertz.
        /// </summary>
        private double _transmitterCenterFrequency;
        private ICombinedSIUnit _unitCenterFrequency;
        /// <summary>
        /// The CBW value and its unit are written together only by TryChangeTransmitterCBW, which
        /// applies no range or null checks, so any number and any unit, null included, can end up
        /// here.
        /// </summary>
        private double _transmitterCBW;
        private ICombinedSIUnit _unitCBW;

        /// <summary>
        /// Holds the enum's default value until the constructor calls ChangePolarization.
        /// </summary>
        private TransmitterPolarization _transmitterPolarization;
        #endregion

        #region Construction/Destruction

        #region ITransmitterTableEntry Interface
        /// <summary>
        /// Builds the entry by running each Change method in turn, so the first argument that fails
        /// its Try check throws ArgumentException and no entry is returned to the caller.
        /// </summary>
        public TransmitterTableEntry(double transmitterCenterFrequency
            , ICombinedSIUnit unitCenterFrequency
            , double transmitterCBW
            , ICombinedSIUnit unitCbw
            , string transmitterName
            , string antName
            , TransmitterPolarization aTransMitterPolarization)
        {
            ITransmitterTableEntryInternal localInterface = this;
            if (localInterface == null)
            {
                throw new Exception("No ITransmitterTableEntryInternal ");
            }
            // The center frequency is set first, while _transmitterCBW is still zero; that does
            // not matter because CheckFrequencyBand only tests the unit. Example: a 16-character
            // transmitter name throws at the next line, after the frequency has already been
            // stored on the object being abandoned.
            localInterface.ChangeCenterFrequency(transmitterCenterFrequency, unitCenterFrequency);
            localInterface.ChangeTransmitterName(transmitterName);
            localInterface.ChangeTransmitterCBW(transmitterCBW, unitCbw);
            localInterface.ChangeAntennaName(antName);
            localInterface.ChangePolarization(aTransMitterPolarization);
        }


 
        /// <summary>
        /// Test the frequency width against the center frequency
        /// </summary>
        /// <param name="transmitterCenterFrequency"></param>
        /// <param name="unitCenterFrequency"></param>
        /// <param name="aCBW"></param>
        /// <returns>True if the hole frequency band is valid. False if not</returns>
        private bool CheckFrequencyBand(double transmitterCenterFrequency, ICombinedSIUnit unitCenterFrequency, double aCBW)
        {
            // Only the unit is tested; the frequency value and aCBW are not read, so any band
            // passes once the unit is non-null. The message goes to LastError, which the Change
            // wrappers turn into an ArgumentException.
            if (unitCenterFrequency == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullUnitNotAllowed");
                return false;
            }

            return true;
        }
        #endregion

        #endregion

        #region ITransmitterTableEntry Interface
        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        public object Clone()
        {
            // Goes through the public constructor, so every value is validated again; the unit
            // objects are passed by reference, so the clone shares them with the original.
            TransmitterTableEntry clone = new TransmitterTableEntry(
                TransmitterCenterFrequency
                , UnitCenterFrequency
                , TransmitterCBW
                , UnitCBW
                , TransmitterName
                , AntennaName
                , Polarization);

            // The parent reference is copied, not cloned, so the original and the clone report the
            // same parent.
            clone.Parent = this.Parent;
            return clone;
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        /// <param name="other">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> </param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/>
        /// .<see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> </returns>
        public bool Equals(ITransmitterTableEntry other)
        {
            // other must be non-null; a null argument throws NullReferenceException here. Names
            // are compared with ordinal string equality, so a difference in case alone makes two
            // entries unequal.
            if (other.TransmitterName != this.TransmitterName)
            {
                return false;
            }

            if (other.Polarization != this.Polarization)
            {
                return false;
            }

            if (other.AntennaName != this.AntennaName)
            {
                return false;
            }

            // Both sides are converted to the hertz unit so entries stored in different units can
            // match, e.g. 2.4 with a gigahertz unit and 2400 with a megahertz unit both become
            // 2.4E9 and compare equal.
            ICombinedSIUnit compareUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            double thisValue = SrmUnitConverter.Convert(this.TransmitterCenterFrequency
                , this.UnitCenterFrequency
                , compareUnit);

            double otherValue = SrmUnitConverter.Convert(other.TransmitterCenterFrequency
                , other.UnitCenterFrequency
                , compareUnit);

            // The tolerance is absolute, 0.0001 in hertz, not relative; two frequencies near 6E9
            // must therefore agree to within a ten-thousandth of a hertz after conversion.
            if (Math.Abs(otherValue - thisValue) > 0.0001)
            {
                return false;
            }

            // The CBW values are converted to the same hertz unit and compared with the same
            // absolute tolerance as the center frequency.
            double thisValueCBW = SrmUnitConverter.Convert(this.TransmitterCBW
                , this.UnitCBW
                , compareUnit);

            double otherValueCBW = SrmUnitConverter.Convert(other.TransmitterCBW
                , other.UnitCBW
                , compareUnit);

            if (Math.Abs(otherValueCBW - thisValueCBW) > 0.0001)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        public double TransmitterCenterFrequency
        {
            // The public view is read-only; writes are possible only through the explicit
            // ITransmitterTableEntryInternal members below.
            get { return _transmitterCenterFrequency; }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        public ICombinedSIUnit UnitCenterFrequency
        {
            get { return _unitCenterFrequency; }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        public double TransmitterCBW
        {
            get { return _transmitterCBW; }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        public TransmitterPolarization Polarization
        {
            get { return _transmitterPolarization; }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        public string AntennaName
        {
            get { return _antName; }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        #endregion

        #region ITransmitterTableEntryInternal Interface
        public string TransmitterName
        {
            get { return _transmitterName; }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        double ITransmitterTableEntryInternal.TransmitterCenterFrequency
        {
            get
            {
                return _transmitterCenterFrequency;
            }
            set
            {
                ITransmitterTableEntryInternal localInterface = this;
                if (localInterface == null)
                {
                    throw new Exception("No ITransmitterTableEntryInternal");
                }
                // Keeps the current unit, so the new number is read in that unit; the full range
                // check of TryChangeCenterFrequency runs and a failure throws ArgumentException.
                localInterface.ChangeCenterFrequency(value, this.UnitCenterFrequency);
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        ICombinedSIUnit ITransmitterTableEntryInternal.UnitCenterFrequency
        {
            get
            {
                return _unitCenterFrequency;
            }
            set
            {
                ITransmitterTableEntryInternal localInterface = this;
                if (localInterface == null)
                {
                    throw new Exception("No ITransmitterTableEntryInternal");
                }
                // Keeps the current number and swaps only the unit, without converting, so the
                // meaning changes: 2400 stored with a megahertz unit becomes 2400 with a gigahertz
                // unit, 2.4E12 Hz, which is above the 6E9 limit, so this setter throws.
                localInterface.ChangeCenterFrequency(this.TransmitterCenterFrequency, value);
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        double ITransmitterTableEntryInternal.TransmitterCBW
        {
            get
            {
                return _transmitterCBW;
            }
            set
            {
                ITransmitterTableEntryInternal localInterface = this;
                if (localInterface == null)
                {
                    throw new Exception("No ITransmitterTableEntryInternal");
                }
                // Keeps the current CBW unit; the Try call reached through ChangeTransmitterCBW
                // never reports failure, so no value is rejected here.
                localInterface.ChangeTransmitterCBW(value, this.UnitCBW);
            }
        }


        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        string ITransmitterTableEntryInternal.TransmitterName
        {
            get { return _transmitterName; }
            set
            {
                ITransmitterTableEntryInternal localInterface = this;
                if (localInterface == null)
                {
                    throw new Exception("No ITransmitterTableEntryInternal");
                }
                // Routes through the same length and character checks that the constructor
                // applies.
                localInterface.ChangeTransmitterName(value);
            }
        }
        
        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="centerFrequencyValue">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <param name="centerFrequencyUnit">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        void ITransmitterTableEntryInternal.ChangeCenterFrequency(double centerFrequencyValue, ICombinedSIUnit centerFrequencyUnit)
        {
            ITransmitterTableEntryInternal localInterface = this;
            if (localInterface == null)
            {
                throw new Exception("No ITransmitterTableEntryInternal");
            }
            // Try records the reason in LastError and returns false; this wrapper turns that text
            // into the ArgumentException message, which is how the constructor and setters surface
            // failures.
            if(!localInterface.TryChangeCenterFrequency(centerFrequencyValue, centerFrequencyUnit))
            {
                throw new ArgumentException(GetLastError());
            }

        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="centerFrequencyValue">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <param name="centerFrequencyUnit">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/>  </returns>
        bool ITransmitterTableEntryInternal.TryChangeCenterFrequency(double centerFrequencyValue, ICombinedSIUnit centerFrequencyUnit)
        {
            // Shortcut that skips conversion, validation and the change notification when nothing
            // changes; the unit must be the very same instance, so a different object for the same
            // unit takes the full path and raises the event.
            if (centerFrequencyValue == this._transmitterCenterFrequency
            && object.ReferenceEquals(centerFrequencyUnit, this._unitCenterFrequency))
            {
                return true;
            }

            ICombinedSIUnit compareFrequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            // Conversion happens before CheckFrequencyBand's null-unit test, so a null unit
            // reaches SrmUnitConverter.Convert first; the stored value keeps the caller's unit and
            // only this converted copy is range-checked.
            double convertValue = SrmUnitConverter.Convert(centerFrequencyValue
                , centerFrequencyUnit
                , compareFrequencyUnit);

            // Zero is accepted; only negative hertz values fail with the too-low message.
            if (convertValue < 0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_TransmitterCenterFrequencyValueTooLow");
                return false;
            }

            // The upper bound is inclusive: exactly 6E9 Hz passes, while 6.1 with a gigahertz unit
            // converts to 6.1E9 and fails with the too-high message.
            if (convertValue > 6E9)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_TransmitterCenterFrequencyValueTooHigh");
                return false;
            }

            if (!CheckFrequencyBand(centerFrequencyValue, centerFrequencyUnit, this.TransmitterCBW))
            {
                return false;
            }

            // Value and unit are written as a pair only after every check passes, so a failed call
            // leaves both unchanged and raises no event.
            this._transmitterCenterFrequency = centerFrequencyValue;
            this._unitCenterFrequency = centerFrequencyUnit;
            NotifyItemChanged(this, new Common.ItemEventArgs(this));

            return true;
        }
   
        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="cbw">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <param name="cbwUnit">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        void ITransmitterTableEntryInternal.ChangeTransmitterCBW(double cbw, ICombinedSIUnit cbwUnit)
        {
            ITransmitterTableEntryInternal localInterface = this;
            if (localInterface == null)
            {
                throw new Exception("No ITransmitterTableEntryInternal");
            }

            if (!localInterface.TryChangeTransmitterCBW(cbw, cbwUnit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="cbw">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <param name="cbwUnit">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/>  </returns>
        bool ITransmitterTableEntryInternal.TryChangeTransmitterCBW(double cbw, ICombinedSIUnit cbwUnit)
        {
            // Same no-change shortcut as for the center frequency: an equal value with the same
            // unit instance returns true without raising the change event.
            if (cbw == this._transmitterCBW
            && object.ReferenceEquals(cbwUnit, this._unitCBW))
            {
                return true;
            }

            // Stored without any checks, so a negative CBW or a null unit is accepted; Equals
            // later converts whatever is stored here.
            this._transmitterCBW = cbw;
            this._unitCBW = cbwUnit;
            NotifyItemChanged(this, new Common.ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/>
        /// </summary>
        /// <param name="name">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        void ITransmitterTableEntryInternal.ChangeTransmitterName(string name)
        {
            ITransmitterTableEntryInternal localInterface = this;
            if (localInterface == null)
            {
                throw new Exception("No ITransmitterTableEntryInternal");
            }

            if (!localInterface.TryChangeTransmitterName(name))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/>
        /// </summary>
        /// <param name="name">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/>  </returns>
        bool ITransmitterTableEntryInternal.TryChangeTransmitterName(string name)
        {
            // An unchanged name returns true without checks; a null name does not equal the stored
            // string, so it falls through and throws NullReferenceException at the Length access
            // instead of returning false with LastError.
            if (name == _transmitterName)
            {
                return true;
            }

            // Up to 15 characters are accepted; a 16-character name fails and the message is
            // formatted with 15 as its argument.
            if (name.Length > MaxTransmitterNameLength)
            {
                LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber")
                , MaxTransmitterNameLength);
                return false;
            }

            // Length is tested first, so a name that is both too long and holds invalid characters
            // reports the length message.
            if (!Common.InvalidCharacterChecker.CheckStringForInvalidCharacters(name))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            // Stored only after both checks pass, so a rejected name leaves the previous one in
            // place.
            _transmitterName = name;
            NotifyItemChanged(this, new Common.ItemEventArgs(this));

            return true;
        }
        
        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="name">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        void ITransmitterTableEntryInternal.ChangeAntennaName(string name)
        {
            ITransmitterTableEntryInternal localInterface = this;
            if (localInterface == null)
            {
                throw new Exception("No ITransmitterTableEntryInternal");
            }

            if (!localInterface.TryChangeAntennaName(name))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="name">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/>  </returns>
        bool ITransmitterTableEntryInternal.TryChangeAntennaName(string name)
        {
            // Same rules as the transmitter name but with the shorter MaxAntennaNameLength limit
            // of 10 characters; a null name again throws at the Length access.
            if (name == _antName)
            {
                return true;
            }

            if (name.Length > MaxAntennaNameLength)
            {
                LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber")
                , MaxAntennaNameLength);
                return false;
            }

            // Runs only for names within the limit, so an 11-character antenna name reports the
            // length message even if it also holds invalid characters.
            if (!Common.InvalidCharacterChecker.CheckStringForInvalidCharacters(name))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _antName = name;
            NotifyItemChanged(this, new Common.ItemEventArgs(this));

            return true;
        }
        
        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="aTransmitterPolarization">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        void ITransmitterTableEntryInternal.ChangePolarization(TransmitterPolarization aTransmitterPolarization)
        {
            ITransmitterTableEntryInternal localInterface = this;
            if (localInterface == null)
            {
                throw new Exception("No ITransmitterTableEntryInternal");
            }

            if (!localInterface.TryChangePolarization(aTransmitterPolarization))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        /// <param name="aTransmitterPolarization">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/></param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/>  </returns>
        bool ITransmitterTableEntryInternal.TryChangePolarization(TransmitterPolarization aTransmitterPolarization)
        {
            // Any value of the enum type is accepted, so this method always returns true; the
            // event is raised only when the value actually changes.
            if (this._transmitterPolarization == aTransmitterPolarization)
            {
                return true;
            }

            _transmitterPolarization = aTransmitterPolarization;
            NotifyItemChanged(this, new Common.ItemEventArgs(this));

            return true;
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntryInternal"/> 
        /// </summary>
        ICombinedSIUnit ITransmitterTableEntryInternal.UnitCBW
        {
            get
            {
                return _unitCBW;
            }
            set
            {
                ITransmitterTableEntryInternal localInterface = this;
                if (localInterface == null)
                {
                    throw new Exception("No ITransmitterTableEntryInternal");
                }
                // Keeps the current CBW number and swaps only the unit, without converting the
                // value, so the same number now means a different bandwidth.
                localInterface.ChangeTransmitterCBW(this.TransmitterCBW, value);
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces.ITransmitterTableEntry"/> 
        /// </summary>
        public ICombinedSIUnit UnitCBW
        {
            get { return _unitCBW; }
        }
        #endregion
    }
}
