/*
 * Event data that carries a message text and a command list, both fixed at construction. The
 * message-only constructor supplies a new empty CommandList, and the list-only constructor
 * supplies string.Empty as the message.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    public class CommunicationManagerEventArgs : EventArgs
    {
        private readonly ICommandList _commandList;
        private readonly string _message;

        public CommunicationManagerEventArgs(string message, ICommandList commandList)
        {
            _message = message;
            _commandList = commandList;
        }

        public CommunicationManagerEventArgs(string message) : this(message, new CommandList())
        {
        }

        public CommunicationManagerEventArgs(ICommandList commandList) : this(string.Empty, commandList)
        {
        }

        public ICommandList CommandList
        {
            get { return _commandList; }
        }

        public string Message
        {
            get { return _message; }
        }
    }
}
