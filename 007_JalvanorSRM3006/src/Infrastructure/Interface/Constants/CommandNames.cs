namespace Jalvanor.SRM3006.Infrastructure.Interface.Constants
{
    /// <summary>
    /// Command names shared by the shell and the modules; each module derives its own list from this one.
    /// </summary>
    public class CommandNames
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandNames"/> class.
        /// </summary>
        public CommandNames()
        {
        }
    }
}
