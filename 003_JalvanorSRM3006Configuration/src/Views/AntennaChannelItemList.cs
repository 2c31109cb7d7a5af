using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Item list for bindingsource of channelnumber combobox of lib antenna view
    /// </summary>
    public class AntennaChannelItemList : ComboBoxItemList<Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.ChannelNo>
    {
        /// <summary>
        /// Every ChannelNo value is offered, so a value added to that enum appears in the combobox
        /// with no change here.
        /// </summary>
        public AntennaChannelItemList()
            : base(Enum.GetValues(typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.ChannelNo)), "ID_ChannelNo")
        {
                // empty constructor
        }
    }
}
