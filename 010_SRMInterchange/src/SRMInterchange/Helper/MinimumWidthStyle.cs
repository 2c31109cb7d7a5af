using DevComponents.DotNetBar.SuperGrid;

namespace SRMInterchange.Helper
{
    /// <summary>
    /// Specifies the Style
    /// </summary>
    public enum MinimumWidthStyle
    {
        /// <summary>
        /// Width rules for a column. The names suggest the minimum comes from the header, the
        /// content, both, or neither.
        /// </summary>
        HeaderMin,
        ContextMin,
        HeaderAndContextMin,
        None
    }


}
