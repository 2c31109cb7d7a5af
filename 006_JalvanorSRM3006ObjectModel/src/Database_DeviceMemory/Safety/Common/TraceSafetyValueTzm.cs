/*
 * Represents one value of a safety trace: a base trace value extended with a noise flag, a service
 * name, an RBW and a frequency range, all exposed read-only.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    namespace Common
    {
        public class TraceSafetyValueTzm :
            TraceBaseValue,
            Interfaces.ITraceSafetyValueTzm
        {
            /// <summary>
            /// None of these fields has a setter here. They keep their defaults, null for
            /// ServiceName and 0 for the numbers, until a subclass writes the protected fields.
            /// </summary>
            protected NoiseFlagsTzm m_NoiseFlag;
            public NoiseFlagsTzm NoiseFlag
            {
                get
                {
                    return m_NoiseFlag;
                }
            }

            protected String m_ServiceName;
            public String ServiceName
            {
                get 
                {
                    return m_ServiceName;
                }
            }

            protected Double m_Rbw;
            public Double Rbw
            {
                get
                {
                    return m_Rbw;
                }
            }

            /// <summary>
            /// FrequencyMinimum and FrequencyMaximum are independent fields, and nothing here keeps
            /// the minimum below the maximum.
            /// </summary>
            protected Double m_FrequencyMinimum;
            public Double FrequencyMinimum
            {
                get 
                {
                    return m_FrequencyMinimum;
                }
            }

            protected Double m_FrequencyMaximum;
            public Double FrequencyMaximum
            {
                get 
                {
                    return m_FrequencyMaximum;
                }
            }
        }
    }
}
