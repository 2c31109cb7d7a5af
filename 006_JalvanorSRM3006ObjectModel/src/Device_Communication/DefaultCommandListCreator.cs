/*
 * Builds the command lists that move a device's configuration library in both directions, and
 * wraps single dataset, screenshot, option and key requests in command lists of their own. Reading
 * from the device runs three lists in order through the caller's Execute delegate: item-count
 * queries, per-item detail reads, then a finalizing MeasurementStartCmd. Writing runs one list:
 * clear-all commands, per-item set commands, then the same finalizing command. The Configuration
 * property and the base class's Categories flags decide what goes into the lists. A builder that
 * fails records a message in LastError and returns null, and the transfer methods copy that
 * message into Session.LastError.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interface;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData.SetCommands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.MeasurementRoutines;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Screenshots;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SendKeys;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups.GetCommands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups.SetCommands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    public class DefaultCommandListCreator : CommandListCreatorBase, ICommandListCreator
    {
        public DefaultCommandListCreator() : base() { }

        /// <summary>
        /// The library object that every Get*CommandList builder enumerates and that the count
        /// commands are given. Set it before calling TransferConfigurationFromDevice or
        /// TransferConfigurationToDevice, because those methods read it and do not take it as a
        /// parameter.
        /// </summary>
        public ILibraryBase Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        /// <summary>
        /// Runs the read in three separate Execute calls and returns false at the first step that
        /// fails. Session.LastError is written only when the detail list could not be built. A
        /// failed Execute leaves it untouched here.
        /// </summary>
        public bool TransferConfigurationFromDevice(CommunicationManager.ExecuteListDelegate Execute, Session session)
        {
            // With no delegate nothing is built or sent, and the session is not changed.
            if (Execute == null)
            {
                return false;
            }

            // The count queries run first. The detail list is built only after they have executed,
            // and it enumerates the same _configuration object the count commands were constructed
            // with.
            var execList = GetNumberOfConfigurationItemsCommandList();

            if (!Execute(execList))
            {
                return false;
            }

            // This can be null when the list builder threw. The null check below happens after the
            // progress notification, so no progress event is raised for a null list.
            execList = GetCategoryDetailsList();

            // Progress is reported once, and only with the size of the detail list. Example: if
            // only the antenna and cable categories are active, and the library holds one
            // ThirdPartyAntenna, one JalvanorDirectionalAntenna and one non-JalvanorCable cable,
            // the count is 3. The count queries and the finalize command are not included.
            if (OnNotifyProgress != null && execList != null)
            {
                OnNotifyProgress(this, new ConfigurationTransferInfoEventArgs(this, execList.Count));
            }

            if (execList == null)
            {
                session.LastError = GetLastError();
                return false;
            }

            if (!Execute(execList))
            {
                return false;
            }

            // The finalizing list runs only after every detail read has succeeded.
            execList = GetFinalizeTransferCommandList(session);

            if (!Execute(execList))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Concatenates the per-category read lists in a fixed order: antennas, cables, directional
        /// antennas, external devices, service tables, setups, measurement routines. Each category
        /// is included only when its Categories flag is set. Any exception, not just
        /// ArgumentException, makes the whole result null.
        /// </summary>
        private ICommandList GetCategoryDetailsList()
        {
            try
            {
                ICommandList ret = new CommandList();

                if (Categories.AntennaActivated)
                {
                    ret.AddRange(GetAntennasCommandList());
                }

                if (Categories.CableActivated)
                {
                    ret.AddRange(GetCablesCommandList());
                }

                // This is the second check of the antenna flag, so directional antenna reads come
                // after the cable reads and not right after the other antenna reads.
                if (Categories.AntennaActivated)
                {
                    ret.AddRange(GetDirAntennasCommandList());
                }

                if (Categories.ExternalDeviceActivated)
                {
                    ret.AddRange(GetExternalDevicesCommandList());
                }

                if (Categories.ServicetableActivated)
                {
                    ret.AddRange(GetServicesCommandlist());
                }

                if (Categories.SetupActivated)
                {
                    ret.AddRange(GetSetupsCommandlist());
                }

                if (Categories.MeasurementRoutineActivated)
                {
                    ret.AddRange(GetMeasurementsCommandlist());
                }

                return ret;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the whole write sequence, including the finalize command, and sends it in a
        /// single Execute call. A failed Execute returns false without setting Session.LastError.
        /// </summary>
        public bool TransferConfigurationToDevice(CommunicationManager.ExecuteListDelegate Execute, Session session)
        {
            if (Execute == null)
            {
                return false;
            }

            // If a per-category builder caught an ArgumentException it returns null, so LastError
            // is set and the whole transfer list is null.
            var execList = CreateTransferToDeviceList(_configuration);

            if (execList == null)
            {
                session.LastError = GetLastError();
                return false;
            }

            // Appending the finalizing command here makes MeasurementStartCmd the last command of
            // the one list, after all clears and sets.
            execList.AddRange(GetFinalizeTransferCommandList(session));

            // Unlike the read path, this count covers everything sent. Example: with only the
            // antenna and cable categories active, and a library of one ThirdPartyAntenna, one
            // JalvanorDirectionalAntenna and one non-JalvanorCable cable, it is 3 clears + 3 sets
            // + 1 finalize = 7. Items in other categories' collections would add their own set
            // commands.
            if (OnNotifyProgress != null)
            {
                OnNotifyProgress(this, new ConfigurationTransferInfoEventArgs(this, execList.Count));
            }

            if (!Execute(execList))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts the clear-all commands first, so each category is emptied before its new items are
        /// written. The Categories flags gate only the clear commands. Set commands are built for
        /// every collection in the library.
        /// </summary>
        private ICommandList CreateTransferToDeviceList(ILibraryBase configuration)
        {
            var returnValue = new CommandList();

            returnValue.AddRange(GetCommandsToClearAll());
            // The || chain short-circuits, so after the first builder that returns null, no later
            // builder is called. LastError therefore holds the message from that first failing
            // category, and the partly filled list is dropped.
            if (!AddRangeIfBuilt(returnValue, GetCommandsToSetAntennas(configuration))
                || !AddRangeIfBuilt(returnValue, GetCommandsToSetCables(configuration))
                || !AddRangeIfBuilt(returnValue, GetCommandsToSetExternalDevices(configuration))
                || !AddRangeIfBuilt(returnValue, GetCommandsToSetServiceTables(configuration))
                || !AddRangeIfBuilt(returnValue, GetCommandsToSetSetups(configuration))
                || !AddRangeIfBuilt(returnValue, GetCommandsToSetMeasurementRoutines(configuration)))
            {
                return null;
            }

            return returnValue;
        }

        /// <summary>
        /// Copies a built list into the target and returns true. A null source means the builder
        /// failed, so it returns false, and the target is left as it was.
        /// </summary>
        private static bool AddRangeIfBuilt(CommandList target, ICommandList source)
        {
            if (source == null)
            {
                return false;
            }
            target.AddRange(source);
            return true;
        }

        /// <summary>
        /// Types are compared exactly, so subclasses do not match. JalvanorAntenna items are
        /// skipped. ThirdPartyAntenna gets SetAntennaCmd, and every other type gets
        /// SetDirAntennaCmd.
        /// </summary>
        internal ICommandList GetCommandsToSetAntennas(ILibraryBase configuration)
        {
            try
            {
                var commandList = new CommandList();

                foreach (var item in configuration.Antennas)
                {
                    // With antennas {JalvanorAntenna, ThirdPartyAntenna,
                    // JalvanorDirectionalAntenna} this yields two commands: one SetAntennaCmd and
                    // one SetDirAntennaCmd.
                    if (item.GetType() != typeof(JalvanorAntenna))
                    {
                        if (item.GetType() == typeof(ThirdPartyAntenna))
                        {
                            commandList.Add(new SetAntennaCmd(item));
                        }
                        else
                        {
                            commandList.Add(new SetDirAntennaCmd(item));
                        }
                    }
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Like the other set builders, it catches only ArgumentException, such as one thrown while
        /// building a command. That exception sets LastError and turns the result into null, and
        /// CreateTransferToDeviceList then gives up the whole transfer.
        /// </summary>
        internal ICommandList GetCommandsToSetCables(ILibraryBase configuration)
        {
            try
            {
                var commandList = new CommandList();

                foreach (var item in configuration.Cables)
                {
                    // Exact type comparison: JalvanorCable items are not sent; any other cable
                    // type, including a subclass of JalvanorCable, is sent.
                    if (item.GetType() != typeof(JalvanorCable))
                    {
                        commandList.Add(new SetCableCmd(item));
                    }
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        internal ICommandList GetCommandsToSetExternalDevices(ILibraryBase configuration)
        {
            try
            {
                var commandList = new CommandList();

                foreach (var item in configuration.ExternalDevices)
                {
                    // Exact type comparison here, whereas GetExternalDevicesCommandList uses "is".
                    // A subclass of JalvanorAutoHandle is therefore written but not read back.
                    if (item.GetType() != typeof(JalvanorAutoHandle))
                    {

                        commandList.Add(new SetExternalDeviceCmd(item));
                    }
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Every service table is sent without any type filtering. An empty collection gives an
        /// empty list, not null.
        /// </summary>
        internal ICommandList GetCommandsToSetServiceTables(ILibraryBase configuration)
        {
            try
            {
                var commandList = new CommandList();

                foreach (var item in configuration.ServiceTables)
                {
                    commandList.Add(new SetServiceTableCmd(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Uses the same pattern as the other set builders: one SetStandardCmd per entry in
        /// Standards, or LastError plus null on an ArgumentException.
        /// </summary>
        internal ICommandList GetCommandsToSetStandards(ILibraryBase configuration)
        {
            try
            {
                var commandList = new CommandList();

                foreach (var item in configuration.Standards)
                {
                    commandList.Add(new SetStandardCmd(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// One SetMeasurementRoutine per routine, with no type filtering. In
        /// CreateTransferToDeviceList it runs last, after setups.
        /// </summary>
        private ICommandList GetCommandsToSetMeasurementRoutines(ILibraryBase configuration)
        {
            try
            {
                var commandList = new CommandList();

                foreach (var item in configuration.MeasurementRoutines)
                {
                    commandList.Add(new SetMeasurementRoutine(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// One SetSetupCmd per setup. It runs after the service tables and before the measurement
        /// routines in the write sequence.
        /// </summary>
        private ICommandList GetCommandsToSetSetups(ILibraryBase configuration)
        {
            try
            {
                var commandList = new CommandList();

                foreach (var item in configuration.Setups)
                {
                    commandList.Add(new SetSetupCmd(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// It has no try block and never returns null, so CreateTransferToDeviceList adds its
        /// result directly, without AddRangeIfBuilt. With no category flags set it returns an empty
        /// list.
        /// </summary>
        internal ICommandList GetCommandsToClearAll()
        {
            var commandList = new CommandList();

            // When antennas are active, the antenna flag adds two commands: one for plain antennas
            // and one for directional antennas.
            if (Categories.AntennaActivated)
            {
                commandList.Add(new SetClearAllAntennas());
            }

            if (Categories.AntennaActivated)
            {
                commandList.Add(new SetClearAllDirAntennas());
            }

            if (Categories.CableActivated)
            {
                commandList.Add(new SetClearAllCablesCmd());
            }

            if (Categories.ServicetableActivated)
            {
                commandList.Add(new SetClearAllServiceTables());
            }

            if (Categories.ExternalDeviceActivated)
            {
                commandList.Add(new SetClearAllExternalDevicesCmd());
            }

            if (Categories.SetupActivated)
            {
                commandList.Add(new SetClearAllSetupsCmd());
            }

            if (Categories.MeasurementRoutineActivated)
            {
                commandList.Add(new ClearAllMeasurementRoutines());
            }

            return commandList;
        }

        /// <summary>
        /// The list is created outside the try block, but a failure still returns null rather than
        /// the partial list. Only items whose runtime type is exactly ThirdPartyAntenna are read,
        /// which matches the items written with SetAntennaCmd.
        /// </summary>
        internal ICommandList GetAntennasCommandList()
        {
            ICommandList commandList = new CommandList();
            try
            {
                foreach (var item in _configuration.Antennas)
                {
                    if (typeof(ThirdPartyAntenna) == item.GetType())
                    {
                        commandList.Add(new GetAntennaCmd(item));
                    }
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Only exact JalvanorDirectionalAntenna items are read back. Any other non-JalvanorAntenna
        /// type besides ThirdPartyAntenna is written with SetDirAntennaCmd, but this filter does
        /// not request it.
        /// </summary>
        internal ICommandList GetDirAntennasCommandList()
        {
            ICommandList commandList = new CommandList();
            try
            {
                foreach (var item in _configuration.Antennas)
                {
                    if (typeof(JalvanorDirectionalAntenna) == item.GetType())
                    {
                        commandList.Add(new GetDirAntennaCmd(item));
                    }
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Uses the same exact-type filter as GetCommandsToSetCables, so the set of cables read
        /// matches the set written.
        /// </summary>
        internal ICommandList GetCablesCommandList()
        {
            ICommandList commandList = new CommandList();
            try
            {
                foreach (var item in _configuration.Cables)
                {
                    if (typeof(JalvanorCable) != (item.GetType()))
                    {
                        commandList.Add(new GetCableCmd(item));
                    }
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        internal ICommandList GetExternalDevicesCommandList()
        {
            ICommandList commandList = new CommandList();
            try
            {
                foreach (var item in _configuration.ExternalDevices)
                {
                    // Uses "is", so subclasses of JalvanorAutoHandle are skipped as well.
                    if (!(item is JalvanorAutoHandle))
                    {
                        commandList.Add(new GetExternalDeviceCmd(item));
                    }
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns a one-command list holding MeasurementStartCmd, the same content as
        /// GetFinalizeTransferCommandList builds.
        /// </summary>
        public ICommandList GetCommandListForRemoteOff(Session session)
        {
           ICommandList returnValue = new CommandList();
           returnValue.Add(new MeasurementStartCmd());
           return returnValue;
        }

        /// <summary>
        /// One GetMeasurementRoutineCmd per routine in the library, in collection order. It is the
        /// last block of the detail list.
        /// </summary>
        internal ICommandList GetMeasurementsCommandlist()
        {
            ICommandList commandList = new CommandList();
            try
            {
                foreach (var item in _configuration.MeasurementRoutines)
                {
                    commandList.Add(new GetMeasurementRoutineCmd(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// The count queries share their category gating with GetCategoryDetailsList, so both read
        /// lists cover the same categories. Unlike the detail builders, this method has no
        /// try/catch and never returns null.
        /// </summary>
        internal ICommandList GetNumberOfConfigurationItemsCommandList()
        {
            ICommandList returnValue = new CommandList();

            if(Categories.AntennaActivated)
            {
                // When antennas are active, three queries are added together, in this order: the
                // antenna list, the directional antenna list, and the automatic antenna query.
                returnValue.Add(new GetAntennaListCmd(_configuration));
                returnValue.Add(new GetDirAntennaListCmd(_configuration));
                returnValue.Add(new GetAntennaAutoCmd(_configuration));
            }

            if (Categories.CableActivated)
            {
                returnValue.Add(new GetCableListCmd(_configuration));
            }

            // This is a second, separate check of the cable flag, so the automatic cable query
            // always directly follows the cable list query.
            if (Categories.CableActivated)
            {
                returnValue.Add(new GetCableAutoCmd(_configuration));
            }

            if (Categories.ExternalDeviceActivated)
            {
                returnValue.Add(new GetExternalDeviceListCmd(_configuration));
                // The auto-handle query is tied to the external-device flag, not the antenna flag.
                returnValue.Add(new GetAntennaAutoHandleCmd(_configuration));
            }

            if (Categories.ServicetableActivated)
            {
                returnValue.Add(new GetServiceTableListCmd(_configuration));
            }

            if (Categories.SetupActivated)
            {
                returnValue.Add(new GetSetupListCmd(_configuration));
            }

            if (Categories.MeasurementRoutineActivated)
            {
                returnValue.Add(new GetMeasurementRoutineListCmd(_configuration));
            }
            return returnValue;
        }

        /// <summary>
        /// One GetServiceTableCmd per service table, or LastError plus null on an
        /// ArgumentException.
        /// </summary>
        internal ICommandList GetServicesCommandlist()
        {
            ICommandList commandList = new CommandList();
            try
            {
                foreach (var item in _configuration.ServiceTables)
                {
                    commandList.Add(new GetServiceTableCmd(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Unlike the neighbouring readers, this one creates the list inside the try block. The
        /// outcome is the same: null and LastError on an ArgumentException.
        /// </summary>
        internal ICommandList GetSetupsCommandlist()
        {
            try
            {
                ICommandList commandList = new CommandList();

                foreach (var item in _configuration.Setups)
                {
                    commandList.Add(new GetSetupCmd(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }

        }

        /// <summary>
        /// Reads each entry in Standards with GetStandardCmd, in the same shape as the other
        /// readers.
        /// </summary>
        internal ICommandList GetStandardsCommandlist()
        {
            ICommandList commandList = new CommandList();
            try
            {
                foreach (var item in _configuration.Standards)
                {
                    commandList.Add(new GetStandardCmd(item));
                }
                return commandList;
            }
            catch (ArgumentException e)
            {
                LastError = e.Message;
                return null;
            }
        }



        /// <summary>
        /// Any exception from creating SetDeviceOptionCmd is caught, stored in LastError and turned
        /// into a null return. GetIsOptionAvailable follows the same pattern.
        /// </summary>
        public ICommandList ActivateOption(DeviceOption option, string code)
        {
            try
            {
                ICommandList execlist = new CommandList();
                execlist.Add(new SetDeviceOptionCmd(option, code));
                return execlist;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return null;
            }
        }



        /// <summary>
        /// Wraps a single info query for an existing screenshot. On any exception it returns null
        /// and does not set LastError.
        /// </summary>
        public ICommandList CheckIfScreenshotHasBeenChanged(IMeasurementNewScreenshotTzm screenshot)
        {
            try
            {
                var execList = new CommandList();
                var cmd = new GetInfoScreenshotCmd(screenshot);
                execList.Add(cmd);
                return execList;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// A single query for the number of datasets. Its result is meant to give the count that is
        /// passed to GetInfoOfDataset.
        /// </summary>
        public ICommandList GetNumberOfDataset(DataSetNumberDTO dto)
        {
            try
            {
                var returnValue = new CommandList();
                returnValue.Add(new GetNumberDataSetCmd(dto));
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Dataset numbers sent to the device start at 1. Example: countOfDataset = 3 creates info
        /// commands for datasets 1, 2 and 3. A count of zero or less gives an empty list, not null.
        /// </summary>
        public ICommandList GetInfoOfDataset(IDatabaseBase db, int countOfDataset, string deviceSerial)
        {
            try
            {
                var returnValue = new CommandList();
                for (int i = 0; i < countOfDataset; i++)
                {
                    var cmd = new GetInfoDataSetCmd(db, i + 1, deviceSerial);
                    returnValue.Add(cmd);
                }
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for a null measurement, as it does when an exception occurs. The loop
        /// requests each subindex from 1 to NumberSubindices. For example, 2 gives requests for
        /// subindex 1 and subindex 2.
        /// </summary>
        public ICommandList GetInfoOfSubdatasets(IMeasurementNewTzm measurement)
        {
            if (measurement == null)
            {
                return null;
            }

            try
            {
                var returnValue = new CommandList();
                for (int i = 0; i < measurement.NumberSubindices; i++)
                {
                    var cmd = new GetInfoSubDataSetCmd(measurement, i + 1);
                    returnValue.Add(cmd);
                }
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null sub-measurement gives null, so the caller has to check for it before executing
        /// the list.
        /// </summary>
        public ICommandList GetDataOfSubdataset(ISubMeasurementTzm sub)
        {
            if (sub == null)
            {
                return null;
            }

            try
            {
                var returnValue = new CommandList();
                var cmd = new GetCompleteDataSetCmd(sub);
                returnValue.Add(cmd);
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A single screenshot-count query. Its result feeds countNumberScreenshots in
        /// GetInfoOfScreenshots.
        /// </summary>
        public ICommandList GetNumberOfScreenshots(DataSetNumberDTO dto)
        {
            try
            {
                var returnValue = new CommandList();
                returnValue.Add(new GetNumberScreenshotsCmd(dto));
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Screenshot numbers start at 1, the same as datasets. Example: 2 creates info commands
        /// for screenshots 1 and 2. A count of zero or less gives an empty list.
        /// </summary>
        public ICommandList GetInfoOfScreenshots(IDatabaseBase db, int countNumberScreenshots, string deviceSerial)
        {
            try
            {
                var returnValue = new CommandList();
                for (int i = 0; i < countNumberScreenshots; i++)
                {
                    var cmd = new GetInfoScreenshotCmd(db, i + 1, deviceSerial);
                    returnValue.Add(cmd);
                }
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null screenshot gives an empty list instead of null, unlike GetDataOfSubdataset.
        /// Executing that result sends nothing. This method has no try/catch.
        /// </summary>
        public ICommandList GetDataOfScreenshot(ISubMeasurementScreenshotTzm screenshot)
        {
            var returnValue = new CommandList();
            if (screenshot == null)
            {
                return returnValue;
            }
            returnValue.Add(new GetScreenshotDataCmd(screenshot));
            return returnValue;
        }

        /// <summary>
        /// Wraps one voice-comment request for the measurement. Any exception gives null without
        /// setting LastError.
        /// </summary>
        public ICommandList GetVoiceComment(IMeasurementNewTzm measurement)
        {
            try
            {
                var returnValue = new CommandList();
                var cmd = new GetVoiceCommentCmd(measurement);
                returnValue.Add(cmd);
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Passes both flags unchanged to the single GetLiveScreenshot command. Any exception gives
        /// null.
        /// </summary>
        public ICommandList GetLiveScreenshot(bool aIsInitialized, bool aBinaryTransfer)
        {
            try
            {
                var returnValue = new CommandList();
                returnValue.Add(new GetLiveScreenshot(aIsInitialized, aBinaryTransfer));
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Both transfer directions end with this list. It always holds exactly one
        /// MeasurementStartCmd.
        /// </summary>
        public ICommandList GetFinalizeTransferCommandList(Session session)
        {
            ICommandList returnValue = new CommandList();

            returnValue.Add(new MeasurementStartCmd());

            return returnValue;
        }

        /// <summary>
        /// Asks the device about a single option. An exception is recorded in LastError and gives a
        /// null return, the same as ActivateOption.
        /// </summary>
        public ICommandList GetIsOptionAvailable(DeviceOption option)
        {
            try
            {
                ICommandList execlist = new CommandList();
                execlist.Add(new GetDeviceOptionCmd(option));
                return execlist;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Wraps the key string unchanged in a single SendKeys command. Any exception gives null
        /// without setting LastError.
        /// </summary>
        public ICommandList SendKey(string key)
        {
            try
            {
                var returnValue = new CommandList();
                returnValue.Add(new SendKeys(key));
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Mirrors SendKey, but uses the SendKnob command. The string is passed through without any
        /// checks.
        /// </summary>
        public ICommandList SendKnob(string key)
        {
            try
            {
                var returnValue = new CommandList();
                returnValue.Add(new SendKnob(key));
                return returnValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Raised once per transfer, before the main list runs, with the number of commands about
        /// to execute. It is not raised when the needed list is null.
        /// </summary>
        public event EventHandler<ConfigurationTransferInfoEventArgs> OnNotifyProgress;
    }
}
