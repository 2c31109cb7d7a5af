namespace Jalvanor.SRM3006.AddOns.Constants
{
    /// <summary>
    /// Constant names of commands used throughout the application.
    /// </summary>
    public class CommandNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.CommandNames
    {
        /// <summary>
        /// Must match the CommandHandler attribute and the command adapter key in ModuleController.
        /// </summary>
        public const string ShowAddOns = "ShowAddOns";
    }
}
