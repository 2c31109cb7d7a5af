/*
 * Reads INI-style text held in memory as a string. GetValueFromIni scans it line by line, tracking
 * whether the most recent section header matched the requested section. It returns the first
 * matching key's value with one pair of surrounding quotes removed. The other methods turn strings
 * into a bool, a view type or a double.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Jalvanor.SRM3006.ObjectModel.Utilities
{
    public class IniMemoryReader
    {
        private string _iniContent;

        internal IniMemoryReader(string iniContent)
        {
            _iniContent = iniContent;
        }

        public string GetValueFromIni(string section, string key)
        {
            string returnValue = null;

            string line;

            // The text is encoded and decoded with the same code page 1252, so the stream only
            // lends StreamReader's line splitting.
            Encoding encoding = Encoding.GetEncoding(1252);
            byte[] byteArray = encoding.GetBytes(_iniContent);
            MemoryStream stream = new MemoryStream(byteArray);


            // Lines before the first section header never count as inside a section.
            bool isCorrectSection = false;
            using (StreamReader sr = new StreamReader(stream, encoding)) {
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    if (IsSection(line))
                    {
                        isCorrectSection = CheckCorrectSection(line, section);
                    }
                    else if (isCorrectSection)
                    {
                        // The key match is case-sensitive and needs '=' right after the key, so
                        // "Key = 1" is not found; the value is everything after the first '='.
                        if (line.StartsWith(key + "="))
                        {
                            returnValue = line.Substring(line.IndexOf('=') + 1);

                            // evtl vorhandene Anführungszeichen löschen
                            if (!returnValue.StartsWith("\"") || !returnValue.EndsWith("\""))
                            {
                                // An unquoted value is returned as is, and scanning stops at the
                                // first match either way.
                                break;
                            }
                            returnValue = returnValue.Remove(0, 1);
                            int len = returnValue.Length - 1;
                            // With "\"abc\"" both quotes go, giving abc; a lone quote character
                            // leaves an empty string after the first removal and stops here.
                            if (len < 0)
                            {
                                break;
                            }
                            returnValue = returnValue.Remove(len, 1);
                            break;
                        }
                    }
                }
            }

            // Stays null when the section or the key is never found.
            return returnValue;
        }

        private bool CheckCorrectSection(string line, string sectionName)
        {
            try
            {
                // The section name goes into the pattern unescaped, so regex metacharacters in it
                // take effect; a pattern that fails to build counts as no match.
                Regex regex = new Regex(@"\[" + sectionName + @"\]");
                Match match = regex.Match(line);
                return match.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsSection(string line)
        {
            try
            {
                // Only brackets around word characters count as a header; a line such as "[my
                // section]" falls through and is checked as a key line.
                Regex regex = new Regex(@"\[\w*\]");
                Match match = regex.Match(line);
                return match.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Case-insensitive ON or TRUE gives true. Anything else gives false, including null,
        /// because every exception in the block is caught.
        /// </summary>
        public bool GetBoolValFromString(string val)
        {
            bool retVal;
            try
            {
                switch (val.ToUpper())
                {
                    case "ON":
                    case "TRUE":
                        retVal = true;
                        break;
                    case "OFF":
                    case "FALSE":
                        retVal = false;
                        break;
                    default:
                        throw new ArgumentException( "Invalid ViewType" );
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Unlike the bool conversion, an unknown string throws ArgumentException here, and so does
        /// null, as a NullReferenceException from ToUpper.
        /// </summary>
        public ViewTypes GetViewTypeFromString(string viewTypeString)
        {
            switch (viewTypeString.ToUpper())
            {
                case "VIEW_TABLE":
                case "TABLE":
                    return ViewTypes.Table;

                case "VIEW_BARGRAPH":
                case "BARGRAPH":
                case "GRAPH":
                    return ViewTypes.BarGraph;
            }

            throw new ArgumentException( "Invalid ViewType" );
        }


        /// <summary>
        /// Uses the communication number style and format provider; on failure it returns false and
        /// value is 0.
        /// </summary>
        public bool GetDoubleValue(string valueAsString, out double value)
        {
            return double.TryParse(valueAsString, CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out value);
        }
    }
}
