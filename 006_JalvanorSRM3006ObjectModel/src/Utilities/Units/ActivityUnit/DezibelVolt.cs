/*
 * An activity unit whose text form, as ToString returns it, is "dBV".
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit
{
    [Serializable]
    public class DezibelVolt : ActivityUnit, IActivityUnit
    {
        public override string ToString()
        {
            return "dBV";
        }
    }
}
