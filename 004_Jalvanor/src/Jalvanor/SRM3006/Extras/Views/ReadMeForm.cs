/*
 * Displays the text of ReadMe.txt from the program's start folder in a read-only, non-wrapping
 * text box, or a localized not-found note when that file is absent. The constructor first builds
 * the controls, then applies the Silver colour scheme and background, then localizes the captions,
 * and loads the text last. The close button, which is also the form's cancel button, only closes
 * the form.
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
    /// Shows the read-me file ReadMe.txt next to the program, or a short note when there is none.
    /// </summary>
    public partial class ReadMeForm : TZM2007Form
    {
        /// <summary>
        /// File name of the read-me text, next to the program.
        /// </summary>
        private const string ReadMeFileName = "ReadMe.txt";

        /// <summary>
        /// Constructor
        /// </summary>
        public ReadMeForm()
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
            TitleText = LanguagePicker.Instance.GetValueForID("ID_ReadMe");
            Text = LanguagePicker.Instance.GetValueForID("ID_ReadMe");
            _btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        private void FillData()
        {
            // Application.StartupPath is the folder of the running executable, so the file is
            // looked for there and not in the current working directory.
            string fullPath = Path.Combine(Application.StartupPath, ReadMeFileName);
            if (File.Exists(fullPath))
            {
                _tbText.Text = File.ReadAllText(fullPath);
            }
            else
            {
                _tbText.Text = LanguagePicker.Instance.GetValueForID("ID_ReadMeNotFound");
            }
            // Sets the caret at position 0 with nothing selected, so the box opens at the first
            // line with no text highlighted.
            _tbText.Select(0, 0);
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
