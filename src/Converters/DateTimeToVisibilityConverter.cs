/*
 * Shows a bound element only when its nullable date is set, and does not support converting back.
 */
using System;
using System.Windows; //visibility
using Coding4Fun.Phone.Controls;
using System.Windows.Data;

namespace myTasks.Converters
{
    public class DateTimeToVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // A null value gives Collapsed and any date gives Visible; a value of another type
            // makes the cast throw.
            return ((DateTime?)value).HasValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
