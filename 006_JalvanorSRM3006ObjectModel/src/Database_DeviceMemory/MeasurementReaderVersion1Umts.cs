/*
 * Reads the UMTS part of a version-1 measurement file from an XmlTextReader. The reader only moves
 * forward: each ReadElementString consumes the next element and requires the given name, so
 * elements must appear in the file in exactly the order they are read here. Every method returns
 * false on the first value that fails to parse or to apply. ReadSpecificMeasurementData and
 * ReadSpecificTraceHeader parse every value into locals before writing anything to the
 * measurement. ReadTrace instead adds its new trace to the collection first and then fills it
 * value by value.
 */
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
	internal class MeasurementReaderVersion1Umts : MeasurementReaderVersion1Base
	{
		/// <summary>
		/// Only datasets of type UMTS are handled by this reader.
		/// </summary>
		protected override bool CheckDatasetType(MeasurementTypeTzm type)
		{
			if(type == MeasurementTypeTzm.UMTS)
			{
				return true;
			}

			return false;
		}

		internal override bool ReadSpecificMeasurementData(XmlTextReader reader, ISubMeasurementTzm measurement)
		{
			if(reader == null)
			{
				return false;
			}
			ISubMeasurementUmtsTzm subMeasurement = measurement as ISubMeasurementUmtsTzm;
			if(subMeasurement == null)
			{
				return false;
			}

			// Every number in this reader is parsed with the same shared version-1 number style
			// and format provider.
			string nodeAsString = reader.ReadElementString("Fcent");
			double fcent;
			if(!double.TryParse(nodeAsString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out fcent))
			{
				return false;
			}

			// The base helpers that follow consume, in this order: average method, time average,
			// number average, noise cap data, Y data and display.
			AvgMethod avgMethod;
			if(!this.ReadAverageMehod(reader, out avgMethod))
			{
				return false;
			}

			int series;
			if(!ReadTimeAverage(reader, out series))
			{
				return false;
			}

			int samples;
			if(!ReadNumberAverage(reader, out samples))
			{
				return false;
			}

			int noiseCapFactor;
			bool noiseCap;
			if(!ReadNoiseCapData(reader, out noiseCapFactor, out noiseCap))
			{
				return false;
			}

			IYDataTzm yData;
			if(!ReadYData(reader, out yData))
			{
				return false;
			}

			DisplayType display;
			if(!ReadDisplay(reader, out display))
			{
				return false;
			}

			// PwrFact must directly follow the display element, and PwrMode must follow PwrFact.
			nodeAsString = reader.ReadElementString("PwrFact");
			float pwrFactor;
			if(!float.TryParse(nodeAsString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out pwrFactor))
			{
				return false;
			}

			nodeAsString = reader.ReadElementString("PwrMode");
			// PwrMode goes through the boolean helper, which has no failure path here.
			bool pwrMode = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(nodeAsString);

			//order is important!
			if(!subMeasurement.TrySetFrequencyCenter(fcent))
			{
				return false;
			}
			// Setters run in the marked order. If one fails, the settings applied before it stay
			// on the sub-measurement.
			if(!subMeasurement.TrySetAveraging(avgMethod, series, samples))
			{
				return false;
			}
			if(!subMeasurement.TrySetNoiseCap(noiseCapFactor, noiseCap))
			{
				return false;
			}
			if(!subMeasurement.TrySetYData(yData.Yref, yData.Yrange))
			{
				return false;
			}
			// Display is assigned directly, so this step cannot fail.
			subMeasurement.Display = display;
			if(!subMeasurement.TrySetCorrectionFactor(pwrFactor, pwrMode))
			{
				return false;
			}

			return true;
		}

		internal override bool ReadSpecificTraceHeader(XmlTextReader reader, ISubMeasurementTzm measurement)
		{
			if(reader == null)
			{
				return false;
			}
			ISubMeasurementUmtsTzm subMeasurement = measurement as ISubMeasurementUmtsTzm;
			if(subMeasurement == null)
			{
				return false;
			}
			ITraceCollectionUmtsTzm traceCollection = subMeasurement.TraceCollection;

			uint sweepCounter;
			long sweepTime;
			long averageProgress;
			if(!ReadTraceCommonData(reader, out sweepCounter, out sweepTime, out averageProgress))
			{
				return false;
			}

			// TotVal, TotMVal and the AnVal/AnFlag and AnMVal/AnMFlag pairs must all be present
			// and must parse. Any failure returns false before the trace collection is touched.
			string nodeAsString = reader.ReadElementString("TotVal");
			float numberTotalValue;
			if(!float.TryParse(nodeAsString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out numberTotalValue))
			{
				return false;
			}

			nodeAsString = reader.ReadElementString("TotMVal");
			float maxTotalValue;
			if(!float.TryParse(nodeAsString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out maxTotalValue))
			{
				return false;
			}

			float anVal;
			NoiseFlagsTzm anValFlag;
			if(!ReadValueNoiseFlagData(reader, "AnVal", "AnFlag", out anVal,out anValFlag))
			{
				return false;
			}
			float anmVal;
			NoiseFlagsTzm anmValFlag;
			if (!ReadValueNoiseFlagData(reader, "AnMVal", "AnMFlag", out anmVal, out anmValFlag))
			{
				return false;
			}

			//order is important
			traceCollection.SweepCounter = sweepCounter;
			// The sweep counter, sweep time and average progress are written only after every
			// element above has been read successfully.
			traceCollection.SweepTime = sweepTime;
			traceCollection.AverageProgress = averageProgress;

			return true;
		}

		internal override bool ReadTrace(XmlTextReader reader, ISubMeasurementTzm measurement)
		{
			ISubMeasurementUmtsTzm subMeasurement = measurement as ISubMeasurementUmtsTzm;
			if(subMeasurement == null)
			{
				return false;
			}

			// ReadStartElement throws an XmlException when the current element is not Trace.
			reader.ReadStartElement("Trace");

			TraceType type;
			bool overdriven;
			int actualValuesCount;
			if(!ReadTraceHeaderData(reader, out type, out overdriven, out actualValuesCount))
			{
				return false;
			}

			// The trace joins the collection before any of its values are read. If a later value
			// fails, the collection keeps this partly filled trace.
			ITraceUmtsTzm trace = new TraceUmtsAlritra(type, overdriven);
			subMeasurement.TraceCollection.AddTrace(trace);

			ITraceUmtsValueTzm traceValue;
			// Reads exactly actualValuesCount Tr elements. A count of 3 reads three, and a count
			// of 0 reads none and closes Trace at once.
			for (int i = 0; i < actualValuesCount; i++)
			{
				if(!ReadTraceValue(reader, out traceValue))
				{
					return false;
				}
				if(!trace.TryAddValue(traceValue))
				{
					return false;
				}
			}

			//Tr-Node

			reader.ReadEndElement();


			return true;
		}

		/// <summary>
		/// Reads one Tr element whose children are Code, Val and Sel, in that order. On a parse
		/// failure it returns false with value null, and the closing Tr tag is not consumed.
		/// </summary>
		private bool ReadTraceValue(XmlTextReader reader, out ITraceUmtsValueTzm value)
		{
			value = null;
			//Start Tr-Node
			reader.ReadStartElement("Tr");

			string nodeAsString;
			nodeAsString = reader.ReadElementString("Code");
			short code;
			if(!short.TryParse(nodeAsString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out code))
			{
				return false;
			}

			nodeAsString = reader.ReadElementString("Val");
			float average;
			if(!float.TryParse(nodeAsString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out average))
			{
				return false;
			}

			nodeAsString = reader.ReadElementString("Sel");
			bool selected = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(nodeAsString);

			// The constructor takes its arguments as average, code, selected, which differs from
			// the order in which they are read.
			value = new TraceUmtsValueTzm(average, code, selected);

			reader.ReadEndElement();
			return true;
		}
	}
}
