/*
 * Activity unit keys: four Dezibel forms plus RawValue.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public enum ActivityUnitKeys { DezibelMilliwatt, DezibelVolt, DezibelMilliVolt, DezibelMicroVolt, RawValue }
}
