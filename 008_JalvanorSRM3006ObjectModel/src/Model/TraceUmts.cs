using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold UMTS data
	/// </summary>
	[Serializable]
	public class TraceUmts : TraceAsValues, Interfaces.ITraceUmts
	{
		/// Additional UMTS values for this trace
		private readonly Interfaces.IValuesUmtsAdditional _valuesUmtsAdditional;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceParamsUmts"></param>
		/// <param name="aValuesUmtsAdditional"></param>
		public TraceUmts(
			Interfaces.ITraceParamsUmts aTraceParamsUmts,
			Interfaces.IValuesUmtsAdditional aValuesUmtsAdditional)
			: base((Interfaces.ITraceParams)aTraceParamsUmts)
		{
			// The additional values are shared by reference, not copied. A clone therefore points
			// at the same values object as its source.
			_valuesUmtsAdditional = aValuesUmtsAdditional;
		} // Use only for a clone

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceUmtsTzm">Class to hold values envoloped within the mode envelope settings</param>
		public TraceUmts(Database_DeviceMemory.Umts.Interfaces.ITraceUmtsTzm aTraceUmtsTzm)
			: base(new TraceParamsUmts(
				Interfaces.TraceTypeConvert.GetTraceTypes(aTraceUmtsTzm.Tracetype),
				aTraceUmtsTzm.Overdriven))
		{
			// The base call above already reads aTraceUmtsTzm, so a null argument fails there
			// before this check is reached.
			if (aTraceUmtsTzm == null) return;

			Interfaces.ITraceValueUmts lTraceValueUmts;
			try
			{
				// This read is only a probe: an empty value list throws
				// ArgumentOutOfRangeException here and goes to the fallback.
				var lAnyDummy = aTraceUmtsTzm.TraceValues[0];
				foreach (var lValueLte in aTraceUmtsTzm.TraceValues)
				{
					lTraceValueUmts = new TraceValueUmts(lValueLte.TraceBaseValue);
					Add(lTraceValueUmts);
				}
				_valuesUmtsAdditional = new ValuesUmtsAdditional(
					Interfaces.NoiseFlagConvert.GetNoiseFlag(aTraceUmtsTzm.Analog.Flag),
					aTraceUmtsTzm.Analog.Value,
					aTraceUmtsTzm.Total);
			}
			catch (ArgumentOutOfRangeException exc)
			{
				var lMessage = exc.Message;
				// On an empty list, one NaN value is added, so the trace never ends up with zero
				// values.
				lTraceValueUmts = new TraceValueUmts();
				Add(lTraceValueUmts);
				try
				{
					// Analog and total are still tried on their own. If they are missing as well,
					// the defaults (NaN, Unchecked) are used.
					_valuesUmtsAdditional = new ValuesUmtsAdditional(
						Interfaces.NoiseFlagConvert.GetNoiseFlag(aTraceUmtsTzm.Analog.Flag),
						aTraceUmtsTzm.Analog.Value,
						aTraceUmtsTzm.Total);
				}
				catch (ArgumentOutOfRangeException exc2)
				{
					var lMessage2 = exc2.Message;
					_valuesUmtsAdditional = new ValuesUmtsAdditional();
				}
				catch (NullReferenceException exc2)
				{
					var lMessage2 = exc2.Message;
					_valuesUmtsAdditional = new ValuesUmtsAdditional();
				}
			}
			catch (Exception exc)
			{
				var lMessage = exc.Message;
				// Any other exception is rethrown with "throw exc", which resets its stack trace
				// to this line.
				throw exc;
			}
		} // Use at UMTS RequestedResult

		/// <summary>
		/// Gets Values for UMTS tasks
		/// </summary>
		public Interfaces.IValuesUmtsAdditional ValuesUmtsAdditional
		{
			get { return _valuesUmtsAdditional; }
		}

		/// <summary>
		/// Gets trace params for any UMTS trace. must be present also for timedomain traces
		/// </summary>
		public Interfaces.ITraceParamsUmts TraceParamsUmts
		{
			get { return (Interfaces.ITraceParamsUmts)_traceParams; }
		}
	} // TraceUmts
} // namespace
