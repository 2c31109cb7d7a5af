/*
 * Converts noise flags between the device-memory enum NoiseFlagsTzm and the model enum NoiseFlag
 * by pairing their Low, Ok and Unchecked members one to one, in both directions. An unmatched
 * input to GetNoiseFlag yields Unchecked, and one to GetNoiseFlagsTzm yields the zero value of
 * NoiseFlagsTzm. The file also holds a set of integer offset constants that this code does not
 * use.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public static class NoiseFlagConvert
    {
        public static NoiseFlag GetNoiseFlag(NoiseFlagsTzm aNoiseFlagsTzm)
        {
            NoiseFlag modelNoiseFlag = NoiseFlag.Unchecked;
            switch (aNoiseFlagsTzm)
            {
                case NoiseFlagsTzm.Low:
                    modelNoiseFlag = NoiseFlag.Low;
                    break;
                case NoiseFlagsTzm.Ok:
                    modelNoiseFlag = NoiseFlag.Ok;
                    break;
                case NoiseFlagsTzm.Unchecked:
                    modelNoiseFlag = NoiseFlag.Unchecked;
                    break;
            }
            return modelNoiseFlag;
        }

        public static NoiseFlagsTzm GetNoiseFlagsTzm(NoiseFlag aNoiseFlag)
        {
            // Starting from zero means an unmatched NoiseFlag returns the zero value of
            // NoiseFlagsTzm, which need not be a named member.
            NoiseFlagsTzm noiseFlagsTzm = 0;
            switch (aNoiseFlag)
            {
                case NoiseFlag.Low:
                    noiseFlagsTzm = NoiseFlagsTzm.Low;
                    break;
                case NoiseFlag.Ok:
                    noiseFlagsTzm = NoiseFlagsTzm.Ok;
                    break;
                case NoiseFlag.Unchecked:
                    noiseFlagsTzm = NoiseFlagsTzm.Unchecked;
                    break;
            }
            return noiseFlagsTzm;
        }
    }

    public class TraceTypesSeriesOffsets
    {
        /// <summary>
        /// LteOffset and ActLteOffset share 64, and each later constant is 9 above the previous
        /// one: 64, 73, 82, 91, 100, 109, 118.
        /// </summary>
        public const int LteOffset = 64;
        public const int ActLteOffset = 64;
        public const int MaxLteOffset = 73;
        public const int MxALteOffset = 82;
        public const int AvgLteOffset = 91;
        public const int MnALteOffset = 100;
        public const int MinLteOffset = 109;
        public const int StdLteOffset = 118;
    }
}
