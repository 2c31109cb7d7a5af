using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Item list for bindingsource of FieldType combobox of lib antenna view
    /// </summary>
    public class AntennaPropertyItemList : ComboBoxItemList<Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.FieldType>
    {
        /// <summary>
        /// Every value of FieldType becomes an entry, in the order Enum.GetValues returns them; the
        /// string passed on is the key handed to the base list with them.
        /// </summary>
        public AntennaPropertyItemList()
            : base(Enum.GetValues(typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.FieldType)), "ID_AntennaFieldType")
        {
                // empty constructor
        }
    }
}
