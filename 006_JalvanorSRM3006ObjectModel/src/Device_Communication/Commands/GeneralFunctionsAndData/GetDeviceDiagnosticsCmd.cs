namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{

    /// <summary>
    /// Summary description for GetDeviceDiagnosticsCmd.
    /// </summary>
    class GetDeviceDiagnosticsCmd:Command
    {
        /// <summary>
        /// This only sets up the base command and assigns no Tx string here.
        /// </summary>
        public GetDeviceDiagnosticsCmd()
            :base()
        {
        }
    }
}
