using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
	/// <summary>
	/// Class to write the DevMemory safety measurement.
	/// </summary>
	internal class MeasurementWriterSafety : MeasurementWriterBase
	{
		/// <summary>
		/// standrd constructor
		/// </summary>
		/// <param name="overviewFilename">filename of the overview xml file</param>
		public MeasurementWriterSafety(string overviewFilename)
			: base(overviewFilename)
		{

		}

		/// <summary>
		/// Writes the submeasurement-specific Data to the Xml
		/// </summary>
		/// <param name="writer">the current textwriter</param>
		/// <param name="sub">Submeasurement</param>
		/// <returns>true if writing was ok</returns>
		internal override bool FillSpecificMeasurementData(XmlTextWriter writer, ISubMeasurementTzm sub)
		{
			// A submeasurement of another kind yields false and writes nothing.
			ISubMeasurementSafetyTzm safeSub = sub as ISubMeasurementSafetyTzm;
			if (safeSub == null)
			{
				return false;
			}

			// Elements are written in this fixed order. A reader of the file depends on this
			// sequence.
			writer.WriteElementString("IgGaps", DbReaderWriterHelperVersion1.GetBooleanString(safeSub.IgnoringGaps));
			writer.WriteElementString("RbwMode", DbReaderWriterHelperVersion1.GetRbwModeString(safeSub.RbwMode));
			this.WriteRbw(writer, safeSub.Rbw);
			this.WriteAverageMethod(writer, safeSub.AvgMethod);
			this.WriteTimeAverage(writer, safeSub.TimeAvg);
			this.WriteNumberAverages(writer, safeSub.NumberAverage);
			this.WriteNoiseCapData(writer, safeSub.NoiseCapFactor, safeSub.NoiseCap);
			this.WriteYData(writer, safeSub.Yref, safeSub.Yrange);
			writer.WriteElementString("DispCond", DbReaderWriterHelperVersion1.GetDisplayConditionString(safeSub.DisplayCondition));
			this.WriterDisplay(writer, safeSub.Display);
			return true;
		}

		/// <summary>
		/// Writes the submeasurement-specific Data to the Xml
		/// </summary>
		/// <param name="writer">the current textwriter</param>
		/// <param name="sub">Submeasurement</param>
		/// <returns>true if writing was ok</returns>
		internal override bool FillSpecificTraceHeader(XmlTextWriter writer, ISubMeasurementTzm sub)
		{
			ISubMeasurementSafetyTzm safeSub = sub as ISubMeasurementSafetyTzm;
			if (safeSub == null)
			{
				return false;
			}
			ITraceCollectionSafetyTzm collection = safeSub.TraceCollection;

			// Sweep data and the spatial average count go into the trace header before any trace
			// is written.
			this.WriteTraceCommonData(writer, collection.SweepCounter, collection.SweepTime, collection.AverageProgress);
			this.WriteNumberSpatialAverages(writer, collection.NumberSpatialAverages);
			return true;
		}

		/// <summary>
		/// Writes the trace data of a measurement.
		/// </summary>
		/// <param name="writer">xml textwriter</param>
		/// <param name="sub">the respective measurement to save</param>
		/// <returns>true if writing was ok</returns>
		internal override bool FillTraceData(XmlTextWriter writer, ISubMeasurementTzm sub)
		{
			ISubMeasurementSafetyTzm safeSub = sub as ISubMeasurementSafetyTzm;
			if (safeSub == null)
			{
				return false;
			}
			ITraceCollectionSafetyTzm collection = safeSub.TraceCollection;

			// The trace count is written before the traces themselves, so a reader knows how many
			// Trace elements follow.
			this.WriteNumberTraces(writer, collection.Traces.Count);
			foreach (ITraceSafetyTzm trace in collection.Traces)
			{
				this.WriteTrace(writer, trace);
			}
			return true;
		}

		/// <summary>
		/// Writes a whole trace
		/// </summary>
		/// <param name="writer">the xml textwriter</param>
		/// <param name="trace">the trace to write</param>
		private void WriteTrace(XmlTextWriter writer, ITraceSafetyTzm trace)
		{
			writer.WriteStartElement("Trace");
			// The header records the number of values, which matches the number of Tr elements
			// written below.
			this.WriteTraceHeaderData(writer, trace.Tracetype, trace.Overdriven, trace.TraceValues.Count);
			if (!this.WriteSpecificTraceHeaderData(writer, trace))
			{
				//failed writing specific data
				writer.WriteEndElement();
				return;
			}

			foreach (ITraceSafetyValueTzm tValue in trace.TraceValues)
			{
				this.WriteTraceValue(writer, tValue);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the safety-specific data of a TraceHeader.
		/// </summary>
		/// <param name="writer">xml textwriter</param>
		/// <param name="safety">safety trace tto ready data from</param>
		/// <returns>true if data could be read</returns>
		private bool WriteSpecificTraceHeaderData(XmlTextWriter writer, ITraceSafetyTzm safety)
		{
			// Total is written before Others. Each is written as a value element followed by its
			// noise flag element under the given names.
			if (!this.WriteValueNoiseFlagData(writer, "Total", "TotNoiseFl", safety.TotalValue, safety.TotalNoiseFlag))
			{
				return false;
			}
			if (!this.WriteValueNoiseFlagData(writer, "Others", "OthNoiseFl", safety.OthersValue, safety.OthersNoiseFlag))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the safety data of a simple trace value
		/// </summary>
		/// <param name="writer">xttextwriter</param>
		/// <param name="value">the trace value that sotres the data</param>
		private void WriteTraceValue(XmlTextWriter writer, ITraceSafetyValueTzm value)
		{
			writer.WriteStartElement("Tr");
			this.WriteValueNoiseFlagData(writer, "Val", "NF", value.TraceBaseValue, value.NoiseFlag);
			writer.WriteElementString("ServName", value.ServiceName);
			// Numbers are formatted with the database's number format provider, so output does not
			// depend on the current culture.
			writer.WriteElementString("Rbw", value.Rbw.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
			writer.WriteElementString("Fmin", value.FrequencyMinimum.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
			writer.WriteElementString("Fmax", value.FrequencyMaximum.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
			writer.WriteEndElement();

		}
	}
}
