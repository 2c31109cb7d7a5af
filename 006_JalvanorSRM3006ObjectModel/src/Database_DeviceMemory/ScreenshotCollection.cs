using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Represents collection of Screenshot  measurements in device memory
    /// </summary>
    public class ScreenshotCollection : 
        ItemBaseWithRemoveCollection<IMeasurementNewScreenshotTzm>, 
        IScreenshotCollection
    {
        #region Members

        #region setup

        /// <summary>
        /// Screenshot indices on the device are 1-based.
        /// </summary>
        const int startingIndex = 1;

        #endregion setup

        #endregion Members

        #region Events
        /// <summary>
        /// Event notifier for database part InfoSubmeasurements read process
        /// </summary>
        public event DbPartRead InfoSubmeasurementsRead;
        /// <summary>
        /// Event notifier for database part sub measurement data read process
        /// </summary>
        public event DbPartRead SubDataRead;

        #endregion Events

        #region Public methods

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override int Add(IMeasurementNewScreenshotTzm item)
        {
            // A new item gets the next 1-based index, Count + 1, before it is stored, so with 3
            // items it gets 4.
            int newIndex = Count + startingIndex;

            IMeasurementNewInternal newMeasurementInternal = item as IMeasurementNewInternal;

            // Items that do not implement IMeasurementNewInternal are not added, and -1 is
            // returned.
            if(newMeasurementInternal == null)
            {
                return -1;
            }

            newMeasurementInternal.TryChangeIndex(new IndexInfoTzm(newIndex, item.Info.Subindex));

            return base.Add(item);
        }
        /// <summary>
        /// Removes the tzm.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void RemoveTzm(IMeasurementNewScreenshotTzm item)
        {
            base.RemoveTzm(item);

            // After a removal the remaining items are renumbered from 1 so the indices stay
            // contiguous.
            ReorgMeasurementIndices();
        }
        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public override void RemoveAt(int index)
        {
            try
            {
                 // This read has no effect; an out-of-range index is ignored here and is handled
                 // by base.RemoveAt below.
                 var z = this.List[index];
            }
            catch
            {

            }

            base.RemoveAt(index);
            // Renumbers after the removal so the indices run 1..Count with no gap.
            ReorgMeasurementIndices();
        }
        /// <summary>
        /// Reorgs the measurement indices.
        /// </summary>
        void ReorgMeasurementIndices()
        {
            for (int i = 0; i < Count; i++)
            {
                // Assumes every stored item implements IMeasurementNewScreenshotInternal; any
                // other item gives null, and the next line then throws.
                IMeasurementNewScreenshotInternal m = this[i] as IMeasurementNewScreenshotInternal;
                // The subindex is kept and only the main index changes, for example the item at
                // position 0 becomes index 1.
                m.TryChangeIndex(new IndexInfoTzm(i + startingIndex, m.Info.Subindex));
            }
        }

        #endregion Public methods

        #region Event Handling

        /// <summary>
        /// Registers the events.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override void RegisterEvents(IMeasurementNewScreenshotTzm item)
        {
            base.RegisterEvents(item);

            // The base is called first, even for null, and the item's own events are attached only
            // for a non-null item.
            if (item == null)
            {
                return;
            }

            // The collection re-raises the read-progress events of each item, so a subscriber
            // needs only one handler for the whole collection.
            item.InfoSubmeasurementsRead += item_InfoSubmeasurementsRead;
            item.SubDataRead += item_SubDataRead;
        }

        /// <summary>
        /// Unregisters the events.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override void UnregisterEvents(IMeasurementNewScreenshotTzm item)
        {
            base.UnregisterEvents(item);

            if (item == null)
            {
                return;
            }

            // Detaching here keeps a removed item from still raising the collection's events.
            item.InfoSubmeasurementsRead -= item_InfoSubmeasurementsRead;
            item.SubDataRead -= item_SubDataRead;
        }

        /// <summary>
        /// Handles the InfoSubmeasurementsRead event of the item control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="Database_DeviceMemory.Common.DbReadingEventArgs"/> instance containing the event data.</param>
        void item_InfoSubmeasurementsRead(object sender, DbReadingEventArgs args)
        {
            if (InfoSubmeasurementsRead != null)
                InfoSubmeasurementsRead(sender, args);
        }
        /// <summary>
        /// Handles the SubDataRead event of the item control.,
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="Database_DeviceMemory.Common.DbReadingEventArgs"/> instance containing the event data.</param>
        void item_SubDataRead(object sender, DbReadingEventArgs args)
        {
            if (SubDataRead != null)
                SubDataRead(sender, args);
        }

        #endregion Event Handling

        #region Disposible support

        /// <summary>
        /// Makes repeated Dispose calls do nothing.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases the unmanaged resources used by an instance of the <see cref="ScreenshotCollection"/> class and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called. 
            if (_disposed == false)
            {

                // If disposing equals true, dispose all managed resources.
                if (disposing == true)
                {
                    // Dispose managed resources.
                    foreach (var x in this.List)
                    {
                        // Handlers are detached before each item is disposed, and the list is
                        // cleared once every item has been handled.
                        this.UnregisterEvents(x);
                        x.Dispose();
                    }

                    this.List.Clear();
                }
            }
            // Note disposing has been done.
            _disposed = true;
        }

        #endregion Disposible support
    }
}
