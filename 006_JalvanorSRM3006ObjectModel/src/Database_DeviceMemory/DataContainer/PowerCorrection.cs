/*
 * Holds a power correction factor and its on/off flag, starting at 1.0 with correction off. Both
 * change only through TrySetCorrectionFactor, which takes any factor and always returns true, so
 * SetCorrectionFactor never reaches its throw. Clone copies both values through that setter.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    public class PowerCorrection : ItemTryParseBase, IPowerCorrection
    {
        private float _correctionFactor;
        private bool  _isCorrectionOn;

        #region Constructors

        internal PowerCorrection()
        {
            _correctionFactor = 1.0f;
        }

        #endregion Constructors

        #region Properties

        public float CorrectionFactor
        {
            get { return _correctionFactor; }
        }

        public bool isCorrectionOn
        {
            get { return _isCorrectionOn; }
        }

        #endregion Properties

        #region IPowerCorrection Members

        public bool TrySetCorrectionFactor(float factor, bool enableCorrection)
        {
            _correctionFactor = factor;
            _isCorrectionOn = enableCorrection;
            return true;
        }

        public void SetCorrectionFactor(float factor, bool enableCorrection)
        {
            if (!TrySetCorrectionFactor(factor, enableCorrection)) { throw new ArgumentException(LastError); }
        }

        public object Clone()
        {
            IPowerCorrection clone = new PowerCorrection();
            clone.SetCorrectionFactor(CorrectionFactor, isCorrectionOn);
            return clone;
        }

        public bool Equals(IPowerCorrection other)
        {
            if (other == null)
            {
                return false;
            }
            // Exact float comparison: values differing only by rounding are unequal, and a NaN
            // factor makes an instance unequal even to its own clone.
            if (other.CorrectionFactor != CorrectionFactor)
            {
                return false;
            }
            if (other.isCorrectionOn != isCorrectionOn)
                return false;
            return true;
        }

        #endregion IPowerCorrection Members
    }
}
