/*
 * Requests the device's cable list with CBL_LIST?; and, while validating the reply, adds one
 * ThirdPartyCable per listed entry to the Cables of the ILibraryBase item, setting its
 * IsConfigItemFrameOk flag. The reply holds the cable count first, one field per cable, then the
 * error code.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class GetCableListCmd : Command
    {
        private const int FieldIndexNumberCables = 0;
        private const int MinFieldLength = 2;        

        /// <summary>
        /// Generates command string
        /// </summary>
        public GetCableListCmd(ILibraryBase configuration):base(configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentException();
            }
            Tx = "CBL_LIST?" + EndOfCommand;
        }

        /// <summary>
        /// Validates answer of cable list. Automatically store response in Item Object if data are valid.
        /// </summary>
        /// <returns></returns>
        public override bool validate()
        {
            bool validationSucceeded = true;
            bool allTaken = true;
            if (!base.validate())
            {
                allTaken = false;
            }
            if (Fields.Length < MinFieldLength)
            {
                allTaken = false;
            }
            int cablecount;
            if (!Int32.TryParse(Fields[FieldIndexNumberCables], out cablecount))
            {
                // Only the first failure sets ParameterErrorIndex; later checks just keep the
                // result false.
                validationSucceeded = validationSucceeded ? Failed(FieldIndexNumberCables) : false;
            }
            // The field count must equal 2 plus the cable count; for example, 2,A,B,0 has four
            // fields for two cables.
            if (Fields.Length != MinFieldLength + cablecount)
            {
                validationSucceeded = validationSucceeded ? Failed(FieldIndexNumberCables) : false;
            }
            ILibraryBase x = Item as ILibraryBase;
            if (x == null)
            {
                allTaken = false;
            }
            if (validationSucceeded)
            {
                for (int i = 1; i <= cablecount; i++)
                {
                    try
                    {
                        // A cable text that ThirdPartyCable rejects with an exception is logged,
                        // marks the frame not OK and reports field i.
                        ICable cable = new ThirdPartyCable(Fields[i]);
                        x.Cables.Add(cable);
                    }
                    catch (Exception e)
                    {
                        x.IsConfigItemFrameOk = false;
                        Logger.WriteException(e);
                        return Failed(i);
                    }
                }
                // If base validation failed, fields were too few or Item is not an ILibraryBase,
                // the parsed cables are still added but the frame is marked not OK and false is
                // returned.
                if (allTaken)
                {
                    x.IsConfigItemFrameOk = true;
                }
                else
                {
                    x.IsConfigItemFrameOk = false;
                    return false;
                }
            }
            else
            {
                x.IsConfigItemFrameOk = false;
                return false;
            }
            return true;
        }
    }
}
