/*
 * Builds the query that asks the device for its list of measurement routines and parses the reply
 * into the configuration. The constructor rejects a null configuration and sets the transmit text.
 * After the base check passes, validate reads the routine count from the first reply field and
 * requires the field total to match that count. It then turns each routine field into a
 * MeasurementRoutine and adds it to the configuration's MeasurementRoutines. Any failed step makes
 * validate return false.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.MeasurementRoutines
{
    /// <summary>
    /// Gets the list of measurement routines
    /// </summary>
    internal class GetMeasurementRoutineListCmd : Command
    {
        private const int FieldIndexNumberRoutines = 0;
        /// <summary>
        /// Two fields beyond the routines are expected: the count field plus one trailing field, so
        /// a count of 3 needs exactly 5 fields.
        /// </summary>
        private const int MinFieldLength = FieldIndexNumberRoutines + 2;

        /// <summary>
        /// Constructor
        /// </summary>
        public GetMeasurementRoutineListCmd(ILibraryBase configuration) : base(configuration)
        {
            if (null == configuration)
            {
                throw new ArgumentException();
            }
            Tx = "MRT_LIST?" + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            if (Fields.Length < MinFieldLength)
            {
                return false;
            }

            int numberOfRoutines;
            if (!int.TryParse(Fields[FieldIndexNumberRoutines], out numberOfRoutines))
            {
                return false;
            }

            // The total must equal count plus two; a count of 0 therefore accepts exactly two
            // fields and adds nothing.
            if (Fields.Length != MinFieldLength + numberOfRoutines)
            {
                return false;
            }

            // The configuration is read back through Item; if Item is not an ILibraryBase, the
            // reply is rejected before any routine is added.
            ILibraryBase conf = Item as ILibraryBase;
            if (null == conf)
            {
                return false;
            }
            IMeasurementRoutine measurementRoutine;
            // Routine fields run from Fields[1] to Fields[count], so the last field, Fields[count
            // + 1], is never parsed.
            for (int i = 1; i <= numberOfRoutines; i++) //first measruementRoutine begins with Fields[1]
            {
                try
                {
                    measurementRoutine = new MeasurementRoutine(Fields[i]);
                    conf.MeasurementRoutines.Add(measurementRoutine);
                }
                catch (Exception)
                {
                    // Routines added before the failing field stay in MeasurementRoutines, because
                    // nothing removes them here.
                    return false;
                }
            }
            return true;
        }
    }
}
