/*
 * Maps a SpectrogramDetector value onto the TraceType detector value of the same kind, covering
 * minus peak, plus peak and RMS.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
    public static class InfoBaseConverter
    {
        public static TraceType GetTraceType(SpectrogramDetector aSpectrogramDetector)
        {
            TraceType aTraceType;
            switch (aSpectrogramDetector)
            {
                case SpectrogramDetector.DETECTOR_MINUS_PEAK:
                    aTraceType = TraceType.Detector_Minus_Peak;
                    break;
                case SpectrogramDetector.DETECTOR_PLUS_PEAK:
                    aTraceType = TraceType.Detector_Plus_Peak;
                    break;
                case SpectrogramDetector.DETECTOR_RMS:
                    aTraceType = TraceType.Detector_RMS;
                    break;
                // Any other detector value falls back to Detector_Minus_Peak instead of throwing,
                // so an unknown input is silently treated as minus peak.
                default:
                    aTraceType = TraceType.Detector_Minus_Peak;
                    break;
            }
            return aTraceType;
        }
    }
}
