/*
 * Two one-way XAML value converters. ColorToBrushConverter wraps a Color in a SolidColorBrush.
 * TaskIsDoneToColorBrushConverter maps a done flag to Settings.CompletedColor or
 * Settings.DefaultColor, and the converter parameter decides whether the result is a Color or a
 * brush. Both ConvertBack methods throw.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using myTasks.Models;

namespace myTasks.Converters
{
    //ColorToBrushConverter
    public class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed Color; any other value, including null, makes the cast
            // throw.
            return new SolidColorBrush((Color)value);
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }        
    }

    public class TaskIsDoneToColorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With ConverterParameter set to Color, a bound value of true returns
            // Settings.CompletedColor itself rather than a brush.
            if (parameter != null && parameter.ToString() == "Color")
            {
                if ((bool)value)
                {
                    return Settings.CompletedColor;
                }
                else
                {
                    return Settings.DefaultColor;
                }
            }
            
            // Without the Color parameter, the value must be a bool and the result is a new brush
            // on each call.
            if ((bool)value)
            {
                return new SolidColorBrush(Settings.CompletedColor);
            }
            else
            {
                return new SolidColorBrush(Settings.DefaultColor);
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
