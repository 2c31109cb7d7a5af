/*
 * SI frequency unit item whose only behavior is to render itself as "Hz".
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter
{
  [Serializable]
  public class UnitHertz : ItemBase, ISIUnit
  {
    public override string ToString() { return "Hz"; }
  }
}
