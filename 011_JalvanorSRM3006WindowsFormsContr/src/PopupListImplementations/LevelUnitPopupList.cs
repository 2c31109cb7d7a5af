using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations
{
    /// <summary>
    /// PopUpList which shows all possible level units.
    /// </summary>
    public partial class LevelUnitPopupList : PopUpList
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LevelUnitPopupList"/> class.
        /// </summary>
        public LevelUnitPopupList()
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
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter).ToString(),
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMicroWattVoltPerMeter).ToString(),
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMilliWattVoltPerMeter).ToString(),
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelVoltPerMeter).ToString(),
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter).ToString(),
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelAmperePerMeter).ToString(),
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.WattPerSquareCentimeter).ToString(),
                UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.UnitWattPerSquareMeter).ToString()
            });
        }
    }
}
