/*
 * Antenna handle part info that both is an IDevicePartInfo and holds one, plus an on/off mode.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface IAntennaHandleInfo : IDevicePartInfo
	{
		IDevicePartInfo DevicePartInfo { get; set; }
		OnOff Mode { get; set; }
	}
}
