/*
 * Level unit keys covering field strength, power density, RawValue, and plain Ampere and Volt.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public enum LevelUnitKeys { AmperePerMeter, DezibelAmperePerMeter, DezibelMicroWattVoltPerMeter, DezibelMilliWattVoltPerMeter, DezibelVoltPerMeter, VoltPerMeter, WattPerSquareCentimeter, UnitWattPerSquareMeter, RawValue, Ampere, Volt }
}
