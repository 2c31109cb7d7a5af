using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations
{
    /// <summary>
    /// PopUpList which shows all possible units for the cable attenuation factor.
    /// </summary>
    public partial class CableAttenuationFactorUnitPopupList : PopUpList
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CableAttenuationFactorUnitPopupList"/> class.
        /// </summary>
        public CableAttenuationFactorUnitPopupList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The units appear in the list in the order added here, each as its ToString text.
        /// </summary>
        protected override void PopulateList()
        {
            this.listBox1.Items.AddRange(new object[]
            {
                UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel).ToString()
            });
        }
    }
}
