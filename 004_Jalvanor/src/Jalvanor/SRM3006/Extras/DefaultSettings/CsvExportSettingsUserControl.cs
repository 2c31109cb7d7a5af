/*
 * Shows the saved CSV decimal and column separators as two radio-button groups and reads the
 * user's current choice back as enum values. The constructor builds the controls, fills in
 * localized texts, then checks the buttons that match the current values in
 * SRMUserSettings.Instance. The two getters only read the buttons and never write the settings
 * back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.Extras.DefaultSettings
{
    public partial class CsvExportSettingsUserControl : UserControl
    {
        public CsvExportSettingsUserControl()
        {
            // Must run first, because LocalizeData and FillData use the control fields that it
            // creates.
            InitializeComponent();
            LocalizeData();
            FillData();
        }

        #region Property controlling methods
        private void FillData()
        {
            // Digit checks the dot button; Comma and any unknown value check the comma button.
            switch (SRMUserSettings.Instance.SelectedCsvDecimalSeperator)
            {
                case DecimalSeperator.Comma:
                    rbCommaSeperator.Checked = true;
                    break;
                case DecimalSeperator.Digit:
                    rbDotSeperator.Checked = true;
                    break;
                default:
                    rbCommaSeperator.Checked = true;
                    break;
            }

            // Each group sits in its own table panel, so WinForms keeps one checked button per
            // group; an unknown value falls back to semicolon.
            switch (SRMUserSettings.Instance.SelectedCsvColumnSeperator)
            {
                case ColumnSeperator.Semicolon:
                    rbSemicolonFormatSeperator.Checked = true;
                    break;
                case ColumnSeperator.Tab:
                    rbTabulatorFormatSeperator.Checked = true;
                    break;
                case ColumnSeperator.Comma:
                    rbCommaFormatSeperator.Checked = true;
                    break;
                default:
                    rbSemicolonFormatSeperator.Checked = true;
                    break;
            }
        }

        private void LocalizeData()
        {
            lblCsvDecimalSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_DecimalSeperator");

            lblCsvFormatSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_FormatSeperator");

            rbDotSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_Dot");
            rbCommaSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_Comma");
            // Both comma buttons share the ID_Comma text and differ only by the group they sit in.
            rbCommaFormatSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_Comma");
            rbSemicolonFormatSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_Semicolon");
            rbTabulatorFormatSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_Tabulator");
        }

        #endregion

        #region Properties
        public ColumnSeperator SelectedCsvColumnSeperator
        {
            get
            {
                // Tested in this order, so the first checked button wins; if none is checked,
                // Semicolon is returned, the same value FillData uses for unknown settings.
                if (rbSemicolonFormatSeperator.Checked)
                    return ColumnSeperator.Semicolon;
                if (rbCommaFormatSeperator.Checked)
                    return ColumnSeperator.Comma;
                if (rbTabulatorFormatSeperator.Checked)
                    return ColumnSeperator.Tab;
                return ColumnSeperator.Semicolon;
            }
        }

        public DecimalSeperator SelectedCsvDecimalSeperator
        {
            get
            {
                // If neither button is checked, Digit is returned.
                if (rbDotSeperator.Checked)
                    return DecimalSeperator.Digit;
                if (rbCommaSeperator.Checked)
                    return DecimalSeperator.Comma;
                return DecimalSeperator.Digit;
            }
        }
        #endregion
    }
}
