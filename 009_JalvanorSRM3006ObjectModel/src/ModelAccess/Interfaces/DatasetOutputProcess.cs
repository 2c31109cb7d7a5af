namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Names the kind of dataset operation under way; the persistency manager methods take it as
    /// their first argument.
    /// </summary>
    public enum DatasetOutputProcess
    {
        Delete,
        Export,
        Import,
        LoadingFromFile,
        None,
        Paste,
        ReadFromDeviceOrDeviceMemory,
        Report,
        Save,
        SaveActiveMeasurementSet,
        ZipExportDb,
        ZipImportDb
    }
}
