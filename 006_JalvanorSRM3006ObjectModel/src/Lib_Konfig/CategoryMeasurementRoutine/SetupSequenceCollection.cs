namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine {
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using Jalvanor.SRM3006.ObjectModel.Common;
	using Jalvanor.SRM3006.ObjectModel.Common.Interface;
	using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
	using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
	using Interfaces;
	using Alritra.Logging;
	using System;
	using System.Linq;

	/// <summary>
	/// Storing class for setup sequence entries
	/// </summary>
	[System.Serializable]
	public class SetupSequenceCollection : ItemBaseWithRemoveCollection<ISetupSequenceEntry>, ISetupSequenceEntryCollection, ICheckCollectionForMinTableEntries {
		/// <summary>
		/// Minimum number of entries of the setup sequence collection
		/// </summary>
		private const int _minimumNumberOfEntries = 1;
		/// <summary>
		/// Maximum number of entries of the setup sequence collection
		/// </summary>
		private const int _maximumNumberOfEntries = 100;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SetupSequenceCollection"/> Klasse.
		/// </summary>

		public SetupSequenceCollection() {
			// Only the upper bound is set here; the lower bound of one entry is enforced only when
			// checking for transfer, so an empty collection is allowed while editing.
			MaxNumberOfEntries = _maximumNumberOfEntries;
		}

		/// <summary>
		/// Returns a new setup sequence entry
		/// </summary>
		/// <returns>SetupSequenceEntry object</returns>
		public ISetupSequenceEntry AddNew() {
			// A new entry starts with no setup name, the number-of-runs storing condition, auto
			// next step off, and the numeric values 0 and 1 as passed to the entry constructor.
			ISetupSequenceEntry item = new SetupSequenceEntry(String.Empty, StoringConditions.NoOfRuns, AutoNextSteps.Off, 0, 1, String.Empty);
			return AddNew(item);
		}

		/// <summary>
		/// Clone this instance.
		/// </summary>
		/// <returns>Cloned instance.</returns>
		public object Clone() {
			// Each entry is cloned individually so the copy can be edited without touching this
			// collection's entries; the parent reference is shared, not copied.
			SetupSequenceCollection entry = new SetupSequenceCollection();

			foreach (ISetupSequenceEntry value in this) {
				ISetupSequenceEntry newItem = (ISetupSequenceEntry)value.Clone();
				entry.Add(newItem);
			}
			entry.Parent = this.Parent;
			return entry;
		}

		/// <summary>
		/// Moves the specified item one tab up
		/// </summary>
		/// <param name="item">The item.</param>
		public void MoveUp(ISetupSequenceEntry item) {
			int i = -1;
			foreach (ISetupSequenceEntry entry in this) {
				i++;
				// Items are matched by hash code, so an entry whose hash code equals that of an
				// earlier entry is treated as the one to move.
				if (entry.GetHashCode() == item.GetHashCode()) {
					// The first entry cannot move further up; an item not found in the collection
					// leaves the order unchanged.
					if (i <= 0) {
						return;
					}
					var temp = this[i - 1];
					// Both removals use index i - 1 because the first removal shifts the item into
					// that slot; the neighbour and the item are then reinserted in swapped order.
					List.RemoveAt(i - 1);
					List.RemoveAt(i - 1);
					List.Insert(i - 1, item);
					List.Insert(i, temp);
					NotifyItemChanged(this, item);
					return;
				}
			}
		}

		/// <summary>
		/// Moves the specified item one tab down
		/// </summary>
		/// <param name="item">The item.</param>
		public void MoveDown(ISetupSequenceEntry item) {
			int i = -1;
			foreach (ISetupSequenceEntry entry in this) {
				i++;
				if (entry.GetHashCode() == item.GetHashCode()) {
					// The last entry cannot move further down.
					if (i >= this.Count - 1) {
						return;
					}
					var temp = this[i + 1];
					// Removing index i twice takes out the item and then its successor, which has
					// shifted into slot i. These calls go through List directly, as in MoveUp.
					List.RemoveAt(i);
					List.RemoveAt(i);
					List.Insert(i, temp);
					List.Insert(i + 1, item);
					NotifyItemChanged(this, item);
					return;
				}
			}
		}

		#region IEquatable<ISetupSequenceEntryCollection> Members
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		public bool Equals(ISetupSequenceEntryCollection other) {
			if (other == null) {
				return false;
			}
			// Equality is by position: the same entries in a different order make the collections
			// unequal.
			if (other.Count != this.Count) {
				return false;
			}
			int i = 0;
			foreach (ISetupSequenceEntry entry in this) {
				if (!entry.Equals(other[i])) {
					return false;
				}
				i++;
			}
			return true;
		}
		#endregion
		#region ISetupSequenceEntryCollection Members
		/// <summary>
		/// Changes the storing condition.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="condition">New storing condition.</param>
		/// <param name="measureTime">New measurement time.</param>
		/// <param name="numberOfRuns">New number of runs of transmitter table.</param>
		public void ChangeStoringCondition(ISetupSequenceEntry item, StoringConditions condition, long measureTime, long numberOfRuns) {
			if (!TryChangeStoringCondition(item, condition, measureTime, numberOfRuns)) {
				throw new System.ArgumentException(GetLastError());
			}
		}
		/// <summary>
		/// Forces the change of the storing condition.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="condition">New storing condition.</param>
		/// <param name="measureTime">New measurement time.</param>
		/// <param name="numberOfRuns">New number of runs of transmitter table.</param>
		/// <returns>Returns 'true' if this item value could be changed.</returns>
		public bool ForceChangeStoringCondition(ISetupSequenceEntry item, StoringConditions condition, long measureTime, long numberOfRuns) {
			ISetupSequenceEntryInternal internalItem;
			if (!PreTestForTryChange(item, out internalItem)) {
				return false;
			}

			if (!internalItem.ForceChangeStoringCondition(condition, measureTime, numberOfRuns)) {
				LastError = internalItem.GetLastError();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Tries to change the storing condition.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="condition">New storing condition.</param>
		/// <param name="measureTime">New measurement time.</param>
		/// <param name="numberOfRuns">New number of runs of transmitter table.</param>
		/// <returns>Returns 'true' if this item value could be changed.</returns>
		public bool TryChangeStoringCondition(ISetupSequenceEntry item, StoringConditions condition, long measureTime, long numberOfRuns) {
			long measureTimeToChange = measureTime;
			ISetupSequenceEntryInternal internalItem;
			if (!PreTestForTryChange(item, out internalItem)) {
				return false;
			}

			// A measure time of zero is not passed on for the measure-time condition; the user is
			// asked for a value in a dialog instead, so this call may block on the UI thread.
			if (condition == StoringConditions.Time) {
				if (measureTime == 0) {
					MeasurementTimeErrorView form = new MeasurementTimeErrorView();
					if (form.ShowDialog() == DialogResult.OK) {
						measureTimeToChange = form.MeasurementTime;
					} else {
						// Cancelling the dialog fails with an empty error text, so callers that
						// throw on failure raise an exception with an empty message.
						LastError = String.Empty;
						return false;
					}
				}
			}

			if (!internalItem.TryChangeStoringCondition(condition, measureTimeToChange, numberOfRuns)) {
				LastError = internalItem.GetLastError();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Changes the setup name.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="name">New setup name.</param>
		public void ChangeSetupName(ISetupSequenceEntry item, string name) {
			if (!TryChangeSetupName(item, name)) {
				throw new System.ArgumentException(GetLastError());
			}
		}

		/// <summary>
		/// Tries to change the setup name.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="name">New setup name.</param>
		/// <returns>Returns 'true' if this item value could be changed.</returns>
		public bool TryChangeSetupName(ISetupSequenceEntry item, string name) {
			ISetupSequenceEntryInternal internalItem;
			if (!PreTestForTryChange(item, out internalItem)) {
				return false;
			}

			if (!internalItem.TryChangeSetupName(name)) {
				LastError = internalItem.GetLastError();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Changes the next execution step.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="step">New item's next execution step.</param>
		public void ChangeAutoNextStep(ISetupSequenceEntry item, AutoNextSteps step) {
			if (!TryChangeAutoNextStep(item, step)) {
				throw new System.ArgumentException(GetLastError());
			}
		}

		/// <summary>
		/// Tries to change the next execution step.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="step">New item's next execution step.</param>
		/// <returns>Returns 'true' if this item value could be changed.</returns>
		public bool TryChangeAutoNextStep(ISetupSequenceEntry item, AutoNextSteps step) {
			ISetupSequenceEntryInternal internalItem;
			if (!PreTestForTryChange(item, out internalItem)) {
				return false;
			}

			if (!internalItem.TryChangeAutoNextStep(step)) {
				LastError = internalItem.GetLastError();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Changes the setup sequence entry's text attribute.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="text">The other text attribute of the target item.</param>
		public void ChangeText(ISetupSequenceEntry item, string text) {
			if (!TryChangeText(item, text)) {
				throw new System.ArgumentException(GetLastError());
			}
		}

		/// <summary>
		/// Tries to change the setup sequence entry's text attribute.
		/// </summary>
		/// <param name="item">Item which shall be changed.</param>
		/// <param name="text">The other text attribute of the target item.</param>
		/// <returns>Returns 'true' if this item value could be changed.</returns>
		public bool TryChangeText(ISetupSequenceEntry item, string text) {
			ISetupSequenceEntryInternal internalItem;
			if (!PreTestForTryChange(item, out internalItem)) {
				return false;
			}

			if (!internalItem.TryChangeText(text)) {
				LastError = internalItem.GetLastError();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Pretest for TryChange method with ISetupSequenceEntryInternal as return value.
		/// </summary>
		/// <param name="item">Item which shall be changed</param>
		/// <param name="itemInternal">Internal setup sequence entry interface</param>
		/// <returns>true = ok, false = not ok</returns>
		private bool PreTestForTryChange(ISetupSequenceEntry item, out ISetupSequenceEntryInternal itemInternal) {
			itemInternal = null;
			if (item == null) {
				LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
				return false;
			}

			// The cast happens before the membership test, but a null cast result is only reported
			// after it, so an item not in the collection is reported as unavailable, even if it
			// lacks the internal interface.
			itemInternal = item as ISetupSequenceEntryInternal;

			if (IndexOf(item) < 0) {
				LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
				return false;
			}

			if (itemInternal == null) {
				LastError = LanguagePicker.Instance.GetValueForID("ID_NoISetupSequenceEntryInternal");
				return false;
			}

			return true;
		}
		#endregion

		#region ISetupSequenceEntryCollectionBackend members
		/// <summary>
		/// Determines whether the setup sequence has an entry for the specified setup.
		/// </summary>
		/// <param name="item">Setup target object.</param>
		/// <returns>Returns if the setup target object is used in a setup sequence entry.</returns>
		public bool Contains(ISetup item) {
			if (item == null) {
				return false;
			}

			foreach (var setupSequenceEntry in this) {
				if (setupSequenceEntry.Contains(item)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Try to remove specified items from setup sequence entry (and from transmitter table if necessary)
		/// </summary>
		/// <param name="items">List of items to delete</param>
		public void RemoveEntries(List<IItemBase> items) {
			if (!TryRemoveEntries(items)) {
				throw new System.ArgumentException(GetLastError());
			}
		}

		/// <summary>
		/// Try to remove specified items from setup sequence entry (and from transmitter table if necessary)
		/// </summary>
		/// <param name="items">List of items to delete</param>
		/// <returns>Returns if entries could be deleted</returns>
		public bool TryRemoveEntries(List<IItemBase> items) {
			// Entries can be queued twice, when they are in the list directly and also contain a
			// listed setup; each is then removed twice.
			List<ISetupSequenceEntry> entriesToRemove = new List<ISetupSequenceEntry>();

			// all entries to remove
			foreach (IItemBase item in items) {
				ISetupSequenceEntry entry = item as ISetupSequenceEntry;
				if (entry != null) {
					entriesToRemove.Add(entry);
				}
			}

			// remove all setups from setup sequence with all associated transmitter tables
			foreach (IItemBase item in List) {
				ISetupSequenceEntry setupSequenceEntry = item as ISetupSequenceEntry;
				if (setupSequenceEntry != null) {
					foreach (IItemBase item2 in items) {
						ISetup setup = item2 as ISetup;
						// Items in the list that are not setups yield a null setup here; the
						// entry's Contains decides what that returns.
						if (setupSequenceEntry.Contains(setup)) {
							entriesToRemove.Add(setupSequenceEntry);
							break;
						}
					}
				}
			}

			// Try remove all items from list
			foreach (ISetupSequenceEntry item in entriesToRemove) {
				// Removal stops at the first exception, so earlier entries stay removed and the
				// collection is left partly changed.
				try {
					RemoveTzm(item);
				} catch (Exception ex) {
					Logger.WriteException(ex);
					LastError = "Exception while deleting setup sequence entries";
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Check, if there are enough table entries for transfer. Temporary setups will be considered.
		/// </summary>
		/// <param name="failedItems">Failded setup sequence entries</param>
		/// <param name="itemType">Name of the setup sequence collection</param>
		/// <param name="itemName">Name of the item to which the setup sequence belongs</param>
		/// <returns>if true ok, else failded entries</returns>
		public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems, string itemType, string itemName) {
			failedItems = null;
			IMinCheckDto checkDto;
			// A single check covers the whole collection, so at most one failed item is reported.
			if (ItemBaseCollectionMinEntriesForTransferChecker<ISetupSequenceEntry>.Check(this, itemType, itemName, _minimumNumberOfEntries, out checkDto)) {
				return true;
			}

			failedItems = new List<IMinCheckDto> {checkDto};			
			return false;
		}

        #endregion
	}
}
