/*
 * Creates a ViewOptionsModel for a sub-measurement, choosing its axis range, unit and allowed
 * display options from the measurement type. It then resolves a concrete display mode from those
 * options and a caller-preferred mode. Mixed and Unknown types get a placeholder setup with a zero
 * range and no sub-measurement.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.ViewOptions;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.ViewOptions
{
    /// <summary>
    /// Factory for Object Model ViewOptionsModel
    /// </summary>
    public static class ViewOptionsModelBuilder
    {
        /// <summary>
        /// Generate a ViewOptionsModel with the values taken from the Dataset - SubCollection
        /// </summary>
        /// <returns></returns>
        public static ViewOptionsModel GetInitializedViewOptionsModel(ISubMeasurement aSubMeasurement)
        {
            // The overload without a preference prefers GRAPH.
            return GetInitializedViewOptionsModel(aSubMeasurement, DisplayMode.GRAPH);
        }

        /// <summary>
        /// Generate a ViewOptionsModel with the values taken from the Dataset - SubCollection
        /// </summary>
        /// <returns></returns>
        public static ViewOptionsModel GetInitializedViewOptionsModel(ISubMeasurement aSubMeasurement, DisplayMode aPreferedDisplayMode)
        {
            // A null sub-measurement yields null.
            if (aSubMeasurement == null) { return null; }

            var viewOptionsModel = new ViewOptionsModel();

            if( aSubMeasurement.DatasetHeader.MeasurementType != MeasurementType.Mixed &&
                aSubMeasurement.DatasetHeader.MeasurementType != MeasurementType.Unknown)
            {
                // The frame info derives the X start/stop and the Y scale bounds from the
                // sub-measurement; those four values become the initial display range.
                IDisplayViewFrameInfo frame = new DisplayViewFrameInfo(aSubMeasurement);

                var framerange = new DisplayRange(frame.StartX, frame.StopX, frame.YscaleMin, frame.YscaleRef);
                viewOptionsModel.Init(aSubMeasurement.SetupCommon.MeasurementUnit, framerange, aSubMeasurement);

                // These assignments override whatever display options Init chose, but only for IQ
                // analyzer and scope types; the other types keep Init's choice.
                if (aSubMeasurement.DatasetHeader.MeasurementType == MeasurementType.IQAnalyzer)
                {
                    viewOptionsModel.DataDisplayModeOptions = DisplayModeOptions.GRAPH;
                }
                if (aSubMeasurement.DatasetHeader.MeasurementType == MeasurementType.Scope)
                {
                    viewOptionsModel.DataDisplayModeOptions = DisplayModeOptions.MANY_TABLES;
                }
            }
            else
            {
                // Placeholder setup: W/m² as the unit, an all-zero range and no sub-measurement.
                viewOptionsModel.Init(SRMUnit.W_Per_Squarem, new DisplayRange(0,0,0,0), null);
            }

            // Maps the allowed options to one display mode. Single-choice options ignore the
            // preference. BOTH honours TABLE or GRAPH. MANY_TABLES honours GRAPH, TABLE2 or
            // TABLE3. An unaccepted preference gives NOTHING, so a scope measurement asked for
            // TABLE shows nothing, while the default GRAPH is kept. Option values not listed here
            // leave DataDisplayMode as it was.
            switch (viewOptionsModel.DataDisplayModeOptions)
            {
                case DisplayModeOptions.NONE:
                    viewOptionsModel.DataDisplayMode = DisplayMode.NOTHING;
                    break;
                case DisplayModeOptions.TABLE:
                    viewOptionsModel.DataDisplayMode = DisplayMode.TABLE;
                    break;
                case DisplayModeOptions.GRAPH:
                    viewOptionsModel.DataDisplayMode = DisplayMode.GRAPH;
                    break;
                case DisplayModeOptions.BOTH:
                    if (aPreferedDisplayMode == DisplayMode.TABLE ||
                        aPreferedDisplayMode == DisplayMode.GRAPH)
                    {
                        viewOptionsModel.DataDisplayMode = aPreferedDisplayMode;
                    }
                    else
                    {
                        viewOptionsModel.DataDisplayMode = DisplayMode.NOTHING;
                    }
                    break;

                case DisplayModeOptions.MANY_TABLES:
                    if (aPreferedDisplayMode == DisplayMode.GRAPH ||
                        aPreferedDisplayMode == DisplayMode.TABLE2 ||
                        aPreferedDisplayMode == DisplayMode.TABLE3)
                    {
                        viewOptionsModel.DataDisplayMode = aPreferedDisplayMode;
                    }
                    else
                    {
                        viewOptionsModel.DataDisplayMode = DisplayMode.NOTHING;
                    }
                    break;
            }

            return viewOptionsModel;
        }
    }
}
