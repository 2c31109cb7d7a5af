/*
 * Holds per-session device state in plain get/set properties: version info, measure mode, free
 * memory, the remote on/off command data, the last error text and whether remote on/off is used
 * for time adjustment. No member has logic or validation, so each value, null included, is stored
 * as given.
 */
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    public class Session
    {
        /// <summary>
        /// Starts with a command set to Off, so the property is not null until a caller assigns
        /// null.
        /// </summary>
        private RemoteCmdDTO _remoteCmdDTO = new RemoteCmdDTO(RemoteOnOff.Off); 
        private bool _useRemoteOnOffForTimeAdjuster;

        #region properties

        private VersionInfo _versionInfo;

        public VersionInfo VersionInfo
        {
            get { return _versionInfo; }
            set { _versionInfo = value; }
        }

        private MeasureMode _measureMode;
        private DataSetFreeMemoryDTO _freeMemory;

        public DataSetFreeMemoryDTO FreeMemory
        {
            get { return _freeMemory; }
            set { _freeMemory = value; }
        }
        public MeasureMode MeasureMode
        {
            get { return _measureMode; }
            set { _measureMode = value; }
        }

        public RemoteCmdDTO RemoteCmdDTO
        {
            get { return _remoteCmdDTO; }
            set { _remoteCmdDTO = value; }
        }

        private string _lastError;

        public string LastError
        {
            get { return _lastError; }
            set { _lastError = value; }
        }

        public bool UseRemoteOnOffForTimeAdjuster
        {
            get { return _useRemoteOnOffForTimeAdjuster; }
            set { _useRemoteOnOffForTimeAdjuster = value; }
        }
        #endregion properties
    }
}
