using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// A safety sub-measurement with connector evaluation; the base class holds the data and this
	/// class only adds safety-typed views of it.
	/// </summary>
	[Serializable]
  public class SubMeasurementSafetyCon : SubMeasurement, ISubMeasurementSafetyCon
  {
    // Konstruktor für Safety Messung mit Connector
	public SubMeasurementSafetyCon(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo, ISetupSafety aSetupSpecialized, ITraceCollectionSafetyCon aTraceCollectionSpecialized, 
			                        bool aMeasurementOverdriven):
			base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized, aMeasurementOverdriven)
	  {
	  }
    /// <summary>
    /// The connector measurement keeps the safety setup; null when the stored setup is of another
    /// kind.
    /// </summary>
    public ISetupSafety SetupSafetyCon
    {
      get
      {
        return _setupSpecialized as ISetupSafety;
      }
    }
		/// <summary>
		/// Null when the stored trace collection is not an ITraceCollectionSafetyCon.
		/// </summary>
		public ITraceCollectionSafetyCon TraceCollectionSafetyCon
    {
      get
      {
        return _traceCollection as ITraceCollectionSafetyCon;
      }
    }
  }
}
