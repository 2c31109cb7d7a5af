using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Error codes retrieved by device response
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// No Error
        /// </summary>
        NoError = 0,

        /// <summary>
        /// Unknown Remote Command
        /// </summary>
        UnknownRemoteCommand = 401,

        /// <summary>
        /// Invalid Parameter
        /// </summary>
        InvalidParameter = 402,

        /// <summary>
        /// Invalid Count Parameters
        /// </summary>
        InvalidCountParameters = 403,

        /// <summary>
        /// Invalid Parameter Range
        /// </summary>
        InvalidParameterRange = 404,

        /// <summary>
        /// Last Command not completed
        /// </summary>
        LastCommandNotCompleted = 405,

        /// <summary>
        /// Answertime to high
        /// </summary>
        AnswerTimeToHigh = 406,

        /// <summary>
        /// Invalid Data
        /// </summary>
        InvalidData = 407,

        /// <summary>
        /// Error Accessing Hardware
        /// </summary>
        ErrorAccessingHardware = 408,

        /// <summary>
        /// Command not supported
        /// </summary>
        CommandNotSupported = 409,

        /// <summary>
        /// Remote not activated
        /// </summary>
        RemoteNotActivated = 410,

        /// <summary>
        /// Command not supported for this mode
        /// </summary>
        CommandNotSupportedForThisMode = 411,

        /// <summary>
        /// Datalogger memory is full
        /// </summary>
        DataLoggerMemoryFull = 412,

        /// <summary>
        /// Invalid Option Code
        /// </summary>
        InvalidOptionCode = 413,

        /// <summary>
        /// Incompatible Version
        /// </summary>
        IncompatibleVersion = 414,

        /// <summary>
        /// Subindex is Full
        /// </summary>
        SubindexFull = 415,

        /// <summary>
        /// Filecounter is Full
        /// </summary>
        FilecounterFull = 416,

        /// <summary>
        /// Data is lost
        /// </summary>
        DataLost = 417,

        /// <summary>
        /// Checksum error
        /// </summary>
        ChecksumError = 418,

        /// <summary>
        /// programming is not successfull
        /// </summary>
        ProgrammingNotSuccessfull = 419,

        /// <summary>
        /// path not found 
        /// </summary>
        PathNotFound = 420,

        /// <summary>
        /// Break detected 
        /// </summary>
        BreakDetected = 421,

        /// <summary>
        /// Low battery
        /// </summary>
        LowBattery = 422,

        /// <summary>
        /// File open error
        /// </summary>
        FileOpenError = 423,

        /// <summary>
        /// Data Verify error
        /// </summary>
        DataVerifyError = 424,

        /// <summary>
        /// Error while writing voice comment 
        /// </summary>
        ErrorWhileWritingVoiceComment = 425,

        /// <summary>
        /// No data available
        /// </summary>
        NoDataAvailable = 426,

        /// <summary>
        /// Program Parameter error
        /// </summary>
        ProgramParameterError = 427,

        /// <summary>
        /// Equipment Frequency Mismatch
        /// </summary>
        EquipmentFrequencyMismatch = 428,

        /// <summary>
        /// Connected Equipment and Frequency Mismatch
        /// </summary>
        ConnectedEquipmentAndDeviceFrequencyMismatch = 429,

        /// <summary>
        /// SelftestError
        /// </summary>
        SelftestError = 430,

        /// <summary>
        /// Data reorganization required
        /// </summary>
        DataReporganizationRequired = 431,

        /// <summary>
        /// this mode is not available
        /// </summary>
        ModeNotAvailable = 432,

        /// <summary>
        /// Invalid Error code fomr the device response
        /// </summary>
        InvalidErrorCode = -1,
    }
}
