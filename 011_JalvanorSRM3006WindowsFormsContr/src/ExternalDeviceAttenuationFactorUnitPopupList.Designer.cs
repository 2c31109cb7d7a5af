using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    partial class ExternalDeviceAttenuationFactorUnitPopupList
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalDeviceAttenuationFactorUnitPopupList"/> class.
        /// </summary>
        public ExternalDeviceAttenuationFactorUnitPopupList()
            : base()
        {
            InitializeComponent();
        }

        protected override void PopulateList()
        {
             this.listBox1.Items.AddRange(new object[] {
                    UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel) });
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
    }
}
