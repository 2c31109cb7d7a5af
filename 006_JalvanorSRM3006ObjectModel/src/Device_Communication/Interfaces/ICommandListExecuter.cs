namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Receives the raw message text, for logging or display.
    /// </summary>
    public delegate void MessageHandler(string message);

    /// <summary>
    /// A command list executer executes a command list created by the ICommandListCreator
    /// </summary>
    public interface ICommandListExecuter
    {
        event MessageHandler OnMessageSent;
        event MessageHandler OnMessageReceived;
        event MessageHandler OnMessageTimeout;
        /// <summary>
        /// Returns whether execution could start; messages are reported through the events above.
        /// </summary>
        bool StartExecuting();
    }
}
