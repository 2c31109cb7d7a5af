using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations
{
    /// <summary>
    /// PopUpList which shows the units offered for the MNOL value.
    /// </summary>
    public partial class MNOLUnitPopupList : PopUpList
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MNOLUnitPopupList"/> class.
        /// </summary>
        public MNOLUnitPopupList()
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
                UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMicroVolt).ToString(),
                UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMilliVolt).ToString(),
                UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelVolt).ToString(),
                UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMilliwatt).ToString()
            });
        }
    }
}
