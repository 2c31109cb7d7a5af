namespace Jalvanor.SRM3006.Windows.Forms.Docking
{
    /// <summary>
    /// Where a smart part is docked in a DotNetBar dock panel workspace.
    /// </summary>
    public enum DevComponentDockPanelWorkspaceDockStyle
    {
        /// <summary>
        /// Docked at the bottom.
        /// </summary>
        Bottom,

        /// <summary>
        /// Shown as a document tab in the fill area.
        /// </summary>
        Document
    }
}
