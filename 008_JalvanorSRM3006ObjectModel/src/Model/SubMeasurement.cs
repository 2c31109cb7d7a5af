/*
 * Models one measurement working set by adding to Dataset a read flag, an overdriven flag, a setup
 * and a trace collection. The first constructor takes an already built setup and trace collection
 * along with a measurement frame. The second builds everything from a device memory
 * sub-measurement, picking concrete setup and trace collection classes from its measurement type.
 * The properties only read these fields; apart from the protected _isSubMeasurementRead, every
 * field is readonly and set only in a constructor.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary> Represents a working set (here an instance).  </summary>
    [Serializable]
    public class SubMeasurement : Dataset, ISubMeasurement
    {
        /// <summary> Can be used in specialized derived classes when further informations are needed. </summary>
		protected bool _isSubMeasurementRead;
        /// <summary>
        /// Comes straight from the constructor argument or from the device memory DataSetOverdriven
        /// flag, and cannot change afterwards.
        /// </summary>
        protected readonly bool _measurementOverdriven;

        /// <summary> Comprises a collection of _setupItem as a reference. </summary>
		protected readonly ISetupCommon      _setupSpecialized;
        /// <summary> Holds a specialization of traces for a measurement working scheme. </summary>
		protected readonly ITraceCollection _traceCollection;


        /// <summary>
        /// Initializes an instance on base of several given arguments.
        /// </summary>
		public SubMeasurement(IMeasurementFrame    aMeasurementFrame,
			                  IDatasetInfo         aDatasetInfo,
			                  ISetupCommon         aSetupSpecialized,
			                  ITraceCollection     aTraceCollectionSpecialized,
			                  bool                 aMeasurementOverdriven)
			: base(aMeasurementFrame, aDatasetInfo)
		{
			// A sub-measurement built from an in-memory frame counts as already read; the device
			// memory path instead copies IsSubDataReadTzm.
			_isSubMeasurementRead    = true;

			_measurementOverdriven   = aMeasurementOverdriven;
			_setupSpecialized        = aSetupSpecialized;

			_traceCollection         = aTraceCollectionSpecialized;
		}

        /// <summary>
        /// The base constructor first builds the header, DatasetInfo and validity flag from the
        /// same object, so by this point only the subclass fields remain to be filled.
        /// </summary>
        public SubMeasurement(ISubMeasurementTzm aSubMeasurementTzm)
            : base(aSubMeasurementTzm)
        {
            _isSubMeasurementRead = aSubMeasurementTzm.IsSubDataReadTzm;
            _measurementOverdriven = aSubMeasurementTzm.DataSetOverdriven;

            // Uses the same conversion the base constructor uses for the header's measurement
            // type, so the chosen branch matches the header.
            MeasurementType measurementType = MeasurementTypeConvert.GetMeasurementType(aSubMeasurementTzm.Type);
            // Each case casts the argument to its type-specific interface, which throws
            // InvalidCastException if the object does not implement it. A measurement type without
            // a case leaves the setup and the trace collection null.
            switch (measurementType)
            {
                case MeasurementType.LevelRecorder:
                    {
                        _setupSpecialized = new SetupLevelRecorder((ISubMeasurementLevelRecorderTzm)aSubMeasurementTzm);

                        ITraceCollectionLevelRecorderTzm traceCollectionLevelRecorderTzm = ((ISubMeasurementLevelRecorderTzm)aSubMeasurementTzm).TraceCollection;

                        _traceCollection = new TraceCollectionLevelRecorder(traceCollectionLevelRecorderTzm);
                    }
                    break;
                // Lte, Safety, SafetyCon and Scope trace collections also receive the whole
                // sub-measurement. LevelRecorder, Spectrum and Umts trace collections receive only
                // the device trace collection.
                case MeasurementType.Lte:
                    {
                        _setupSpecialized = new SetupLte((ISubMeasurementLteTzm)aSubMeasurementTzm);

                        ITraceCollectionLteTzm traceCollectionLteTzm = ((ISubMeasurementLteTzm)aSubMeasurementTzm).TraceCollection;
                        
                        _traceCollection = new TraceCollectionLte(traceCollectionLteTzm, (ISubMeasurementLteTzm)aSubMeasurementTzm);
                    }
                    break;
                case MeasurementType.Safety:
                    {
                        _setupSpecialized = new SetupSafety((ISubMeasurementSafetyTzm)aSubMeasurementTzm);

                        ITraceCollectionSafetyTzm traceCollectionSafetyTzm = ((ISubMeasurementSafetyTzm)aSubMeasurementTzm).TraceCollection;
                        
                        _traceCollection = new TraceCollectionSafety(traceCollectionSafetyTzm, (ISubMeasurementSafetyTzm)aSubMeasurementTzm);
                    }
                    break;
                // SafetyCon reuses SetupSafety, built from the _Con interface, but gets its own
                // TraceCollectionSafetyCon.
                case MeasurementType.SafetyCon:
                    {
                        _setupSpecialized = new SetupSafety((ISubMeasurementSafety_ConTzm)aSubMeasurementTzm);

                        ITraceCollectionSafety_ConTzm traceCollectionSafetyTzm = ((ISubMeasurementSafety_ConTzm)aSubMeasurementTzm).TraceCollection;
                        
                        _traceCollection = new TraceCollectionSafetyCon(traceCollectionSafetyTzm, (ISubMeasurementSafety_ConTzm)aSubMeasurementTzm);
                    }
                    break;
                case MeasurementType.Scope:
                    {
                        _setupSpecialized = new SetupScope((ISubMeasurementScopeTzm)aSubMeasurementTzm);

                        ITraceCollectionScopeTzm traceCollectionScopeTzm = ((ISubMeasurementScopeTzm)aSubMeasurementTzm).TraceCollection;
                        
                        _traceCollection = new TraceCollectionScope(traceCollectionScopeTzm, (ISubMeasurementScopeTzm)aSubMeasurementTzm);
                    }
                    break;
                case MeasurementType.Spectrum:
                    {
                        _setupSpecialized = new SetupSpectrum((ISubMeasurementSpectrumTzm)aSubMeasurementTzm);

                        ITraceCollectionSpectrumTzm traceCollectionSpectrumTzm = ((ISubMeasurementSpectrumTzm)aSubMeasurementTzm).TraceCollection;

                        _traceCollection = new TraceCollectionSpectrum(traceCollectionSpectrumTzm);
                    }
                    break;
                case MeasurementType.Umts:
                    {
                        _setupSpecialized = new SetupUmts((ISubMeasurementUmtsTzm)aSubMeasurementTzm);

                        ITraceCollectionUmtsTzm traceCollectionUmtsTzm = ((ISubMeasurementUmtsTzm)aSubMeasurementTzm).TraceCollection;
                        
                        _traceCollection = new TraceCollectionUmts(traceCollectionUmtsTzm);
                    }
                    break;
            }
        }

		/// <summary> Can be used in specialized derived classes when further informations are needed. </summary>
		public bool                       IsSubMeasurementRead                          { get { return _isSubMeasurementRead;                   } }
        /// <summary>
        /// Not settable; the value is fixed at construction.
        /// </summary>
        public bool                       MeasurementOverdriven                          { get { return _measurementOverdriven;                } }
        /// <summary> Provides common setup. </summary>
		public ISetupCommon               SetupCommon                                    { get { return _setupSpecialized;                       } }
		/// <summary> Provides the measurement result values. </summary>
		public ITraceCollection           TraceCollection                                { get { return this._traceCollection;                   } }


        /// <summary> For internal purpose. </summary>
        protected void initializeSubMeasurement()
        {
        }
    }
}
