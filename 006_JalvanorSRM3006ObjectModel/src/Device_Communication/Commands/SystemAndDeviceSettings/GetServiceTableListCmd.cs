using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Reads the names of the service tables stored on the device ("SRV_LIST?"). The reply is the
    /// count, one name per table and the error code.
    /// </summary>
    class GetServiceTableListCmd : Command
    {
        private const int FieldIndexNumberServiceTables = 0;
        private const int MinFieldLength = 2;

        /// <summary>
        /// Generates command string
        /// </summary>
        public GetServiceTableListCmd(ILibraryBase configuration) : base(configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentException();
            }
            Tx = "SRV_LIST?" + EndOfCommand;
        }

        /// <summary>
        /// Validates answer of service table list. Automatically store response in Item Object if data are valid.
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
            // The reply needs at least the count and the error code.
            if (Fields == null || Fields.Length < MinFieldLength)
            {
                return false;
            }
            int serviceTableCount;
            if (!Int32.TryParse(Fields[FieldIndexNumberServiceTables], out serviceTableCount))
            {
                return Failed(FieldIndexNumberServiceTables);
            }
            // The reply must hold the count, one field per table and the error code.
            if (Fields.Length != MinFieldLength + serviceTableCount)
            {
                validationSucceeded = Failed(FieldIndexNumberServiceTables);
            }
            ILibraryBase x = Item as ILibraryBase;
            if (x == null)
            {
                return false;
            }
            if (validationSucceeded)
            {
                for (int i = 1; i <= serviceTableCount; i++)
                {
                    try
                    {
                        IServiceTable serviceTable = new ServiceTable(Fields[i]);
                        x.ServiceTables.Add(serviceTable);
                    }
                    catch (Exception e)
                    {
                        x.IsConfigItemFrameOk = false;
                        Logger.WriteException(e);
                        return Failed(i);
                    }
                }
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
