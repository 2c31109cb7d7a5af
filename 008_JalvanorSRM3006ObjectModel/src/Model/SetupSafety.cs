/*
 * Holds the setup values of a safety sub measurement on top of the common setup kept by
 * SetupCommon: averaging method, display type, resolution, noise suppression, RBW and RBW mode.
 * One constructor takes ready-made values. Two build them from stored device-memory records of two
 * record interfaces, converting the raw fields through SubMeasurementTypeConvert and wrapping the
 * averaging and noise settings in new AveragingMethod and NoiseSuppression objects. All values are
 * read-only once built.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{

	[Serializable]
	public class SetupSafety : SetupCommon, ISetupSafety
	{

		#region private fields

		private readonly IAveragingMethod _averagingMethod;
		private readonly DisplayType _displayType;
		private readonly MeasurementResolution _measurementResolution;
		private readonly INoiseSuppression _noiseSuppression;
		private readonly double _rbw;
		private readonly RbwMode _rbwMode;

		#endregion


		#region constructor

		/// <summary>
		/// DisplayType has no parameter here, so it stays at the default value of the DisplayType
		/// enum.
		/// </summary>
		public SetupSafety(ISetupCommon aSetupCommon, IAveragingMethod aAveragingMethod, MeasurementResolution aMeasurementResolution,
			INoiseSuppression aNoiseSuppression, double aRbw, RbwMode aRbwMode)
			: base(aSetupCommon)
		{
			_averagingMethod = aAveragingMethod;
			_measurementResolution = aMeasurementResolution;
			_noiseSuppression = aNoiseSuppression;
			_rbw = aRbw;
			_rbwMode = aRbwMode;
		}

		/// <summary>
		/// The record fields map as follows: AvgMethod, NumberAverage and TimeAvg form the
		/// averaging method; Display gives the display type; DisplayCondition gives the resolution;
		/// NoiseCap and NoiseCapFactor form the noise suppression; Rbw is taken as is; RbwMode is
		/// converted.
		/// </summary>
		public SetupSafety(Database_DeviceMemory.Safety.Interfaces.ISubMeasurementSafety_ConTzm aSubMeasurementTzm)
			: base(aSubMeasurementTzm)
		{
			_averagingMethod = new AveragingMethod(SubMeasurementTypeConvert.GetAvgMethod(aSubMeasurementTzm.AvgMethod), aSubMeasurementTzm.NumberAverage, aSubMeasurementTzm.TimeAvg);
			_displayType = SubMeasurementTypeConvert.GetDisplayType(aSubMeasurementTzm.Display);
			_measurementResolution = SubMeasurementTypeConvert.GetMeasurementResolution(aSubMeasurementTzm.DisplayCondition);
			_noiseSuppression = new NoiseSuppression(aSubMeasurementTzm.NoiseCap, aSubMeasurementTzm.NoiseCapFactor);
			_rbw = aSubMeasurementTzm.Rbw;
			_rbwMode = SubMeasurementTypeConvert.GetRbwMode(aSubMeasurementTzm.RbwMode);
		}

		/// <summary>
		/// Uses the same mapping as the constructor above, for the other record interface. Both
		/// constructors must change together to keep the two record sources in step.
		/// </summary>
		public SetupSafety(Database_DeviceMemory.Safety.Interfaces.ISubMeasurementSafetyTzm aSubMeasurementTzm)
			: base(aSubMeasurementTzm)
		{
			_averagingMethod = new AveragingMethod(SubMeasurementTypeConvert.GetAvgMethod(aSubMeasurementTzm.AvgMethod), aSubMeasurementTzm.NumberAverage, aSubMeasurementTzm.TimeAvg);
			_displayType = SubMeasurementTypeConvert.GetDisplayType(aSubMeasurementTzm.Display);
			_measurementResolution = SubMeasurementTypeConvert.GetMeasurementResolution(aSubMeasurementTzm.DisplayCondition);
			_noiseSuppression = new NoiseSuppression(aSubMeasurementTzm.NoiseCap, aSubMeasurementTzm.NoiseCapFactor);
			_rbw = aSubMeasurementTzm.Rbw;
			_rbwMode = SubMeasurementTypeConvert.GetRbwMode(aSubMeasurementTzm.RbwMode);
		}

		#endregion
		#region ISetupSafety Members

		public IAveragingMethod AveragingMethod
		{
			get { return _averagingMethod; }
		}

		public DisplayType DisplayType
		{
			get { return _displayType; }
		}

		public MeasurementResolution MeasurementResolution
		{
			get { return _measurementResolution; }
		}

		public INoiseSuppression NoiseSuppression
		{
			get { return _noiseSuppression; }
		}

		public double Rbw
		{
			get { return _rbw; }
		}

		public RbwMode RbwMode
		{
			get { return _rbwMode; }
		}

		#endregion


	}
}
