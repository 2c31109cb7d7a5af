namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    /// <summary>
    /// Control characters of the XModem transfer.
    /// </summary>
    public static class ControlChar
    {
        /// <summary>
        /// Ctrl-Z (SUB), the padding byte of an XModem block.
        /// </summary>
        public const byte CtrlZ = 0x1A;
    }
}
