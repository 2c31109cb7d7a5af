using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// DeviceName and SELNONO both return "SELNONO", but DeviceName comes from a separate static field, not
    /// from the SELNONO constant.
    /// </summary>
    public static class CommonStrings
    {
        private static String _deviceName = "SELNONO";

        private const String _bootloader = "BL";
        private const String _fwUpdate = "APP";

        private const String _ida = "IDA";
        private const String _selnono = "SELNONO";
        private const String _srm = "SRM";

        public static String IDA
        {
            get { return _ida; }
        }

        public static String SELNONO
        {
            get { return _selnono; }
        }

        public static String SRM
        {
            get { return _srm; }
        }

        public static String Bootloader
        {
            get { return _bootloader; }
        }
        public static String DeviceName
        {
            get { return _deviceName; }
        }

        public static String FwUpdate
        {
            get { return _fwUpdate; }
        }
    }
}
