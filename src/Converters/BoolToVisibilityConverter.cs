/*
 * Turns a bool into a Visibility for XAML bindings. True shows and false collapses the element, or
 * the reverse when the binding parameter is the string "Inverse". Converting back is not
 * supported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace myTasks.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Value must be a bool, because the cast throws for any other type.
            if (parameter != null && parameter.ToString() == "Inverse")
            {
                return ((bool)value == false) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
