/*
 * Represents a measurement routine as a long name plus a collection of setup sequence entries.
 * Change events raised by the current collection are passed on through NotifyItemChanged with this
 * routine as the item, so listeners on the routine also see edits made inside its sequences. The
 * SetupSequences setter moves that subscription from the old collection to the new one. Cloning,
 * equality, Contains and the transfer check all work through the collection, and the type name and
 * check label are looked up through LanguagePicker.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine
{
    /// <summary>
    /// 
    /// Messroutine
    /// 
    /// </summary>
    [Serializable]
    public class MeasurementRoutine : ItemLongNameBase, IMeasurementRoutine
    {
        /// <summary>
        /// backing member for setupsequences
        /// </summary>
        ISetupSequenceEntryCollection _setupSequences;
        /// <summary>
        /// ctor
        /// </summary>
        public MeasurementRoutine() : this("New Measurementroutine") { }
        
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="longname"></param>
        public MeasurementRoutine(string longname)
            : base(longname)
        {
            // Assigning through the property, not the field, attaches the relay handler to the new
            // empty collection from the start.
            SetupSequences = new SetupSequenceCollection();
            }

        /// <summary>
        /// Liefert die Anzahl der SetupEntries
        /// </summary>
        public short NumberOfSetups
        {
            // The cast to short wraps in an unchecked context, so a count above 32767 would come
            // out negative.
            get { return (short)SetupSequences.Count; }


        }

        /// <summary>
        /// Liste mit den Einzelmessungen der Messroutine
        /// </summary>
        public ISetupSequenceEntryCollection SetupSequences
        {
            // Holds null until the constructor assigns a collection; null is accepted by the
            // setter and skips event wiring.
            get { return _setupSequences; }
            set
            {
                //deregister old Collection for Events
                DeRegisterForSequenceCollectionEvents(SetupSequences);
                // The old collection is detached through the getter before the field changes; if
                // the order were swapped, the old collection would keep calling this routine's
                // handler after being replaced.
                _setupSequences = value;
                //build new Eventchain for collection
                RegisterForSequenceCollectionEvents(SetupSequences);
                // Raised on every assignment, even when the same collection is assigned again.
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }

        /// <summary>
        /// The routine reports 35 as the limit for its long name.
        /// </summary>
        public override int MaxCharsForLongName
        {
            get { return 35; }
        }

        #region ICloneable Members
        /// <summary>
        /// creates a copy of the measurement routine
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The default constructor names the copy "New Measurementroutine" and gives it an
            // empty collection, which the following lines replace.
            IMeasurementRoutine msr = new MeasurementRoutine();
            if (!(msr is IItemLongNameBaseInternal))
            {
                // Guards the cast below, since LongName is set through the internal interface
                // rather than through IMeasurementRoutine.
                throw new Exception("No ItemLongnameBaseInternal");
            }
            ((IItemLongNameBaseInternal)msr).LongName = this.LongName;
            // The setter detaches the copy from its empty collection and attaches it to the cloned
            // one, so edits to the clone notify the clone, not this routine.
            msr.SetupSequences = (ISetupSequenceEntryCollection)this.SetupSequences.Clone();
            // The copy is given the same Parent as the source routine.
            msr.Parent = this.Parent;
            return msr;
        }

        #endregion

        /// <summary>
        /// registers on CalibrationCollection Events
        /// </summary>
        /// <param name="sequenceCollection">ISetupSequenceEntryCollection</param>
        private void RegisterForSequenceCollectionEvents(ISetupSequenceEntryCollection sequenceCollection)
        {
            // A null collection is skipped, so assigning null to SetupSequences leaves the routine
            // with no subscription.
            if (sequenceCollection == null)
            {
                return;
            }
            //OnItemChanged must be deregistered and registered to handle Attenuatorcollection events and
            //and directLink change anf fault exit
            sequenceCollection.OnItemChanged += calibrationCollection_OnItemChanged;

        }
        /// <summary>
        /// deregisters on CalibrationCollection Events
        /// </summary>
        /// <param name="sequenceCollection">ISetupSequenceEntryCollection</param>
        private void DeRegisterForSequenceCollectionEvents(ISetupSequenceEntryCollection sequenceCollection)
        {
            // Null means there was no previous collection, as on first assignment in the
            // constructor.
            if (sequenceCollection == null)
            {
                return;
            }
            sequenceCollection.OnItemChanged -= calibrationCollection_OnItemChanged;
        }
        /// <summary>
        /// handler for any collection subentry updates
        /// </summary>
        /// <param name="obj">object</param>
        /// <param name="args">ItemEventArgs</param>
        private void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            // Keeps the original sender but puts this routine in the event args, so a listener can
            // tell which routine contains the changed entry.
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }
        #region IEquatable Implementation

        /// <summary>
        /// Two routines are equal when their sequence collections report equality and their long
        /// names match exactly (case-sensitive); Parent is not compared.
        /// </summary>
        public bool Equals(IMeasurementRoutine other)
        {
            if (other == null)
            {
                return false;
            }
            // The comparison is delegated to the collection's own Equals, so what counts as equal
            // sequences is decided there.
            if (!other.SetupSequences.Equals(this.SetupSequences))
            {
                return false;
            }
            // Throws NullReferenceException if this routine's LongName is null.
            if (!this.LongName.Equals(other.LongName))
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Reports whether the given setup appears in this routine's sequences; null returns false
        /// without consulting the collection.
        /// </summary>
        public bool Contains(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces.ISetup item)
        {
            if (item == null)
            {
                return false;
            }

            return this.SetupSequences.Contains(item);
        }


        #region ICheckMinTableEntriesForTransfer Members

        /// <summary>
        /// The collection fills failedItems; this routine supplies a localized label for the check
        /// type and its own long name so failures can be attributed to it.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems)
        {
            return SetupSequences.CheckMinTableEntriesForTransfer(out failedItems, LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeMeasurementRoutineSetupEntryCollection"), this.LongName);
        }
        #endregion

        /// <summary>
        /// Returns the localized display name for the measurement routine type.
        /// </summary>
        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeMeasurementRoutine");
        }
    }
}
