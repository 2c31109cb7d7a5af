using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit
{
    [Serializable]
    public class DezibelMilliwatt : ActivityUnit, IActivityUnit
    {
        /// <summary>
        /// Display text of this unit; it is compared as a string elsewhere.
        /// </summary>
        public override string ToString()
        {
            return "dBm";
        }
    }
}
