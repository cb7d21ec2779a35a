/*
 * Turns a task's priority into the font size it is shown at. It reads the sizes from Settings on
 * every call, so a changed setting applies at the next conversion. It converts one way only.
 */
using System;
using System.Windows.Data;
using myTasks.Models;

namespace myTasks.Converters
{
    public class PriorityToFontSizeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!Settings.ChangeSizeWithPrioriy)
            {
                return Settings.DefaultFontSize;
            }

            // The cast throws when value is not a boxed int. A priority outside 0 to 2, say 5,
            // falls through to the default size.
            switch ((int)value)
            {
                case 0:
                    return Settings.LowPriorityFontSize;
                case 1:
                    return Settings.MediumPriorityFontSize;
                case 2:
                    return Settings.HighPriorityFontSize;
                default:
                    return Settings.DefaultFontSize;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
