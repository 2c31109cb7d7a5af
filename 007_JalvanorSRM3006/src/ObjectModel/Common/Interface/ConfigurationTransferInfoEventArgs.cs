/*
 * Immutable event data for configuration transfer notifications: a command count, an optional
 * message and the originating object, all fixed at construction and exposed read-only.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interface
{
    public class ConfigurationTransferInfoEventArgs : EventArgs
    {
        readonly int _numberOfCommands;
        readonly string _message;
        readonly object _sender;

        /// <summary>
        /// This overload stores an empty string as the message, so readers never get null from it;
        /// the three-argument form stores whatever it is given.
        /// </summary>
        public ConfigurationTransferInfoEventArgs(object sender, int numberOfCommands)
            : this(sender, numberOfCommands, string.Empty) { }

        public ConfigurationTransferInfoEventArgs(object sender, int numberOfCommands, string message)
        {
            _numberOfCommands = numberOfCommands;
            _message = message;
            _sender = sender;
        }

        public int NumberOfCommands
        {
            get { return _numberOfCommands; }
        }

        public string Message
        {
            get { return _message; }
        }

        public object Sender
        {
            get { return _sender; }
        }
    }
}
