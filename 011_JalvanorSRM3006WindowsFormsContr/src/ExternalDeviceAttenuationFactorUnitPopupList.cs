namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// PopUpList which shows all possible units for the external device attenuation factor
    /// </summary>
    public partial class ExternalDeviceAttenuationFactorUnitPopupList : PopUpList
    {
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
