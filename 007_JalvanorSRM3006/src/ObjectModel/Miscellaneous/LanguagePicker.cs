using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using Alritra.Logging;


namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    /// <summary>
    /// The event field is excluded from serialization so that serializing the picker does not try
    /// to serialize the subscribers.
    /// </summary>
    [Serializable]
    public class LanguagePicker
    {
        #region Member
        [field: NonSerializedAttribute()]
        public event System.EventHandler SelectedLanguageChanged;
        private string _strPath = string.Empty;
        private string _strDefaultLanguage;
        private string _selectedLanguage = string.Empty;
        #endregion
        #region Const
        /// <summary>
        /// The language name is the second tab-separated field on line 2 of each language file.
        /// Lines are counted from 1.
        /// </summary>
        private const int HeaderLanguageLine = 2;
        /// <summary>
        /// Lines are split into at most 4 fields, so any further tabs stay inside the last field.
        /// Only the first two fields are used.
        /// </summary>
        private const int NumberColumns = 4;
        private const int ColId = 0;
        private const int ColText = 1;
        #endregion



        private Hashtable _htDefaultLanguage = new Hashtable();
        private Hashtable _htSelectLanguage = new Hashtable();
        private static LanguagePicker _instance;


        /// <summary>
        /// Returns an instance of the class
        /// </summary>
        public static LanguagePicker Instance
        {
            get
            {
                // The singleton is created lazily without locking. Concurrent first calls may each
                // build and load a picker.
                if (_instance == null)
                {
                    string strPath = ".\\LanguageFiles";

                    Assembly ass = Assembly.GetExecutingAssembly();
                    if (ass.Location != null)
                    {
                        // This removes the assembly file name and keeps the trailing separator.
                        // For example, C:\App\x.dll becomes C:\App\LanguageFiles.
                        strPath = ass.Location.Remove(ass.Location.Length - ass.ManifestModule.Name.Length) + "LanguageFiles";
                    }

                    // The constructor throws if no English file is found, and _instance then stays
                    // null, so the next access tries to load again.
                    _instance = new LanguagePicker(strPath, "English");
                }
                return _instance;
            }
        }

        /// <summary>
        /// Constructs the class and initialies the hashtable
        /// </summary>
        /// <param name="strPathLanguageFolder"></param>
        private LanguagePicker(string strPathLanguageFolder)
            : this(strPathLanguageFolder, "English")
        {
        }

        /// <summary>
        /// Constructs the class and initialies the hashtable
        /// </summary>
        /// <param name="defaultLanguage">Name of the standard language</param>
        /// <param name="strPathLanguageFolder"></param>
        private LanguagePicker(string strPathLanguageFolder, string defaultLanguage)
        {
            InitLanguagePicker(strPathLanguageFolder, defaultLanguage);
        }

        /// <summary>
        /// Initalizes the class and reads the settings
        /// </summary>
        /// <param name="strPathLanguageFolder">Path to de given textfile</param>
        /// <param name="defaultLanguage">Name of the standard language</param>
        private void InitLanguagePicker(string strPathLanguageFolder, string defaultLanguage)
        {
            _strDefaultLanguage = defaultLanguage;
            _selectedLanguage = _strDefaultLanguage;
            _strPath = strPathLanguageFolder;

            string path = GetFilePathForLanguage(_strDefaultLanguage);

            // Every use relies on a default table being present, so a missing default language
            // file stops construction.
            if (path == string.Empty)
                throw new Exception("No default Languagefile (" + _strDefaultLanguage + ")");

            HtDefaultLanguage = FillHt(path);
            // Both fields refer to the same table until SelectedLanguage loads another one.
            HtSelectLanguage = HtDefaultLanguage;
        }

        /// <summary>
        /// Get the definied text for a given string
        /// </summary>
        /// <param name="strId">String you want to translate.</param>
        /// <returns>The translation</returns>
        public string GetValueForID(string strId)
        {
            // if there is no entry already in the language of the UI, 
            // take the entry from 'en' (default language)
            // if also that fails, use the Id as label.

            string text = HtSelectLanguage[strId] as string;
            // Lookup order is the selected language, then the default language, then the ID
            // itself, so a missing key never returns null.
            if (text == null)
                text = HtDefaultLanguage[strId] as string;
            if (text == null)
                text = strId;
            // "\n" and "\r" written as two characters in the files become real line breaks and
            // carriage returns.
            return text.Replace("\\n", "\n").Replace("\\r", "\r");      // "\\" contains a "\" (1. parameter), "\n" contains a new line (2. parameter)
        }

        /// <summary>
        /// Reads the good language
        /// </summary>
        /// <param name="strPath">Path to de given textfile</param>
        /// <returns>Returns the Laguage files in a hashtable for trhe current language</returns>
        private Hashtable FillHt(string strPath)
        {
            Hashtable ht = new Hashtable(); ;
            FileStream stream = new FileStream(strPath, FileMode.Open, FileAccess.Read);
            // Files are decoded with the system ANSI code page, so language files must be saved in
            // that encoding.
            StreamReader sr = new StreamReader(stream, Encoding.Default);
            char[] cSplit;

            cSplit = new char[] { '\t' };
            while (!sr.EndOfStream)
            {
                string[] strRead = sr.ReadLine().Split(cSplit, NumberColumns);
                try
                {
                    // Lines with no tab are skipped, and so are comment lines starting with "//"
                    // and lines with an empty ID. For a duplicate ID, the first occurrence wins.
                    if (strRead.Length <= 1)
                        continue;
                    
                    if (strRead[0].StartsWith("//"))
                        continue;
                    if (strRead[0] == string.Empty)
                        continue;
                    if (ht.ContainsKey(strRead[0]))
                        continue;
                    
                    ht.Add(strRead[0], strRead[1]);
                }
                catch (Exception ex)
                {
                    Logger.WriteException(ex);
                }
            }
            sr.Close();
            stream.Close();
            return ht;
        }

        /// <summary>
        /// Reads the language from a language file
        /// </summary>
        /// <param name="path">Path to the language file</param>
        /// <returns>name of language</returns>
        private string GetLanguageFromFile(string path)
        {
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(stream, Encoding.Default);

            // skip the lines before the language line
            for (int i = 1; i < HeaderLanguageLine; i++)
			{
                sr.ReadLine();
            }

            string strLine = sr.ReadLine();
            char[] cSplit;

            cSplit = new char[] { '\t' };
            // Throws if the file has fewer than 2 lines or line 2 has no tab. Any one such .txt
            // file makes the folder scan fail.
            string strReturn = strLine.Split(cSplit, NumberColumns)[1];
            stream.Close();
            return strReturn;
        }

        /// <summary>
        /// Gets the full pathname of a language file in the language folder for the given language (string)
        /// </summary>
        /// <param name="strLang">Kind of language</param>
        /// <returns>Returns the complete path for the neccesary language file</returns>
        private string GetFilePathForLanguage(string strLang)
        {
            DirectoryInfo di = new DirectoryInfo(_strPath);
            // Names are compared without case. If two files declare the same language, the first
            // one listed wins. An empty string is returned when no file matches.
            foreach (FileInfo fileInfo in di.GetFiles("*.txt"))
            {
                string curLanguage = GetLanguageFromFile(fileInfo.FullName);
                if (strLang.ToLower() == curLanguage.ToLower())
                {
                    return fileInfo.FullName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads all language out of the language folder
        /// </summary>
        /// <returns>Returns a list of language</returns>
        private List<string> ReadLanguages()
        {
            List<string> Languages = new List<string>();
            DirectoryInfo di = new DirectoryInfo(_strPath);

            foreach (FileInfo fileInfo in di.GetFiles("*.txt"))
            {
                string curLanguage = GetLanguageFromFile(fileInfo.FullName);
                Languages.Add(curLanguage);
            }
            return Languages;
        }

        /// <summary>
        /// Checks if a given language is avbailable as file in the language folder
        /// </summary>
        /// <param name="strLang">Name of language</param>
        /// <returns>Returns true if the language is available</returns>
        private bool CheckLanguage(string strLang)
        {
            bool bLangExists = false;
            List<string> languages = ReadLanguages();
            foreach (string lang in languages)
            {
                if (lang.ToLower() == strLang.ToLower())
                {
                    bLangExists = true;
                    break;
                }
            }
            return bLangExists;
        }

        /// <summary></summary>
        /// <returns>returns the default language</returns>
        public string DefaultLanguage
        {
            get
            {
                return _strDefaultLanguage;
            }
        }

        /// <summary></summary>
        /// <returns>returns the path for the language folder</returns>
        public string LanguageFolder
        {
            get
            {
                return _strPath;
            }
        }

        /// <summary>
        /// Allows to dynamically change the settings
        /// </summary>
        /// <param name="strPathLanguageFolder">Path to the language folder</param>
        /// <param name="defaultLanguage">Name of the default language</param>
        public void ChangeSettings(string strPathLanguageFolder, string defaultLanguage)
        {
            // This reloads the default table and resets the selection to the default language,
            // then raises SelectedLanguageChanged.
            InitLanguagePicker(strPathLanguageFolder, defaultLanguage);
            if (SelectedLanguageChanged != null)
            {
                // If Selected Language Changed Event is not empty, throw it.
                SelectedLanguageChanged(this, new EventArgs());
            }
        }

        /// <summary></summary>
        /// <returns>returns the selected Language</returns>
        public string SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                _selectedLanguage = value;
                // An unknown language falls back to the default language. The property then
                // reports the default, not the value that was assigned.
                if (!CheckLanguage(_selectedLanguage))
                {
                    _selectedLanguage = _strDefaultLanguage;
                }
                // The folder is scanned twice more here, once for CheckLanguage and once for the
                // path, and the chosen file is then reloaded from disk on every set.
                HtSelectLanguage = FillHt(GetFilePathForLanguage(_selectedLanguage));
                if (SelectedLanguageChanged != null)
                {
                    // If Selected Language Changed Event is not empty, throw it.
                    SelectedLanguageChanged(this, new EventArgs());
                }

            }
        }

        /// <summary>
        /// Returns a list of available languages
        /// </summary>
        public List<string> ExistentLanguages
        {
            get
            {
                // Each call rescans the folder and opens every .txt file, so cache the result
                // instead of reading it in a loop.
                return ReadLanguages();
            }
        }

        /// <summary></summary>
        /// <returns>returns the Hashtable</returns>
        private Hashtable HtSelectLanguage
        {
            get { return _htSelectLanguage; }
            set { _htSelectLanguage = value; }
        }

        /// <summary></summary>
        /// <returns>returns the default language Hashtable</returns>
        private Hashtable HtDefaultLanguage
        {
            get { return _htDefaultLanguage; }
            set { _htDefaultLanguage = value; }
        }
    }
}
