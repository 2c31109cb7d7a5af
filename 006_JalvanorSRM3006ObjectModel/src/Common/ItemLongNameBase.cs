/*
 * Gives library items a long name that has a length limit and a character check, and that can only
 * be changed through the explicit IItemLongNameBaseInternal members. The constructor and the
 * internal LongName setter both go through RenameItem, which throws ArgumentException when
 * TryRenameItem rejects the value. TryRenameItem itself sets LastError and returns false instead
 * of throwing. A subclass supplies MaxCharsForLongName and may change the stored form of the name
 * by overriding GetModifiedLongnameValue. Equality compares long names only.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    [Serializable]
    /// <summary>
    /// base class for every ItemBase with a Longname
    /// </summary>
    public abstract class ItemLongNameBase : ItemTryParseBase, IItemLongNameBaseInternal
    {
        private string _longName = string.Empty;
        /// <summary>
        /// Not serialized, so a deserialized item reports IsDataValid as false until it is set
        /// again.
        /// </summary>
        [NonSerialized]
        private bool _isDataValid;
        /// <summary>
        /// Read from the base constructor during the first rename, so an override must not depend
        /// on fields assigned in a derived constructor body.
        /// </summary>
        public abstract int MaxCharsForLongName
        {
            get;
        }

        /// <summary>
        /// The initial name passes through the same rules as any later rename. A name that is too
        /// long or holds invalid characters makes construction throw ArgumentException.
        /// </summary>
        public ItemLongNameBase(string longname)
        {
            IItemLongNameBaseInternal internalItem = this;

            if (internalItem == null)
            {
                throw new Exception("No ItemLongnameBaseInternal");
            }

            internalItem.LongName = longname;
        }
        string IItemLongNameBaseInternal.LongName
        {
            get
            {
                return _longName;
            }
            set
            {
                IItemLongNameBaseInternal internalItem = this;

                if (internalItem == null)
                {
                    throw new Exception("No IItemLongNameBaseInternal");
                }
                internalItem.RenameItem(value);
            }
        }

        public bool IsDataValid
        {
            get
            {
                return _isDataValid;
            }
            set
            {
                _isDataValid = value;
            }
        }

        /// <summary>
        /// Hook that shapes the name before it is stored. TryRenameItem checks both the raw length
        /// and the modified length against MaxCharsForLongName.
        /// </summary>
        protected virtual string GetModifiedLongnameValue(string longname)
        {
            return longname;
        }

        #region Interfaces.IItemLongNameBase Members

        public string LongName
        {
            get { return _longName; }
        }

        /// <summary>
        /// Compares LongName only, using ordinal string equality; no other data of the two items is
        /// considered.
        /// </summary>
        public bool Equals(Interfaces.IItemLongNameBase other)
        {
            if (other.LongName != this.LongName)
                return false;

            return true;
        }

        #endregion

        #region Interfaces.IItemLongNameBaseInternal Members

        void IItemLongNameBaseInternal.RenameItem(string longname)
        {
            IItemLongNameBaseInternal internalItem = this;

            if (internalItem == null)
            {
                throw new Exception("No IItemLongNameBaseInternal");
            }
            
            if (!internalItem.TryRenameItem(longname))
            {
                throw new ArgumentException(this.GetLastError());
            }
        }

        /// <summary>
        /// Try to rename the item.
        /// Can be called from the containing collection, if a item with the same longname was added.
        /// </summary>
        /// <param name="longname">The longname.</param>
        /// <returns>true, if succeded
        /// </returns>
        bool IItemLongNameBaseInternal.TryRenameItem(string longname)
        {
            //no new value -> everything OK
            if (longname == _longName)
            {
                return true;
            }

            // With MaxCharsForLongName 35, a 36-character name fails here. A 30-character name
            // whose modified form exceeds 35 characters also fails. In both cases nothing changes
            // and LastError holds the formatted message.
            if (longname.Length > MaxCharsForLongName || GetModifiedLongnameValue(longname).Length > this.MaxCharsForLongName)
            {
                LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), this.MaxCharsForLongName);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(longname)) //any illegal chars
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }
            
            // The modified value is stored, and the change notification raised, only after both
            // checks pass, so a failed rename leaves the old name in place.
            _longName = GetModifiedLongnameValue(longname);
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        #endregion
    }
}
