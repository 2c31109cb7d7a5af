namespace Jalvanor.SRM3006.Configuration.Views.Constants
{
    /// <summary>
    /// Command-Names controlable in this module.
    /// </summary>
    public class CommandNames : Infrastructure.Interface.Constants.CommandNames
    {
        /// <summary>
        /// Constructor CommandNames.
        /// </summary>
        public CommandNames()
        {
        }
    }
}
