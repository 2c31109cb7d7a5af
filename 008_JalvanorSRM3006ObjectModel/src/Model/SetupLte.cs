/*
 * Extends the common setup with the LTE analysis options: averaging, cell sync, CP length, centre
 * frequency, noise suppression, power correction and resolution bandwidth. One constructor takes
 * an existing setup plus explicit values. The other reads every option from a stored LTE
 * sub-measurement record: it converts the stored codes through SubMeasurementTypeConvert and wraps
 * related values in AveragingMethod, NoiseSuppression and PowerCorrection objects. The aliases
 * below make IPowerCorrection, CellSync and CpLength mean the Model.Interfaces types, since the
 * imported device-memory namespace also has an IPowerCorrection.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System;
using IPowerCorrection = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.IPowerCorrection;
using CellSync = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.CellSync;
using CpLength = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.CpLength;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// Adds LTE analysis options to the common setup; only cell sync and CP length can change
    /// after construction.
    /// </summary>
    [Serializable]
    public class SetupLte : SetupCommon, ISetupLte
    {
        private readonly IAveragingMethod _averagingMethod;
        private CellSync _cellSync;
        private CpLength _cpLength;
        private readonly double _fCent;
        private readonly INoiseSuppression _noiseSuppression;
        private readonly IPowerCorrection _powerCorrection;
        private readonly double _rbw;

        /// <summary>
        /// Builds from an existing setup and explicit LTE options.
        /// </summary>
        public SetupLte(ISetupCommon aSetupCommon, IAveragingMethod aAveragingMethod, CellSync aCellSync,
                        CpLength aCpLength, double aFcent, INoiseSuppression aNoiseSuppression,
                        IPowerCorrection aPowerCorrection, double aRbw) :
                            base(aSetupCommon)
        {
            // The option objects are stored as given, so this setup shares them with the caller.
            _averagingMethod = aAveragingMethod;
            _cellSync = aCellSync;
            _cpLength = aCpLength;
            _fCent = aFcent;
            _noiseSuppression = aNoiseSuppression;
            _powerCorrection = aPowerCorrection;
            _rbw = aRbw;
        }

        /// <summary>
        /// Reads every LTE option from the stored record.
        /// </summary>
        public SetupLte(ISubMeasurementLteTzm aSubMeasurementTzm) : base(aSubMeasurementTzm)
        {
            // Combines three record fields: the averaging method code, converted to the model
            // enum, then the number of averages and the averaging time.
            _averagingMethod =
                new AveragingMethod(
                    SubMeasurementTypeConvert.GetAvgMethod(aSubMeasurementTzm.AvgMethod),
                    aSubMeasurementTzm.NumberAverage,
                    aSubMeasurementTzm.TimeAvg);
            _cellSync = SubMeasurementTypeConvert.GetCellSync(aSubMeasurementTzm.CellSync);
            _cpLength = SubMeasurementTypeConvert.GetCpLength(aSubMeasurementTzm.CpLength);
            _fCent = aSubMeasurementTzm.FrequencyCenter;
            _noiseSuppression =
                new NoiseSuppression(aSubMeasurementTzm.NoiseCap, aSubMeasurementTzm.NoiseCapFactor);
            // Reads the switch and the factor through the device-memory IPowerCorrection view of
            // the record; the explicit cast throws InvalidCastException if the record does not
            // implement that interface.
            _powerCorrection =
                new PowerCorrection(((Database_DeviceMemory.DataContainer.Intefaces.IPowerCorrection) aSubMeasurementTzm).isCorrectionOn,
                                    ((Database_DeviceMemory.DataContainer.Intefaces.IPowerCorrection) aSubMeasurementTzm).CorrectionFactor);
            _rbw = aSubMeasurementTzm.Rbw;
        }

        #region ISetupLte Members

        public IAveragingMethod AveragingMethod
        {
            get { return _averagingMethod; }
        }

        public CellSync CellSync
        {
            get { return _cellSync; }
            // The new value replaces the one set at construction, and no check is made here.
            set { _cellSync = value; }
        }

        public CpLength CpLength
        {
            get { return _cpLength; }
            set { _cpLength = value; }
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

        public double Rbw
        {
            get { return _rbw; }
        }

        #endregion
    }
}
