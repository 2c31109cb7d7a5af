/*
 * Holds the fixed query strings for info and data downloads of datasets, demodulation records and
 * screenshots, plus one sub-info query; each is a public static string field.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common
{
    /// <summary>
    /// Summary description for CommandStrings.
    /// </summary>
    public static class CommandStrings
    {
        public static string GetInfoCmd = "DL_INFO?";
        public static string GetDemodRecInfoCmd = "DEMOD_INFO?";
        public static string GetScreenshotInfoCmd = "SCR_INFO?";

        public static string GetInfoSubCmd = "DL_INFO_SUB?";
        
        public static string GetDatasetCmd = "DL_DATA?";
        public static string GetDemodRecCmd = "DEMOD_DATA?";
        public static string GetScreenshotCmd = "SCR_DATA?";

    }
}
