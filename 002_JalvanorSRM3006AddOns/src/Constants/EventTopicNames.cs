namespace Jalvanor.SRM3006.AddOns.Constants
{
    /// <summary>
    /// Constant names of event used throughout the application.
    /// </summary>
    public class EventTopicNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.EventTopicNames
    {

    }
}
