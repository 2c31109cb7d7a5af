using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
    /// <summary>
    /// Interface to SB3 import file data row.
    /// </summary>
    public interface ITraceCollectionRowSafety {

        /// <summary>
        /// Get Act value
        /// </summary>
        float Act {
            // Every float value here has a NoiseFlag partner, except Std; when the flag marks a
            // reading, the float holds that reading, so read both.
            get;
        }

        /// <summary>
        /// Get Act NF flag
        /// </summary>
        NoiseFlag ActNF {
            get;
        }

        /// <summary>
        /// Get RMS value
        /// </summary>
        float RMS {
            get;
        }

        /// <summary>
        /// Get RMS NF flag
        /// </summary>
        NoiseFlag RMSNF {
            get;
        }

        /// <summary>
        /// Get Max value
        /// </summary>
        float Max {
            get;
        }

        /// <summary>
        /// Get Max NF flag
        /// </summary>
        NoiseFlag MaxNF {
            get;
        }

        /// <summary>
        /// Get Max Avg value
        /// </summary>
        float MxA {
            get;
        }

        /// <summary>
        /// The NoiseFlag for MxA; it pairs with MxA just as each other NF flag pairs with its
        /// value.
        /// </summary>
        NoiseFlag MxANF {
            get;
        }

        /// <summary>
        /// Get Avg value
        /// </summary>
        float Avg {
            get;
        }

        /// <summary>
        /// Get Avg NF flag
        /// </summary>
        NoiseFlag AvgNF {
            get;
        }

        /// <summary>
        /// Get Min Avg value
        /// </summary>
        float MnA {
            get;
        }

        /// <summary>
        /// Get Min Avg NF flag
        /// </summary>
        NoiseFlag MnANF {
            get;
        }

        /// <summary>
        /// Get Min value
        /// </summary>
        float Min {
            get;
        }

        /// <summary>
        /// Get Min NF flag
        /// </summary>
        NoiseFlag MinNF {
            get;
        }

        /// <summary>
        /// Get SIP value
        /// </summary>
        float SpA {
            // SpA is the value called SIP in the summaries; the name is kept as it stands in the
            // row.
            get;
        }

        /// <summary>
        /// Get SIP NF flag
        /// </summary>
        NoiseFlag SpANF {
            get;
        }

        /// <summary>
        /// Get Trace Name Value
        /// </summary>
        string Service {
            // Service is a string, so an implementation may return null or empty text for a row.
            get;
        }

        /// <summary>
        /// Get Lower Freq
        /// </summary>
        double Fmin {
            // Fmin and Fmax are double, not float, so frequencies keep full precision; Fmin should
            // not exceed Fmax.
            get;
        }

        /// <summary>
        /// Get Higher Freq
        /// </summary>
        double Fmax {
            get;
        }

        /// <summary>
        /// Get RBW Value
        /// </summary>
        double Rbw {
            get;
        }

        /// <summary>
        /// Get STD value
        /// </summary>
        float Std {
            get;
        }
    }
}
