/*
 * Holds one language text under a unique id. The public properties only read it; writes go only
 * through the explicit ILanguageEntryInternal members. Each write passes from a property setter to
 * a Change method and then to its Try method. The Try method checks the value, stores it, raises
 * NotifyItemChanged and returns true, or sets LastError and returns false. The Change method turns
 * false into an ArgumentException. The constructor uses the same path, so an entry cannot be built
 * with an empty id.
 */
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage
{
    using System;

    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;

    [Serializable]
    public class LanguageEntry : ItemTryParseBase, ILanguageEntry, ILanguageEntryInternal
    {
        #region ..Fields......................................

        /// <summary>
        /// These fields are written only through the explicit ILanguageEntryInternal members; the
        /// public properties below only read them.
        /// </summary>
        private string _uniqeId;
        private string _languageString;

        #endregion

        #region ..Constructors................................

        /// <summary>
        /// Both values go through the internal setters. A null or empty uniqueId therefore throws
        /// ArgumentException from ChangeUniqueId, while the language string is stored as given,
        /// null included.
        /// </summary>
        public LanguageEntry(string uniqueId, string languageString)
        {
            ILanguageEntryInternal d = this;
            if (d == null)
                throw new Exception("No ILanguageEntryInternal");
            d.UniqueId = uniqueId;
            d.LanguageString = languageString;
        }

        #endregion ________________________________________________

        #region ..Public methods..............................

        public object Clone()
        {
            // The copy is built through the constructor, so it passes the same id check, and then
            // takes this entry's Parent.
            LanguageEntry cloned = new LanguageEntry(this.UniqueId, this.LanguageString);
            cloned.Parent = this.Parent;
            return cloned;
        }
        /// <summary>
        /// Compares the id and the text with ordinal, case-sensitive string equality; Parent is not
        /// part of the comparison.
        /// </summary>
        public bool Equals(ILanguageEntry other)
        {
            if (other.UniqueId != this.UniqueId)
                return false;
            if (other.LanguageString != this.LanguageString)
                return false;
            return true;
        }

        #endregion ________________________________________________

        #region ..Properties from ILanguageEntry...............

        public string UniqueId
        {
            get
            {
                return this._uniqeId;
            }
        }
        public string LanguageString
        {
            get
            {
                return this._languageString;
            }
        }

        #endregion _________________________________________________

        #region ..Properties from ILanguageEntryInternal.......

        string ILanguageEntryInternal.UniqueId
        {
            get
            {
                return this._uniqeId;
            }
            set
            {
                ILanguageEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ILanguageEntryInternal");
                d.ChangeUniqueId(value);
            }
        }
        string ILanguageEntryInternal.LanguageString
        {
            get
            {
                return this._languageString;
            }
            set
            {
                ILanguageEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ILanguageEntryInternal");
                d.ChangeLanguageEntry(value);
            }
        }

        void ILanguageEntryInternal.ChangeUniqueId(string id)
        {
            ILanguageEntryInternal d = this;

            if (d == null)
                throw new Exception("No ILanguageEntryInternal");

            if (!d.TryChangeUniqueId(id))
                throw new ArgumentException(this.GetLastError());
        }
        bool ILanguageEntryInternal.TryChangeUniqueId(string id)
        {
            // Null and empty ids are rejected, but an id of only whitespace passes this check.
            if (string.IsNullOrEmpty(id))
            {
                this.LastError = "Empty string as ID doesn't make sense";
                return false;
            }
            this._uniqeId = id;
            // The notification is raised on every successful call, even when the id is the same as
            // before.
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        void ILanguageEntryInternal.ChangeLanguageEntry(string languageString)
        {
            ILanguageEntryInternal d = this;

            if (d == null)
                throw new Exception("No ILanguageEntryInternal");

            if (!d.TryChangeLanguageEntry(languageString))
                throw new ArgumentException(this.GetLastError());
        }
        bool ILanguageEntryInternal.TryChangeLanguageEntry(string languageString)
        {
            this._languageString = languageString;
            // Any string is accepted, null included, and a notification is raised even if the text
            // is unchanged.
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        #endregion _________________________________________________
    }
}
