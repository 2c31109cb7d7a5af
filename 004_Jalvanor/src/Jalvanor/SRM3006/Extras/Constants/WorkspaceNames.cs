using Jalvanor.SRM3006.Infrastructure.Interface.Constants;

namespace Jalvanor.SRM3006.Extras.Constants
{
    /// <summary>
    /// Derives from the shared workspace name constants so this module can refer to them through
    /// its own namespace.
    /// </summary>
    public class WorkspaceNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.WorkspaceNames
    {
        public WorkspaceNames(): base()
        {

        }
    }
}
