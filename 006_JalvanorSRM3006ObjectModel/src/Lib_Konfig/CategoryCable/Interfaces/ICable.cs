/*
 * Declares a cable library entry: descriptive metadata, a calibration date, a calibration table
 * and a character limit for each text field. Each field has a TrySet method that returns a bool,
 * and the MaxCharsFor values expose the lengths a caller can check against. The frequency range is
 * read as strings and is set only through TrySetFrequencyMinimum and TrySetFrequencyMaximum.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces
{
    public interface ICable : IItemLongNameBase, IItemBase, ITryParsePattern, ICloneable, IEquatable<ICable>, ICheckMinTableEntriesForTransfer, IGetTypeName
    {
        // Cable metadata
        string ShortName { get; set; }
        string Manufacturer { get; set; }
        string DeviceName { get; set; }
        string TypeNumber { get; set; }
        string SerialNumber { get; set; }
        DateTime CalibrationDate { get; set; }
        /// <summary>
        /// The point count is read-only here. The table itself is replaced through
        /// CalibrationPoints.
        /// </summary>
        short NumberCalibrationPoints { get; }
        ICableCalibrationPointCollection CalibrationPoints { get; set; }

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
        /// Unlike the antenna and external device entries, the cable has no MNOL member.
        /// </summary>
        string FrequencyMinimumString { get; }
        string FrequencyMaximumString { get; }
        bool TrySetFrequencyMinimum(string minimum);
        bool TrySetFrequencyMaximum(string maximum);

    }
}
