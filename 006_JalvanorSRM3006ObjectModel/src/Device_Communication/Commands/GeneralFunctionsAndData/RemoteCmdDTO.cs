using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Carries the remote control state of the device between GetRemoteCmd, SetRemoteCmd and the
    /// session.
    /// </summary>
    public class RemoteCmdDTO : ItemBase
    {
        #region members
        private RemoteOnOff _remote;
        #endregion members

        #region C'tor

        /// <summary>
        /// Creates the DTO with the given remote state.
        /// </summary>
        /// <param name="remote">Remote state to send or the state last read.</param>
        public RemoteCmdDTO(RemoteOnOff remote)
        {
            _remote = remote;
        }

        #endregion C'tor

        /// <summary>
        /// Remote state; GetRemoteCmd overwrites it with the state read from the device.
        /// </summary>
        public RemoteOnOff Remote
        {
            get { return _remote; }
            set { _remote = value; }
        }
    }
}
