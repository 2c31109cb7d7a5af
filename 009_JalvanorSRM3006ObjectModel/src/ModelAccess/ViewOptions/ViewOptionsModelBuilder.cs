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
            // Graph with single text is the preferred mode when the caller gives none.
            return GetInitializedViewOptionsModel(aSubMeasurement, DisplayMode.GraphWithSingleText);
        }

        /// <summary>
        /// Generate a ViewOptionsModel with the values taken from the Dataset - SubCollection
        /// </summary>
        /// <returns></returns>
        public static ViewOptionsModel GetInitializedViewOptionsModel(ISubMeasurement aSubMeasurement, DisplayMode aPreferedDisplayMode)
        {
            if (aSubMeasurement == null) { return null; }

            var viewOptionsModel = new ViewOptionsModel();

            // Power scan and PSeuv analyser results have no frequency or time frame to display, so
            // they skip the frame-based setup.
            if( aSubMeasurement.DatasetHeader.MeasurementType != MeasurementType.PowerScan &&
                aSubMeasurement.DatasetHeader.MeasurementType != MeasurementType.PSeuvAnalyser)
            {
                // The display range uses the frame's X start and stop, with the Y minimum and Y
                // reference as the vertical bounds.
                IDisplayViewFrameInfo frame = new DisplayViewFrameInfo(aSubMeasurement);

                var framerange = new DisplayRange(frame.StartX, frame.StopX, frame.YscaleMin, frame.YscaleRef);
                viewOptionsModel.Init(aSubMeasurement.SetupCommon.MeasurementUnit, framerange, aSubMeasurement);

                // Realtime spectrum and scope override the display options set by Init; every
                // other type keeps them.
                if (aSubMeasurement.DatasetHeader.MeasurementType == MeasurementType.RealtimeSpectrum)
                {
                    viewOptionsModel.DataDisplayModeOptions = DisplayModeOptions.GraphText;
                }
                if (aSubMeasurement.DatasetHeader.MeasurementType == MeasurementType.Scope)
                {
                    viewOptionsModel.DataDisplayModeOptions = DisplayModeOptions.GraphTextOrTab;
                }
            }
            else
            {
                // A zero range and a null sub-measurement give these types a placeholder setup in
                // watts.
                viewOptionsModel.Init(SRMUnit.PowerWatt, new DisplayRange(0,0,0,0), null);
            }

            // The preferred mode is honoured only when the allowed options include it; otherwise
            // the mode falls back to None. Options not listed here leave the mode as Init set it.
            switch (viewOptionsModel.DataDisplayModeOptions)
            {
                case DisplayModeOptions.None:
                    viewOptionsModel.DataDisplayMode = DisplayMode.None;
                    break;
                case DisplayModeOptions.VisualCompare:
                    viewOptionsModel.DataDisplayMode = DisplayMode.VisualCompare;
                    break;
                case DisplayModeOptions.GraphText:
                    viewOptionsModel.DataDisplayMode = DisplayMode.GraphWithSingleText;
                    break;
                case DisplayModeOptions.VisualCompareOrGraphText:
                    if (aPreferedDisplayMode == DisplayMode.VisualCompare ||
                        aPreferedDisplayMode == DisplayMode.GraphWithSingleText)
                    {
                        viewOptionsModel.DataDisplayMode = aPreferedDisplayMode;
                    }
                    else
                    {
                        viewOptionsModel.DataDisplayMode = DisplayMode.None;
                    }
                    break;

                // A scope allows graph, compressed visual compare or a single-trace table.
                case DisplayModeOptions.GraphTextOrTab:
                    if (aPreferedDisplayMode == DisplayMode.GraphWithSingleText ||
                        aPreferedDisplayMode == DisplayMode.VisualCompareCompressed ||
                        aPreferedDisplayMode == DisplayMode.TabSingleTrace)
                    {
                        viewOptionsModel.DataDisplayMode = aPreferedDisplayMode;
                    }
                    else
                    {
                        viewOptionsModel.DataDisplayMode = DisplayMode.None;
                    }
                    break;
            }

            return viewOptionsModel;
        }
    }
}
