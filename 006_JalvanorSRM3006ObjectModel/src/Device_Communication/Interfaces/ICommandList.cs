using System.Collections.Generic;



namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Interface of a command list (list of commands)
    /// </summary>
    public interface ICommandList :IEnumerable<ICommand>
    {
        /// <summary>
        /// Add a command to the list
        /// </summary>
        /// <param name="command">Command to add</param>
        /// <returns>True if succesfull, otherwise false</returns>
        bool Add(ICommand command);

        /// <summary>
        /// Add a list of commands to existing list
        /// </summary>
        /// <param name="list">List of command to add</param>
        void AddRange(ICommandList list);

        /// <summary>
        /// Get command of a distinct index
        /// </summary>
        /// <param name="index">index of command</param>
        /// <returns>Reference of command, if existing otherwise null</returns>
        ICommand this[int index] { get;}

        /// <summary>
        /// Remove a command from the list
        /// </summary>
        /// <param name="command">Command to remove</param>
        /// <returns>True if the command was removed, otherwise false</returns>
        bool RemoveCommand(ICommand command);

        /// <summary>
        /// Count of commands
        /// </summary>
        int Count { get; }

    }
}
