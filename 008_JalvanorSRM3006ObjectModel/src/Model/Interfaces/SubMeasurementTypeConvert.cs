/*
 * Translates enum values between the device-memory storage enums in
 * Database_DeviceMemory.Common.Interfaces and the model enums of this namespace, one static switch
 * per enum pair. Most methods convert from storage to model. GetSRMUnitTzm and GetUnitMagnTzm
 * convert from model to storage, and GetSRMUnitFromMagnitudeUnit stays inside the model, turning a
 * magnitude unit into a general unit. Each case names its member on both sides, so values match by
 * member name, and the two enums' integer values need not agree. No method keeps state, so calls
 * can come in any order; unlisted values throw a bare System.Exception, except in GetTriggerEdge
 * and GetTriggerMode, which return NONE.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Every method reads only its argument and returns a fresh enum value, so the class has no
    /// fields and needs no setup. Each storage enum shares its simple name with a model enum, so
    /// the storage side is always written with its full namespace prefix. An unqualified name such
    /// as AntennaPolarization is resolved through this class's enclosing namespaces, which do not
    /// include Database_DeviceMemory, so it refers to the model type.
    /// </summary>
    public static class SubMeasurementTypeConvert
    {
        /// <summary>
        /// Converts the three listed storage members, HORIZONTAL, NONE and VERTICAL, to the model
        /// members of the same name. NONE is an ordinary listed member here and passes through like
        /// the others; it is not a fallback. Only a value outside these three reaches default.
        /// </summary>
        public static AntennaPolarization GetAntennaPolarizationMethod(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.AntennaPolarization aAntennaPolariziation)
        {
            // A switch on an enum compares the underlying integer, so a value cast from an integer
            // that names no member matches no case and drops to default.
            switch (aAntennaPolariziation)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.AntennaPolarization.HORIZONTAL:
                    return AntennaPolarization.HORIZONTAL;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.AntennaPolarization.NONE:
                    return AntennaPolarization.NONE;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.AntennaPolarization.VERTICAL:
                    return AntennaPolarization.VERTICAL;
                default:
                    // The thrown Exception carries no message, enum name or value, so a caller
                    // that needs to report which stored value failed must capture the argument
                    // itself before calling or in its catch block.
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps the two averaging methods, Number and Time, by name. For example, a stored
        /// AvgMethod.Time returns model AvgMethod.Time even if the two enums give Time different
        /// integers, because the match is on the member, not on a cast.
        /// </summary>
        public static AvgMethod GetAvgMethod(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.AvgMethod aAvgMethodTzm)
        {
            switch (aAvgMethodTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.AvgMethod.Number:
                    return AvgMethod.Number;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.AvgMethod.Time:
                    return AvgMethod.Time;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The storage enum is named Axis, but the result type is AxisDirection. The five members
        /// RSS, Single, X, Y and Z keep their names across the change. A storage Axis member
        /// without a case here lands in default and throws.
        /// </summary>
        public static AxisDirection GetAxisDirection(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.Axis aAxisTzm)
        {
            switch (aAxisTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.Axis.RSS:
                    return AxisDirection.RSS;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.Axis.Single:
                    return AxisDirection.Single;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.Axis.X:
                    return AxisDirection.X;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.Axis.Y:
                    return AxisDirection.Y;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.Axis.Z:
                    return AxisDirection.Z;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// A two-way choice, NO_SYNC or SYNC, with no neutral fallback. A stored value outside the
        /// two throws rather than being read as either state.
        /// </summary>
        public static CellSync GetCellSync(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.CellSync aCellSync)
        {
            switch (aCellSync)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.CellSync.NO_SYNC:
                    return CellSync.NO_SYNC;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.CellSync.SYNC:
                    return CellSync.SYNC;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps EXTENDED and NORMAL one to one. Case order does not affect the result, because each
        /// label matches exactly one member.
        /// </summary>
        public static CpLength GetCpLength(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.CpLength aCpLength)
        {
            switch (aCpLength)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.CpLength.EXTENDED:
                    return CpLength.EXTENDED;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.CpLength.NORMAL:
                    return CpLength.NORMAL;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Covers five demodulation members, DEMOD_AM, DEMOD_CW, DEMOD_FM, DEMOD_LSB and DEMOD_USB,
        /// and keeps their names unchanged on the model side.
        /// </summary>
        public static DemodMode GetDemodMode(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DemodMode aDemodMode)
        {
            switch (aDemodMode)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DemodMode.DEMOD_AM:
                    return DemodMode.DEMOD_AM;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DemodMode.DEMOD_CW:
                    return DemodMode.DEMOD_CW;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DemodMode.DEMOD_FM:
                    return DemodMode.DEMOD_FM;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DemodMode.DEMOD_LSB:
                    return DemodMode.DEMOD_LSB;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DemodMode.DEMOD_USB:
                    return DemodMode.DEMOD_USB;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps ACTUAL, CALCULATED and MANUAL to the model flag of the same name. Any other value
        /// throws instead of defaulting to one of the three.
        /// </summary>
        public static DfResultFlag GetDfResultFlag(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DfResultFlag aDfResultFlag)
        {
            switch (aDfResultFlag)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DfResultFlag.ACTUAL:
                    return DfResultFlag.ACTUAL;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DfResultFlag.CALCULATED:
                    return DfResultFlag.CALCULATED;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DfResultFlag.MANUAL:
                    return DfResultFlag.MANUAL;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps the five display types, Bargraph, External, Scan, Table and Value, by name. As
        /// elsewhere, an unlisted value throws.
        /// </summary>
        public static DisplayType GetDisplayType(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayType aDisplayTypeTzm)
        {
            switch (aDisplayTypeTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayType.Bargraph:
                    return DisplayType.Bargraph;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayType.External:
                    return DisplayType.External;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayType.Scan:
                    return DisplayType.Scan;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayType.Table:
                    return DisplayType.Table;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayType.Value:
                    return DisplayType.Value;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Only _2D and _3D are listed, so these are the only fix states that convert. Anything
        /// else throws, because this switch has no fallback member to return.
        /// </summary>
        public static GPSFixData GetGPSFixData(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSFixData aGPSFixDataTzm)
        {
            switch (aGPSFixDataTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSFixData._2D:
                    return GPSFixData._2D;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSFixData._3D:
                    return GPSFixData._3D;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Actual, Frozen and No map straight across. No is a regular listed member, so it converts
        /// without error; only values outside these three throw.
        /// </summary>
        public static GPSFlag GetGPSFlag(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSFlag aGPSFlagTzm)
        {
            switch (aGPSFlagTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSFlag.Actual:
                    return GPSFlag.Actual;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSFlag.Frozen:
                    return GPSFlag.Frozen;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSFlag.No:
                    return GPSFlag.No;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// DGPS and GPS are the only qualities accepted. Every other stored value throws.
        /// </summary>
        public static GPSQuality GetGPSQuality(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSQuality aGPSQualityTzm)
        {
            switch (aGPSQualityTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSQuality.DGPS:
                    return GPSQuality.DGPS;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.GPSQuality.GPS:
                    return GPSQuality.GPS;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps five analyzer views: IQ_DATA, PERSISTENCE_SPEC, SPECTROGRAM_OVERVIEW,
        /// SPECTROGRAM_ZOOM and TIME_DOMAIN.
        /// </summary>
        public static IQAnalyzerView GetIQAnalyzerView(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IQAnalyzerView aIQAnalyzerView)
        {
            switch (aIQAnalyzerView)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IQAnalyzerView.IQ_DATA:
                    return IQAnalyzerView.IQ_DATA;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IQAnalyzerView.PERSISTENCE_SPEC:
                    return IQAnalyzerView.PERSISTENCE_SPEC;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IQAnalyzerView.SPECTROGRAM_OVERVIEW:
                    return IQAnalyzerView.SPECTROGRAM_OVERVIEW;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IQAnalyzerView.SPECTROGRAM_ZOOM:
                    return IQAnalyzerView.SPECTROGRAM_ZOOM;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IQAnalyzerView.TIME_DOMAIN:
                    // This TIME_DOMAIN belongs to IQAnalyzerView and is a different type from the
                    // TIME_DOMAIN in SpectrogramView. Each one converts only through its own
                    // method, and passing one to the other's method does not compile.
                    return IQAnalyzerView.TIME_DOMAIN;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps INDOOR_SKETCH and OUTDOOR by name. Anything else throws.
        /// </summary>
        public static LocalizationMode GetLocalizationMode(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.LocalizationMode aLocalizationModeTzm)
        {
            switch (aLocalizationModeTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.LocalizationMode.INDOOR_SKETCH:
                    return LocalizationMode.INDOOR_SKETCH;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.LocalizationMode.OUTDOOR:
                    return LocalizationMode.OUTDOOR;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The names differ here: the storage DisplayConditions enum feeds the model
        /// MeasurementResolution enum. Condensed goes to Condensed and Detail to Detail, so code
        /// searching for a DisplayConditions converter by result name will find it under this
        /// method.
        /// </summary>
        public static MeasurementResolution GetMeasurementResolution(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayConditions aDisplayConditionsTzm)
        {
            switch (aDisplayConditionsTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayConditions.Condensed:
                    return MeasurementResolution.Condensed;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.DisplayConditions.Detail:
                    return MeasurementResolution.Detail;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Converts the storage OnOff to the model OnOff. GetVbwMode takes the same storage OnOff
        /// type. The two methods accept identical input and differ only in the model enum they
        /// return, so the caller picks a method by the target field, not by the input type.
        /// </summary>
        public static OnOff GetOnOff(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.OnOff aVBWModeTzm)
        {
            switch (aVBWModeTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.OnOff.Off:
                    return OnOff.Off;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.OnOff.On:
                    return OnOff.On;
                default:
                    throw new Exception();
            }
        }

        public static PersistenceRangeMode GetPersistenceRangeMode(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.PersistenceRangeMode aPersistenceRangeMode)
        {
            switch (aPersistenceRangeMode)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.PersistenceRangeMode.AUTO:
                    return PersistenceRangeMode.AUTO;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.PersistenceRangeMode.MANUAL:
                    return PersistenceRangeMode.MANUAL;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The storage enum is the plural RbwModes, and the model enum is the singular RbwMode.
        /// Auto, Individual and Manual keep their names.
        /// </summary>
        public static RbwMode GetRbwMode(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.RbwModes aRbwModesTzm)
        {
            switch (aRbwModesTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.RbwModes.Auto:
                    return RbwMode.Auto;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.RbwModes.Individual:
                    return RbwMode.Individual;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.RbwModes.Manual:
                    return RbwMode.Manual;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps CONTINUOUS, DISCRETE and DISCRETE_MAX. DISCRETE and DISCRETE_MAX are separate
        /// members with separate cases, so neither is folded into the other.
        /// </summary>
        public static ScanMode GetScanMode(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ScanMode aScanMode)
        {
            switch (aScanMode)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ScanMode.CONTINUOUS:
                    return ScanMode.CONTINUOUS;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ScanMode.DISCRETE:
                    return ScanMode.DISCRETE;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ScanMode.DISCRETE_MAX:
                    return ScanMode.DISCRETE_MAX;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// This is the only method here whose parameter is marked with this, so it can also be
        /// called as an extension, as storedMode.GetStoringMode(), wherever this namespace is
        /// imported. It lists eleven members. Unknown is one of them and converts to model Unknown
        /// like any other; only a value outside the eleven reaches default and throws.
        /// </summary>
        public static StoringMode GetStoringMode(this Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode aStoringModeTzm)
        {
            switch (aStoringModeTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Auto_Save:
                    return StoringMode.Auto_Save;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.C_All:
                    return StoringMode.C_All;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.C_First:
                    return StoringMode.C_First;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Localization:
                    return StoringMode.Localization;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Man:
                    return StoringMode.Man;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Meas_Routine:
                    return StoringMode.Meas_Routine;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Mr_Num:
                    return StoringMode.Mr_Num;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Mr_Time:
                    return StoringMode.Mr_Time;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Mr_User:
                    return StoringMode.Mr_User;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Time:
                    return StoringMode.Time;
                // Unknown returns the model Unknown rather than an exception. A stored Unknown is
                // therefore a valid result, and callers that treat it specially must test for it
                // after the call.
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode.Unknown:
                    return StoringMode.Unknown;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps the three detectors, DETECTOR_MINUS_PEAK, DETECTOR_PLUS_PEAK and DETECTOR_RMS, by
        /// name.
        /// </summary>
        public static SpectrogramDetector GetSpectrogramDetector(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramDetector aSpectrogramDetector)
        {
            switch (aSpectrogramDetector)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramDetector.DETECTOR_MINUS_PEAK:
                    return SpectrogramDetector.DETECTOR_MINUS_PEAK;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramDetector.DETECTOR_PLUS_PEAK:
                    return SpectrogramDetector.DETECTOR_PLUS_PEAK;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramDetector.DETECTOR_RMS:
                    return SpectrogramDetector.DETECTOR_RMS;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps the four spectrogram views, ADDITIONAL, SPECTROGRAM_ONLY, SPECTRUM_ONLY and
        /// TIME_DOMAIN.
        /// </summary>
        public static SpectrogramView GetSpectrogramView(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramView aSpectrogramView)
        {
            switch (aSpectrogramView)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramView.ADDITIONAL:
                    return SpectrogramView.ADDITIONAL;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramView.SPECTROGRAM_ONLY:
                    return SpectrogramView.SPECTROGRAM_ONLY;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramView.SPECTRUM_ONLY:
                    return SpectrogramView.SPECTRUM_ONLY;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SpectrogramView.TIME_DOMAIN:
                    return SpectrogramView.TIME_DOMAIN;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Converts the full unit set from storage to model: twenty listed members, including dBA
        /// and the _IQ members that UnitMagn lacks. GetSRMUnitTzm is its exact reverse over the
        /// same twenty names, so GetSRMUnit(GetSRMUnitTzm(x)) returns x for every listed x.
        /// </summary>
        public static SRMUnit GetSRMUnit(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit aSRMUnitTzm)
        {
            switch (aSRMUnitTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A:
                    return SRMUnit.A;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A_Per_m:
                    return SRMUnit.A_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBA:
                    return SRMUnit.dBA;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBA_per_m:
                    return SRMUnit.dBA_per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBm:
                    return SRMUnit.dBm;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBmV:
                    return SRMUnit.dBmV;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBmV_Per_m:
                    return SRMUnit.dBmV_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBuV:
                    return SRMUnit.dBuV;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBuV_Per_m:
                    return SRMUnit.dBuV_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBV:
                    return SRMUnit.dBV;
                // dbV_Per_m is spelled with a lowercase b in both enums here, unlike dBV. Code
                // that names it must use this exact spelling, because C# identifiers are
                // case-sensitive.
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dbV_Per_m:
                    return SRMUnit.dbV_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.Percent:
                    return SRMUnit.Percent;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V_Per_m:
                    return SRMUnit.V_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.W_par_Squarecm:
                    return SRMUnit.W_par_Squarecm;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.W_Per_Squarem:
                    return SRMUnit.W_Per_Squarem;
                // Each _IQ member has its own case. A_IQ maps to A_IQ and never to plain A, so the
                // _IQ distinction survives the conversion.
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A_IQ:
                    return SRMUnit.A_IQ;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A_Per_m_IQ:
                    return SRMUnit.A_Per_m_IQ;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V:
                    return SRMUnit.V;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V_IQ:
                    return SRMUnit.V_IQ;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V_Per_m_IQ:
                    return SRMUnit.V_Per_m_IQ;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Unlike most converters here, this one never throws. NEGATIV and POSITIV map by name, and
        /// every other value, whatever its integer, becomes model TriggerEdge.NONE. From the result
        /// alone, a caller cannot tell an unrecognised stored value from a real NONE.
        /// </summary>
        public static TriggerEdge GetTriggerEdge(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerEdge aTriggerEdgeTzm)
        {
            switch (aTriggerEdgeTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerEdge.NEGATIV:
                    return TriggerEdge.NEGATIV;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerEdge.POSITIV:
                    return TriggerEdge.POSITIV;
                default:
                    // For example, a stored value cast from an integer that names no member skips
                    // both cases and returns NONE here instead of raising.
                    return TriggerEdge.NONE;
            }
        }

        /// <summary>
        /// Follows the same fallback pattern as GetTriggerEdge. FREE_RUN, MULTI, SINGLE, TIME and
        /// USER map across, and anything else yields TriggerMode.NONE with no exception.
        /// </summary>
        public static TriggerMode GetTriggerMode(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerMode aTriggerModeTzm)
        {
            switch (aTriggerModeTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerMode.FREE_RUN:
                    return TriggerMode.FREE_RUN;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerMode.MULTI:
                    return TriggerMode.MULTI;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerMode.SINGLE:
                    return TriggerMode.SINGLE;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerMode.TIME:
                    return TriggerMode.TIME;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TriggerMode.USER:
                    return TriggerMode.USER;
                default:
                    // Because NONE is returned rather than thrown, callers that must reject bad
                    // stored modes have to check for NONE themselves.
                    return TriggerMode.NONE;
            }
        }

        /// <summary>
        /// Converts magnitude units from storage to model: fifteen listed members. The list is
        /// smaller than GetSRMUnit's: it has no dBA case and no _IQ cases, so those units can never
        /// come out of this method, and a storage value without a case here throws.
        /// </summary>
        public static UnitMagn GetUnitMagn(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn aUnitMagn)
        {
            switch (aUnitMagn)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.A:
                    return UnitMagn.A;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.A_Per_m:
                    return UnitMagn.A_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBA_per_m:
                    return UnitMagn.dBA_per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBm:
                    return UnitMagn.dBm;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBmV:
                    return UnitMagn.dBmV;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBmV_Per_m:
                    return UnitMagn.dBmV_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBuV:
                    return UnitMagn.dBuV;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBuV_Per_m:
                    return UnitMagn.dBuV_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBV:
                    return UnitMagn.dBV;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dbV_Per_m:
                    return UnitMagn.dbV_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.Percent:
                    return UnitMagn.Percent;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.V:
                    return UnitMagn.V;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.V_Per_m:
                    return UnitMagn.V_Per_m;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.W_par_Squarecm:
                    return UnitMagn.W_par_Squarecm;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.W_Per_Squarem:
                    return UnitMagn.W_Per_Squarem;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Widens within the model: each of the fifteen listed UnitMagn members has a same-named
        /// SRMUnit member. For example, UnitMagn.dBuV_Per_m returns SRMUnit.dBuV_Per_m. SRMUnit has
        /// five members with no UnitMagn counterpart here (dBA, A_IQ, A_Per_m_IQ, V_IQ and
        /// V_Per_m_IQ), so in this class the mapping runs in this direction only.
        /// </summary>
        public static SRMUnit GetSRMUnitFromMagnitudeUnit(UnitMagn aUnitMagn)
        {
            switch (aUnitMagn)
            {
                case UnitMagn.A:
                    return SRMUnit.A;
                case UnitMagn.A_Per_m:
                    return SRMUnit.A_Per_m;
                case UnitMagn.dBA_per_m:
                    return SRMUnit.dBA_per_m;
                case UnitMagn.dBm:
                    return SRMUnit.dBm;
                case UnitMagn.dBmV:
                    return SRMUnit.dBmV;
                case UnitMagn.dBmV_Per_m:
                    return SRMUnit.dBmV_Per_m;
                case UnitMagn.dBuV:
                    return SRMUnit.dBuV;
                case UnitMagn.dBuV_Per_m:
                    return SRMUnit.dBuV_Per_m;
                case UnitMagn.dBV:
                    return SRMUnit.dBV;
                case UnitMagn.dbV_Per_m:
                    return SRMUnit.dbV_Per_m;
                case UnitMagn.Percent:
                    return SRMUnit.Percent;
                case UnitMagn.V:
                    return SRMUnit.V;
                case UnitMagn.V_Per_m:
                    return SRMUnit.V_Per_m;
                case UnitMagn.W_par_Squarecm:
                    return SRMUnit.W_par_Squarecm;
                case UnitMagn.W_Per_Squarem:
                    return SRMUnit.W_Per_Squarem;
                default:
                    // Reached only by a UnitMagn value outside the fifteen listed, such as one
                    // cast from an unnamed integer; every named listed member has a target.
                    throw new Exception();
            }
        }

        /// <summary>
        /// Takes the storage OnOff as input: Off becomes VbwMode.Off and On becomes VbwMode.On. The
        /// input is the same type GetOnOff takes; only the result type differs.
        /// </summary>
        public static VbwMode GetVbwMode(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.OnOff aVBWModeTzm)
        {
            switch (aVBWModeTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.OnOff.Off:
                    return VbwMode.Off;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.OnOff.On:
                    return VbwMode.On;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Maps seven members, A, A_IQ, B, B_IQ, C, D and D_IQ, each to the member of the same
        /// name. C converts like the others, though it is the only listed letter without an _IQ
        /// partner in this switch.
        /// </summary>
        public static WorldUnit GetWorldUnit(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit aWorldUnitTzm)
        {
            switch (aWorldUnitTzm)
            {
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit.A:
                    return WorldUnit.A;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit.A_IQ:
                    return WorldUnit.A_IQ;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit.B:
                    return WorldUnit.B;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit.B_IQ:
                    return WorldUnit.B_IQ;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit.C:
                    return WorldUnit.C;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit.D:
                    return WorldUnit.D;
                case Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.WorldUnit.D_IQ:
                    return WorldUnit.D_IQ;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The reverse of GetSRMUnit, converting model SRMUnit to storage SRMUnit for the same
        /// twenty members. Paired with GetSRMUnit, a value survives a round trip unchanged:
        /// SRMUnit.V_Per_m_IQ goes out as the storage V_Per_m_IQ and comes back as V_Per_m_IQ. A
        /// unit added to either enum needs a case in both methods, or it throws on whichever side
        /// lacks it.
        /// </summary>
        public static Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit GetSRMUnitTzm(SRMUnit aSRMUnit)
        {
            switch (aSRMUnit)
            {
                case SRMUnit.A:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A;
                case SRMUnit.A_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A_Per_m;
                case SRMUnit.dBA:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBA;
                case SRMUnit.dBA_per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBA_per_m;
                case SRMUnit.dBm:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBm;
                case SRMUnit.dBmV:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBmV;
                case SRMUnit.dBmV_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBmV_Per_m;
                case SRMUnit.dBuV:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBuV;
                case SRMUnit.dBuV_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBuV_Per_m;
                case SRMUnit.dBV:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dBV;
                case SRMUnit.dbV_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.dbV_Per_m;
                case SRMUnit.Percent:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.Percent;
                case SRMUnit.V_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V_Per_m;
                case SRMUnit.W_par_Squarecm:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.W_par_Squarecm;
                case SRMUnit.W_Per_Squarem:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.W_Per_Squarem;
                case SRMUnit.A_IQ:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A_IQ;
                case SRMUnit.A_Per_m_IQ:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.A_Per_m_IQ;
                case SRMUnit.V:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V;
                case SRMUnit.V_IQ:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V_IQ;
                case SRMUnit.V_Per_m_IQ:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.SRMUnit.V_Per_m_IQ;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The reverse of GetUnitMagn, converting model UnitMagn to storage UnitMagn for the same
        /// fifteen members. For example, UnitMagn.dBm goes out as the storage dBm, and GetUnitMagn
        /// brings it back as dBm. The case lists must stay matched, or a round trip fails on the
        /// side missing the member.
        /// </summary>
        public static Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn GetUnitMagnTzm(UnitMagn aUnitMagn)
        {
            switch (aUnitMagn)
            {
                case UnitMagn.A:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.A;
                case UnitMagn.A_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.A_Per_m;
                case UnitMagn.dBA_per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBA_per_m;
                case UnitMagn.dBm:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBm;
                case UnitMagn.dBmV:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBmV;
                case UnitMagn.dBmV_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBmV_Per_m;
                case UnitMagn.dBuV:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBuV;
                case UnitMagn.dBuV_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBuV_Per_m;
                case UnitMagn.dBV:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dBV;
                case UnitMagn.dbV_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.dbV_Per_m;
                case UnitMagn.Percent:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.Percent;
                case UnitMagn.V:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.V;
                case UnitMagn.V_Per_m:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.V_Per_m;
                case UnitMagn.W_par_Squarecm:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.W_par_Squarecm;
                case UnitMagn.W_Per_Squarem:
                    return Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.UnitMagn.W_Per_Squarem;
                default:
                    // Reached only by a model UnitMagn value outside the fifteen listed; as
                    // elsewhere, it throws with no message.
                    throw new Exception();
            }
        }
    }
}
