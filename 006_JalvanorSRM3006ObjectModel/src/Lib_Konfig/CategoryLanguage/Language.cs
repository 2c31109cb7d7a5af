using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage
{
    /// <summary>
    /// languages which available for applications
    /// </summary>
    [Serializable]
    public class Language : ItemTryParseBase, ILanguage
    {
        #region Backing members
        /// <summary>
        /// language enum values with language names
        /// </summary>
        private ILanguageEntryCollection _languages;
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        public Language()
            : base()
        {
            // Assigned through the setter so the change handler is hooked up from the start.
            LanguageEntries = new LanguageEntryCollection();
        }

        #region language entries

        /// <summary>
        /// Container for Language enums and Language names
        /// </summary>
        public ILanguageEntryCollection LanguageEntries
        {
            get { return _languages; }
            set
            {
                //deregister old Collection for Events
                DeRegisterForCalibrationTableEvents(LanguageEntries);
                _languages = value;
                //build new Eventchain for collection
                RegisterForCalibrationTableEvents(LanguageEntries);
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }
        #endregion

        /// <summary>
        /// registers on CalibrationCollection Events
        /// </summary>
        /// <param name="languageEntryCollection">ILanguageEntryCollection</param>
        private void RegisterForCalibrationTableEvents(ILanguageEntryCollection languageEntryCollection)
        {
            if (languageEntryCollection == null)
            {
                return;
            }
            //OnItemChanged must be deregistered and registered to handle Attenuatorcollection events and
            //and directLink change anf fault exit
            languageEntryCollection.OnItemChanged += calibrationCollection_OnItemChanged;
        }
        /// <summary>
        /// deregisters on CalibrationCollection Events
        /// </summary>
        /// <param name="languageEntryCollection">ILanguageEntryCollection</param>
        private void DeRegisterForCalibrationTableEvents(ILanguageEntryCollection languageEntryCollection)
        {
            if (languageEntryCollection == null)
            {
                return;
            }
            languageEntryCollection.OnItemChanged -= calibrationCollection_OnItemChanged;
        }
        /// <summary>
        /// handler for any collection subentry updates
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            // Entry changes are forwarded with the original sender and args pointing at this
            // Language.
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }
        #region ICloneable Members

        public object Clone()
        {
            ILanguage lng = new Language();
            // The copy gets its own cloned entry collection but shares the same Parent.
            lng.LanguageEntries = (ILanguageEntryCollection)this.LanguageEntries.Clone();
            lng.Parent = this.Parent;

            return lng;
        }

        #endregion
    }
}
