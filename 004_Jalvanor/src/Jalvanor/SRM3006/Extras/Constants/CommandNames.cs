/*
 * Re-exposes the shared command-name constants under the Extras namespace, adding none of its own.
 */
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;

namespace Jalvanor.SRM3006.Extras.Constants
{
    /// <summary>
    /// The base is qualified because a bare CommandNames here would mean this class itself.
    /// </summary>
    public class CommandNames : Infrastructure.Interface.Constants.CommandNames
    {
    }
}
