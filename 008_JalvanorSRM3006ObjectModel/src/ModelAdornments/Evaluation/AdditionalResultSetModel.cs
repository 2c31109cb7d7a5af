/*
 * A mutable selection of one additional result, whether it is switched on, and the trace type it
 * applies to. Only a single AdditionalResult value is stored, so the three flag properties are
 * derived from it and at most one of them is true at a time.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{

	[Serializable]
	public class AdditionalResultSetModel : IAdditionalResultSetModel
	{
		#region constructor

		/// <summary>
		/// Starts with no result selected and switched off. Neither constructor sets TraceType, so
		/// it stays at the enum default.
		/// </summary>
		public AdditionalResultSetModel()
		{
			_additionalResult = AdditionalResult.None;
			_isOn = false;
		}

		public AdditionalResultSetModel(AdditionalResult aAdditionalResult, bool aIsOn)
		{
			_isOn = aIsOn;
			_additionalResult = aAdditionalResult;
		}

		#endregion

		/// <summary>
		/// Copies all three settings from another model, including TraceType, which the
		/// constructors don't set; aAdditionalResultSet must not be null.
		/// </summary>
		public void SetValues(IAdditionalResultSetModel aAdditionalResultSet)
		{
			_isOn = aAdditionalResultSet.IsOn;
			_additionalResult = aAdditionalResultSet.AdditionalResult;
			_traceType = aAdditionalResultSet.TraceType;
		}

		#region fields

		private AdditionalResult _additionalResult;
		private bool _isOn;
		private Model.Interfaces.TraceTypes _traceType;
		#endregion


		#region IAdditionalResultSetModel Members

		public AdditionalResult AdditionalResult
		{
			get { return _additionalResult; }
		}

		/// <summary>
		/// True only while Distribution is the selected result; DutyCycleOn and UmtsRatio follow
		/// the same pattern for their own values.
		/// </summary>
		public bool DistributionOn
		{
			get { return _additionalResult == AdditionalResult.Distribution; }
		}

		public bool DutyCycleOn
		{
			get { return _additionalResult == AdditionalResult.DutyCycle; }
		}

		public bool UmtsRatio
		{
			get { return _additionalResult == AdditionalResult.UmtsRatio; }
		}

		public bool IsOn
		{
			get { return _isOn; }
		}

		public Model.Interfaces.TraceTypes TraceType
		{
			get { return _traceType; }
			set { _traceType = value; }
		}

		#endregion
	}
}
