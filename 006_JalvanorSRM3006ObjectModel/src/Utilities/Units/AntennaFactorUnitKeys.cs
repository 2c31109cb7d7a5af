/*
 * Two antenna factor unit keys, with DezibelIsotropic as the default.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public enum AntennaFactorUnitKeys { DezibelIsotropic, DezibelPerMeter }
}
