/*
 * Safety sub-measurement, built either from the parts of a live measurement or from an opened TZM
 * sub-measurement; both constructors delegate everything to the shared base. The getters read the
 * setup and trace collection that the base stores and present them as the safety types.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	[Serializable]
  public class SubMeasurementSafety : SubMeasurement, ISubMeasurementSafety
  {
    // Konstruktor für Safety Messung
	public SubMeasurementSafety(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo, ISetupSafety aSetupSpecialized, ITraceCollectionSafety aTraceCollectionSpecialized, 
			                        bool aMeasurementOverdriven):
			base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized, aMeasurementOverdriven)
	  {
	  }
    // Konstruktor für Öffnen einer TZM Datei
    public SubMeasurementSafety(ISubMeasurementSafetyTzm aSubMeasurementTzm) :
      base(aSubMeasurementTzm as Database_DeviceMemory.Common.Interfaces.ISubMeasurementTzm)
    {
    }
    public ISetupSafety SetupSafety
    {
      get
      {
        // Gives null instead of throwing when the stored setup is not a safety setup.
        return _setupSpecialized as ISetupSafety;
      }
    }
		public ITraceCollectionSafety TraceCollectionSafety
    {
      get
      {
        // Gives null instead of throwing when the stored collection is not a safety collection.
        return _traceCollection as ITraceCollectionSafety;
      }
    }
  }
}
