using System;
using Jalvanor.SRM3006.ObjectModel.Common.Catch;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    #region Namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common

    namespace Common
    {
        #region Namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces

        namespace Interfaces
        {
            public interface IInfoBase : IEquatable<IInfoBase>
            {
                String Name { get; set; }
                bool IsNameSet { get; }
                string Description { get; set; }
                bool IsDescriptionSet { get; }
            }
        }

        #endregion
    }
    #endregion

    namespace Common
    {
        /// <summary>
        /// Base class for adding a name and a description to an item.
        /// </summary>
        public class InfoBase : Common.Interfaces.IInfoBase
        {
            /// <summary>
            /// First version for pre fr_01.40.00
            /// </summary>
            protected bool m_name;
            protected String m_Name;

            /// <summary>
            /// Name for containers like RuH or MSN
            /// </summary>
            public String Name
            {
                get 
                {
                    if (null == m_Name)
                    {
                        return String.Empty;
                    }
                    return m_Name;
                }

                set 
                {
                    m_name = true;
                    if (String.IsNullOrEmpty(value))
                    {
                        value = String.Empty;
                    }
                    m_Name = value; 
                }
            }

            public bool IsNameSet
            {
                get { return m_name; }
            }

            /// <summary>
            /// First version for pre fr_01.40.00
            /// </summary>
            protected bool m_description;

            /// <summary>
            /// Only avaliable at geo cap items for now
            /// </summary>
            protected string m_Description;

            /// <summary>
            /// Description for geo cap items
            /// </summary>
            public string Description
            {
                get
                {
                    if (null == m_Description)
                    {
                        return String.Empty;
                    }
                    return m_Description;
                }

                set
                {
                    m_description = true;
                    if (String.IsNullOrEmpty(value))
                    {
                        value = String.Empty;
                    }
                    m_Description = value;
                }
            }

            public bool IsDescriptionSet
            {
                get { return m_description; }
            }

            #region constructor

            public InfoBase()
            {
            }

            #endregion

            #region IEquatable

            public virtual bool Equals(Common.Interfaces.IInfoBase other)
            {
#if _FORCE_PREFR0140_TZMFILE_FORMAT
                if (m_name != other.IsNameSet)
                {
                    return false;
                }

                if (m_description != other.IsDescriptionSet)
                {
                    return false;
                }

                if (m_Name != other.Name)
                {
                    return false;
                }

                if (m_Description != other.Description)
                {
                    return false;
                }
#endif
                return true;
            }

            #endregion
        }
    }
}
