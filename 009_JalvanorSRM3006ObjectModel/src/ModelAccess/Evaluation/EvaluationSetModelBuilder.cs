/*
 * Builds a starting evaluation setup for a sub-measurement. It collects the trace types the
 * sub-measurement carries and points markers A and B at an available trace. It then fills in the
 * peak table and integration settings for the two spectrum kinds, chooses an additional-result
 * kind by measurement type, and copies the device power correction for Umts and Lte. Everything
 * begins from the default EvaluationSetModel, and only the parts that match the measurement type
 * are overwritten.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
    public static class EvaluationSetModelBuilder
    {
        public static EvaluationSetModel GetInitializedEvaluationSetModel(ISubMeasurement aSubMeasurement)
        {
            // A null sub-measurement yields a null model rather than a default one.
            if (aSubMeasurement == null)
            {
                return null;
            }
            EvaluationSetModel aEvaluationSetModel = new EvaluationSetModel();
            IList<TraceTypes> availableTraceTypes = new List<TraceTypes>();

            // Trace types are collected in collection order, so index 0 below is the first trace's
            // type. A null collection leaves the list empty.
            if (aSubMeasurement.TraceCollection != null)
            {
                foreach (ITraceAsValues it in aSubMeasurement.TraceCollection)
                {
                    availableTraceTypes.Add(it.TraceParams.TraceType);
                }
            }
            ITraceMarkerModel aMarkerModel = aEvaluationSetModel.MarkerSet.A;
            // A marker keeps its default trace if that trace type is present, or if there are no
            // trace types at all; otherwise it moves to the first available one.
            if (availableTraceTypes.Contains(aMarkerModel.Trace) == false && availableTraceTypes.Count > 0)
            {
                aMarkerModel.Trace = availableTraceTypes[0];
            }
            aMarkerModel = aEvaluationSetModel.MarkerSet.B;
            if (availableTraceTypes.Contains(aMarkerModel.Trace) == false && availableTraceTypes.Count > 0)
            {
                aMarkerModel.Trace = availableTraceTypes[0];
            }

            if (((IDataset)aSubMeasurement).DatasetHeader.MeasurementType == MeasurementType.Spectrum)
            {
                float aMeasurementRange = ((ISubMeasurementSpectrum)aSubMeasurement).SetupSpectrum.MeasurementRange;
                // The peak table gets every available trace type, with the first one as its
                // selection, together with the sweep's measurement range.
                aEvaluationSetModel.PeakTableDescriptor.SetValues(availableTraceTypes, availableTraceTypes[0], 10, false, aMeasurementRange);

                double aFmin = ((ISubMeasurementSpectrum)aSubMeasurement).SetupSpectrum.Fmin;
                double aFmax = ((ISubMeasurementSpectrum)aSubMeasurement).SetupSpectrum.Fmax;
                // The integration window is pulled in from each end by one twentieth of the span.
                // For example, Fmin 0 and Fmax 2000 give a distance of 100 and a window of 100 to
                // 1900.
                double distance = (aFmax - aFmin) / 20.0;
                // The integration trace is taken from the first entry of the trace collection,
                // read through the IList<ITraceAsValues> view.
                aEvaluationSetModel.Integration.SetValues(false, ((IList<ITraceAsValues>)aSubMeasurement.TraceCollection)[0].TraceParams.TraceType, aFmin + distance, aFmax - distance);
            }

            if (((IDataset)aSubMeasurement).DatasetHeader.MeasurementType == MeasurementType.SpectrumSgram)
            {
                float aMeasurementRange = ((ISubMeasurementSpectrumSgram)aSubMeasurement).SetupSpectrumSgram.MeasurementRange;
                // Same setup as the Spectrum branch, read from the spectrogram setup instead.
                aEvaluationSetModel.PeakTableDescriptor.SetValues(availableTraceTypes, availableTraceTypes[0], 10, false, aMeasurementRange);

                double aFmin = ((ISubMeasurementSpectrumSgram)aSubMeasurement).SetupSpectrumSgram.Fmin;
                double aFmax = ((ISubMeasurementSpectrumSgram)aSubMeasurement).SetupSpectrumSgram.Fmax;
                double distance = (aFmax - aFmin) / 20.0;
                aEvaluationSetModel.Integration.SetValues(false, ((IList<ITraceAsValues>)aSubMeasurement.TraceCollection)[0].TraceParams.TraceType, aFmin + distance, aFmax - distance);
            }

            AdditionalResult aAdditionalResult;
            // Lte maps to Distribution and Umts to UmtsRatio. Both spectrum kinds and every other
            // type map to None.
            switch (((IDataset)aSubMeasurement).DatasetHeader.MeasurementType)
            {
                case MeasurementType.Spectrum:
                case MeasurementType.SpectrumSgram:
                    aAdditionalResult = AdditionalResult.None;
                    break;
                case MeasurementType.Lte:
                    aAdditionalResult = AdditionalResult.Distribution;
                    break;
                case MeasurementType.Umts:
                    aAdditionalResult = AdditionalResult.UmtsRatio;
                    break;
                default:
                    aAdditionalResult = AdditionalResult.None;
                    break;
            }
            aEvaluationSetModel.AdditionalResultSet.SetValues(new AdditionalResultSetModel(aAdditionalResult, false));
            // The additional-result trace is set only when a trace exists; otherwise it keeps the
            // value from the model just set.
            if (availableTraceTypes.Count > 0)
            {
                aEvaluationSetModel.AdditionalResultSet.TraceType = availableTraceTypes[0];
            }

            if (((IDataset)aSubMeasurement).DatasetHeader.MeasurementType == MeasurementType.Umts)
            {
                IPowerCorrection aPowerCorrection = ((ISubMeasurementUmts)aSubMeasurement).SetupUmts.PowerCorrection;
                // Only Umts and Lte carry a power correction here, and its on-flag and factor go
                // to the device side of the postprocessing descriptor.
                aEvaluationSetModel.PostprocessingDescriptor.SetValuesDevice(aPowerCorrection.isCorrectionOn, aPowerCorrection.CorrectionFactor);
            }

            if (((IDataset)aSubMeasurement).DatasetHeader.MeasurementType == MeasurementType.Lte)
            {
                IPowerCorrection aPowerCorrection = ((ISubMeasurementLte)aSubMeasurement).SetupLte.PowerCorrection;
                aEvaluationSetModel.PostprocessingDescriptor.SetValuesDevice(aPowerCorrection.isCorrectionOn, aPowerCorrection.CorrectionFactor);
            }

            return aEvaluationSetModel;
        }
    }
}
