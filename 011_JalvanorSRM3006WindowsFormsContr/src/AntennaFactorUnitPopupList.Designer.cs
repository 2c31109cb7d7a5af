using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    partial class AntennaFactorUnitPopupList
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="AntennaFactorUnitPopupList"/> class.
        /// </summary>
        public AntennaFactorUnitPopupList()
        {
            InitializeComponent();
        }

        protected override void PopulateList()
        {
            this.listBox1.Items.AddRange(new object[] 
            {
                    UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter).ToString(),
                    UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic).ToString()
            });
        }
        #region Vom Komponenten-Designer generierter Code 

        /// <summary>
        /// Die Dispose-Methode bereinigt alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
