/*
 * Maps a task priority to the color stored for it in Settings. By default it returns a
 * SolidColorBrush, and it returns the bare Color when the parameter is "Color". Priorities 0, 1
 * and 2 mean low, medium and high, and any other value gets the default color.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;
using myTasks.Models;

namespace myTasks.Converters
{
    public class PriorityToColorBrushConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Accepts an int directly, or any value whose text parses as an int, such as the
            // string "2"; text that does not parse throws.
            int priority = (value.GetType() == typeof(int)) ? (int)value : int.Parse(value.ToString());

            if (parameter != null && parameter.ToString() == "Color")
            {
                switch (priority)
                {
                    case 0:
                        return Settings.LowPriorityColor;
                    case 1:
                        return Settings.MediumPriorityColor;
                    case 2:
                        return Settings.HighPriorityColor;
                    // Catches negative or out-of-range priorities; for example, 3 ends up here.
                    default:
                        return Settings.DefaultColor;
                }
            }

            // A new brush is built on each call from the current Settings colors, so a changed
            // color shows on the next conversion.
            switch (priority)
            {
                case 0:
                    return new SolidColorBrush(Settings.LowPriorityColor);
                case 1:
                    return new SolidColorBrush(Settings.MediumPriorityColor);
                case 2:
                    return new SolidColorBrush(Settings.HighPriorityColor);
                default:
                    return new SolidColorBrush(Settings.DefaultColor);
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
