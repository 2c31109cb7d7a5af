/*
 * Declares an external device library entry with metadata, a device type, a switchable flag and
 * two calibration settings. The first setting holds CalibrationPoints, MNOL and a frequency range.
 * The second setting mirrors it under Off names. Type and switchable flag can be set from text or
 * from typed values through TrySet overloads that return a bool. The MaxCharsFor values give the
 * text length limits.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces
{
    /// <summary>
    /// Describes the interface for objects to be stored in an ExternalDeviceLibrary
    /// </summary>
    public interface IExternalDevice : IItemLongNameBase, IItemBase, ITryParsePattern, ICloneable, IEquatable<IExternalDevice>, ICheckMinTableEntriesForTransfer, IGetTypeName
    {
        // External Device metadata
        string ShortName { get; set; }
        string Manufacturer { get; set; }
        string DeviceName { get; set; }
        string TypeNumber { get; set; }
        string SerialNumber { get; set; }
        DateTime CalibrationDate { get; set; }

        // Type of external device
        ExternalDeviceType ExternalDeviceType { get; set; }
        /// <summary>
        /// Settable directly, or through TrySetSwitchable, which also accepts a text value.
        /// </summary>
        bool Switchable { get; set; }

        // first setting
        short NumberCalibrationPoints { get; }
        IExternalDeviceCalibrationPointCollection CalibrationPoints { get; set; }

        // second setting
        short NumberCalibrationPointsOff { get; }
        IExternalDeviceCalibrationPointCollection CalibrationPointsOff { get; set; }

        // Length restrictions according to the XML implementation of the device
        int MaxCharsForShortname { get; }
        int MaxCharsForManufacturer { get; }
        int MaxCharsForDeviceName { get; }
        int MaxCharsForModel { get; }
        int MaxCharsForSerialNo { get; }
        int MaxCharsForFmin { get; }
        int MaxCharsForFmax { get; }

        bool TrySetShortName(string value);
        bool TrySetManufacturer(string value);
        bool TrySetDeviceName(string value);
        bool TrySetTypeNumber(string value);
        bool TrySetSerialNumber(string value);
        bool TrySetCalibrationDate(DateTime value);

        /// <summary>
        /// The string overload takes the type as text, and the enum overload takes it directly.
        /// Both return a bool.
        /// </summary>
        bool TrySetDeviceType(string aDeviceType);
        bool TrySetDeviceType(ExternalDeviceType aExternalDeviceType);

        bool TrySetSwitchable(string aSwitchableYesNo);
        bool TrySetSwitchable(bool aSwitchable);

        /// <summary>
        /// MNOL and MNOLOff are read-only here and are set only through TrySetMNOL and
        /// TrySetMNOLOff, unlike the antenna's settable MNOL.
        /// </summary>
        float MNOL { get; }

        // 1st setting
        String FrequencyMinimumString { get; }
        String FrequencyMaximumString { get; }
        bool TrySetMNOL(float aMnol);
        bool TrySetFrequencyMinimum(string minimum);
        bool TrySetFrequencyMaximum(string maximum);

        // 2nd setting
        float MNOLOff { get; }
        String FrequencyMinimumOffString { get; }
        String FrequencyMaximumOffString { get; }
        bool TrySetMNOLOff(float aMnol);
        bool TrySetFrequencyMinimumOff(string minimum);
        bool TrySetFrequencyMaximumOff(string maximum);
    }
}
