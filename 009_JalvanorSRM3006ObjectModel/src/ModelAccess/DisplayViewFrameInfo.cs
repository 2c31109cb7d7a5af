/*
 * Provides the axis and scale values that a display frame needs for one sub-measurement. It reads
 * them from the setup object for that measurement type or, for some values, from the loaded trace
 * collection. Most getters switch on DatasetHeader.MeasurementType and use an as cast to reach the
 * matching interface, so a type-specific setup is only touched on its own branch. Types that are
 * not handled fall back to a sentinel such as 1, 0, NaN or negative infinity. YscaleMin builds on
 * YscaleRef and YscaleRange, subtracting for dB units and dividing by a power of ten for linear
 * units. Nothing is cached, so each getter reads the model again.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class DisplayViewFrameInfo : DisplayViewFrameInfoDataset, IDisplayViewFrameInfo
    {
        /// <summary>
        /// This is the base's _dataset cast back to ISubMeasurement and set once in the
        /// constructor. The getters that switch on its header or setup dereference it before any
        /// null check, so they need it non-null. MeasurementRange, SelectedUnit, WorldUnit and
        /// WorldUnitOffset return a fallback when it is null instead of throwing.
        /// </summary>
        private ISubMeasurement _subMeasurement;

        public DisplayViewFrameInfo(ISubMeasurement aSubMeasurement)
            : base((IDataset)aSubMeasurement)
        {
            // The value is read back from the base's _dataset rather than from aSubMeasurement.
            // The explicit cast throws InvalidCastException if that object is not an
            // ISubMeasurement.
            _subMeasurement = (ISubMeasurement)_dataset;
        }

        /// <summary>
        /// This is the spacing between adjacent X points. It is the spectrum frequency step for
        /// Spectrum and SpectrumSgram, the trigger time resolution for Scope, and 1 for every other
        /// type.
        /// </summary>
        public double DeltaX
        {
            get
            {
                switch (_subMeasurement.DatasetHeader.MeasurementType)
                {
                    case MeasurementType.Spectrum:
                        {
                            // DeltaFrequency comes from the trace collection, which is only read
                            // here once IsSubMeasurementRead is true; before that the step
                            // defaults to 1. If TraceCollection is not an
                            // ITraceCollectionSpectrum, the as cast yields null and the next
                            // member access throws NullReferenceException.
                            if (_subMeasurement != null && _subMeasurement.IsSubMeasurementRead)
                            {
                                return (_subMeasurement.TraceCollection as ITraceCollectionSpectrum).TraceCollectionParamsSpectrum.DeltaFrequency;
                            }
                            else
                            {
                                return 1;
                            }

                        }
                    case MeasurementType.SpectrumSgram:
                        {
                            if (_subMeasurement != null && _subMeasurement.IsSubMeasurementRead)
                            {
                                return (_subMeasurement.TraceCollection as ITraceCollectionSpectrum).TraceCollectionParamsSpectrum.DeltaFrequency;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    case MeasurementType.Scope:
                        {
                            // Scope takes its step from the setup rather than the traces, so this
                            // branch has no IsSubMeasurementRead check.
                            return (_subMeasurement as ISubMeasurementScope).SetupScope.TriggerData.TimeResolution;
                        }
                    default:
                        {
                            return 1;
                        }
                }
            }
        }

        /// <summary>
        /// Returns true only for the linear field-strength, current and voltage units (including
        /// the IQ variants) and the power-density units. Every dB unit, Percent and any unit not
        /// listed return false. YscaleMin groups the units the same way for its arithmetic.
        /// </summary>
        public bool IsLogYscale
        {
            get
            {
                switch (_subMeasurement.SetupCommon.MeasurementUnit)
                {
                    case SRMUnit.dBm:
                    case SRMUnit.dBV:
                    case SRMUnit.dBuV:
                    case SRMUnit.dBmV:
                    case SRMUnit.dBuV_Per_m:
                    case SRMUnit.dBA_per_m:
                    case SRMUnit.dBA:
                    case SRMUnit.dbV_Per_m:
                    case SRMUnit.dBmV_Per_m:
                        {
                            return false;
                        }
                    case SRMUnit.Percent:
                        {
                            return false;
                        }
                    case SRMUnit.A_Per_m_IQ:
                    case SRMUnit.V_Per_m:
                    case SRMUnit.A_Per_m:
                    case SRMUnit.V:
                    case SRMUnit.A:
                    case SRMUnit.V_IQ:
                    case SRMUnit.V_Per_m_IQ:
                        {
                            return true;
                        }
                    // Power-density units are a separate group because YscaleMin divides them by
                    // 10^(range/10) instead of the 10^(range/20) used for amplitude units.
                    case SRMUnit.W_Per_Squarem:
                    case SRMUnit.W_par_Squarecm:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// Reads the value from SetupCommon. Negative infinity means there is no sub-measurement.
        /// </summary>
        public float MeasurementRange
        {
            get
            {
                if (_subMeasurement != null)
                {
                    return _subMeasurement.SetupCommon.MeasurementRange;
                }
                return float.NegativeInfinity;
            }
        }

        /// <summary>
        /// Resolution bandwidth, read from the setup of each type that has one. Umts and any other
        /// unlisted type return NaN, which compares unequal to every value, itself included, so
        /// callers must test for it with double.IsNaN.
        /// </summary>
        public double Rbw
        {
            get
            {
                switch (_subMeasurement.DatasetHeader.MeasurementType)
                {
                    case MeasurementType.LevelRecorder:
                        {
                            return (_subMeasurement as ISubMeasurementLevelRecorder).SetupLevelRecorder.Rbw;
                        }
                    case MeasurementType.Safety:
                        {
                            return (_subMeasurement as ISubMeasurementSafety).SetupSafety.Rbw;
                        }
                    case MeasurementType.SafetyCon:
                        {
                            return (_subMeasurement as ISubMeasurementSafetyCon).SetupSafetyCon.Rbw;
                        }
                    case MeasurementType.Scope:
                        {
                            return (_subMeasurement as ISubMeasurementScope).SetupScope.Rbw;
                        }
                    case MeasurementType.Spectrum:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrum).SetupSpectrum.Rbw;
                        }
                    case MeasurementType.SpectrumSgram:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrumSgram).SetupSpectrumSgram.Rbw;
                        }
                    default:
                        {
                            return double.NaN;
                        }
                }
            }
        }

        public SRMUnit SelectedUnit
        {
            get
            {
                if (_subMeasurement != null)
                {
                    return _subMeasurement.SetupCommon.MeasurementUnit;
                }
                // With no sub-measurement the unit falls back to dBm.
                return SRMUnit.dBm;
            }
        }

        /// <summary>
        /// Left edge of the X axis. It is Fmin for the two spectrum types and 0 for Scope and all
        /// other types. For Scope this pairs with StopX, so the axis spans 0 to TimeSpan.
        /// </summary>
        public double StartX
        {
            get
            {
                switch (_subMeasurement.DatasetHeader.MeasurementType)
                {
                    case MeasurementType.Spectrum:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrum).SetupSpectrum.Fmin;
                        }
                    case MeasurementType.SpectrumSgram:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrumSgram).SetupSpectrumSgram.Fmin;
                        }
                    case MeasurementType.Scope:
                        {
                            return 0;
                        }
                    default:
                        {
                            return 0;
                        }
                }
            }
        }

        /// <summary>
        /// Right edge of the X axis, paired with StartX. It is Fmax for the spectrum types and the
        /// trigger TimeSpan for Scope. For Safety and SafetyCon it is derived from the first
        /// trace's length. It is 1 for other types, or when the traces have not been read yet.
        /// </summary>
        public double StopX
        {
            get
            {
                switch (this._subMeasurement.DatasetHeader.MeasurementType)
                {
                    case MeasurementType.Spectrum:
                        {
                            return (this._subMeasurement as ISubMeasurementSpectrum).SetupSpectrum.Fmax;
                        }
                    case MeasurementType.SpectrumSgram:
                        {
                            return (this._subMeasurement as ISubMeasurementSpectrumSgram).SetupSpectrumSgram.Fmax;
                        }
                    case MeasurementType.Scope:
                        {
                            return (this._subMeasurement as ISubMeasurementScope).SetupScope.TriggerData.TimeSpan;
                        }
                    case MeasurementType.Safety:
                        {
                            // Trace data is only read here once the sub-measurement is read, so
                            // unread Safety data reports 1.
                            if (_subMeasurement != null && _subMeasurement.IsSubMeasurementRead)
                            {
                                ITraceCollectionSafety tc = _subMeasurement.TraceCollection as ITraceCollectionSafety;
                                // The trace collection is treated as a list of traces, and only
                                // the first trace is inspected. If the as cast above yields null,
                                // the list cast passes null on and indexing it throws
                                // NullReferenceException. A collection that does not implement
                                // IList<ITraceAsValues> throws InvalidCastException.
                                if (((IList<ITraceAsValues>)tc)[0] != null)
                                {
                                    // The first trace's value count minus 3 becomes the X extent,
                                    // converted from int to double. For example, 103 values give
                                    // 100, and fewer than 3 values give a negative result, such as
                                    // 2 - 3 = -1.
                                    return ((IList<ITraceAsValues>)tc)[0].Count - 3;
                                }
                                return 1;
                            }
                            return 1;
                        }
                    case MeasurementType.SafetyCon:
                        {
                            if (_subMeasurement != null && _subMeasurement.IsSubMeasurementRead)
                            {
                                ITraceCollectionSafetyCon tc = _subMeasurement.TraceCollection as ITraceCollectionSafetyCon;
                                if (((IList<ITraceAsValues>)tc)[0] != null)
                                {
                                    // This uses the same derivation as Safety: a first trace of 53
                                    // values gives 50.
                                    return ((IList<ITraceAsValues>)tc)[0].Count - 3;
                                }
                                return 1;
                            }
                            return 1;
                        }
                    default:
                        {
                            return 1;
                        }
                }
            }
        }

        /// <summary>
        /// Every path ends in float.NegativeInfinity, both for the listed measurement types and
        /// when _subMeasurement is null. The result therefore never depends on the data.
        /// </summary>
        public float Threshold
        {
            get
            {
                if (_subMeasurement != null)
                {
                    switch (_subMeasurement.DatasetHeader.MeasurementType)
                    {
                        case MeasurementType.Safety:
                            {
                                break;
                            }
                        case MeasurementType.SafetyCon:
                            {
                                break;
                            }
                        case MeasurementType.Scope:
                            {
                                break;
                            }
                        case MeasurementType.Spectrum:
                            {
                                break;
                            }
                        default:
                            {
                                return float.NegativeInfinity;
                            }
                    }
                    return float.NegativeInfinity;
                }
                return float.NegativeInfinity;
            }
        }

        public WorldUnit WorldUnit
        {
            get
            {
                if (_subMeasurement != null)
                {
                    return _subMeasurement.SetupCommon.WorldUnit;
                }
                // With no sub-measurement the world unit falls back to A.
                return WorldUnit.A;
            }
        }

        /// <summary>
        /// Reads the offset from SetupCommon. It returns negative infinity when there is no
        /// sub-measurement, the same sentinel that MeasurementRange uses.
        /// </summary>
        public float WorldUnitOffset
        {
            get
            {
                if (_subMeasurement != null)
                {
                    return _subMeasurement.SetupCommon.WorldUnitOffset;
                }
                return float.NegativeInfinity;
            }
        }

        /// <summary>
        /// Bottom of the Y axis, derived from the upper reference YscaleRef and the span
        /// YscaleRange. How the two combine depends on the unit.
        /// </summary>
        public float YscaleMin
        {
            get
            {
                switch (_subMeasurement.SetupCommon.MeasurementUnit)
                {
                    case SRMUnit.dBm:
                    case SRMUnit.dBV:
                    case SRMUnit.dBuV:
                    case SRMUnit.dBmV:
                    case SRMUnit.dBuV_Per_m:
                    case SRMUnit.dBA_per_m:
                    case SRMUnit.dBA:
                    case SRMUnit.dbV_Per_m:
                    case SRMUnit.dBmV_Per_m:
                        {
                            // Logarithmic units subtract the span: a reference of 10 dBm with a 60
                            // dB range gives -50. For an unlisted measurement type both inputs are
                            // negative infinity, and subtracting them yields NaN.
                            return YscaleRef - YscaleRange;
                        }
                    case SRMUnit.Percent:
                        {
                            // Percent divides by 10^(range/10), like the power units: a reference
                            // of 100 with a 20 dB range gives 100 / 100 = 1.
                            return YscaleRef / (float)Math.Pow(10, YscaleRange / 10.0);
                        }
                    case SRMUnit.A_Per_m_IQ:
                    case SRMUnit.V_Per_m:
                    case SRMUnit.A_Per_m:
                    case SRMUnit.V:
                    case SRMUnit.A:
                    case SRMUnit.V_IQ:
                    case SRMUnit.V_Per_m_IQ:
                        {
                            // Amplitude units turn the dB range into a factor with 10^(range/20):
                            // a reference of 1 V with a 60 dB range gives 1 / 1000 = 0.001.
                            // YscaleRange is a float, so range/20 is not integer division.
                            return YscaleRef / (float)Math.Pow(10, YscaleRange / 20);
                        }
                    case SRMUnit.W_Per_Squarem:
                    case SRMUnit.W_par_Squarecm:
                        {
                            // Power density uses 10^(range/10): a reference of 100 W/m² with a 30
                            // dB range gives 100 / 1000 = 0.1.
                            return YscaleRef / (float)Math.Pow(10, YscaleRange / 10);
                        }
                    default:
                        {
                            // Units that are not listed are handled like dB units and use plain
                            // subtraction.
                            return YscaleRef - YscaleRange;
                        }
                }
            }
        }

        /// <summary>
        /// Reads the Y span from the YData of the type's own setup. Umts is handled here even
        /// though Rbw has no Umts case. Unlisted types return negative infinity.
        /// </summary>
        public float YscaleRange
        {
            get
            {
                switch (_subMeasurement.DatasetHeader.MeasurementType)
                {
                    case MeasurementType.LevelRecorder:
                        {
                            return (_subMeasurement as ISubMeasurementLevelRecorder).SetupLevelRecorder.YData.YRange;
                        }
                    case MeasurementType.Safety:
                        {
                            return (_subMeasurement as ISubMeasurementSafety).SetupSafety.YData.YRange;
                        }
                    case MeasurementType.SafetyCon:
                        {
                            return (_subMeasurement as ISubMeasurementSafetyCon).SetupSafetyCon.YData.YRange;
                        }
                    case MeasurementType.Scope:
                        {
                            return (_subMeasurement as ISubMeasurementScope).SetupScope.YData.YRange;
                        }
                    case MeasurementType.Spectrum:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrum).SetupSpectrum.YData.YRange;
                        }
                    case MeasurementType.SpectrumSgram:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrumSgram).SetupSpectrumSgram.YData.YRange;
                        }
                    case MeasurementType.Umts:
                        {
                            return (_subMeasurement as ISubMeasurementUmts).SetupUmts.YData.YRange;
                        }
                    default:
                        {
                            return float.NegativeInfinity;
                        }
                }
            }
        }

        /// <summary>
        /// Reads the Y reference that YscaleMin works down from, using the same setup objects as
        /// YscaleRange. The two switches must cover the same types so that the reference and the
        /// span come from one setup.
        /// </summary>
        public float YscaleRef
        {
            get
            {
                switch (_subMeasurement.DatasetHeader.MeasurementType)
                {
                    case MeasurementType.LevelRecorder:
                        {
                            return (_subMeasurement as ISubMeasurementLevelRecorder).SetupLevelRecorder.YData.YRef;
                        }
                    case MeasurementType.Safety:
                        {
                            return (_subMeasurement as ISubMeasurementSafety).SetupSafety.YData.YRef;
                        }
                    case MeasurementType.SafetyCon:
                        {
                            return (_subMeasurement as ISubMeasurementSafetyCon).SetupSafetyCon.YData.YRef;
                        }
                    case MeasurementType.Scope:
                        {
                            return (_subMeasurement as ISubMeasurementScope).SetupScope.YData.YRef;
                        }
                    case MeasurementType.Spectrum:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrum).SetupSpectrum.YData.YRef;
                        }
                    case MeasurementType.SpectrumSgram:
                        {
                            return (_subMeasurement as ISubMeasurementSpectrumSgram).SetupSpectrumSgram.YData.YRef;
                        }
                    case MeasurementType.Umts:
                        {
                            return (_subMeasurement as ISubMeasurementUmts).SetupUmts.YData.YRef;
                        }
                    default:
                        {
                            return float.NegativeInfinity;
                        }
                }
            }
        }
    }
}
