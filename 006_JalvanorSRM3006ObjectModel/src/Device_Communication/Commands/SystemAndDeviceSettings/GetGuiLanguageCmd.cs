/*
 * Command with an empty constructor that sets no Tx; all of its behaviour comes from Command.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
	class GetGuiLanguageCmd : Command
	{
		public GetGuiLanguageCmd ()
		{
			//empty
		}
    }

}
