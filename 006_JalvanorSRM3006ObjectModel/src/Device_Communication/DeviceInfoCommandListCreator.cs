using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData;
using SetCommands = Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData.SetCommands;
using m=Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
	/// <summary>
	/// PSU2 CommandListCreator für die Gerätebasisdaten
	/// </summary>
	public class DeviceInfoCommandListCreator : CommandListCreatorBase
	{
		/// <summary>
		/// Der Standardkonstruktor 
		/// </summary>
		public DeviceInfoCommandListCreator()
		{
		}

		/// <summary>
		/// Erstellt eine ICommandList für die Gerätebasisdaten
		/// </summary>
		/// <param name="session">Theschnittstelleninformation zum PSU2</param>
		/// <returns>die Liste zur Abarbeitung in einembackgroundworker</returns>
		public ICommandList GetCommandList(Session session)
		{
			WriteBuildInfoRequestInfo(this);
            ICommandList list = new CommandList();

            //Lese Remote Zustand
            list.Add(new GetRemoteCmd(session.RemoteCmdDTO));
			
            //Schalte das Gerät explizit in die Remote Steuerung
            session.RemoteCmdDTO.Remote = RemoteOnOff.On;
            // The shared session DTO is changed before it is passed on, so the device is always
            // switched to remote regardless of the state just read, and the session keeps the On
            // value afterwards.
            list.Add(new SetRemoteCmd(session.RemoteCmdDTO));   
 
            //Updatet die Versions Informationen am Gerätetreiber
            list.Add(new GetDeviceInfoCmd(session.VersionInfo));

            //Updatet die Detailinformationen für den SelftestResultDetailed
            list.Add(new GetSelftestDetailedCmd(new SelftestResultsDetailed()));

            // The self-test command gets a fresh object that is not kept in the session, so its
            // result is reachable only through the command itself.
            return list;
		}

        /// <summary>
        /// Erstellt die Request, wenn das Gerätedatum/-zeit überprüft werden soll.
        /// <remarks>
        /// Nutzung von RemoteCmd.On/Off, falls explizit angefordert z.B. für SRM3006, 3025
        /// </remarks>
        /// </summary>
        /// <param name="session">Theschnittstelleninformation zum Gerät</param>
        /// <returns>Liste von Commands</returns>
        public ICommandList BuildGetDateTimeCommandList(Session session)
        {
            WriteBuildGetDateRequest(this);
            ICommandList list = new CommandList();

            //Turn on the Remote-Ctrl-State and stop the measurement
            if (session.UseRemoteOnOffForTimeAdjuster)
            {
                list.Add(new SetRemoteCmd(new RemoteCmdDTO(RemoteOnOff.On)));
                // Measurement is stopped only after remote is on, and the matching start is only
                // added under the same flag, so the stop and start always come as a pair.
                list.Add(new SetCommands.MeasurementStopCmd());
            }
            //Get Datum/Zeit
            list.Add(new m.GetDateCmd(session.VersionInfo));
            // Date and time are read by two separate commands into the same version info object,
            // so a midnight rollover between them can give a mismatched pair.
            list.Add(new m.GetTimeCmd(session.VersionInfo));
            if (session.UseRemoteOnOffForTimeAdjuster)
            {
                // Remote is never switched back off here, so the device stays in remote control
                // when this list finishes.
                list.Add(new SetCommands.MeasurementStartCmd());
            }
            return list;
        }

        /// <summary>
        /// Triggert die Ausgabe im Log.
        /// </summary>
        /// <param name="sender">Aufrufendes Objekt</param>
        private void WriteBuildGetDateRequest(object sender)
        {
            Alritra.Logging.Logger.WriteGeneral("Building Request to get date/time information using " + sender.GetType());
        }

        /// <summary>
        /// Triggert die Ausgabe im Log.
        /// </summary>
        /// <param name="sender">Aufrufendes Objekt</param>
        private void WriteBuildSetDateRequest(object sender)
        {
            Alritra.Logging.Logger.WriteGeneral("Building List to set date/time information using " + sender.GetType());
        }

        /// <summary>
        /// Erstellt die Request, wenn das Gerätedatum/-zeit gesetzt werden soll.
        /// </summary>
        /// <param name="session">Theschnittstelleninformation zum Gerät</param>
        /// <returns>Liste von Commands</returns>
        public ICommandList BuildSetDateTimeCommandList(Session session)
        {
            WriteBuildSetDateRequest(this);
            ICommandList list = new CommandList();

            // The time is taken once while the list is built, not when it runs, so any delay
            // before execution shows up as clock offset on the device.
            DateTime dt = DateTime.Now;

            //Turn on the Remote-Ctrl-State and stop the measurement
            if (session.UseRemoteOnOffForTimeAdjuster)
            {
                list.Add(new SetRemoteCmd(new RemoteCmdDTO(RemoteOnOff.On)));
                list.Add(new SetCommands.MeasurementStopCmd());
            }

            //Set Datum/Zeit
            list.Add(new m.SetTimeCmd(dt));
            // Both commands get the same captured value, so time and date cannot straddle midnight
            // against each other.
            list.Add(new m.SetDateCmd(dt));

            if (session.UseRemoteOnOffForTimeAdjuster)
            {
                // As in the read list, measurement restarts but remote stays on.
                list.Add(new SetCommands.MeasurementStartCmd());
            }
            return list;
        }
	}
}
