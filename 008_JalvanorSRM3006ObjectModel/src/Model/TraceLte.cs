/*
 * An LTE trace made of a list of trace values plus a signal type, a selected flag and extra values
 * (a noise flag, an analog value and a total) held in IValuesLteAdditional. One constructor takes
 * all of these ready made. The other reads them from a device-memory trace. When reading its value
 * list fails with an out-of-range error, that constructor stores one default value instead.
 */
using System;


using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>TraceLte</summary>
	[Serializable]
	public class TraceLte : TraceAsValues, ITraceLte
	{
		private readonly IValuesLteAdditional _valuesLteAdditional;

		private readonly SignalTypes _signalType;
		private readonly bool _signalSelected;


		/// <summary>
		/// The parameters are passed to the base as ITraceParams; TraceParamsLte casts them back.
		/// </summary>
		public TraceLte( ITraceParamsLte aTraceParamsLte, SignalTypes aSignalType, bool aSignalSelected, IValuesLteAdditional aValuesLteAdditional )
            : base( (ITraceParams)aTraceParamsLte )
		{
			_signalType = aSignalType;
			_signalSelected = aSignalSelected;

			_valuesLteAdditional = aValuesLteAdditional;
		}



		/// <summary>
		/// The base receives parameters built from the converted trace type and the overdriven flag
		/// before this body runs.
		/// </summary>
		public TraceLte( ITraceLteTzm aTraceLteTzm )
			: base( new TraceParamsLte( TraceTypeConvert.GetTraceTypes( aTraceLteTzm.Tracetype ), aTraceLteTzm.Overdriven ) )
		{
			if( null == aTraceLteTzm )
				return;

			try
			{
				// Index 0 is read first so that an empty value list fails before anything is
				// added. If the failure is an ArgumentOutOfRangeException, the handler below takes
				// over.
				var ss = aTraceLteTzm.TraceValues[ 0 ];

				ITraceValueLte tvNew;

				foreach( ITraceLteValueTzm traceLteValueTzm in aTraceLteTzm.TraceValues )
				{
					// Only TraceBaseValue of each device value is kept.
					tvNew = new TraceValueLte( traceLteValueTzm.TraceBaseValue );
					Add( tvNew );
				}

				_signalType = SignalTypeAccess.GetSignalTypeFromTzm( aTraceLteTzm.SignalType );
				_signalSelected = aTraceLteTzm.SignalSelected;

				_valuesLteAdditional = new ValuesLteAdditional( NoiseFlagConvert.GetNoiseFlag( aTraceLteTzm.Analog.Flag ), aTraceLteTzm.Analog.Value, aTraceLteTzm.Total );
			}
			catch( ArgumentOutOfRangeException Exc )
			{
				string error = Exc.Message;

				// On this fallback path one default value replaces the list, and the signal type
				// and selection are still read. The additional values become a default object if
				// reading them fails with an out-of-range or null-reference error, for example
				// when Analog is null.
				ITraceValueLte tv = new TraceValueLte();
				Add( tv );

				_signalType = SignalTypeAccess.GetSignalTypeFromTzm( aTraceLteTzm.SignalType );
				_signalSelected = aTraceLteTzm.SignalSelected;

				try
				{
					_valuesLteAdditional = new ValuesLteAdditional( NoiseFlagConvert.GetNoiseFlag( aTraceLteTzm.Analog.Flag ), aTraceLteTzm.Analog.Value, aTraceLteTzm.Total );
				}
				catch( ArgumentOutOfRangeException Exc1 )
				{
					string error1 = Exc1.Message;

					_valuesLteAdditional = new ValuesLteAdditional();
				}
				catch( System.NullReferenceException Exc1 )
				{
					string error1 = Exc1.Message;

					_valuesLteAdditional = new ValuesLteAdditional();
				}
			}
			catch( Exception Exc )
			{
				string error = Exc.Message;

				// Any other exception is passed on to the caller.
				throw Exc;
			}
		}



		//******************************************************************************
		/// <summary>SignalType</summary>
		public SignalTypes SignalType
		{
			get
			{
				return _signalType;
			}
		}


		//******************************************************************************
		/// <summary>SignalSelected</summary>
		public bool SignalSelected
		{
			get
			{
				return _signalSelected;
			}
		}


		//******************************************************************************
		/// <summary>TraceParamsLte</summary>
		public ITraceParamsLte TraceParamsLte
		{
			// Both constructors give the base a TraceParamsLte-compatible object, so this cast
			// matches what they pass.
			get { return ( ITraceParamsLte )_traceParams; }
		}


		//******************************************************************************
		/// <summary>ValuesLteAdditional</summary>
		public IValuesLteAdditional ValuesLteAdditional
		{
			get
			{
				return _valuesLteAdditional;
			}
		}
	}
}
