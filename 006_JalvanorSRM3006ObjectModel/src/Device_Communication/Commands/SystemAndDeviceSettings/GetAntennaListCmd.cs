using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class GetAntennaListCmd : Command
    {
        #region constructor

        /// <summary>
        /// The configuration object receives the parsed antennas and the frame-ok flag, so it must
        /// not be null.
        /// </summary>
        public GetAntennaListCmd(ILibraryBase configuration)
            : base(configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentException();
            }

            this.Tx = "ANT_LIST?" + EndOfCommand;
        }

        #endregion constructor


        /// <summary>
        /// Validity of data corresponding to the ASCII text should be here.
        /// </summary>
        /// <returns></returns>
        /// 
        private const int FieldIndexNumberAntennas = 0;
        /// <summary>
        /// One count field plus at least one more field; a reply with count N must have exactly 2 +
        /// N fields, e.g. 3 antennas gives 5 fields.
        /// </summary>
        private const int MinFieldLength = 2;

        public override bool validate()
        {
            // check tracks field parsing, isValid tracks syntax and preconditions; both must hold
            // for success.
            bool check = true;
            bool isValid = true;

            // Is response valid according to its formal syntax?
            if (!base.validate())
            {
                isValid = false;
            }

            if (Fields.Length < MinFieldLength)
            {
                isValid = false;
            }

            int max;
            // Field 0 is the antenna count; if it does not parse, max stays 0.
            if (!int.TryParse(Fields[FieldIndexNumberAntennas], out max))
            {
                check = ((check) ? Failed(FieldIndexNumberAntennas) : (false));
            }

            //Check whether the correct number of fields were received
            if (Fields.Length != MinFieldLength + max)
            {
                check = ((check) ? Failed(FieldIndexNumberAntennas) : (false));
            }

            // Precondition for setting the items
            ILibraryBase item = this.Item as ILibraryBase;
            if (item == null)
            {
                isValid = false;
            }

            // Do the data of the response make sense?

            if (check)
            {
                IAntenna antenna;

                // Antenna names are taken from fields 1..max; the trailing extra field is not read
                // as an antenna.
                for (int i = 1; i <= max; i++)
                {
                    try
                    {
                        antenna = new ThirdPartyAntenna(Fields[i]);

                        // Antennas are appended to the existing list, so repeated validation adds
                        // duplicates.
                        item.Antennas.Add(antenna);
                    }
                    catch (Exception ex)
                    {
                        // A name that cannot be turned into an antenna marks the frame bad and
                        // stops at that field, leaving earlier antennas in the list.
                        item.IsConfigItemFrameOk = false;

                        Alritra.Logging.Logger.WriteException(ex);

                        return Failed(i);
                    }

                }

                // Antennas are already added even when isValid is false; only the frame flag
                // reports the failure.
                if (isValid)
                {
                    item.IsConfigItemFrameOk = true;
                }
                else
                {
                    item.IsConfigItemFrameOk = false;

                    return false; // We only need to know whether command succeeds
                }
            }
            else
            {
                item.IsConfigItemFrameOk = false;

                return false; // We only need to know whether command succeeds
            }

            // true: Correct response to returned
            return true; // We only need to know whether command succeeds
        }
    }
}
