/*
 * Base for antenna factor units in which equality depends only on runtime type: two units of the
 * same class are equal, whatever state they hold, and null is never equal.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter
{
    [Serializable]
    public abstract class UnitAntennaFactor : ItemBase, IUnitAntennaFactor
    {
        public bool Equals(IUnitAntennaFactor other)
        {
            if (null == other)
            {
                return false;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            return true;
        }
    }
}
