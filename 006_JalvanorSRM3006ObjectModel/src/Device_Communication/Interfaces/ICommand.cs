using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Interface of Command
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Item handel to get parameter of item and error info
        /// </summary>
        IItemBase Item { get;}

        /// <summary>
        /// Device response for this command
        /// </summary>
        String Rx { get; set; }

        /// <summary>
        /// Command string to the device 
        /// </summary>
        String Tx { get; set; }

        /// <summary>
        /// Timeout
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// End of command indicator
        /// </summary>
        string EndOfCommand { get; }

        /// <summary>
        /// BinaryResponseExpected
        /// </summary>
        bool BinaryResponseExpected { get; }

        /// <summary>
        /// Initialize Command (set/get item object).
        /// </summary>
        void initialize();

        /// <summary>
        /// Get read status of response.
        /// </summary>
        /// <param name="aRx">Response data</param>
        /// <returns>Readstate</returns>
        MessageReadState getMessageReadState(char[] aRx);

        /// <summary>
        /// Validate Command.
        /// </summary>
        /// <returns>True if valid Device Response.</returns>
        bool validate();

        /// <summary>
        /// Property to check if valid
        /// </summary>
        bool IsResponseValid { get;}

        /// <summary>
        /// ErrorCode
        /// </summary>
        ErrorCode ErrorCode{ get; }

        /// <summary>
        /// Get the error code id
        /// </summary>
        int ErrorCodeId { get; }

        /// <summary>
        /// Is Invalid Device Resonse detcted
        /// </summary>
        bool InvalidDeviceDetected { get; }

        /// <summary>
        /// Get the command parameter index which results in the error
        /// </summary>
        int ParameterErrorIndex {get;}

        /// <summary>
        /// Get the command parameter name which results in the error
        /// </summary>
        string ParameterErrorName {get;}

        
    }
}
