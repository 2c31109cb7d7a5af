/*
 * Describes one device option by a fixed numeric id, plus a name and a state that are filled in
 * later through TrySetData. The constructor validates the id and throws on failure. TrySetData
 * validates the name and reports failure through LastError and a false result.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    public class DeviceOption : ItemTryParseBase
    {
        private readonly int _optionId;
        private string _name;
        private OptionState _state;


        public string Name
        {
            get { return _name; }
        }

        public OptionState State
        {
            get { return _state; }
        }

        public int OptionId
        {
            get { return _optionId; }
        }

        public DeviceOption (int optionId)
        {
            // Ids from 0 to 63 are accepted, while 64 or -1 sets LastError and throws
            // ArgumentException.
            if (optionId < 0 || optionId > 63)
            {
                LastError = "Invalid Option";
                throw new ArgumentException ("Invalid Option");
            }

            _optionId = optionId;
            _name = String.Empty;
            _state = OptionState.Unknown;
        }

        public bool TrySetData(OptionState state, string name)
        {
            // A null name is allowed and stored. A 41-character name is refused and leaves both
            // state and name unchanged.
            if (name != null && name.Length > 40)
            {
                LastError = "Invalid Name for DeviceOption";
                return false;
            }
            
            _state = state;
            _name = name;
            
            return true;
        }
    }
}
