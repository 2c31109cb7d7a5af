/*
 * Keeps the binary commands of an XModem transfer in one list, so indexing, Count and enumeration
 * all yield them in the order Add put them in.
 */
using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    /// <summary>
    /// A thin wrapper around a List of binary commands, run in insertion order.
    /// </summary>
    internal class CommandListXModem : ICommandListXModem
    {
        private readonly List<IBinaryCommand> _commands;

        internal CommandListXModem()
        {
            _commands = new List<IBinaryCommand>();
        }

        public void Add(IBinaryCommand bCommand)
        {
            _commands.Add(bCommand);
        }

        /// <summary>
        /// Removes only the first equal entry; returns false and leaves the list as it was when
        /// none is found.
        /// </summary>
        public bool RemoveCommand(IBinaryCommand bCommand)
        {
            return _commands.Remove(bCommand);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public IBinaryCommand this[int index]
        {
            get { return _commands[index]; }
        }

        public int Count
        {
            get { return _commands.Count; }
        }

        /// <summary>
        /// Adding or removing commands while enumerating makes the enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<IBinaryCommand> GetEnumerator()
        {
            return _commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _commands.GetEnumerator();
        }
    }
}
