/*
 * Builds the MRT_DS command that stores a measurement routine and its setup sequence on the
 * device. The constructor rejects a null routine, or one with no setups or more than 100. It then
 * writes the quoted long name and setup count, adds one group per setup entry through
 * AddSetupSequenceEntries, and closes with the end-of-command marker. validate accepts a reply
 * with exactly one field after the base check.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.MeasurementRoutines
{
    /// <summary>
    /// Sends a command to the device in order to create a new measurement routine.
    /// </summary>
    /// > MRT_DS "<long name>",<number of setups>[,"<name of setup>",...]<cr>
    internal class SetMeasurementRoutine : Command
    {
        private const int fieldSize = 1;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public SetMeasurementRoutine(IMeasurementRoutine routine)
            : base(routine)
        {
            if (routine == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            if (routine.SetupSequences.Count <= 0 || routine.SetupSequences.Count > 100)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfSetupEntries"));
            }            

            // The header count comes from NumberOfSetups, while the groups that follow come from
            // SetupSequences.
            Tx = "MRT_DS \"" + routine.LongName + "\"," + routine.NumberOfSetups;
            AddSetupSequenceEntries(routine);            
            Tx += EndOfCommand;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private void AddSetupSequenceEntries(IMeasurementRoutine routine)
        {
            string storingCondition, nextStepCondition;
            foreach (ISetupSequenceEntry entry in routine.SetupSequences)
            {
                storingCondition = GetStoringConditionEnumVal(entry);
                nextStepCondition = GetAutoNextStepEnumVal(entry);

                // Each entry adds seven values; for setup S1 stored by time, auto next step on,
                // measure time 10, 1 run and text x, this adds ,"S1",TIME,ON,10,1,"x",-1.
                Tx += ",\"" + entry.SetupName + "\"," + storingCondition + "," + nextStepCondition + "," + entry.MeasureTime + "," + entry.NumberOfRuns + ",\"" + entry.Text + "\",-1";
            }
        }
     
        private string GetAutoNextStepEnumVal(ISetupSequenceEntry entry)
        {
            if (entry.AutoNextStep == AutoNextSteps.On)
            {
                return "ON";
            }

            if (entry.AutoNextStep == AutoNextSteps.Off)
            {
                return "OFF";
            }

            // Any AutoNextSteps value other than On or Off throws, which aborts the constructor.
            throw new ArgumentException();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private string GetStoringConditionEnumVal(ISetupSequenceEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentException();
            }
            if (entry.StoringCondition == StoringConditions.Time)
            {
                return "TIME";
            }

            if (entry.StoringCondition == StoringConditions.NoOfRuns)
            {
                return "NO_OF_RUNS";
            }

            if (entry.StoringCondition == StoringConditions.User)
            {
                return "USER";
            }

            // A storing condition other than Time, NoOfRuns or User throws, so no command text is
            // produced.
            throw new ArgumentException();
        }

        /// <summary>
        /// Validate the received date
        /// </summary>
        /// <returns>True if received data are valid, otherwise false.</returns>
        public override bool validate()
        {
            if (!base.validate()) { return false; }

            if (Fields.Length != fieldSize) { return false; }

            return true;
        }
    }
}
