/*
 * Sound level unit keys: A, DezibelA and RawValue.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public enum SoundLevelUnitKeys { A, DezibelA, RawValue }

}
