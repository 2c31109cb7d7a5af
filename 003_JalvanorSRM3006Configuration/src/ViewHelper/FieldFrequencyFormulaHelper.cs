/*
 * Maps FieldFrequencyFormula values to and from the Name of their XmlEnum attribute, the name XML
 * serialization writes for each member.
 */
using System;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;

namespace Jalvanor.SRM3006.Configuration.ViewHelper
{
    public  class FieldFrequencyFormulaHelper
    {
        public static string GetFormulaString(FieldFrequencyFormula formula)
        {
            XmlEnumAttribute attr = null;
            var fieldInfo = formula.GetType().GetField(formula.ToString());
            attr = (XmlEnumAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(XmlEnumAttribute));
            return attr.Name;
        }

        public static FieldFrequencyFormula GetFormulaOutOfString(string formulaString)
        {
            foreach (FieldFrequencyFormula ffm in Enum.GetValues(typeof(FieldFrequencyFormula)))
            {
                if (GetFormulaString(ffm) == formulaString)
                {
                    return ffm;
                }
            }
            // The reverse lookup compares each member's name exactly; a string that matches none,
            // including null, yields the enum's default value.
            return default(FieldFrequencyFormula);
        }
    }
}
