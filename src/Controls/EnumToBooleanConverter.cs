using System;
using System.Globalization;
using System.Windows.Data;

namespace FeedbackTool.Controls
{
    /// <summary>
    /// Checks a radio button while the bound enum value is its ConverterParameter, and sets the
    /// value to the parameter when the button is checked.
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true.Equals(value) ? parameter : Binding.DoNothing;
        }
    }
}
