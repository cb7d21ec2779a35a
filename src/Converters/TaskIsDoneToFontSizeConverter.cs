/*
 * Value converter that ignores the bound value and always returns Settings.CompletedFontSize,
 * whatever the task's state.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using myTasks.Models;

namespace myTasks.Converters
{
    public class TaskIsDoneToFontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Settings.CompletedFontSize;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotSupportedException();
        }
    }
}
