/*
 * Reports whether a string is free of semicolons, double quotes and euro signs: true if none
 * occur, false if any one does.
 */
namespace Jalvanor.SRM3006.ObjectModel.Common
{
    public static class InvalidCharacterChecker
    {
        public static bool CheckStringForInvalidCharacters(string str)
        {
            char[] invalidCharacters = { ';', '"', '€'};

            if (str.IndexOfAny(invalidCharacters) >= 0)
                return false;

            return true;
        }
    }
}
