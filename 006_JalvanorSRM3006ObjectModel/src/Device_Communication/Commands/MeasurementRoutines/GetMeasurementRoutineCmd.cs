/*
 * Builds the device request that reads the setups of one measurement routine, named by its long
 * name, and then checks and parses the reply in validate. The reply must echo the long name, give
 * a setup count n and have exactly 3 + 7 * n fields in all. Seven fields describe each setup. Each
 * setup is turned into a SetupSequenceEntry and added to the SetupSequences of the routine held in
 * Item, so validate both checks the reply and fills the routine. Any parse failure, unknown
 * keyword or rejected entry makes validate return false.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.MeasurementRoutines
{
    /// <summary>
    /// Klasse, welche die Regeln für ein Command an das Gerät implementiert, mit dem die Setups einer Messroutine gelesen werden sollen.
    /// </summary>
    internal class GetMeasurementRoutineCmd : Command
    {
        /// <summary>
        /// The reply length must equal MinFieldSize plus FieldSizePerSetup per setup, e.g. 2 setups
        /// need 3 + 14 = 17 fields; the one field after the setup blocks is counted but never read.
        /// </summary>
        private const int MinFieldSize       = 3;
        private const int FieldSizePerSetup  = 7;

        /// <summary>
        /// Positions of the routine-level fields; the first setup block starts right after the long
        /// name and the setup count.
        /// </summary>
        private const int IndexLongname = 0;
        private const int IndexNumberSetups = 1;
        private const int FirstSetupEntryIndex = 2;

        /// <summary>
        /// Offsets inside one seven-field setup block, added to the block's start index.
        /// </summary>
        private const int IndexSetupName = 0;
        private const int IndexStoringCondition = 1;
        private const int IndexAutoNextStep = 2;
        private const int IndexMeasTime = 3;
        private const int IndexNoOfRuns = 4;
        private const int IndexText = 5;
        private const int IndexNextStep = 6;


        public GetMeasurementRoutineCmd(Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine routine)
            : base(routine)
        {
            // A null routine is rejected before Tx is built, since building Tx reads
            // routine.LongName.
            if (routine == null)
                throw new ArgumentException();

            // The request is MRT_DS? followed by the long name in double quotes and EndOfCommand.
            this.Tx = @"MRT_DS? """ + routine.LongName + "\"" + EndOfCommand;
        }

        public override Boolean validate()
        {

            if (!base.validate())
                return false;

            // len === 3 + 7*numSetups
            if (Fields.Length < MinFieldSize)
                return false;
            // The parsed setups go into the routine held in Item; if Item is not an
            // IMeasurementRoutine, the reply is rejected.
            Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine mrt = this.Item as Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine;
            if (mrt == null)
                return false;
            // The reply must repeat the requested long name exactly, using case-sensitive string
            // equality.
            if (Fields[IndexLongname] != mrt.LongName)
                return false;
            Int32 numSetups;
            if (!Int32.TryParse(Fields[IndexNumberSetups], out numSetups))
                return false;
            // The count must agree with the field total, e.g. numSetups = 2 requires exactly 17
            // fields, and numSetups = 0 requires 3.
            if (Fields.Length != numSetups * FieldSizePerSetup + MinFieldSize)
                return false;

            for (int i = 0; i < numSetups; i++)
            {
                // Start of block i, e.g. i = 1 gives 2 + 7 = 9, so that setup occupies fields 9 to
                // 15.
                int offset = FirstSetupEntryIndex + i * FieldSizePerSetup;
                try
                {
                
                    String name = Fields[offset + IndexSetupName];
                    // The Extract helpers throw ArgumentException on unknown words, and the catch
                    // below turns that into false.
                    StoringConditions storCond   = ExtractStoringCondition(Fields[offset + IndexStoringCondition]);
                    AutoNextSteps     autoNextStep = ExtractAutoNextStep(Fields[offset + IndexAutoNextStep]);
                    Int32 measTime;
                    if (!Int32.TryParse(Fields[offset + IndexMeasTime], out measTime))
                        return false;
                    Int32 noOfRuns;
                    if (!Int32.TryParse(Fields[offset + IndexNoOfRuns], out noOfRuns))
                        return false;
                    String text = Fields[offset + IndexText];
                    Int32 nextStep;
                    if (!Int32.TryParse(Fields[offset + IndexNextStep], out nextStep))
                        return false;

                    // nextStep is parsed only to check that it is an integer; it is not passed to
                    // the entry.
                    ISetupSequenceEntry seqSetup = new SetupSequenceEntry(
                        name,
                        storCond,
                        autoNextStep,
                        measTime,
                        noOfRuns,
                        text);

                    // A rejected entry fails the whole reply, but entries added in earlier
                    // iterations stay in SetupSequences.
                    if (!mrt.SetupSequences.TryAdd(seqSetup))
                        return false;


                }
                catch (Exception)
                {
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Matches ON or OFF in any letter case and throws for any other text.
        /// </summary>
        private AutoNextSteps ExtractAutoNextStep(String autoNextStepString)
        {
            if (autoNextStepString.ToUpper() == "ON")
            {
                return AutoNextSteps.On;
            }
            else if (autoNextStepString.ToUpper() == "OFF")
            {
                return AutoNextSteps.Off;
            }
            throw new ArgumentException();
        }
        /// <summary>
        /// Matches TIME, NO_OF_RUNS or USER in any letter case and throws for anything else, which
        /// validate's catch turns into a failed reply.
        /// </summary>
        private StoringConditions ExtractStoringCondition(String storingConditionString)
        {
            if (storingConditionString.ToUpper() == "TIME")
            {
                return StoringConditions.Time;
            }
            else if (storingConditionString.ToUpper() == "NO_OF_RUNS")
            {
                return StoringConditions.NoOfRuns;
            }
            else if (storingConditionString.ToUpper() == "USER")
            {
                return StoringConditions.User;
            }
            throw new ArgumentException();
        }
    }
}
