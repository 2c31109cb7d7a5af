/*
 * Represents one value of a condensed safety trace: a base trace value with a noise flag and a
 * group name, both read-only.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    namespace Common
    {
        public class TraceSafety_ConValueTzm :
            TraceBaseValue,
            Interfaces.ITraceSafety_ConValueTzm
        {
            /// <summary>
            /// Neither field has a setter here. GroupName stays null and the flag keeps its type's
            /// zero value until a subclass writes the protected field.
            /// </summary>
            protected NoiseFlagsTzm m_NoiseFlag;
            public NoiseFlagsTzm NoiseFlag
            {
                get { return m_NoiseFlag; }
            }

            protected String m_GroupName;
            public String GroupName
            {
                get { return m_GroupName; }
            }
        }
    }
}
