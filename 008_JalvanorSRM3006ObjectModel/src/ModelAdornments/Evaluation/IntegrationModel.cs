/*
 * Serializable holder of integration settings: an on flag, the trace type to use and the FintMin
 * and FintMax bounds. The values come from either constructor, or later from SetValues, which
 * overwrites all four at once. The properties only read the values back.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{
    [Serializable]
    public class IntegrationModel : IIntegrationModel
    {
        /// <summary>
        /// Default state: off, Avg trace, and both bounds set to zero.
        /// </summary>
        public IntegrationModel()
        {
            _isOn = false;
            _traceType = TraceTypes.Avg;
            _fintMax = 0.0;
            _fintMin = 0.0;
        }

        public IntegrationModel(bool aIsOn, TraceTypes aTraceType, double aFintMin, double aFintMax)
        {
            _isOn = aIsOn;
            _traceType = aTraceType;
            _fintMin = aFintMin;
            _fintMax = aFintMax;
        }

        /// <summary>
        /// Replaces all four settings in one call, with the same argument order as the
        /// four-argument constructor; after construction this is the only way to change them.
        /// </summary>
        public void SetValues(bool aIsOn, TraceTypes aTraceType, double aFintMin, double aFintMax)
        {
            _isOn = aIsOn;
            _traceType = aTraceType;
            _fintMin = aFintMin;
            _fintMax = aFintMax;
        }

        public bool IsOn
        {
            get { return _isOn; }
        }

        public TraceTypes TraceType
        {
            get { return _traceType; }
        }

        public double FintMin
        {
            get { return _fintMin; }
        }

        public double FintMax
        {
            get { return _fintMax; }
        }

        private bool _isOn;
        private TraceTypes _traceType;
        private double _fintMin;
        private double _fintMax;
    }
}
