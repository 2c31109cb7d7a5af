/*
 * Extends the common setup with UMTS-specific settings: averaging method, display type, centre
 * frequency, noise suppression and power correction. One constructor takes an existing common
 * setup plus the UMTS parts. The other builds everything from a stored UMTS sub-measurement
 * record, letting the SetupCommon record constructor fill the shared fields first.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System;
using IPowerCorrection = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.IPowerCorrection;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class SetupUmts : SetupCommon, ISetupUmts
    {
        private readonly IAveragingMethod _averagingMethod;
        private readonly DisplayType _displayType;
        private readonly double _fCent;
        private readonly INoiseSuppression _noiseSuppression;
        private readonly IPowerCorrection _powerCorrection;

        /// <summary>
        /// DisplayType is not a parameter, so here _displayType stays at default(DisplayType).
        /// </summary>
        public SetupUmts(ISetupCommon aSetupCommon, IAveragingMethod aAveragingMethod,
                         double aFcent, INoiseSuppression aNoiseSuppression, IPowerCorrection aPowerCorrection) :
                             base(aSetupCommon)
        {
            _averagingMethod = aAveragingMethod;
            _fCent = aFcent;
            _noiseSuppression = aNoiseSuppression;
            _powerCorrection = aPowerCorrection;
        }

        /// <summary>
        /// The base constructor runs first and sets YData when the record's type maps to Umts. The
        /// record is then cast to several data-container interfaces, and each cast throws
        /// InvalidCastException if the object lacks that interface.
        /// </summary>
        public SetupUmts(ISubMeasurementUmtsTzm aSubMeasurementTzm) : base(aSubMeasurementTzm)
        {
            _averagingMethod =
                new AveragingMethod(
                    SubMeasurementTypeConvert.GetAvgMethod(((IAveragingMethodTzm) aSubMeasurementTzm).AvgMethod),
                    aSubMeasurementTzm.NumberAverage,
                    aSubMeasurementTzm.TimeAvg);
            _displayType =
                SubMeasurementTypeConvert.GetDisplayType(((ISetupUmtsTzm) aSubMeasurementTzm).Display);
            _fCent = ((ISetupUmtsTzm) aSubMeasurementTzm).FrequencyCenter;
            _noiseSuppression =
                new NoiseSuppression(((INoiseCapData) aSubMeasurementTzm).NoiseCap,
                                     ((INoiseCapData) aSubMeasurementTzm).NoiseCapFactor);
            _powerCorrection =
                new PowerCorrection(((Database_DeviceMemory.DataContainer.Intefaces.IPowerCorrection) aSubMeasurementTzm).isCorrectionOn,
                                    ((Database_DeviceMemory.DataContainer.Intefaces.IPowerCorrection) aSubMeasurementTzm).CorrectionFactor);
        }

        #region ISetupUmts Members

        public IAveragingMethod AveragingMethod
        {
            get { return _averagingMethod; }
        }

        public DisplayType DisplayType
        {
            get { return _displayType; }
        }

        public double Fcent
        {
            get { return _fCent; }
        }

        public INoiseSuppression NoiseSuppression
        {
            get { return _noiseSuppression; }
        }

        public IPowerCorrection PowerCorrection
        {
            get { return _powerCorrection; }
        }

        #endregion
    }
}
