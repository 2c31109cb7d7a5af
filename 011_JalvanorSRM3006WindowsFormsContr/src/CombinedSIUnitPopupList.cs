/*
 * Supplies a pop-up list with the text forms of the Hertz, KiloHertz, GigaHertz and MegaHertz
 * combined SI units from UnitFlyweightFactory. The designer container made by InitializeComponent
 * in the constructor is released in Dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    public class CombinedSIUnitPopupList : PopUpList
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose; a call with disposing false
            // goes straight to the base.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public CombinedSIUnitPopupList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Entries appear in the order Hz, kHz, GHz, MHz as added here. They are the same ToString
        /// results that ValidatingKeyPressHelper searches for when it strips a frequency unit from
        /// cell text.
        /// </summary>
        protected override void PopulateList()
        {
            this.listBox1.Items.AddRange(
            new object[] {
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz).ToString(),
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz).ToString(),
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz).ToString(),
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz).ToString()
            });
        }
    }
}
