/*
 * Pairs an SI unit with a prefix and renders them as one symbol. The prefix text is read from the
 * XmlEnum attribute on the prefix's enum member, and the unit's own string is appended to it.
 * Equality compares only the prefix and the unit's runtime type. Both parts are set once, in the
 * constructor.
 */
namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

    [Serializable]    
    internal class CombinedSIUnit : ItemBase, ICombinedSIUnit,
        IEquatable<ICombinedSIUnit>
    {
        #region Fields

        private ISIUnit _unit;
        private SIPraefix _praefix;
        #endregion


        public CombinedSIUnit(ISIUnit unit, SIPraefix praefix)
        {
            _unit = unit;
            _praefix = praefix;
        }

        public ISIUnit Unit
        {
            get { return _unit; }
        }

        public SIPraefix Praefix
        {
            get { return _praefix; }
        }
        #region Methods

        #region Public Methods

        #region IEquatable Members

        /// <summary>
        /// Two instances are equal when they have the same prefix and the same unit class, even if
        /// they hold different unit objects.
        /// </summary>
        public bool Equals(ICombinedSIUnit other)
        {
            if (Praefix != other.Praefix)
            {
                return false;
            }
            if (this.Unit.GetType() != other.Unit.GetType())
            {
                return false;
            }

            return true;
        }
#endregion


        /// <summary>
        /// Caches the prefix text after the first successful reflection lookup. This relies on the
        /// prefix being assigned only in the constructor.
        /// </summary>
        private bool _praefixDetected;

        private string _strPraefix;

        /// <summary>
        /// If the prefix value has no named enum member, the text stays null, which string.Concat
        /// treats as empty. The output is then just the unit, and the lookup is tried again on the
        /// next call.
        /// </summary>
        public override string ToString()
        {
            if (!_praefixDetected)
            {
                var enumType = Praefix.GetType();
                var memInfo = enumType.GetField(Praefix.ToString());
                if (memInfo != null)
                {
                    var enumAttr = (XmlEnumAttribute)Attribute.GetCustomAttribute(memInfo, typeof(XmlEnumAttribute));
                    _strPraefix = enumAttr.Name;
                    _praefixDetected = true;
                }
            }
            return string.Concat(_strPraefix, Unit);
        }
        #endregion
        #endregion
    }
}
