/*
 * Displays the text of License.txt from the program's start folder in a read-only view, or a
 * localized not-found note when that file is absent. The constructor first builds the controls,
 * then applies the Silver colour scheme and background, then localizes the captions, and loads the
 * text last. The close button only closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Extras.Views
{
    /// <summary>
    /// Shows the license file License.txt next to the program, or a short note when there is none.
    /// </summary>
    public partial class LicenseForm : TZM2007Form
    {
        /// <summary>
        /// File name of the license text, next to the program.
        /// </summary>
        private const string LicenseFileName = "License.txt";

        /// <summary>
        /// Constructor
        /// </summary>
        public LicenseForm()
        {
            InitializeComponent();
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Silver);
            this.BackColor = Globals.ControlBackgroundColor;
            // Must follow InitializeComponent, which creates _btnClose and _tbText that are used
            // here and in FillData.
            LocalizeView();
            FillData();
        }

        private void LocalizeView()
        {
            TitleText = LanguagePicker.Instance.GetValueForID("ID_License");
            Text = LanguagePicker.Instance.GetValueForID("ID_License");
            _btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        private void FillData()
        {
            // Application.StartupPath is the folder of the running executable, so the file is
            // looked for there and not in the current working directory.
            string fullPath = Path.Combine(Application.StartupPath, LicenseFileName);
            if (File.Exists(fullPath))
            {
                _tbText.Text = File.ReadAllText(fullPath);
            }
            else
            {
                _tbText.Text = LanguagePicker.Instance.GetValueForID("ID_LicenseNotFound");
            }
            _tbText.Select(0, 0);
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
