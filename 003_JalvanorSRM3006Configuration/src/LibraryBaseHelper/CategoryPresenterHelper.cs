/*
 * Static helpers that category presenters use to check input and to find where an item is stored.
 * The storage lookups walk upward from an item through its Parent, which must be a typed item
 * collection, to that collection's Parent, which is the library or configuration object. The
 * library type found this way feeds IsLibrary, IsConfiguration and the generic storage text. Each
 * input check returns false and puts a localized error text in its out parameter when it rejects
 * the input.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System.ComponentModel;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Alritra.Logging;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;

namespace Jalvanor.SRM3006.Configuration.LibraryBaseHelper
{
    internal class CategoryPresenterHelper
    {
        #region Methodes

        /// <summary>
        /// Returns true for a non-null item, with errorText left empty; for null it returns false
        /// and errorText holds the localized null-item message.
        /// </summary>
        internal static bool CheckForNullItemToChange(IItemBase item, out string errorText)
        {
            errorText = string.Empty;

            if (null == item)
            {
                errorText = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// returns the LibraryType where the item is stored
        /// </summary>
        internal static LibraryType GetLibraryType<T>(IItemBase item)
            where T : IItemBase
        {
            // Unknown is returned for a null item, for a parent that is not an
            // IItemBaseCollection<T>, and for a collection whose parent is neither of the two
            // types checked below.
            LibraryType returnLibraryType = LibraryType.Unknown;

            if (null == item)
            {
                return returnLibraryType;
            }

            IItemBaseCollection<T> baseCol;
            baseCol = item.Parent as IItemBaseCollection<T>;

            if (null != baseCol)
            {
                // An exact runtime type match, so a subclass of Library or Configuration yields
                // Unknown here, unlike the is-test in the non-generic GetStorageInformationString.
                if (baseCol.Parent.GetType() == typeof(Library))
                {
                    returnLibraryType = LibraryType.Library;
                }

                // Fully qualified because inside this namespace the bare name Configuration
                // resolves to the Jalvanor.SRM3006.Configuration namespace.
                if (baseCol.Parent.GetType() == typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Configuration))
                {
                    returnLibraryType = LibraryType.Configuration;
                }
            }
            else
            {
                // Logged only when the parent is not a typed collection; the method still returns
                // Unknown in that case.
                Logger.WriteError("Source Library identification failed. Set to Configuration by default. Might be the wrong thing...", Category.Undefined);
            }

            return returnLibraryType;
        }

        internal static bool IsLibrary<T>(IItemBase item)
            where T : IItemBase
        {
            LibraryType libType = GetLibraryType<T>(item);

            return (libType == LibraryType.Library);
        }

        internal static bool IsConfiguration<T>(IItemBase item)
            where T : IItemBase
        {
            LibraryType libType = GetLibraryType<T>(item);

            return (libType == LibraryType.Configuration);
        }

        /// <summary>
        /// Returns an empty string when the library type is Unknown, so callers can display the
        /// result directly.
        /// </summary>
        internal static string GetStorageInformationString<T>(IItemBase item)
            where T : IItemBase 
        {
            LibraryType libType = GetLibraryType<T>(item);

            if (libType == LibraryType.Library)
            {
                return LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            }

            if (libType == LibraryType.Configuration)
            {
                return LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null at whichever step breaks the chain: a null item, a parent that is not an
        /// IItemLongNameBaseCollection&lt;T&gt;, or a collection parent that is not an
        /// ILibraryBase.
        /// </summary>
        internal static ILibraryBase GetLibraryBase<T>(T item)
            where T : IItemLongNameBase
        {
            if (null == item)
            {
                return null;
            }

            IItemLongNameBaseCollection<T> itemCollection = item.Parent as IItemLongNameBaseCollection<T>;

            if (null == itemCollection)
            {
                return null;
            }

            ILibraryBase libraryBase = itemCollection.Parent as ILibraryBase;

            if (null == libraryBase)
            {
                return null;
            }

            return libraryBase;
        }

        internal static string GetStorageInformationString(ILibraryBase libraryBase)
        {
            if (libraryBase is Library)
            {
                return LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            }

            if (libraryBase is Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Configuration)
            {
                return LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true when the value still has content after trimming; for example "  " trims to
        /// length 0, so it returns false with the shortname error text.
        /// </summary>
        internal static bool IsShortnameEmpty(string value, out string errorText)
        {
            errorText = string.Empty;

            if (null == value)
            {
                errorText = LanguagePicker.Instance.GetValueForID("ID_ShortnameIsEmpty");
                return false;
            }

            string trimmedValue = value.Trim();

            if (0 == trimmedValue.Length)
            {
                errorText = LanguagePicker.Instance.GetValueForID("ID_ShortnameIsEmpty");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as IsShortnameEmpty but with the longname message: true only for a value that
        /// has at least one non-whitespace character.
        /// </summary>
        internal static bool IsLongnameEmpty(string value, out string errorText)
        {
            errorText = string.Empty;

            if (null == value)
            {
                errorText = LanguagePicker.Instance.GetValueForID("ID_LongnameIsEmpty");

                return false;
            }

            string trimmedValue = value.Trim();

            if (0 == trimmedValue.Length)
            {
                errorText = LanguagePicker.Instance.GetValueForID("ID_LongnameIsEmpty");
                return false;
            }

            return true;
        }
        

        #endregion
    }
}
