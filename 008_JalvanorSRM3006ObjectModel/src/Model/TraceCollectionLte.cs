using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold data from LTE traces
	/// </summary>
	[Serializable]
	public class TraceCollectionLte :
		TraceCollection<Database_DeviceMemory.Lte.Interfaces.ITraceLteTzm,
		Database_DeviceMemory.Lte.Interfaces.ITraceLteValueTzm>, Interfaces.ITraceCollectionLte
	{
		/// Cell Id
		protected readonly IList<short> _cellId;
		/// IsSelected
		protected readonly IList<bool> _isSelected;
		/// Number of antennas
		protected readonly IList<short> _noOfAntennas;
		/// <summary></summary>
		/// <param name="aTraceCollectionParamsLte"></param>
		/// <param name="aCellId"></param>
		/// <param name="aIsSelected"></param>
		/// <param name="aNoOfAntennas"></param>
		public TraceCollectionLte(
			Interfaces.ITraceCollectionParamsLte aTraceCollectionParamsLte,
			IList<short> aCellId, IList<bool> aIsSelected, IList<short> aNoOfAntennas)
			: base(aTraceCollectionParamsLte)
		{
			// All three lists are kept by reference and are assumed to run in parallel: index i in
			// each belongs to the same cell.
			_cellId = aCellId;
			_isSelected = aIsSelected;
			_noOfAntennas = aNoOfAntennas;
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceCollectionLteTzm"></param>
		/// <param name="aSubMeasurementLteTzm"></param>
		public TraceCollectionLte(
			Database_DeviceMemory.Lte.Interfaces.ITraceCollectionLteTzm aTraceCollectionLteTzm,
			Database_DeviceMemory.Lte.Interfaces.ISubMeasurementLteTzm aSubMeasurementLteTzm)
			: base(new TraceCollectionParamsLte(
			aTraceCollectionLteTzm.AverageProgress, aTraceCollectionLteTzm.SweepCounter,
			aTraceCollectionLteTzm.SweepTime))
		{
			Interfaces.ITraceLte lTraceLte = null;
			try
			{
				Database_DeviceMemory.Lte.Interfaces.ITraceLteTzm lTraceLteTzm;
				// Every trace type is probed, so the traces are added in enum order and
				// unavailable types are skipped.
				foreach (Interfaces.TraceTypes lTracetype
					in Enum.GetValues(typeof(Interfaces.TraceTypes)))
				{
					if (IsTraceAvailable(lTracetype, aTraceCollectionLteTzm))
					{
						lTraceLteTzm = aTraceCollectionLteTzm.GetTrace(
							Interfaces.TraceTypeConvert.GetTraceTypeTzm(lTracetype));
						lTraceLte = new TraceLte(lTraceLteTzm);
						Add(lTraceLte);
					}
				}
				// The lists are created only after all traces are added. If adding a trace throws
				// first, they are still null and the catch block below creates them.
				_cellId = new List<short>();
				_isSelected = new List<bool>();
				_noOfAntennas = new List<short>();
				foreach (Database_DeviceMemory.Lte.ITraceCommonLteValueTzm lLteSubMeasurementCommonValueTzm in
					aSubMeasurementLteTzm.CommonValues)
				{
					// The three parallel lists grow together, one entry per common value, so the
					// same index refers to the same cell in each.
					_cellId.Add(lLteSubMeasurementCommonValueTzm.CellId);
					_isSelected.Add(lLteSubMeasurementCommonValueTzm.IsSelected);
					_noOfAntennas.Add(lLteSubMeasurementCommonValueTzm.NoOfAntennas);
				}
			}
			catch (Exception exc)
			{
				var lMessage = exc.Message;
				if (_cellId == null) _cellId = new List<short>();
				if (_isSelected == null) _isSelected = new List<bool>();
				if (_noOfAntennas == null) _noOfAntennas = new List<short>();
				// On failure, a placeholder cell (id 0, not selected, 0 antennas) is appended, so
				// the lists keep equal lengths after a partial fill.
				_cellId.Add(0);
				_isSelected.Add(false);
				_noOfAntennas.Add(0);
			}
		} // TraceCollectionLte

		/// <summary>
		/// Gets the cell ids
		/// </summary>
		public IList<short> CellId { get { return _cellId; } }
		/// <summary>
		/// Obtains the trace with the given trace type
		/// </summary>
		/// <param name="aTraceType">Trace type of the requested trace</param>
		/// <returns>Requested trace is existing, otherwise null</returns>
		public new Interfaces.ITraceLte GetTrace(Interfaces.TraceTypes aTraceType)
		{
			// The cast assumes every trace added to this collection is an ITraceLte; the
			// constructor only ever adds TraceLte.
			return (Interfaces.ITraceLte)base.GetTrace(aTraceType);
		} // GetTrace

		/// <summary>
		/// Gets the IsSelected indicators
		/// </summary>
		public IList<bool> IsSelected { get { return _isSelected; } }
		/// <summary>
		/// Gets the number of antennas
		/// </summary>
		public IList<short> NoOfAntennas { get { return _noOfAntennas; } }

		/// <summary>
		/// Gets trace collection params
		/// </summary>
		public Interfaces.ITraceCollectionParamsLte TraceCollectionParamsLte
		{
			get { return (Interfaces.ITraceCollectionParamsLte)_traceCollectionParams; }
		}
	} // TraceCollectionLte
} // namespace
