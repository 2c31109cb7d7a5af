using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// interface for the basic information of a measurement
	/// </summary>
	public interface IInfoBase : ITryParsePattern
	{
		/// <summary>
		/// Index of this measurement. Only IInfoBaseInternal can change it.
		/// </summary>
		IndexInfoTzm Info { get; }

		string DeviceSerialNumber { get; }

		MeasurementTypeTzm Type { get; set; }

		StoringMode StoringMode { get; }

		DateTime StoringDate { get; }

		bool VoiceCommentAvailable { get; set; }

		string Comment { get; }

		bool GpsDataAvailable { get; set; }

		void SetStoringData(StoringMode storingMode, DateTime storingDateTime);

		bool TrySetStoringData(StoringMode storingMode, DateTime storingDateTime);

		void SetComment(string text);

		bool TrySetComment(string text);
	}

	/// <summary>
	/// interface of the basic information with write access to the index and the device serial number
	/// </summary>
	public interface IInfoBaseInternal : IInfoBase
	{
		/// <summary>
		/// Write access to the index and the device serial is limited to this internal view; the
		/// public view is read-only.
		/// </summary>
		void ChangeIndex(IndexInfoTzm info);

		bool TryChangeIndex(IndexInfoTzm info);

		void SetDeviceSerialNumber(string serialNumber);

		bool TrySetDeviceSerialNumber(string serialNumber);
	}

	/// <summary>
	/// interface for all measurement data sets
	/// </summary>
	public interface IMeasurementGeneral : IGpsData, IEquatable<IMeasurementGeneral>, IInfoBase
	{
		/// <summary>
		/// Combines GPS data, info fields and device, cable and antenna details into one flat view
		/// of a data set.
		/// </summary>
		uint DataSetId { get; set; }

		bool DataSetOverdriven { get; set; }

		DateTime DeviceCalibrationDate { get; }

		string DeviceFirmwareVersion { get; }

		/// <summary>
		/// Calibration date, serial number and firmware are written together as one device record.
		/// </summary>
		void SetDeviceData(DateTime calibrationDate, string serialNumber, string firmwareVersion);

		bool TrySetDeviceData(DateTime calibrationDate, string serialNumber, string firmwareVersion);

		/// <summary>
		/// info about cable
		/// </summary>
		string CableSerialNumber { get; }

		DateTime CableCalibrationDate { get; }

		void SetCablePartInfo(DateTime calibrationDate, string serialNumber);

		bool TrySetCablePartInfo(DateTime calibrationDate, string serialNumber);

		/// <summary>
		/// info about antenna
		/// </summary>
		string AntennaSerialNumber { get; }

		DateTime AntennaCalibrationDate { get; }

		void SetAntennaPartInfo(DateTime calibrationDate, string serialNumber);

		bool TrySetAntennaPartInfo(DateTime calibrationDate, string serialNumber);
	}

	/// <summary>
	/// interface of measurement general with write access to existing information
	/// </summary>
	public interface IMeasurementGeneralInternal : IMeasurementGeneral, IMeasurementInfoInternal
	{
		/// <summary>
		/// Gives the part objects behind the flat properties of IMeasurementGeneral.
		/// </summary>
		IGpsData GpsData { get; }

		IDevicePartInfoTzm DevicePartInfo { get; }

		IDevicePartInfoTzm CablePartInfo { get; }

		IDevicePartInfoTzm AntennaPartInfo { get; }

		IMeasurementInfoTzm MeasurementInfo { get; }
	}

	/// <summary>
	/// interface for the measurement info part
	/// </summary>
	public interface IMeasurementInfoInternal : IMeasurementInfoTzm, IInfoBaseInternal
	{
		/// <summary>
		/// Sets the count of sub measurements through the internal view.
		/// </summary>
		void SetNumberSubindices(int number);
	}

	/// <summary>
	/// interface defines measurement info part
	/// </summary>
	public interface IMeasurementInfoTzm : IInfoBase, IEquatable<IMeasurementInfoTzm>
	{
		int NumberSubindices { get; set; }

		/// <summary>
		/// Has only a setter, so this member can be assigned but never read.
		/// </summary>
		int NumberSubindicesIsZero { set; }
	}

	/// <summary>
	/// interface with write access to trace collections information in header or low header
	/// </summary>
	internal interface IMeasurementNewInternal : IMeasurementNewTzm, IMeasurementInfoTzm
	{
		bool TryChangeIndex(IndexInfoTzm info);
	}

	/// <summary>
	/// interface for a new measurement
	/// </summary>
	public interface IMeasurementNewTzm : IMeasurementInfoTzm, ICloneable, IEquatable<IMeasurementNewTzm>, IItemBase, IDisposable
	{
		/// <summary>
		/// Raised as parts of the measurement are read. The Is...Read flags record which parts are
		/// already loaded.
		/// </summary>
		event DbPartRead InfoSubmeasurementsRead;

		event DbPartRead SubDataRead;

		event DbPartRead VoiceCommentRead;

		void AddSubmeasurement(ISubMeasurementTzm submeasurement);

		bool TryAddSubmeasurement(ISubMeasurementTzm submeasurement);

		ISubMeasurementTzm GetSubmeasurement(int subindex);

		bool IsInfoSubMeasurementsRead { get; set; }

		bool IsVoiceCommentRead { get; set; }

		/// <summary>
		/// Sound data for the voice comment; IsVoiceCommentRead shows whether it has been loaded.
		/// </summary>
		System.IO.Stream VoiceCommentSoundData { get; set; }

		/// <summary>
		/// Holds the sub measurements. GetSubmeasurement fetches one by its subindex.
		/// </summary>
		ItemBaseWithRemoveCollection<ISubMeasurementTzm> SubMeasurementsTzm { get; set; }

		bool IsMeasurementFrameOk { get; set; }
	}

	/// <summary>
	/// interface with write access to setup common information in a sub measurement
	/// </summary>
	internal interface ISetupCommonInternal : ISetupCommonTzm
	{
		/// <summary>
		/// Internal access to the parts-info object behind the name properties.
		/// </summary>
		ISetupPartsInfo PartsInfo { get; }
	}

	/// <summary>
	/// interface defines common setup items common to all data sets
	/// </summary>
	public interface ISetupCommonTzm : IItemBase, ITryParsePattern, ICloneable, IEquatable<ISetupCommonTzm>
	{
		/// <summary>
		/// Setup values common to every data set, written per sub measurement.
		/// </summary>
		float MeasurementRange { get; set; }

		SRMUnit SelectedUnit { get; set; }

		WorldUnit SelectedWorldUnit { get; set; }

		float WorldUnitOffset { get; set; }

		Axis Axis { get; set; }

		string StandardName { get; }

		string ServiceTableName { get; }

		string CableName { get; }

		string AntennaName { get; }

		void SetAntennaName(string name);

		bool TrySetAntennaName(string name);

		void SetCableName(string name);

		bool TrySetCableName(string name);

		void SetStandardName(string name);

		bool TrySetStandardName(string name);

		void SetServiceName(string name);

		bool TrySetServiceName(string name);
	}

	/// <summary>
	/// interface of sub measurement with write access to existing information
	/// </summary>
	public interface ISubMeasurementInternal : ISubMeasurementTzm, IMeasurementGeneralInternal
	{
		ISetupCommonTzm SetupCommon { get; }

		IMeasurementGeneral MeasurementGeneral { get; }
	}

	/// <summary>
	/// interface for one sub measurement
	/// </summary>
	public interface ISubMeasurementTzm : ISetupCommonTzm, IMeasurementGeneral, IEquatable<ISubMeasurementTzm>, IDisposable
	{
		event DbPartRead SubDataRead;

		/// <summary>
		/// Returns the measurement this sub measurement belongs to.
		/// </summary>
		IMeasurementNewTzm GetParentMeasurement();

		MeasurementTypeTzm OwnMeasurementType { get; }

		bool IsMeasurementFrameOk { get; set; }

		bool IsSubDataReadTzm { get; set; }

		bool IsSubDataValid { get; set; }

		/// <summary>
		/// Removes the trace data of this sub measurement.
		/// </summary>
		void ClearTraces();
	}
}
