/*
 * Builds the REMOTE command that switches the device's remote mode on or off from a RemoteCmdDTO.
 * It keeps the DTO for later access. It accepts a reply only when the base checks pass and the
 * reply has exactly one field.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    internal class SetRemoteCmd : Command
    {
        //field-size without unit
        private const int FieldSize = 1;

        private readonly RemoteCmdDTO _dto;

        public RemoteCmdDTO Dto
        {
            get { return _dto; }
        }

        public SetRemoteCmd(RemoteCmdDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentException();
            }
            
            _dto = dto;

            // For RemoteOnOff.On the text is REMOTE ON followed by the terminator.
            Tx = "REMOTE " + GetRemoteString(dto) + EndOfCommand;
        }

        private string GetRemoteString(RemoteCmdDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentException();
            }
            // Only On and Off map to text; any other enum value throws ArgumentException, so the
            // command is never built with an empty argument.
            if (dto.Remote == RemoteOnOff.On)
            {
                return "ON";
            }
            if (dto.Remote == RemoteOnOff.Off)
            {
                return "OFF";
            }
            throw new ArgumentException();
        }

        #region ICommand Members

        public override Boolean validate()
        {
            if (!base.validate())
            {
                return false;
            }
            // A reply with more or fewer than one field is rejected even if the base checks
            // passed.
            if (Fields.Length != FieldSize)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
