/*
 * Holds the settings of a safety measurement: gap handling, RBW mode and value, display condition
 * and type, and references to the averaging, noise-cap and Y-axis containers. The enum settings
 * start from fixed defaults. The three container references stay null until assigned, and both
 * Clone and Equals dereference all three, so they must be set before either is called.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    using Common;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

    namespace Common
    {
        /// <summary>
        /// The class both derives from AveragingMethodTzm and holds a separate AveragingMethodTzm
        /// in its AveragingMethod property. Clone and Equals work only with the property, not with
        /// the inherited state.
        /// </summary>
        public class SetupSafetyTzm :
            AveragingMethodTzm,
            Interfaces.ISetupSafetyTzm
        {
            protected Boolean m_IgnoringGaps;
            public Boolean IgnoringGaps
            {
                get 
                {
                    return m_IgnoringGaps;
                }
                set
                {
                    m_IgnoringGaps = value;
                }
            }

            /// <summary>
            /// A new instance has RbwModes.Wide, DisplayConditions.Overdriven and
            /// DisplayType.PerSpan, and IgnoringGaps false.
            /// </summary>
            protected RbwModes m_RbwMode = RbwModes.Wide;
            public RbwModes RbwMode
            {
                get
                {
                    return m_RbwMode;
                }
                set
                {
                    m_RbwMode = value;
                }
            }

            /// <summary>
            /// RBW in Hz. Will be stored in the Setup.
            /// </summary>
            protected Double m_Rbw;
            /// <summary>
            /// RBW in Hz. Will be stored in the Setup.
            /// </summary>
            public Double Rbw
            {
                get { return m_Rbw; }
            }

            public virtual void SetRbw(Double rbw)
            {
                m_Rbw = rbw;
            }

            /// <summary>
            /// Like SetRbw, this stores the value unchanged, including zero, negative or NaN, and
            /// returns true for every input. Both methods are virtual so a subclass can replace
            /// them.
            /// </summary>
            public virtual Boolean TrySetRbw(double rbw)
            {
                m_Rbw = rbw;
                return true;
            }
            
            protected DisplayConditions m_DisplayCondition = DisplayConditions.Overdriven;
            public DisplayConditions DisplayCondition
            {
                get 
                {
                    return m_DisplayCondition;
                }
                set 
                {
                    m_DisplayCondition = value;
                }
            }

            protected DisplayType m_Display = DisplayType.PerSpan;
            public DisplayType Display
            {
                get 
                { 
                    return m_Display; 
                }
                set
                {
                    m_Display = value;
                }
            }
            
            protected AveragingMethodTzm m_AveragingMethod;
            public AveragingMethodTzm AveragingMethod
            {
                get
                {
                    return m_AveragingMethod;
                }
                set
                {
                    m_AveragingMethod = value;
                }
            }

            protected NoiseCapData m_NoiseCapData;
            public NoiseCapData NoiseCapData
            {
                get
                {
                    return m_NoiseCapData;
                }
                set
                {
                    m_NoiseCapData = value;
                }
            }

            protected YDataTzm m_YData;
            public YDataTzm YData
            {
                get
                {
                    return m_YData;
                }
                set
                {
                    m_YData = value;
                }
            }

            #region ICloneable

            /// <summary>
            /// Carries over only the members named in the initializer. State the clone inherits
            /// from AveragingMethodTzm comes from its own construction, not from this instance.
            /// Because the method is declared new rather than override, a call made through an
            /// AveragingMethodTzm reference does not reach it.
            /// </summary>
            public new object Clone()
            {
                SetupSafetyTzm clone = null;
                try
                {
                    // AveragingMethod, NoiseCapData and YData are deep-copied, and Rbw is copied
                    // by value.
                    clone = new SetupSafetyTzm
                    {
                        AveragingMethod = (AveragingMethodTzm)m_AveragingMethod.Clone(),
                        DisplayCondition = (DisplayConditions)m_DisplayCondition,
                        Display = (DisplayType)m_Display,
                        IgnoringGaps = m_IgnoringGaps,
                        NoiseCapData = (NoiseCapData)m_NoiseCapData.Clone(),
                        RbwMode = (RbwModes)m_RbwMode,
                        m_Rbw = m_Rbw,
                        YData = (YDataTzm)m_YData.Clone()
                    };

                }
                catch (Exception e)
                {
                    // Any failure, such as a NullReferenceException from a null container, comes
                    // out as a plain Exception with the same message and the original as
                    // InnerException. Callers that catch the specific type will not see it.
                    throw new Exception(e.Message, e);
                }
                return clone;
            }

            #endregion

            #region IEquatable

            /// <summary>
            /// Compares the three containers with their own Equals and the enum and flag settings
            /// by value. Rbw is not among the compared members, so two setups that differ only in
            /// Rbw compare equal. A null other, or a null container in this instance, throws
            /// NullReferenceException.
            /// </summary>
            public bool Equals(ISetupSafetyTzm other)
            {
                return
                    m_AveragingMethod.Equals(other.AveragingMethod) &&
                    m_DisplayCondition == other.DisplayCondition &&
                    m_Display == other.Display &&
                    m_IgnoringGaps == other.IgnoringGaps &&
                    m_NoiseCapData.Equals(other.NoiseCapData) &&
                    m_RbwMode == other.RbwMode &&
                    m_YData.Equals(other.YData);
            }

            #endregion
        }
    }
}
