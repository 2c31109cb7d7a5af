/*
 * Activity unit whose only behaviour is its "dBuV" text, which the activity string lookup matches
 * regardless of case.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit
{
    [Serializable]
    public class DezibelMicroVolt : ActivityUnit
    {
        public override string ToString()
        {
            return "dBuV";
        }
    }
}
