/*
 * Tests LanguagePicker.Instance and SRMUserSettings.Instance, which are both shared singletons.
 * The language test points the picker at a temporary folder holding two hand-written language
 * files, and Dispose returns it to the shipped folder and English. The settings test changes the
 * CSV separator and restores it in a finally block.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The language picker (language files, English fallback, switching) and the user settings.
    /// </summary>
    public class LanguageAndSettingsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srmlang" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is captured before any test changes the folder, so Dispose can return the shared
        /// picker to the shipped language files.
        /// </summary>
        private readonly string _shippedFolder = LanguagePicker.Instance.LanguageFolder;

        public void Dispose()
        {
            // Dispose runs even after a failed test, so later tests read the shipped texts in
            // English.
            LanguagePicker.Instance.ChangeSettings(_shippedFolder, "English");
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void TheShippedEnglishFileIsReadAndMissingTextsFallBack()
        {
            Assert.Contains("English", LanguagePicker.Instance.ExistentLanguages);
            // The shipped English file must contain this text, because a missing ID comes back
            // unchanged.
            Assert.NotEqual("ID_FrequencyAlreadyExists", LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists"));

            Directory.CreateDirectory(_folder);
            // In the file, \\n is written as a backslash followed by n. ID_No is defined only in
            // English.txt.
            File.WriteAllText(Path.Combine(_folder, "English.txt"), "// English\nx\tEnglish\nID_Yes\tYes\nID_No\tNo\\nreally\n");
            File.WriteAllText(Path.Combine(_folder, "Deutsch.txt"), "// Deutsch\nx\tDeutsch\nID_Yes\tJa\n");
            LanguagePicker.Instance.ChangeSettings(_folder, "English");
            bool changed = false;
            // The handler is subscribed after ChangeSettings, so only the assignment below can set
            // the flag.
            LanguagePicker.Instance.SelectedLanguageChanged += (s, e) => changed = true;

            LanguagePicker.Instance.SelectedLanguage = "Deutsch";
            Assert.True(changed);
            Assert.Equal("Ja", LanguagePicker.Instance.GetValueForID("ID_Yes"));
            // Deutsch.txt has no ID_No, so the English text is returned, with its backslash-n
            // turned into a newline.
            Assert.Equal("No\nreally", LanguagePicker.Instance.GetValueForID("ID_No"));
            // An ID that is in neither file comes back as the ID itself.
            Assert.Equal("ID_Unknown", LanguagePicker.Instance.GetValueForID("ID_Unknown"));

            // No Klingon.txt exists in the folder, so the selection falls back to English.
            LanguagePicker.Instance.SelectedLanguage = "Klingon";
            Assert.Equal("English", LanguagePicker.Instance.SelectedLanguage);
            Assert.Equal("Yes", LanguagePicker.Instance.GetValueForID("ID_Yes"));
        }

        /// <summary>
        /// A setting changed and saved is loaded again; one changed and not saved is not.
        /// </summary>
        [Fact]
        public void UserSettingsAreSavedAndLoaded()
        {
            SRMUserSettings settings = SRMUserSettings.Instance;
            // Loading first makes the kept value the stored one, not an in-memory change left by
            // an earlier test.
            settings.LoadSettings();
            ColumnSeperator keptSeparator = settings.SelectedCsvColumnSeperator;
            try
            {
                // The new value is always the other of tab and comma, so it differs from the kept
                // one: if tab was kept, comma is saved.
                settings.SelectedCsvColumnSeperator = keptSeparator == ColumnSeperator.Tab ? ColumnSeperator.Comma : ColumnSeperator.Tab;
                ColumnSeperator saved = settings.SelectedCsvColumnSeperator;
                settings.SaveSettings();
                // This unsaved change back to the kept value must be undone by the load below.
                settings.SelectedCsvColumnSeperator = keptSeparator;

                settings.LoadSettings();
                Assert.Equal(saved, settings.SelectedCsvColumnSeperator);
            }
            finally
            {
                settings.SelectedCsvColumnSeperator = keptSeparator;
                settings.SaveSettings();
            }
        }
    }
}
