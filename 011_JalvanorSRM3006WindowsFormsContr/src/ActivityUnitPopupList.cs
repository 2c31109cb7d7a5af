/*
 * Supplies a pop-up list whose entries are the text forms of four activity units from
 * UnitFlyweightFactory. The list is filled by overriding PopulateList from PopUpList, and the
 * designer container created in the constructor is released in Dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    public class ActivityUnitPopupList : PopUpList
    {
        private IContainer components;

        public ActivityUnitPopupList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds the units in the order kBqm2, MBqm2, Bqm2, GBqm2, showing whatever each unit's
        /// ToString returns; AddRange appends, so each call adds them again to what the list
        /// already holds.
        /// </summary>
        protected override void PopulateList()
        {
            this.listBox1.Items.AddRange(
            new object[] {
                    UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.kBqm2).ToString(),
                    UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.MBqm2).ToString(),
                    UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.Bqm2).ToString(),
                    UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.GBqm2).ToString()});
        }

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
    }
}
