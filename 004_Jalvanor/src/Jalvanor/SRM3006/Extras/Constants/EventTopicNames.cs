using Jalvanor.SRM3006.Infrastructure.Interface.Constants;

namespace Jalvanor.SRM3006.Extras.Constants
{
    /// <summary>
    /// Derives from the shared event topic name constants so this module can refer to them through
    /// its own namespace.
    /// </summary>
    public class EventTopicNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.EventTopicNames
    {
        public EventTopicNames(): base()
        {

        }
    }
}
