/*
 * Immutable value holding whether noise suppression is switched on and its integer ratio, with
 * equality decided by content.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// class Noise suppression
    /// </summary>
    [Serializable]
    public class NoiseSuppression : INoiseSuppression, IEquatable<INoiseSuppression>
    {
        private readonly bool _noiseSuppressionOn;
        private readonly int _noiseSuppressionRatio;

        public NoiseSuppression(bool aNoiseSuppressionOn, int aNoiseSuppressionRatio)
        {
            _noiseSuppressionOn = aNoiseSuppressionOn;
            _noiseSuppressionRatio = aNoiseSuppressionRatio;
        }
        #region IEquatable<INoiseSuppression> Members

        public bool NoiseSuppressionOn
        {
            get { return _noiseSuppressionOn; }
        }

        public int NoiseSuppressionRatio
        {
            get { return _noiseSuppressionRatio; }
        }

        /// <summary>
        /// Equal only when both the on/off flag and the ratio match. For example, (true, 3) and
        /// (false, 3) differ, and (true, 3) and (true, 4) differ as well. A null argument yields
        /// false.
        /// </summary>
        public bool Equals(INoiseSuppression other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;

            // Check whether the compared object holds the same data.
            if (!other.NoiseSuppressionOn.Equals(NoiseSuppressionOn)) return false;
            if (!other.NoiseSuppressionRatio.Equals(NoiseSuppressionRatio)) return false;
            return true;
        }
        #endregion
    }
}
