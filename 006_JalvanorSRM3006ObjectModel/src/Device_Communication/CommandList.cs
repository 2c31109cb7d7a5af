/*
 * Keeps an ordered, growable list of ICommand objects behind the ICommandList interface. Adds,
 * removals, counting and enumeration all pass through to one inner List<ICommand>, and only code
 * in the same assembly can create one.
 */
using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    internal class CommandList : ICommandList
    {
        private readonly List<ICommand> _commands;


        internal CommandList()
        {
            _commands = new List<ICommand>();
        }

        public void AddRange(ICommandList list)
        {
            _commands.AddRange(list);
        }

        /// <summary>
        /// An index at or past Count yields null instead of throwing, but a negative index still
        /// reaches the list and throws ArgumentOutOfRangeException.
        /// </summary>
        public ICommand this[int index]
        {
            get
            {
                if (index < _commands.Count)
                {
                    return _commands[index];
                }
                return null;
            }
        }

        /// <summary>
        /// Always returns true, and duplicates are appended just as given.
        /// </summary>
        public bool Add(ICommand command)
        {
            _commands.Add(command);
            return true;
        }

        /// <summary>
        /// Removes only the first equal entry and reports whether one was found.
        /// </summary>
        public bool RemoveCommand(ICommand command)
        {
            return _commands.Remove(command);
        }

        public IEnumerator<ICommand> GetEnumerator()
        {
            return _commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _commands.GetEnumerator();
        }

        public int Count
        {
            get { return _commands.Count; }
        }
    }
}
