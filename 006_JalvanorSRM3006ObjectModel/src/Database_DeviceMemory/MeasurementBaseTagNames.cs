namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
	/// <summary>
	/// storage for element tag names
	/// </summary>
	internal static class MeasurementBaseTagNames
	{
		/// <summary>
		/// file tag for file version
		/// </summary>
		internal const string TagFileVersion = "Version";

		/// <summary>
		/// file tag for file type
		/// </summary>
		internal const string TagFileType = "FileType";

		/// <summary>
		/// content of file type tag
		/// </summary>
		internal const string FileType = "MeasurementFile";
		
		/// <summary>
		/// content of version tag
		/// </summary>
		internal const string FileVersion = "1.0";

		/// <summary>
		/// outer measurement tag
		/// </summary>
		internal const string TagMeasurement = "Meas";

		/// <summary>
		/// measurement data set type tag
		/// </summary>
		internal const string TagDataSetType = "Type";

		/// <summary>
		/// measurement storing mode tag
		/// </summary>
		internal const string TagStoringMode = "StoringMode";

		/// <summary>
		/// measurement storing date tag
		/// </summary>
		internal const string TagStoringDate = "StoringDate";

		/// <summary>
		/// measurement overdriven tag
		/// </summary>
		internal const string TagOverdriven = "Overdriven";

		/// <summary>
		/// location gps data flag
		/// </summary>
		internal const string TagGpsFlag = "GpsFlag";

		/// <summary>
		/// location gps data quality
		/// </summary>
		internal const string TagGpsQuality = "GpsQuality";

		/// <summary>
		/// location gps fix tag
		/// </summary>
		internal const string TagGpsFix = "GpsFix";

		/// <summary>
		/// location gps satellites in use
		/// </summary>
		internal const string TagGpsSatellites = "Satellites";

		/// <summary>
		/// location gps altitude tag
		/// </summary>
		internal const string TagGpsAltitude = "Alt";

		/// <summary>
		/// location gps latitude tag
		/// </summary>
		internal const string TagGpsLatitude = "Lat";

		/// <summary>
		/// location gps longitude tag
		/// </summary>
		internal const string TagGpsLongitude = "Long.";

		/// <summary>
		/// voice comment available tag
		/// </summary>
		internal const string TagVoiceCommentAvailable = "Voice";

		/// <summary>
		/// user comment tag
		/// </summary>
		internal const string TagComment = "Comment";

		/// <summary>
		/// flag if gps data available
		/// </summary>
		internal const string TagGpsDataAvailable = "GpsAv";

		/// <summary>
		/// device serial number tag
		/// </summary>
		internal const string TagDeviceSerial = "DevSer";

		/// <summary>
		/// device calibration date tag
		/// </summary>
		internal const string TagDeviceCalibrationDate = "DevCal";

		/// <summary>
		/// device firmware version tag
		/// </summary>
		internal const string TagDeviceFirmware = "DevFw";

		/// <summary>
		/// cable serial number tag
		/// </summary>
		internal const string TagCableSerial = "CabSer";

		/// <summary>
		/// cable calibration date tag
		/// </summary>
		internal const string TagCableCalibrationDate = "CabCal";

		/// <summary>
		/// antenna polarity tag
		/// </summary>
		internal const string TagAntennaPolarity = "AntennaPolarity";

		/// <summary>
		/// antenna serial number tag
		/// </summary>
		internal const string TagAntennaSerial = "AntSer";

		/// <summary>
		/// antenna calibration date tag
		/// </summary>
		internal const string TagAntennaCalibrationDate = "AntCal";

		/// <summary>
		/// measurement range tag 
		/// </summary>
		internal const string TagMeasurementRange = "Mr";

		/// <summary>
		/// unit in trace samples tag
		/// </summary>
		internal const string TagUnit = "Unit";

		/// <summary>
		/// world unit tag
		/// </summary>
		internal const string TagWorldUnit = "WUnit";

		/// <summary>
		/// world unit offset tag
		/// </summary>
		internal const string TagWorldUnitOffset = "WUnitOffs";

		/// <summary>
		/// active axis tag
		/// </summary>
		internal const string TagAxis = "Axis";

		/// <summary>
		/// name of standard tag
		/// </summary>
		internal const string TagStandardName = "StandN";

		/// <summary>
		/// name of service table tag
		/// </summary>
		internal const string TagServiceName = "ServN";

		/// <summary>
		/// name of cable tag
		/// </summary>
		internal const string TagCableName = "CabN";

		/// <summary>
		/// name of antenna tag
		/// </summary>
		internal const string TagAntennaName = "AntN";

		/// <summary>
		/// rbw tag
		/// </summary>
		internal const string TagRbw = "Rbw";

		/// <summary>
		/// average method tag
		/// </summary>
		internal const string TagAverageMethod = "AvMeth";

		/// <summary>
		/// time average tag
		/// </summary>
		internal const string TagTimeAverage = "TAvg";

		/// <summary>
		/// number averages tag
		/// </summary>
		internal const string TagNumberAverages = "Navg";

		/// <summary>
		/// reference level tag
		/// </summary>
		internal const string TagYRef = "Yref";

		/// <summary>
		/// vertical axis scaling tag
		/// </summary>
		internal const string TagYRange = "YRange";

		/// <summary>
		/// outer tag part for trace collection
		/// </summary>
		internal const string TagTraceCollection = "TraceCollection";

		/// <summary>
		/// outer tag part for traces
		/// </summary>
		internal const string TagTraces = "Traces";

		/// <summary>
		/// inner tag part for traces
		/// </summary>
		internal const string TagTrace = "Trace";

		/// <summary>
		/// tag part for trace values
		/// </summary>
		internal const string TagTraceValue = "Tr";

		/// <summary>
		/// sweep counter tag
		/// </summary>
		internal const string TagSweepCounter = "SwCounter";

		/// <summary>
		/// sweep time tag
		/// </summary>
		internal const string TagSweepTime = "SwTime";

		/// <summary>
		/// average progress tag
		/// </summary>
		internal const string TagAverageProgress = "AvgProg";

		/// <summary>
		/// number spatial average so far tag
		/// </summary>
		internal const string TagNumberSpatialAvg = "NoSavg";

		/// <summary>
		/// number traces tag
		/// </summary>
		internal const string TagNumberTraces = "NoTraces";

		/// <summary>
		/// number trace values tag
		/// </summary>
		internal const string TagNumberTraceValues = "NoValues";

		/// <summary>
		/// trace typ tag
		/// </summary>
		internal const string TagTraceTyp = "TrTyp";

		/// <summary>
		/// trace overdriven tag
		/// </summary>
		internal const string TagTraceOverdriven = "TrOv";

		/// <summary>
		/// local noise cap factor tag
		/// </summary>
		internal const string TagNoiseCapFactor = "NoiseCapFac";

		/// <summary>
		/// local noise cap on/off
		/// </summary>
		internal const string TagNoiseCap = "NoiseCap";

		/// <summary>
		/// Tag for the display element. These strings are the element names in the saved
		/// measurement file, so renaming one stops files written earlier from being read by that
		/// name. Tag names are not unique across the tag classes. "Val" appears in the safety,
		/// spectrum and UMTS tags, and "Rbw", "Fmin" and "Fmax" appear in more than one class. A
		/// reader has to know which section it is parsing before it matches a tag.
		/// </summary>
		internal const string TagDisplay = "Display";
	}
}
