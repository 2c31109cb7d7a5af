/*
 * Sends MRT_CLR with a routine's long name in double quotes. The reply is accepted only if the
 * base check passes and it has exactly one field.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.MeasurementRoutines
{
  internal class ClearMeasurementRoutineCmd : Command
  {
    private const int FieldLength = 1;

    public ClearMeasurementRoutineCmd(IMeasurementRoutine routine)
      : base(routine)
    {
      // A null routine is refused before its long name is read.
      if (routine == null) { throw new ArgumentException(); }
      this.Tx = "MRT_CLR \"" + routine.LongName + "\"" + base.EndOfCommand;
    }

    public override bool validate()
    {
      if (base.validate() == false) { return false; }

      if (base.Fields.Length != FieldLength) { return false; }

      return true;
    }
  }
}
