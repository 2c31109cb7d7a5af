using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
    /// <summary>
    /// Interface to SB3 import file config data row.
    /// </summary>
    public interface ITraceCollectionRowSafetyCon {

        /// <summary>
        /// Get Act value
        /// </summary>
        float Act {
            // Each value here has a NoiseFlag and a Group string, except Std, which has no NF
            // flag.
            get;
        }

        /// <summary>
        /// Get Act NF flag
        /// </summary>
        NoiseFlag ActNF {
            get;
        }

        /// <summary>
        /// Get Act Gourp value
        /// </summary>
        string ActGroup {
            // The Group strings are free text from the config row; callers should allow for null
            // or empty.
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
        /// Get RMS Gourp value
        /// </summary>
        string RMSGroup {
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
        /// Get Max Gourp value
        /// </summary>
        string MaxGroup {
            get;
        }

        /// <summary>
        /// Get Max Avg value
        /// </summary>
        float MxA {
            get;
        }

        /// <summary>
        /// The NoiseFlag for MxA, which sits between MxA and MxAGroup in the same order as the
        /// other triples.
        /// </summary>
        NoiseFlag MxANF {
            get;
        }

        /// <summary>
        /// Get Max Avg Gourp value
        /// </summary>
        string MxAGroup {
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
        /// Get Avg Gourp value
        /// </summary>
        string AvgGroup {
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
        /// Get Min Avg Gourp value
        /// </summary>
        string MnAGroup {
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
        /// Get Min Gourp value
        /// </summary>
        string MinGroup {
            get;
        }

        /// <summary>
        /// Get SIP value
        /// </summary>
        float SpA {
            // SpA is the value called SIP; its Group string comes last in the triple.
            get;
        }

        /// <summary>
        /// Get NF flag
        /// </summary>
        NoiseFlag SpANF {
            get;
        }

        /// <summary>
        /// Get SIP Gourp value
        /// </summary>
        string SpAGroup {
            get;
        }

        /// <summary>
        /// Get STD value
        /// </summary>
        float Std {
            // Std has a value and a Group but no NoiseFlag, so code that loops over the NF flags
            // must skip it.
            get;
        }

        /// <summary>
        /// Get STD Gourp value
        /// </summary>
        string StdGroup {
            get;
        }
    }
}
