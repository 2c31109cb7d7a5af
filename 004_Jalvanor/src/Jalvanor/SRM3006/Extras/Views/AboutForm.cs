/*
 * Shows the running program's name and version in a small fixed dialog. The constructor builds the
 * designer controls, applies the silver Office 2007 colour scheme and background, then localizes
 * the captions and fills the labels. Both the close button and Escape end the dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Extras.Views
{
    /// <summary>
    /// Shows the program's name and assembly version.
    /// </summary>
    public partial class AboutForm : TZM2007Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Silver);
            this.BackColor = Globals.ControlBackgroundColor;
            LocalizeView();
            FillData();
        }

        /// <summary>
        /// Replaces the designer's placeholder captions with localized texts looked up by ID; the
        /// title and the window text use the same ID.
        /// </summary>
        private void LocalizeView()
        {
            TitleText = LanguagePicker.Instance.GetValueForID("ID_AboutTooltip");
            Text = LanguagePicker.Instance.GetValueForID("ID_AboutTooltip");
            _btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// The program is the entry assembly; without one (e.g. when hosted) this assembly is
        /// shown.
        /// </summary>
        private void FillData()
        {
            Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyName name = program.GetName();
            _lblProductName.Text = name.Name;
            _lblVersion.Text = LanguagePicker.Instance.GetValueForID("ID_Version") + " " + name.Version.ToString();
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
