/*
 * Holds the settings of a spectrum measurement on top of the common setup: frequency span limits,
 * resolution and video bandwidth, VBW mode and averaging method. It is built either from a device
 * response, where raw codes are converted to enums, or from values already in model form. In both
 * cases the fields are fixed after construction.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// class for SetupSpectrum
    /// </summary>
    [Serializable]
    public class SetupSpectrum : SetupCommon, ISetupSpectrum
    {

        private readonly double _fMin;
        private readonly double _fMax;
        private readonly double _rbw;
        private readonly double _vbw;
        private readonly VbwMode _vbwMode;
        private readonly IAveragingMethod _averagingMethod;


        public SetupSpectrum(ISubMeasurementSpectrumTzm aSubMeasurementTzm):base(aSubMeasurementTzm)
        {
            // Combines the converted averaging method with the response's number of averages and
            // averaging time into one AveragingMethod object.
            _averagingMethod = new AveragingMethod(SubMeasurementTypeConvert.GetAvgMethod(aSubMeasurementTzm.AvgMethod),
                aSubMeasurementTzm.NumberAverage, aSubMeasurementTzm.TimeAvg);
            _fMin = aSubMeasurementTzm.FrequencyMin;
            _fMax = aSubMeasurementTzm.FrequencyMax;
            _rbw = aSubMeasurementTzm.Rbw;
            _vbw = aSubMeasurementTzm.Vbw;
            _vbwMode = SubMeasurementTypeConvert.GetVbwMode(aSubMeasurementTzm.Vbwmode);
        }
        /// <summary>
        /// Takes Fmax before Fmin, the reverse of the field order. Swapping the two arguments at a
        /// call site gives a span with its bounds exchanged, because nothing here checks that aFmin
        /// is below aFmax.
        /// </summary>
        public SetupSpectrum(ISetupCommon aSetupCommon, IAveragingMethod aAveragingMethod,
                             double aFmax, double aFmin, double aRbw, double aVbw, VbwMode aVbwMode):base(aSetupCommon)
        {
            _averagingMethod = aAveragingMethod;
            _fMax = aFmax;
            _fMin = aFmin;
            _rbw = aRbw;
            _vbw = aVbw;
            _vbwMode = aVbwMode;
        }

        #region ISetupSpectrum Members

        public IAveragingMethod AveragingMethod
        {
            get { return _averagingMethod; }
        }

        public double Fmax
        {
            get { return _fMax; }
        }

        public double Fmin
        {
            get { return _fMin; }
        }

        public double Rbw
        {
            get { return _rbw; }
        }

        public double Vbw
        {
            get { return _vbw; }
        }

        public VbwMode VbwMode
        {
            get { return _vbwMode; }
        }

        #endregion
    }
}
