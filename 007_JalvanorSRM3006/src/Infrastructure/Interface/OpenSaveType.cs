namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// The kind of file a file dialog is opened for; the project manager service keeps the last
    /// folder and the default folder per kind.
    /// </summary>
    public enum OpenSaveType
    {
        /// <summary>Configuration and library files.</summary>
        Config,
        /// <summary>Database files.</summary>
        DataBase,
        /// <summary>Exported files.</summary>
        Export,
        /// <summary>Imported files.</summary>
        Import,
        /// <summary>Firmware update packages.</summary>
        FirmwareUpdate,
        /// <summary>Reports.</summary>
        Report,
        /// <summary>Plain text files.</summary>
        Txt
    }
}
