/*
 * Builds combo box items from an array of values, with localized display texts looked up as base
 * id, a dot and the value's ToString. It maps a display text back to its value and can reload all
 * texts after a language change.
 */
using System;
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class ComboBoxItemList<T>
    {
        List<ComboBoxItem<T>> _items;
        string _languageIdBase;

        public ComboBoxItemList(System.Array aList, string aLanguageIdBase)
        {
            _items = new List<ComboBoxItem<T>>();
            _languageIdBase = aLanguageIdBase;
            // Each array element is cast to T, so an element of another type throws
            // InvalidCastException.
            foreach (T value in aList)
            {
                string strName = LanguagePicker.Instance.GetValueForID(_languageIdBase + "." + value.ToString());
                _items.Add(new ComboBoxItem<T>(value, strName));
             }
        }

        public List<ComboBoxItem<T>> Items
        {
            get { return this._items; }
        }

        /// <summary>
        /// Linear search by display text; an unmatched text returns the first item's value, and an
        /// empty list throws.
        /// </summary>
        public T GetValueFromFormattedValue(string aFormattedValue)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                if(_items[i].ValueToDisplay == aFormattedValue)
                    return _items[i].Value;
            }
            return _items[0].Value;
        }

        public void LocalizeThis()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                // Uses the same id scheme as the constructor, so values and their order stay
                // unchanged.
                _items[i].ValueToDisplay =
                    LanguagePicker.Instance.GetValueForID(_languageIdBase + "." + _items[i].Value.ToString());
            }
        }
    }
}
