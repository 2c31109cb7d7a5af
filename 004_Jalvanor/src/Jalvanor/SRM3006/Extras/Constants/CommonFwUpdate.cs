namespace Jalvanor.SRM3006.Extras.Constants
{
    /// <summary>
    /// Extensions are given without a leading dot.
    /// </summary>
    public static class CommonFwUpdate
    {
        // File extension strings
        private const string _extIda = "idafw";
        private const string _extSelnono = "nrafw";
        private const string _extSrm = "srmfw";
        public static string ExtensionIda { get { return _extIda; } }
        public static string ExtensionSelnono { get { return _extSelnono; } }
        public static string ExtensionSrm { get { return _extSrm; } }
        /// <summary>
        /// Files for the SELNONO extension are the default when no device type is chosen.
        /// </summary>
        public static string DefaultFwUpdateFilenameExtension { get { return CommonFwUpdate._extSelnono; } }
    }
}
