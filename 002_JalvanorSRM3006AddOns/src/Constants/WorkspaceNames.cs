/*
 * Carries the shared workspace name constants into this module's namespace, adding none.
 */
namespace Jalvanor.SRM3006.AddOns.Constants
{
    public class WorkspaceNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.WorkspaceNames
    {

    }
}
