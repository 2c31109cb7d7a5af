/*
 * Keeps an ordered list of measurements whose indices are one-based and follow list position,
 * renumbering them after removals. It also re-raises two reading events from every contained
 * measurement to its own subscribers. Add stamps an index on each item before storing it.
 * RegisterEvents and UnregisterEvents wire the forwarding handlers, and Dispose unhooks and
 * disposes all measurements and empties the list.
 */
using System;
using System.Runtime.CompilerServices;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    [Serializable]
    public class MeasurementCollection : ObjectModel.Common.ItemBaseWithRemoveCollection<IMeasurementNewTzm>,
                                                  IMeasurementCollection,
                                                  IDisposable

    {
        /// <summary>
        /// Offset between list position and measurement index: the item at position i carries index
        /// i + 1.
        /// </summary>
        private const int startingIndex = 1;

        public event DbPartRead InfoSubmeasurementsRead
        {
            // Synchronized accessors lock on the collection instance, so concurrent subscribes and
            // unsubscribes do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_InfoSubmeasurementsRead += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_InfoSubmeasurementsRead -= value;
            }
        }

        private DbPartRead m_InfoSubmeasurementsRead;

        public event DbPartRead SubDataRead
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_SubDataRead += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_SubDataRead -= value;
            }
        }

        private DbPartRead m_SubDataRead;

        #region overrides
        public override int Add(IMeasurementNewTzm item)
        {
            // The new item takes the next index after the current count; with two items stored, it
            // gets index 3.
            int lindex = Count + startingIndex;

            //Make item to the newInternal Measurement Interface to get the ability to set the index
            IMeasurementNewInternal lMeasCastedToInternal = item as IMeasurementNewInternal;
            // An item that does not implement IMeasurementNewInternal cannot have its index set,
            // so it is not added and -1 is returned.
            if (lMeasCastedToInternal == null)
            {
                return -1;
            }
            //Set new idx
            lMeasCastedToInternal.TryChangeIndex(new IndexInfoTzm(lindex, item.Info.Subindex));

            return base.Add(item);
        }


        /// <summary>
        /// After the base removal the remaining items are renumbered so indices stay gapless;
        /// removing index 2 from 1, 2, 3 leaves indices 1 and 2.
        /// </summary>
        public override void RemoveTzm(IMeasurementNewTzm item)
        {

            base.RemoveTzm(item); //Dispose() for each submeasurement

            //Reorganizing indexes
            ReorgMeasurementIndices();
        }

        public override void Remove(IMeasurementNewTzm item)
        {
            // Traces of every submeasurement are cleared before the item leaves the list.
            foreach (ISubMeasurementTzm submeas in item.SubMeasurementsTzm) //alle submeasurement müssen einzeln gelöscht werden.
            {
                submeas.ClearTraces();
            }

            base.Remove(item);
        }

        public override void RemoveAt(int index)
        {

            try
            {
                IMeasurementNewTzm lItem = List[index];
            }
            catch
            {
            }

            base.RemoveAt(index);

            //Reorganizing indexes
            ReorgMeasurementIndices();
        }

        #endregion

        #region helpers

        /// <summary>
        /// Walks the list in order and gives each item its position plus one as index, keeping its
        /// subindex.
        /// </summary>
        private void ReorgMeasurementIndices()
        {
            for (int i = 0; i < Count; i++)
            {
                //Make item to the newInternal Measurement Interface to get the ability to set the index
                IMeasurementNewInternal lItem = this[i] as IMeasurementNewInternal;
                lItem.TryChangeIndex(new IndexInfoTzm(i + startingIndex,
                                                      lItem.Info.Subindex));
            }
            
        }

        #endregion

        #region Event Handlers
        protected override void RegisterEvents(IMeasurementNewTzm item)
        {
            base.RegisterEvents(item);
            // The base registration runs first, even for a null item; only the forwarding handlers
            // need a non-null item.
            if (item == null)
            {
                return;
            }
            item.InfoSubmeasurementsRead += item_InfoSubmeasurementsRead;
            item.SubDataRead += item_SubDataRead;
        }

        protected override void UnregisterEvents(IMeasurementNewTzm item)
        {
            base.UnregisterEvents(item);
            if (item == null)
            {
                return;
            }
            item.InfoSubmeasurementsRead -= item_InfoSubmeasurementsRead;
            item.SubDataRead -= item_SubDataRead;
        }

        /// <summary>
        /// Passes the original sender and arguments on unchanged, so subscribers see which
        /// measurement raised the event.
        /// </summary>
        private void item_InfoSubmeasurementsRead(object sender, DbReadingEventArgs args)
        {
            if (m_InfoSubmeasurementsRead != null)
            {
                m_InfoSubmeasurementsRead(sender, args);
            }
        }
        private void item_SubDataRead(object sender, DbReadingEventArgs args)
        {
            if (m_SubDataRead != null)
            {
                m_SubDataRead(sender, args);
            }
        }
        #endregion

        #region IDisposable Implementation
        private bool _disposed = false;
        public void Dispose()  //--IDisposable
        {
            Dispose(true);
        }

        // Protected implementation of Dispose pattern. 

        protected virtual void Dispose(bool disposing)  //--IDisposable
        {
            // The flag makes a second Dispose call do nothing; it is set even when disposing is
            // false, in which case measurements are left untouched.
            if (!this._disposed)
            {
                if (disposing)
                {
                    //unregister events
                    //call dispose for each IMessurementNewTzm object
                    foreach (IMeasurementNewTzm lMeasurement in List)
                    {
                        // Each measurement's handlers are removed before it is disposed, so it can
                        // no longer raise events through this collection.
                        UnregisterEvents(lMeasurement);

                        lMeasurement.Dispose(); //contains clearTraces() etc.

                    }
                    // The list is emptied after the loop, so it is not changed while being
                    // enumerated.
                    List.Clear();
                }

            }
            this._disposed = true;
        }

        #endregion
    }
}
