/*
 * Pairs a value with its display text for combo box lists; the value is fixed at construction, but
 * the text can be replaced.
 */
namespace Jalvanor.SRM3006.Configuration.Views
{
    public class ComboBoxItem<T>
    {
        string _name;
        T _value;

        public ComboBoxItem(T aType, string aName)
        {
            _value = aType;
            _name = aName;
        }

        public T Value
        {
            get { return _value; }
        }

        public string ValueToDisplay
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
