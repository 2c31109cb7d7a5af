/*
 * A scope sub measurement that passes everything to SubMeasurement and only adds typed views of
 * the setup and trace collection that the base holds.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	[Serializable]
	public class SubMeasurementScope : SubMeasurement, ISubMeasurementScope
	{

		#region constructor

		public SubMeasurementScope(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo, ISetupScope aSetupSpecialized,
			ITraceCollectionScope aTraceCollectionSpecialized, bool aMeasurementOverdriven)
			: base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized, aMeasurementOverdriven)
		{ }

		public SubMeasurementScope(ISubMeasurementScopeTzm aSubMeasurementTzm)
			: base(aSubMeasurementTzm)
		{ }
		#endregion


		#region ISubMeasurementScope Members

		/// <summary>
		/// Casts the base's setup, and throws InvalidCastException if the stored object does not
		/// implement ISetupScope. The typed constructor ensures the type; with the record
		/// constructor, it depends on what the base builds.
		/// </summary>
		public ISetupScope SetupScope
		{
			get { return (ISetupScope)_setupSpecialized; }
		}

		/// <summary>
		/// Follows the same cast rule for the trace collection and ITraceCollectionScope.
		/// </summary>
		public ITraceCollectionScope TraceCollectionScope
		{
			get { return (ITraceCollectionScope)_traceCollection; }
		}
		#endregion
	}
}
