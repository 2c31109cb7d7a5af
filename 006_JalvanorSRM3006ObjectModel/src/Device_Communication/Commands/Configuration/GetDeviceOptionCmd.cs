/*
 * Queries the state of one device option with "DEV_OPTION? " plus the option id, and on validation
 * parses the reply into that option. validate first runs the base checks and then requires exactly
 * three reply fields. It turns the first field into an OptionState, reads the second as a name,
 * and hands both to the DeviceOption held as Item through TrySetData.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class GetDeviceOptionCmd : Command
    {
        private const int numberFields = 3;
        private const int indexState = 0;
        private const int indexName = 1;

        public GetDeviceOptionCmd(DeviceOption option)
            : base(option)
        {
            Tx = "DEV_OPTION? " + option.OptionId + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            if (NumberFields != numberFields)
            {
                return false;
            }

            try
            {
                // Any exception from parsing, including an unrecognised state text, is caught
                // below and reported through Failed with the state field index.
                OptionState state = this.GetOptionStateOutOfString(Fields[indexState]);
                string name = Fields[indexName];
                DeviceOption deviceOption = Item as DeviceOption;

                if (deviceOption == null)
                {   
                    return Failed(indexState);
                }

                if (!deviceOption.TrySetData(state, name))
                {
                    return Failed(indexState);
                }
            }
            catch
            {
                return Failed(indexState);
            }

            return true;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and only CLOSED, FREE and UNKNOWN are accepted.
        /// Null, empty or any other text throws ArgumentException.
        /// </summary>
        private OptionState GetOptionStateOutOfString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                throw new System.ArgumentException();
            }

            if (str == "CLOSED")
            {
                return OptionState.Closed;
            }

            if (str == "FREE")
            {
                return OptionState.Free;
            }

            if (str == "UNKNOWN")
            {
                return OptionState.Unknown;
            }

            throw new System.ArgumentException();
        }
    }
}
