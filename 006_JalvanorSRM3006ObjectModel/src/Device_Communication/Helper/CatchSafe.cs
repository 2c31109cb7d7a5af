using System;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Common.Catch
{
    /// <summary>
    /// Runs an action and logs any exception instead of passing it on.
    /// </summary>
    public static class CatchSafe
    {
        /// <summary>
        /// Runs the action; an exception is logged and swallowed.
        /// </summary>
        /// <param name="action">Action to run.</param>
        public static void TryCatch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
        }

        /// <summary>
        /// Runs the action with the given argument.
        /// </summary>
        /// <param name="action">Action to run.</param>
        /// <param name="argument">Argument handed to the action.</param>
        /// <returns>True if the action ran without exception, false otherwise.</returns>
        public static bool TryCatch(Action<object> action, object argument)
        {
            try
            {
                action(argument);
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
        }
    }
}
