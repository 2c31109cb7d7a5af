/*
 * Level recorder sub-measurement, built either from the parts of a live measurement or from an
 * opened TZM sub-measurement; both constructors hand everything to the shared base. The two
 * getters read the setup and trace collection that the base stores and present them as the level
 * recorder types, without making copies.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	[Serializable]
  public class SubMeasurementLevelRecorder : SubMeasurement, ISubMeasurementLevelRecorder
  {
    // Konstruktor für LevelRecorder Messung
    public SubMeasurementLevelRecorder(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo, ISetupLevelRecorder aSetupSpecialized, ITraceCollectionLevelRecorder aTraceCollectionSpecialized, bool aMeasurementOverdriven)
      : base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized,  aMeasurementOverdriven)
    {
    }
    // Konstruktor für Öffnen einer TZM Datei
    public SubMeasurementLevelRecorder(ISubMeasurementLevelRecorderTzm aSubMeasurementTzm) :
      base(aSubMeasurementTzm as ISubMeasurementTzm)
    {
    }
    public ISetupLevelRecorder SetupLevelRecorder
    {
      // With the as cast, a stored setup of another type gives null here instead of throwing.
      get { return _setupSpecialized as ISetupLevelRecorder; }
    }

    public ITraceCollectionLevelRecorder TraceCollectionLevelRecorder
    {
      // Gives null in the same way when the stored collection is not a level recorder collection.
      get { return _traceCollection as ITraceCollectionLevelRecorder; }
    }
  }
}
