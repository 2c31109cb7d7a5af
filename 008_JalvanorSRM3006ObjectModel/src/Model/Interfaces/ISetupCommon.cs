namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISetupCommon
    {
        /// <summary>
        /// the AntennaMan name (Antenna)
        /// </summary>
        IDevicePartInfo AntennaInfo { get; }

        /// <summary>
        /// the values as such will be derived from the specific measurement,
        /// i.e. enumeration result from ScopeMeasurement will differ from SpectrumMeasurement
        /// </summary>
        AxisDirection AxisDirection { get; }

        /// <summary>
        /// the AntennaMan name (Cable)
        /// </summary>
        IDevicePartInfo CableInfo { get; }

        /// <summary>
        /// For LevelRecorder: This is the measurement range in W, for the other component it's dBm
        /// </summary>
        float MeasurementRange { get; }

        /// <summary>
        /// MeasurementRange is in W for the level recorder and in dBm for all other measurements.
        /// </summary>
        SRMUnit MeasurementUnit { get; }

        /// <summary>
        /// name of the setup
        /// </summary>
        string ServiceTableName { get; }

        /// <summary>
        /// the name of the setup, usually CFG3006.CFG, CFG3006.TAB, CFG3016.TAB ....
        /// </summary>
        string StandardName { get; }

        /// <summary>
        /// The full offset is WorldUnitOffset plus YData.Offset.
        /// </summary>
        WorldUnit WorldUnit { get; }

        /// <summary>
        /// There a 2 values in the device Memory representation:
        /// - WorldUnitsOffset
        /// - WorldUnits
        ///
        /// Both are the same. The reason for the last one is unclear, but is to be used explicitly while parsing the file.
        /// The complete offset consist of the WorldUnitOffset + The Offset defined within the YData class
        /// </summary>
        float WorldUnitOffset { get; }

        /// <summary>
        /// The YData are stored within the .CFG file to tell the absolute values shown e.g. within the display.
        /// 
        /// The offset used is:
        /// YData.Offste and ISetupCommon.WorldUnitOffset
        ///
        /// After the value is resided (given on the X-Axis) the dBm or else values are calculated via:
        /// WorldUnitOffset + YData.Offset - RadioRFResSetup.Offset == Y value in dBm whereas RadioRFResSetup.Offset is a hard coded ( =+30 )within
        /// a derived trace classes.
        /// </summary>
        IYData YData { get; }
    }
}
