using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels
{
    /// <summary>
    /// Option panel with the button that restores the default view options.
    /// </summary>
    public partial class DefaultOption : UserControl
    {
        #region Events

        /// <summary>
        /// Raised when the panel is expanded or collapsed, so the host can lay out again.
        /// </summary>
        public event EventHandler DefaultOptionSizeChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the panel with its reset button.
        /// </summary>
        public DefaultOption()
        {
            InitializeComponent();
            LocalizeView();
            SetPanelHeight();
            expandablePanel1.ExpandedChanged += expandablePanel1_ExpandedChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the size the panel needs to show the button.
        /// </summary>
        public Size GetControlMinSize
        {
            get { return new Size(GetControlMinWidth, Height); }
        }

        /// <summary>
        /// Gets the width the panel needs to show the button.
        /// </summary>
        public int GetControlMinWidth
        {
            get { return resetSettingsButton.Left + resetSettingsButton.Width + resetSettingsButton.Margin.Right; }
        }

        #endregion

        #region Private Methods

        private void LocalizeView()
        {
            expandablePanel1.TitleText = LanguagePicker.Instance.GetValueForID("ID_OptionDefaultTitle");
            resetSettingsButton.Text = LanguagePicker.Instance.GetValueForID("ID_ResetSettings");
        }

        private void SetPanelHeight()
        {
            Height = expandablePanel1.Expanded
                ? expandablePanel1.TitleHeight + resetSettingsButton.Height + 2 * resetSettingsButton.Margin.Vertical
                : expandablePanel1.TitleHeight;
        }

        private void expandablePanel1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            SetPanelHeight();
            if (DefaultOptionSizeChanged != null)
            {
                DefaultOptionSizeChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
