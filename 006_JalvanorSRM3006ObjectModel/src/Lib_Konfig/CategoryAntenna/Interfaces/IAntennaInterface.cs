using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces
{   
  
    /// <summary>
    /// Serializable so stored libraries can be written and read back.
    /// </summary>
    [Serializable]
    public enum ChannelNo
    { 
        /// <summary>
        /// Channel sets usable with an antenna.
        /// </summary>
        CH1, 
        CH3, 
        LPA, 
        DDA, 
        DLA1, 
        DLA2 
    };

    [Serializable]
    public enum FieldType
    {
        E_Field,
        H_Field,
        EH_Field,
        Current
    };

    /// <summary>
    /// An antenna entry of the library, with its metadata and calibration table.
    /// </summary>
    public interface IAntenna : IItemLongNameBase, IItemBase, ICloneable, IEquatable<IAntenna>, ITryParsePattern, ICheckMinTableEntriesForTransfer, IGetTypeName
    {
        // Antenna metadata
        string ShortName { get; set; }
        string Manufacturer { get; set; }
        string DeviceName { get; set; }
        string TypeNumber { get; set; }
        string SerialNumber { get; set; }
        /// <summary>
        /// Numeric form of the channel coding; it is set through TrySetCoding.
        /// </summary>
        int Coding { get; set; }
        DateTime CalibrationDate { get; set; }
        String FrequencyMinimumString { get; }
        String FrequencyMaximumString { get; }

        /**
         * The measured property of the antenna itself (E-field, H-field, EH-field, current)
         */
        FieldType Property { get; set; }
        /**
         * Minimum noise level 
         */
        float MNOL { get; set; }
        /**
         * Define which channels are usable with this antenna
         */
        ChannelNo Channels { get; set; }
        /// <summary>
        /// Count of the entries in CalibrationPoints.
        /// </summary>
        short NumberCalibrationPoints { get; }
        IAntennaCalibrationPointCollection CalibrationPoints { get; set; }

        // Lenght restrictions from the XML Implementation for the device
        int MaxCharsForShortname { get; }
        int MaxCharsForManufacturer { get; }
        int MaxCharsForDeviceName { get; }
        int MaxCharsForModel { get; }
        int MaxCharsForSerialNo { get; }
        int MaxCharsForFmin { get; }
        int MaxCharsForFmax { get; }
       

        /// <summary>
        /// Each TrySet method returns false and leaves the value unchanged when it is rejected, for
        /// example when it is longer than the MaxChars limit.
        /// </summary>
        bool TrySetShortName(string value);
        bool TrySetManufacturer(string value);
        bool TrySetDeviceName(string value);
        bool TrySetTypeNumber(string value);
        bool TrySetSerialNumber(string value);
        bool TrySetCalibrationDate(DateTime value);
        /// <summary>
        /// Frequencies are given as text and are checked against MaxCharsForFmin and
        /// MaxCharsForFmax.
        /// </summary>
        bool TrySetFrequencyMinimum(string minimum);
        bool TrySetFrequencyMaximum(string maximum);
        bool TrySetProperty(FieldType value);
        bool TrySetMNOL(float value);
        bool TrySetChannels(ChannelNo value);
        /// <summary>
        /// Decode the binary coding into channel availability
        /// </summary>
        /// <param name="value">hex number containing sont 2,  exactly</param>
        /// <returns>true if coding setted properly</returns>
        bool TrySetCoding(string value);
        /// <summary>
        /// Decode the binary coding into channel availability
        /// </summary>
        /// <param name="value">hex number containing sont 2,  exactly</param>
        /// <returns>true if coding setted properly</returns>
        bool TrySetCoding(int value);
    }

    


    
}
