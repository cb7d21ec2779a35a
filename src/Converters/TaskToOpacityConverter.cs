/*
 * Returns the opacity stored in Settings for any binding, ignoring the bound value, parameter and
 * culture; converting back is not supported.
 */
using System;
using System.Windows; //visibility
using Coding4Fun.Phone.Controls;
using System.Windows.Data;
using myTasks.Models;

namespace myTasks.Converters
{
    public class TaskToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The input is never read, so every bound item gets the same opacity.
            return Settings.Opacity;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
