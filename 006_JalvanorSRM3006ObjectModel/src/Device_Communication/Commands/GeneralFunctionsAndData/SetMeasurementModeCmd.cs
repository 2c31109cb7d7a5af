/*
 * Declares an internal command type built from a measurement mode.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
	internal class SetMeasurementModeCmd : Command
	{
		public SetMeasurementModeCmd(MeasureMode mode)
		{
		}
	}
}
