/*
 * Scans a string one character at a time and reports the position of the next delimiter, skipping
 * delimiters that lie between toggle characters such as quotes. The reader and the position
 * persist between calls, so each call resumes right after the previous result.
 */
using System.IO;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Helper
{
    internal class StringParserBoostHelper
    {
        private StringReader _reader;
        private int _actualPos;

        public StringParserBoostHelper(string str)
        {
            _reader = new StringReader(str);
            // Starting at -1 makes the first character read land on index 0.
            _actualPos = -1;
        }

        public int GetNextIndexOfAny(char[] array, char[] aRangeToSkipDelimiter)
        {
            int result;
            bool isToSkipDelimiter = false;

            while (true)
            {
                result = _reader.Read();
                _actualPos++;

                // Read returns -1 at the end of the string, and a '\0' character (value 0) also
                // ends the scan here. The position has still advanced when -1 is returned.
                if (result < 1)
                {
                    return -1;
                }

                // A toggle character flips the skip state and is never returned, even if it is
                // also a delimiter. The skip state starts off on each call. Example: for a,"b,c",d
                // with ',' as the delimiter and '"' as the toggle, successive calls return 1, then
                // 7, then -1.
                if (IsCorrectChar((char)result, aRangeToSkipDelimiter))
                {
                    isToSkipDelimiter = !isToSkipDelimiter;
                    continue;
                }

                if (!isToSkipDelimiter)
                {
                    if (IsCorrectChar((char)result, array))
                    {
                        break;
                    }
                }
            }

            return _actualPos;
        }

        private static bool IsCorrectChar(char searchCharacter, char[] allowedChars)
        {
            bool isCorrectChar;

            if (allowedChars == null)
            {
                return false;
            }

            foreach (char t in allowedChars)
            {
                if (t == searchCharacter)
                {
                    isCorrectChar = true;
                    return isCorrectChar;
                }
            }

            return false;
        }
    }
}
