namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews
{
    /// <summary>
    /// Defined the index of row in data row
    /// </summary>
    public enum GraphicalZoomRowIndex
    {
        /// <summary>
        /// Starts at 0, so these values can be used directly as row indexes in the zoom point
        /// table.
        /// </summary>
        VerticalMin = 0,
        VerticalMax,
        FrequencyMin,
        FrequencyMax
    }
}
