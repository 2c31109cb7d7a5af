/*
 * Serializable marker type for the second time unit, with nothing beyond ItemBase.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter
{
  [Serializable]
  public class SITimeUnitSecond : ItemBase, ISITimeUnit
  {
  }
}
