using System;
using System.Diagnostics.CodeAnalysis;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold additional values of LTE traces
	/// </summary>
	[Serializable]
	public class ValuesLteAdditional : Interfaces.IValuesLteAdditional
	{
		/// Analog value
		protected readonly float _analogValue;
		/// Noise flag of the analog value
		protected readonly Interfaces.NoiseFlag _analogNoiseFlag;
		/// Total value
		protected readonly float _totalValue;

		/// <summary>
		/// Constructor
		/// </summary>
		public ValuesLteAdditional()
		{
			// NaN marks "no measurement". Any comparison with NaN is false, so two default
			// instances are never Equal.
			_analogValue = float.NaN;
			_analogNoiseFlag = Interfaces.NoiseFlag.Unchecked;
			_totalValue = float.NaN;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aAnalogNoiseFlag"></param>
		/// <param name="aAnalogValue"></param>
		/// <param name="aTotalValue"></param>
		public ValuesLteAdditional(
			Interfaces.NoiseFlag aAnalogNoiseFlag,
			float aAnalogValue,
			float aTotalValue)
		{
			// The constructor takes the noise flag first, but the fields are stored by name, so
			// the argument order only matters to callers.
			_analogValue = aAnalogValue;
			_analogNoiseFlag = aAnalogNoiseFlag;
			_totalValue = aTotalValue;
		}

		/// <summary>
		/// Gets the noise flag of the analog value
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1400", Justification = "Called from Windows Forms")]
		public Interfaces.NoiseFlag AnalogNF { get { return _analogNoiseFlag; } }
		/// <summary>
		/// Gets the analog value
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1400", Justification = "Called from Windows Forms")]
		public float AnalogValue { get { return _analogValue; } }
		/// <summary>
		/// Gets the total value
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1400", Justification = "Called from Windows Forms")]
		public float TotalValue { get { return _totalValue; } }

		/// <summary>
		/// Compares this object to another
		/// </summary>
		/// <param name="other">Object to compare with this</param>
		/// <returns>True if [other] euqals to this</returns>
		public bool Equals(Interfaces.IValuesLteAdditional other)
		{
			if (other == null)
				return false;
			// Every field is compared exactly. A NaN value in either object makes Equals return
			// false, even against itself.
			if (other.AnalogNF != _analogNoiseFlag)
				return false;
			if (other.AnalogValue != _analogValue)
				return false;
			if (other.TotalValue != _totalValue)
				return false;
			return true;
		}
	} // ValuesLteAdditional

	/// <summary>
	/// Class to hold level values and noise flags of LTE traces
	/// </summary>
	[Serializable]
	public class TraceValueLte : TraceValue, Interfaces.ITraceValueLte
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TraceValueLte()
			: base(float.NaN)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceValue"></param>
		public TraceValueLte(float aTraceValue)
			: base(aTraceValue)
		{ }

	} // class TraceValueLte
} // namespace
