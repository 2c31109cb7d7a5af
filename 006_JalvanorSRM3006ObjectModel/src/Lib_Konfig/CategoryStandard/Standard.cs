/*
 * Models a calibration standard that owns an E-field and an H-field collection of field points and
 * a short name, and reports changes in either collection as its own change events. The field-point
 * setters move the change subscription from the old collection to the new one, so only the current
 * collections report through the standard. A short name first passes an overridable adjustment
 * hook, then length and character checks, before it is stored; the property setter turns a
 * rejected value into an ArgumentException. Cloning asks the subclass for a fresh instance through
 * CreateNew, then gives it cloned collections, the short name, the parent and the long name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard
{
    [Serializable]
    public abstract class Standard : ItemLongNameBase, IStandardInternal, ICheckMinTableEntriesForTransfer, IGetTypeName
    {
        private string _shortName;

        private IFieldPointEntryCollection _hField;
        private IFieldPointEntryCollection _eField;


        #region Konstruktoren

        /// <summary>
        /// The parameterless constructor chains to the named one, so every instance starts from the
        /// long name "New Standard", the requested short name "Standard" and two empty collections.
        /// </summary>
        public Standard() : this("New Standard") { }
        public Standard(string longname) : base (longname)
        {
            // Set through the property so the value passes TrySetShortName and any subclass hook;
            // "Standard" has 8 characters, inside the 10-character limit.
            ShortName = "Standard";
            // Assigned through the setters so the new collections get subscribed; the
            // deregistration step meets a null field at this point and returns early.
            HField = new FieldPointEntryCollection();
            EField = new FieldPointEntryCollection();
        }

        #endregion

        #region Public Properties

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

        public Int16 NumberEFieldPoints
        {
            get
            {
                return (Int16)EField.Count;
            }
        }

        public Int16 NumberHFieldPoints
        {
            get
            {
                return (Int16)HField.Count;
            }
        }

        public IFieldPointEntryCollection HField
        {
            get
            {
                return _hField;
            }
            set
            {
                // Unsubscribing before the field is overwritten stops a replaced collection from
                // still raising change events through this standard.
                DeRegisterForCalibrationTableEvents(HField);
                _hField = value;
                RegisterForCalibrationTableEvents(HField);

                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }

        public IFieldPointEntryCollection EField
        {
            get
            {
                return _eField;
            }
            set
            {
                DeRegisterForCalibrationTableEvents(EField);
                _eField = value;
                RegisterForCalibrationTableEvents(EField);

                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }
        #endregion

        #region EventHandler

        private void RegisterForCalibrationTableEvents(
            IFieldPointEntryCollection calibrationCollection)
        {
            // Null is allowed here because the first assignment in the constructor meets a null
            // field.
            if (calibrationCollection == null)
            {
                return;
            }
            calibrationCollection.OnItemChanged += calibrationCollection_OnItemChanged;
        }

        private void DeRegisterForCalibrationTableEvents(
            IFieldPointEntryCollection calibrationCollection)
        {
            if (calibrationCollection == null)
            {
                return;
            }
            calibrationCollection.OnItemChanged -= calibrationCollection_OnItemChanged;
        }

        /// <summary>
        /// Forwards a field-point change with the original sender but with this standard as the
        /// changed item, so listeners of the standard see the standard itself as changed.
        /// </summary>
        void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }

        #endregion

        /// <summary>
        /// Builds the copy through the subclass factory, so a UserStandard clones to a
        /// UserStandard. It then copies the parts, marks the copy's data valid and renames it to
        /// this long name through the internal rename path.
        /// </summary>
        public object Clone()
        {
            IStandard clone = CreateNew();
            SetSameSingleParts(clone);
            clone.IsDataValid = true;

            ((IStandardInternal)clone).TryRenameItem(LongName);

            return clone;
        }

        protected abstract IStandard CreateNew();
        
        /// <summary>
        /// Clones both collections instead of sharing them, and assigning them through the target's
        /// setters also subscribes the target to them. The parent reference is shared, not cloned.
        /// </summary>
        protected void SetSameSingleParts(IStandard s)
        {
            s.EField = (IFieldPointEntryCollection)EField.Clone();
            s.HField = (IFieldPointEntryCollection)HField.Clone();
            string name = ShortName;
            s.TrySetShortName(name);

            s.Parent = Parent;
        }

        /// <summary>
        /// Long and short names are compared as strings and the collections through their own
        /// Equals; all four must match.
        /// </summary>
        public bool Equals(IStandard other)
        {
            if (other.LongName != LongName)
                return false;

            if (other.ShortName != ShortName)
                return false;

            if (!other.EField.Equals(EField))
                return false;

            if (!other.HField.Equals(HField))
                return false;

            return true;
        }

        #region Longname

        /// <summary>
        /// Overrides the long-name limit to 35 characters.
        /// </summary>
        public override int MaxCharsForLongName
        {
            get
            {
                return 35;
            }
        }

        #endregion

        #region Shortname

        public int MaxCharsForShortname
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// The raw value is compared with the stored one before any adjustment, so re-setting the
        /// current name returns true with no check and no change notification. Any other value goes
        /// through GetModifiedShortName, and the adjusted result must fit in 10 characters and pass
        /// the invalid-character check. On failure LastError holds a localized message and nothing
        /// is stored.
        /// </summary>
        public bool TrySetShortName(string value)
        {
            if(value == _shortName)
                return true;

            value = GetModifiedShortName(value);

            if (value.Length > MaxCharsForShortname)
            {
                LastError = string.Format(
                    LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    MaxCharsForShortname);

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

        /// <summary>
        /// Hook that lets a subclass rewrite the short name before validation; the base version
        /// returns it unchanged.
        /// </summary>
        protected virtual string GetModifiedShortName(string shortname)
        {
            return shortname;
        }
        #endregion


        /// <summary>
        /// Succeeds if either the E-field or the H-field collection meets its minimum, so a
        /// standard with one side too short can still be transferred. Failures are gathered only
        /// when both sides fail, and failedItems stays null on success.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems)
        {
            failedItems = null;

            List<IMinCheckDto> failedEField;
            bool eFieldSucc = EField.CheckMinTableEntriesForTransfer(out failedEField, LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeStandardEFieldEntryCollection"), LongName);

            List<IMinCheckDto> failedHField;
            bool hFieldSucc = HField.CheckMinTableEntriesForTransfer(out failedHField,
                                                                     LanguagePicker.Instance.GetValueForID(
                                                                         "ID_MinCheckTypeStandardHFieldEntryCollection"),
                                                                     LongName);


            if (eFieldSucc || hFieldSucc)
            {
                return true;
            }

            failedItems = new List<IMinCheckDto>();
            if (!eFieldSucc)
            {
                failedItems.AddRange(failedEField);
            }
            if (!hFieldSucc)
            {
                failedItems.AddRange(failedHField);
            }
            return false;
        }

        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeStandard");
        }
    }
}
