/*
 * Requests the safety standard list with STN_LIST?, and in validate adds one standard object per
 * listed name to the library configuration given to the constructor. The first reply field holds
 * the count n, and the total number of fields must equal n + 2. Names starting with the user
 * prefix become UserStandard, and all other names become JalvanorStandard. IsConfigItemFrameOk
 * records the outcome, and validate returns true only when every check passed and every standard
 * was added.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Class for get safety standards command.
    /// 1. get number of available safety standards
    /// 2. get a list with standards
    /// </summary>
    internal class GetSafetyStandardListCmd : Command
    {
        private const int FieldIndexNumberStandards = 0;
        private const int MinFieldLength = 2;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public GetSafetyStandardListCmd(ILibraryBase configuration)
            : base(configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentException();
            }
            Tx = "STN_LIST?" + EndOfCommand;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public override bool validate()
        {
            // result tracks count failures and gates the loop; safetyStandardListIsOk tracks the
            // base, length and item checks and is applied after the loop.
            bool result = true;
            bool safetyStandardListIsOk = true;
            if (!base.validate())
            {
                safetyStandardListIsOk = false;
            }

            if (Fields.Length < MinFieldLength)
            {
                safetyStandardListIsOk = false;
            }

            int safetyStandardsAvailable;
            if (!Int32.TryParse(Fields[FieldIndexNumberStandards], out safetyStandardsAvailable))
            {
                // Failed gets the index of the bad field; because of the && it is called only for
                // the first failure.
                result = result && Failed(FieldIndexNumberStandards);
            }

            // For example, a count of 3 needs exactly 5 fields, and the loop then reads fields 1
            // to 3.
            if (Fields.Length != MinFieldLength + safetyStandardsAvailable)
            {
                result = result && Failed(FieldIndexNumberStandards);
            }

            ILibraryBase libConfiguration = Item as ILibraryBase;
            if (libConfiguration == null)
            {
                safetyStandardListIsOk = false;
            }

            if (result)
            {
                for (int index = 1; index <= safetyStandardsAvailable; ++index)
                {
                    try
                    {
                        string input = Fields[index];
                        IStandard standard;
                        // The prefix test uses the upper-cased name, so it ignores letter case,
                        // while the constructor gets the original text.
                        if (input.ToUpper().StartsWith(UserStandard.UserPraefix))
                        {
                            standard = new UserStandard(input);
                        }
                        else
                        {
                            standard = new JalvanorStandard(input);
                        }
                        libConfiguration.Standards.Add(standard);
                    }
                    catch (Exception ex)
                    {
                        // A standard that throws while being created or added stops the loop;
                        // standards added before it stay in the collection.
                        libConfiguration.IsConfigItemFrameOk = false;
                        Alritra.Logging.Logger.WriteException(ex);
                        return Failed(index);
                    }
                }

                // set data in config object finally
                if (safetyStandardListIsOk)
                {
                    libConfiguration.IsConfigItemFrameOk = true;
                }
                else
                {
                    libConfiguration.IsConfigItemFrameOk = false;
                    return false;
                }
            }
            else
            {
                libConfiguration.IsConfigItemFrameOk = false;
                return false;
            }
            return true;
        }

    }
}
