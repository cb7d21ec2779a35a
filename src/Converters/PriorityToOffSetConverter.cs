/*
 * WPF value converter that maps any bound value to one fixed point and supports only one-way
 * conversion.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace myTasks.Converters
{
    public class PriorityToOffSetConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Value, target type, parameter and culture are all ignored, so each input yields
            // (0.4, 1).
            return new Point(0.4, 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
