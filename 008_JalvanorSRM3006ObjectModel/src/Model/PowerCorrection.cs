/*
 * Holds a power correction switch and a correction factor that are set only in the constructor and
 * exposed read-only. The factor is not checked or applied here.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class PowerCorrection : IPowerCorrection
    {
        Boolean _isCorrectionOn;
        float _correctionFactor;

        public PowerCorrection( Boolean aIsCorrectionOn, float aCorrectionFactor )
        {
            _isCorrectionOn = aIsCorrectionOn;
            _correctionFactor = aCorrectionFactor;
        }

        public float CorrectionFactor
        {
            get
            {
                return _correctionFactor;
            }
        }

        public Boolean isCorrectionOn
        {
            get
            {
                return _isCorrectionOn;
            }
        }
    }
}
