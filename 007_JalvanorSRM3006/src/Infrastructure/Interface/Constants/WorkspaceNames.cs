namespace Jalvanor.SRM3006.Infrastructure.Interface.Constants
{
    /// <summary>
    /// Workspace names shared by the shell and the modules; each module derives its own list from this one.
    /// </summary>
    public class WorkspaceNames
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceNames"/> class.
        /// </summary>
        public WorkspaceNames()
        {
        }
    }
}
