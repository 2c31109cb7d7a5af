/*
 * Keeps a table of service entries, each a frequency band with an RBW, and rejects any add or band
 * change that would overlap another entry's band. It also caps each entry's RBW at a quarter of
 * its band width, snapped through AvailableRbwValueList. Adds go through TryAdd, which checks
 * overlap, adds through the base class, corrects the RBW and then notifies. Change events from
 * entries re-run the RBW correction. Edits use Try/Change pairs that validate with
 * PreTestForTryChange, pass the work to the entry's internal interface and report failure through
 * LastError; the non-Try versions throw ArgumentException instead.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable
{
	[Serializable]
	public class ServiceTableEntryCollection : ItemBaseWithRemoveCollection<IServiceTableEntry>, IServiceTableEntryCollection
	{
		/// <summary>
		/// Lower bound handed to the transfer checker in CheckMinTableEntriesForTransfer.
		/// </summary>
		private const int _minimumNumberOfEntries = 1;

		/// <summary>
		/// Upper bound assigned to MaxNumberOfEntries in the constructor.
		/// </summary>
		private const int _maxnimumNumberOfEntries = 500;


		/// <summary>
		/// Set while CheckAndModifyRbwValuesForCollectionEntries runs, so TryChangeServiceRBW does
		/// not raise its own notification for the automatic correction; the caller that triggered
		/// the correction notifies instead.
		/// </summary>
		private bool _isAutoModifying;


		public ServiceTableEntryCollection()
		{
			_isAutoModifying= false;
			MaxNumberOfEntries= _maxnimumNumberOfEntries;
		}


		/// <summary>
		/// The overlap check comes before the base add, so a rejected item never enters the list.
		/// The RBW correction comes after it, because ChangeServiceRBW goes through
		/// PreTestForTryChange, which requires the item to already be in the collection.
		/// </summary>
		public override bool TryAdd(IServiceTableEntry item)
		{
			bool frequenceBandAlreadyTaken= CheckIfFrequenceBandAlreadyTaken(item);
			if (frequenceBandAlreadyTaken)
			{
				LastError= LanguagePicker.Instance.GetValueForID("ID_FrequencyBandAlreadyUsed");
				return false;
			}

			if (!base.TryAdd(item))
			{
				return false;
			}

			CheckAndModifyRbwValuesForCollectionEntries(item);

			NotifyItemChanged(this, item);
			return true;
		}

		/// <summary>
		/// Worked example: a band from 1 MHz to 1.1 MHz is 100,000 Hz wide, so the limit is 25,000
		/// Hz. An RBW of 30 kHz exceeds it and is replaced by the entry GetNearestEntryFromBottom
		/// returns for 25,000 Hz, keeping the item's RBWSetMode. An RBW of 20 kHz is left as it is.
		/// </summary>
		private void CheckAndModifyRbwValuesForCollectionEntries(IServiceTableEntry item)
		{
			_isAutoModifying= true;
			double frequencyRange= GetFrequencyRangeFromItemInHertz(item);
			ICombinedSIUnit theHertz= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
			double rbwItemInHertz= SrmUnitConverter.Convert(item.ServiceRBW, item.UnitRBW, theHertz);
			double maxNewRBWInHertz= GetMaxRbwInHertzForFrequencyRange(frequencyRange);
			if (maxNewRBWInHertz < rbwItemInHertz)
			{
				AvailableRbwValueEntry newRBW= AvailableRbwValueList.GetNearestEntryFromBottom(maxNewRBWInHertz);
				ChangeServiceRBW(item, newRBW.RbwValue, newRBW.RbwUnit, item.RBWSetMode);
			}

			_isAutoModifying= false;
		}

		/// <summary>
		/// Returns high minus low in Hz. The sign is not checked here, so a band with high below
		/// low gives a negative width.
		/// </summary>
		private double GetFrequencyRangeFromItemInHertz(IServiceTableEntry item)
		{
			ICombinedSIUnit hertz= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
			double frequencyLowInHertz= SrmUnitConverter.Convert(item.ServiceFrequencyLow, item.UnitFrequencyLow, hertz);
			double frequencyHighInHertz= SrmUnitConverter.Convert(item.ServiceFrequencyHigh, item.UnitFrequencyHigh, hertz);
			return frequencyHighInHertz - frequencyLowInHertz;
		}

		/// <summary>
		/// Runs when an entry reports a change, so an edited band re-applies the RBW limit before
		/// the event is forwarded. Events whose item is not an IServiceTableEntry are dropped and
		/// not passed to the base class.
		/// </summary>
		protected override void item_OnItemChanged(object obj, Common.ItemEventArgs args)
		{
			// Get the corresponding Cal point
			var calPoint= args.Item as IServiceTableEntry;

			if (calPoint == null)
				return;

			CheckAndModifyRbwValuesForCollectionEntries(calPoint);

			base.item_OnItemChanged(obj, args);
		}


		/// <summary>
		/// Suggests one RBW for the whole table, limited by its narrowest entry. In an empty table
		/// the narrowest width is double.MaxValue, so the limit passed on is double.MaxValue / 4.
		/// </summary>
		public void GetAutoRbwValue(out double newRbwValue, out ICombinedSIUnit newRbwUnit)
		{
			double maxNewRBWInHertz= GetMaxRbwInHertzForServiceTable();
			AvailableRbwValueEntry newRBW= AvailableRbwValueList.GetNearestEntryFromBottom(maxNewRBWInHertz);
			newRbwValue= newRBW.RbwValue;
			newRbwUnit= newRBW.RbwUnit;
		}

		/// <summary>
		/// The order of fmin and fmax does not matter, because the absolute difference is used. For
		/// example, 10 MHz and 2 MHz give 8 MHz, a limit of 2 MHz, and then the nearest available
		/// value from the bottom.
		/// </summary>
		public void GetMaxRbwValue(double fmin, ICombinedSIUnit minUnit, double fmax, ICombinedSIUnit maxUnit, out double newRbwValue, out ICombinedSIUnit newRbwUnit)
		{
			ICombinedSIUnit theHertz= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
			double fminHertz= SrmUnitConverter.Convert(fmin, minUnit, theHertz);
			double fmaxHertz= SrmUnitConverter.Convert(fmax, maxUnit, theHertz);
			double frequencyRange;
			if (fminHertz < fmaxHertz)
			{
				frequencyRange= fmaxHertz - fminHertz;
			}
			else
			{
				frequencyRange= fminHertz - fmaxHertz;
			}

			double maxNewRBWInHertz= GetMaxRbwInHertzForFrequencyRange(frequencyRange);
			AvailableRbwValueEntry newRBW= AvailableRbwValueList.GetNearestEntryFromBottom(maxNewRBWInHertz);
			newRbwValue= newRBW.RbwValue;
			newRbwUnit= newRBW.RbwUnit;
		}

		/// <summary>
		/// Calculates the maximum rbw the smallest entry allows
		/// </summary>
		/// <returns>max rbw in Hertz</returns>
		private double GetMaxRbwInHertzForServiceTable()
		{
			double smallestFrequencyRange= GetSmallestServiceWidthInHertz();
			return GetMaxRbwInHertzForFrequencyRange(smallestFrequencyRange);
		}

		/// <summary>
		/// Calculates the maximum rbw for the given frequency range
		/// </summary>
		/// <param name="frequencyRangeInHertz">the frequency range in Hertz</param>
		/// <returns>max rbw in Hertz</returns>
		public static double GetMaxRbwInHertzForFrequencyRange(double frequencyRangeInHertz)
		{
			// Example: a 40 Hz band allows at most 10 Hz. The result is in the same unit as the
			// input, so callers convert to Hz first.
			return frequencyRangeInHertz / 4;
		}


		/// <summary>
		/// Gets the width of the smallest entry
		/// </summary>
		/// <returns>the width of the smallest service (in [Hz])</returns>
		public double GetSmallestServiceWidthInHertz()
		{
			ICombinedSIUnit hertz= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

			// Starts at double.MaxValue so that any real width replaces it; an empty list returns
			// double.MaxValue.
			double smallestFrequencyRange= double.MaxValue;

			foreach (ServiceTableEntry serviceEntry in List)
			{
				double frequencyLowInHertz= SrmUnitConverter.Convert(serviceEntry.ServiceFrequencyLow, serviceEntry.UnitFrequencyLow, hertz);
				double frequencyHighInHertz= SrmUnitConverter.Convert(serviceEntry.ServiceFrequencyHigh, serviceEntry.UnitFrequencyHigh, hertz);
				double frequencyRange= frequencyHighInHertz - frequencyLowInHertz;
				if (frequencyRange < smallestFrequencyRange)
					smallestFrequencyRange= frequencyRange;
			}

			return smallestFrequencyRange;
		}

		/// <summary>
		/// Places the new band just above the highest upper frequency in the table. Upper bounds
		/// are compared in MHz, and the winning entry's unit is kept. Example: if the highest entry
		/// ends at 5000 kHz, the new band runs from 5000.1 kHz to 5000.14 kHz (40 Hz = 0.04 kHz),
		/// with an RBW of 0 Hz and an empty name. An empty table gives 0.1 MHz to 0.10004 MHz.
		/// </summary>
		public IServiceTableEntry AddNew()
		{
			ICombinedSIUnit newUnit= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
			double newLowValue= 0;
			ICombinedSIUnit newLowUnit= newUnit;
			foreach (IServiceTableEntry entry in List)
			{
				double highValue;
				// Interface operands make this a reference comparison, so conversion is skipped
				// only when the entry holds the very same unit instance.
				if (entry.UnitFrequencyHigh == newUnit)
					highValue= entry.ServiceFrequencyHigh;
				else
					highValue= Jalvanor.SRM3006.ObjectModel.Utilities.Units.SrmUnitConverter.Convert(entry.ServiceFrequencyHigh, entry.UnitFrequencyHigh, newUnit);

				if (newLowValue < highValue)
				{
					newLowValue= highValue;
					newLowUnit= entry.UnitFrequencyHigh;
				}
			}

			// Converts the running maximum from MHz back into the chosen unit, so the +0.1 offset
			// below is in that unit.
			double newMinValue= Jalvanor.SRM3006.ObjectModel.Utilities.Units.SrmUnitConverter.Convert(newLowValue, newUnit, newLowUnit);
			double newRangeValue= Jalvanor.SRM3006.ObjectModel.Utilities.Units.SrmUnitConverter.Convert(40, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz), newLowUnit);
			// Create a new Entry
			IServiceTableEntry newEntry= new ServiceTableEntry(newMinValue + 0.1, newLowUnit
																				 , newMinValue + 0.1 + newRangeValue, newLowUnit
																				 , 0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)
																				 , "");

			return AddNew(newEntry);
		}


		/// <summary>
		/// Checks the collection to find an entry in the range from low to high of the given item
		/// </summary>
		/// <param name="item">the entry to check</param>
		/// <returns>true if there is an entry in the range from low to high</returns>
		private bool CheckIfFrequenceBandAlreadyTaken(IServiceTableEntry item)
		{
			// Passes the item's own hash code, so an item that is already listed is not matched
			// against itself.
			return CheckIfFrequenceBandAlreadyTaken(item, item.GetHashCode());
		}

		/// <summary>
		/// Bounds are rounded to 0.1 Hz before comparing. The outer test treats bands that only
		/// touch as free. Example: with an existing band of 100–200 Hz, a band of 200–300 Hz
		/// passes, while 150–250 Hz is reported as taken through the low-bound case.
		/// </summary>
		private bool CheckIfFrequenceBandAlreadyTaken(IServiceTableEntry item, int hashCodeOfReference)
		{
			if (item == null)
				return false;

			ICombinedSIUnit hertz= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
			double serviceFrequencyLow= Math.Round(SrmUnitConverter.Convert(item.ServiceFrequencyLow, item.UnitFrequencyLow, hertz), 1);
			double serviceFrequencyHigh= Math.Round(SrmUnitConverter.Convert(item.ServiceFrequencyHigh, item.UnitFrequencyHigh, hertz), 1);
			foreach (IServiceTableEntry entry in List)
			{
				// Every entry whose hash code equals the reference is skipped; this is how the
				// entry being edited is excluded from the check.
				if (entry.GetHashCode() != hashCodeOfReference)
				{
					double serviceFrequencyLowInclude= Math.Round(SrmUnitConverter.Convert(entry.ServiceFrequencyLow    , entry.UnitFrequencyLow    , hertz), 1);
					double serviceFrequencyHighInclude= Math.Round(SrmUnitConverter.Convert(entry.ServiceFrequencyHigh, entry.UnitFrequencyHigh, hertz), 1);
					if (!(serviceFrequencyHigh <= serviceFrequencyLowInclude
					   || serviceFrequencyLow >= serviceFrequencyHighInclude
					   ))
					{
						if (serviceFrequencyLow == serviceFrequencyLowInclude && serviceFrequencyHigh == serviceFrequencyHighInclude)
							return true;
						if (serviceFrequencyLow >= serviceFrequencyLowInclude && serviceFrequencyLow < serviceFrequencyHigh)
							return true;
						if (serviceFrequencyHigh > serviceFrequencyLowInclude && serviceFrequencyHigh <= serviceFrequencyHighInclude)
							return true;
						if (serviceFrequencyLow < serviceFrequencyLowInclude && serviceFrequencyHigh > serviceFrequencyHighInclude)
							return true;
					}
				}
			}
			return false;
		}


		/// <summary>
		/// Each entry is cloned into the new collection, while Parent is assigned the same
		/// reference as in this collection.
		/// </summary>
		public object Clone()
		{
			var clone= new ServiceTableEntryCollection();
			foreach (IServiceTableEntry item in this)
			{
				var entryClone= (IServiceTableEntry)item.Clone();
				clone.Add(entryClone);
			}
			clone.Parent= Parent;
			return clone;
		}

		/// <summary>
		/// Comparison does not depend on list order, because both sides are sorted by frequency and
		/// then compared pairwise. The count check first keeps otherPointList[i] in range.
		/// </summary>
		public bool Equals(IServiceTableEntryCollection other)
		{
			if (other == null)
				return false;
			if (other.Count != Count)
				return false;

			var thisPointList= this.GetFrequencySortedCalPoints();
			var otherPointList= other.GetFrequencySortedCalPoints();

			int i = 0;
			foreach (var thisPoint in thisPointList)
			{
				if(!thisPoint.Equals(otherPointList[i]))
				{
					return false;
				}
				i++;
			}
			return true;
		}

		public void ChangeFrequencyRange(IServiceTableEntry item, double frequencyLowValue, ICombinedSIUnit frequencyLowUnit, double frequencyHighValue, ICombinedSIUnit frequencyHighUnit)
		{
			if (!TryChangeFrequencyRange(item, frequencyLowValue, frequencyLowUnit, frequencyHighValue, frequencyHighUnit))
				throw new ArgumentException(GetLastError());
		}

		/// <summary>
		/// A throwaway ServiceTableEntry is built only so its constructor can validate the new
		/// range. Its ArgumentException is logged and stored in LastError. Next the overlap check
		/// runs, excluding the item being edited. Only after both pass is the change applied to the
		/// real entry.
		/// </summary>
		public bool TryChangeFrequencyRange(IServiceTableEntry item, double frequencyLowValue, ICombinedSIUnit frequencyLowUnit, double frequencyHighValue, ICombinedSIUnit frequencyHighUnit)
		{
			IServiceTableEntryInternal itemInternal;
			if (!PreTestForTryChange(item, out itemInternal))
				return false;

			ServiceTableEntry itemTest;
			try
			{
				itemTest= new ServiceTableEntry(frequencyLowValue, frequencyLowUnit, frequencyHighValue, frequencyHighUnit, 0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz), "Dummy");
			}
			catch (ArgumentException testException)
			{
				Logger.WriteException(testException);
				LastError= testException.Message;
				return false;
			}
			if (CheckIfFrequenceBandAlreadyTaken(itemTest, item.GetHashCode()))
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyBandAlreadyUsed");
				return false;
			}

			if (!itemInternal.TryChangeFrequencyRange(frequencyLowValue, frequencyLowUnit, frequencyHighValue, frequencyHighUnit))
			{
				LastError= itemInternal.GetLastError();
				return false;
			}
			return true;
		}

		public void ChangeServiceRBW(IServiceTableEntry item, double rbw, ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode)
		{
			if (!TryChangeServiceRBW(item, rbw, rbwUnit, rbwSetMode))
				throw new ArgumentException(GetLastError());
		}

		/// <summary>
		/// Notification is suppressed while _isAutoModifying is set, so the automatic correction
		/// inside TryAdd or item_OnItemChanged does not notify a second time.
		/// </summary>
		public bool TryChangeServiceRBW(IServiceTableEntry item, double rbw, ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode)
		{
			IServiceTableEntryInternal itemInternal;
			if (!PreTestForTryChange(item, out itemInternal))
				return false;

			if (!itemInternal.TryChangeServiceRBW(rbw, rbwUnit, rbwSetMode))
			{
				LastError= itemInternal.GetLastError();
				return false;
			}

			if (!_isAutoModifying)
				NotifyItemChanged(this, item);

			return true;
		}

		public void ChangeServiceName(IServiceTableEntry item, string name)
		{
			if (!TryChangeServiceName(item, name))
				throw new ArgumentException(GetLastError());
		}

		public bool TryChangeServiceName(IServiceTableEntry item, string name)
		{
			IServiceTableEntryInternal itemInternal;
			if (!PreTestForTryChange(item, out itemInternal))
				return false;

			if (!itemInternal.TryChangeServiceName(name))
			{
				LastError= itemInternal.GetLastError();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Checks run in order: null item, then membership, then the internal interface. On
		/// failure, LastError holds the matching localized message. Callers use itemInternal only
		/// when this returns true.
		/// </summary>
		private bool PreTestForTryChange(IServiceTableEntry item, out IServiceTableEntryInternal itemInternal)
		{
			itemInternal= null;

			if (item == null)
			{
				LastError= LanguagePicker.Instance.GetValueForID("ID_NullItem");
				return false;
			}
			itemInternal= item as IServiceTableEntryInternal;

			if (IndexOf(item) < 0)
			{
				LastError= LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
				return false;
			}
			if (itemInternal == null)
			{
				LastError= LanguagePicker.Instance.GetValueForID("ID_NoIServiceTableEntryInternal");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns null for an empty collection; otherwise the last element of the frequency-sorted
		/// list.
		/// </summary>
		public IServiceTableEntry GetEntryWithMaxFrequency()
		{
			List<IServiceTableEntry> result= GetFrequencySortedCalPoints();

			if (result.Count == 0)
				return null;

			return result[result.Count - 1];
		}

		/// <summary>
		/// Returns null for an empty collection; otherwise the first element of the
		/// frequency-sorted list.
		/// </summary>
		public IServiceTableEntry GetEntryWithMinFrequency()
		{
			List<IServiceTableEntry> result= GetFrequencySortedCalPoints();

			if (result.Count == 0)
				return null;

			return result[0];
		}
		/// <summary>
		/// Sorts with ServiceTableEntryComparer.CompareFrequencyValues. Equals and the min/max
		/// getters rely on this order.
		/// </summary>
		public List<IServiceTableEntry> GetFrequencySortedCalPoints()
		{
			List<IServiceTableEntry> result= GetCopiedItemCollection();
			result.Sort(ServiceTableEntryComparer<IServiceTableEntry>.CompareFrequencyValues);

			return result;
		}
		/// <summary>
		/// On success failedItems stays null. On failure it holds exactly one DTO, the one produced
		/// by the checker.
		/// </summary>
		public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems, string itemType, string itemName)
		{
			failedItems= null;

			IMinCheckDto checkDto;
			if (ItemBaseCollectionMinEntriesForTransferChecker<IServiceTableEntry>.Check(this, itemType, itemName, _minimumNumberOfEntries, out checkDto))
			{
				return true;
			}
			failedItems= new List<IMinCheckDto>();
			failedItems.Add(checkDto);
			return false;
		}
	}
}
