using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Reads the remote control state of the device ("REMOTE?") into the given DTO. The reply is
    /// ON or OFF followed by the error code.
    /// </summary>
    internal class GetRemoteCmd : Command
    {
        //field-size with error code
        private const int FieldSize = 2;
        private const int IndexRemote = 0;

        private readonly RemoteCmdDTO _dto;

        /// <summary>
        /// A null DTO throws, so no command is built for it.
        /// </summary>
        public GetRemoteCmd(RemoteCmdDTO dto)
            : base(dto)
        {
            if (dto == null)
            {
                throw new ArgumentException();
            }

            _dto = dto;

            Tx = "REMOTE?" + EndOfCommand;
        }

        #region ICommand Members

        /// <summary>
        /// The reply must have the state and the error code; the state is stored in the DTO.
        /// </summary>
        public override Boolean validate()
        {
            if (!base.validate())
            {
                return false;
            }
            if (Fields.Length != FieldSize)
            {
                return false;
            }
            string state = Fields[IndexRemote].ToUpper();
            if (state == "ON")
            {
                _dto.Remote = RemoteOnOff.On;
            }
            else if (state == "OFF")
            {
                _dto.Remote = RemoteOnOff.Off;
            }
            else
            {
                return Failed(IndexRemote);
            }
            _isResponseValid = true;
            return true;
        }

        #endregion
    }
}
