/*
 * Holds a display text and a value, both fixed at construction because the properties have no
 * setters.
 */
namespace MovieMaker.Models.CustomerListBoxModel
{
    public class CoustomerComboBoxItem
    {
        public CoustomerComboBoxItem(string displayValue, string value) {
            DisplayValue = displayValue;
            Value = value;
        }

        public string DisplayValue { get; }

        public string Value { get; }
    }
}
