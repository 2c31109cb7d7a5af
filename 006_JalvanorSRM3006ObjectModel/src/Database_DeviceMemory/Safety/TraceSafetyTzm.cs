using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
	/// <summary>
	/// Class defines a trace from a safety measurement.
	/// </summary>
	public class TraceSafetyTzm : TraceBase<ITraceSafetyValueTzm>, ITraceSafetyTzm
	{
		private IValue_NoiseFlag_Pair _totalValue;
		private IValue_NoiseFlag_Pair _othersValue;

		/// <summary>
		/// standard constructor
		/// </summary>
		/// <param name="traceType">type of trace</param>
		/// <param name="overdriven">overdriven state of trace</param>
		public TraceSafetyTzm(TraceType traceType, bool overdriven)
			: base(traceType, overdriven)
		{

			// Both pairs start as fresh objects, so a new trace never shares them with another
			// trace.
			this._totalValue = new Value_NoiseFlag_Pair();
			this._othersValue = new Value_NoiseFlag_Pair();
			
		}

		/// <summary>
		/// Creates new SafetyTrace
		/// </summary>
		/// <returns>new Trace object</returns>
		protected override ITraceBase<ITraceSafetyValueTzm> CreateNew()
		{
			return new TraceSafetyTzm(this.Tracetype, this.Overdriven);
		}

		/// <summary>
		/// Total value
		/// </summary>
		public float TotalValue
		{
			get
			{
				return this._totalValue.Value;
			}

		}

		/// <summary>
		/// NoiseFlag for total value
		/// </summary>
		public NoiseFlagsTzm TotalNoiseFlag
		{
			get
			{
				return this._totalValue.Flag;
			}
		}

		/// <summary>
		/// Sets total value and noiseflag
		/// </summary>
		/// <param name="value">value</param>
		/// <param name="flag">flag</param>
		public void SetTotalValue(float value, NoiseFlagsTzm flag)
		{
			if (!this.TrySetTotalValue(value, flag))
			{
				// The message comes from the pair's validation. An invalid value or flag leaves
				// the previous pair contents in place.
				throw new ArgumentException(this.GetLastError());
			}
		}

		/// <summary>
		/// Tries to set the value of total
		/// </summary>
		/// <param name="value">value</param>
		/// <param name="flag">flag</param>
		/// <returns>true if ok</returns>
		public bool TrySetTotalValue(float value, NoiseFlagsTzm flag)
		{
			if (!this._totalValue.TrySetValuePair(value, flag))
			{
				// The pair's own error text is copied so GetLastError() on the trace reports why
				// the value was rejected.
				this.LastError = this._totalValue.GetLastError();
				return false;
			}
			else
			{
				return true;
			}
		}


		/// <summary>
		/// Others value
		/// </summary>
		public float OthersValue
		{
			get
			{
				return this._othersValue.Value;
			}

		}

		/// <summary>
		/// NoiseFlag for others value
		/// </summary>
		public NoiseFlagsTzm OthersNoiseFlag
		{
			get
			{
				return this._othersValue.Flag;
			}
		}

		/// <summary>
		/// Sets others value and noiseflag
		/// </summary>
		/// <param name="value">value</param>
		/// <param name="flag">flag</param>
		public void SetOthersValue(float value, NoiseFlagsTzm flag)
		{
			if (!this.TrySetOthersValue(value, flag))
			{
				throw new ArgumentException(this.GetLastError());
			}
		}

		/// <summary>
		/// Tries to set the value of others
		/// </summary>
		/// <param name="value">value</param>
		/// <param name="flag">flag</param>
		/// <returns>true if ok</returns>
		public bool TrySetOthersValue(float value, NoiseFlagsTzm flag)
		{
			if (!this._othersValue.TrySetValuePair(value, flag))
			{
				this.LastError = this._othersValue.GetLastError();
				return false;
			}
			else
			{
				return true;
			}
		}

		#region Inherited
		/// <summary>
		/// Clones the object.
		/// </summary>
		/// <returns>the cloned object</returns>
		public override object Clone()
		{
			// base.Clone() builds the copy through CreateNew, which gives the clone its own pairs.
			// Values are copied into them next rather than sharing this trace's pair objects.
			var traceClone = base.Clone() as ITraceSafetyInternal;
			if (traceClone == null)
			{
				// A base clone that is not an ITraceSafetyInternal yields null, not an exception.
				return null;
			}
			traceClone.TrySetTotalValue(this.TotalValue, this.TotalNoiseFlag);
			traceClone.TrySetOthersValue(this.OthersValue, this.OthersNoiseFlag);
			return traceClone;
		}

		/// <summary>
		/// Copares two trace objects.
		/// </summary>
		/// <param name="other">other object to compare with</param>
		/// <returns>true if they have same data</returns>
		public override bool Equals(ITraceBase<ITraceSafetyValueTzm> other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			// Equality requires matching base trace data, then equal Total and Others pairs.
			ITraceSafetyInternal otherT = other as ITraceSafetyInternal;
			if (otherT == null)
			{
				return false;
			}
			if (!otherT.Total.Equals(this.Total))
			{
				return false;
			}
			if (!otherT.Others.Equals(this.Others))
			{
				return false;
			}
			return true;
		}
		#endregion

		#region internal Interface

		/// <summary>
		/// Total value for safety trace
		/// </summary>
		public IValue_NoiseFlag_Pair Total
		{
			get
			{
				return this._totalValue;
			}
			set
			{
				// The setter stores the given reference. Any other holder of that pair object sees
				// later changes through this trace.
				this._totalValue = value;
			}
		}

		/// <summary>
		/// Others for safety trace
		/// </summary>
		public IValue_NoiseFlag_Pair Others
		{
			get
			{
				return this._othersValue;
			}
			set
			{
				this._othersValue = value;
			}
		}
		#endregion
	}
}
