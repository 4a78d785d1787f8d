using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace FeedbackTool.Controls
{
    /// <summary>
    /// Turns a colour of the Color enum into the brush of the WPF colour of the same name.
    /// </summary>
    public class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new BrushConverter().ConvertFromString(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
