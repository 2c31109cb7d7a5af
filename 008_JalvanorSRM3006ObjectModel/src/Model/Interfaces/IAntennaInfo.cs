/*
 * Antenna part info that both is an IDevicePartInfo and holds one, plus its polarization.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface IAntennaInfo : IDevicePartInfo
	{
		IDevicePartInfo DevicePartInfo { get; set; }
		AntennaPolarization Polarization { get; set; }
	}
}
