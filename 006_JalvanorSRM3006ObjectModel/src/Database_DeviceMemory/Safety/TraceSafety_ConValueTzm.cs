/*
 * Holds one immutable trace value: a single-precision value kept by TraceBaseValueTzm, plus a
 * noise flag and a group name. The constructor rejects group names longer than 15 characters.
 * CreateNew copies the object through its public properties, and Equals adds a flag and name
 * comparison on top of the base comparison.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    public class TraceSafety_ConValueTzm : TraceBaseValueTzm, ITraceSafety_ConValueTzm
    {
        private readonly NoiseFlagsTzm _noiseFlag;
        private readonly string _groupName;

        public TraceSafety_ConValueTzm(Single traceValue,
            NoiseFlagsTzm noiseFlag, string groupName)
            : base(traceValue)
        {
            // Example: a 15-character name passes; a 16-character name throws ArgumentException
            // before any field is set.
            if(!CheckGroupeName(groupName))
            {
                 throw new ArgumentException("Invalid Group Name");
            }

            _noiseFlag = noiseFlag;
            _groupName = groupName;
        }

        public NoiseFlagsTzm NoiseFlag { get { return _noiseFlag; } }

        public string GroupName { get { return _groupName; } }

        private bool CheckGroupeName(string groupeName)
        {
            if (groupeName.Length > 15)
            {
                return false;
            }

            return true;
        }
            protected override ITraceBaseValue CreateNew()
        {
            return new TraceSafety_ConValueTzm(this.TraceBaseValue, this.NoiseFlag, this.GroupName);
        }

        /// <summary>
        /// Returns true only when the base comparison succeeds, other is also an
        /// ITraceSafety_ConValueTzm, and both the noise flag and the group name match; names are
        /// compared with the ordinal string equality operator.
        /// </summary>
        public override bool Equals(ITraceBaseValue other)
        {
            if(!base.Equals(other))
            {
                return false;
            }

            ITraceSafety_ConValueTzm otherS = other as ITraceSafety_ConValueTzm;
            if(otherS == null)
            {
                return false;
            }

            if(otherS.NoiseFlag != this.NoiseFlag)
            {
                return false;
            }

            if(otherS.GroupName != this.GroupName)
            {
                return false;
            }

            return true;
        }


    }
}
