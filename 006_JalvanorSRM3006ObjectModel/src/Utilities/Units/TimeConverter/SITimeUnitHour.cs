/*
 * Hour unit for SI time: a serializable ItemBase implementing ISITimeUnit with no members.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter
{
    [Serializable]
    public class SITimeUnitHour : Common.ItemBase, ISITimeUnit
    {
    }
}
