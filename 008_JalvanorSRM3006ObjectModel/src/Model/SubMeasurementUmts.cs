/*
 * UMTS sub-measurement, built either from the parts of a live measurement or from an opened TZM
 * sub-measurement; both constructors pass everything to the shared base. The getters read the
 * setup and trace collection that the base stores and present them as the UMTS types.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	[Serializable]
  public class SubMeasurementUmts : SubMeasurement, ISubMeasurementUmts
  {
    // Konstruktor für UMTS Messung
		public SubMeasurementUmts(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo, ISetupUmts aSetupSpecialized, ITraceCollectionUmts aTraceCollectionSpecialized,
			                        bool aMeasurementOverdriven):
			base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized, aMeasurementOverdriven)
	  {
	  }
    // Konstruktor für Öffnen einer TZM Datei
    public SubMeasurementUmts(ISubMeasurementUmtsTzm aSubMeasurementTzm):
      base(aSubMeasurementTzm as Database_DeviceMemory.Common.Interfaces.ISubMeasurementTzm)
    {
    }
    public ISetupUmts SetupUmts
    {
      get 
      {
        // Gives null instead of throwing when the stored setup is not a UMTS setup.
        return _setupSpecialized as ISetupUmts;
      }
    }

    public ITraceCollectionUmts TraceCollectionUmts
    {
      get 
      {
        // Gives null instead of throwing when the stored collection is not a UMTS collection.
        return _traceCollection as ITraceCollectionUmts;
      }
    }
  }
}
