// Stand-in for Silverlight's controls, shapes and media of the Windows Phone 8 SDK: the members the app,
// its XAML and its tests use; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush BorderBrush { get; set; }

        // the control that has the focus
        private static Control _focused;

        /// <summary>
        /// Always returns true and moves the focus. Silverlight returns false and leaves the focus
        /// where it is when the control cannot take it, for example when it is disabled or
        /// collapsed.
        /// </summary>
        public bool Focus()
        {
            if (_focused != this)
            {
                Control lost = _focused;
                _focused = this;
                if (lost != null)
                {
                    lost.RaiseFocusChanged(false);
                }
                RaiseFocusChanged(true);
            }
            return true;
        }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class Button : ContentControl
    {
        /// <summary>
        /// Nothing in this stub raises Click; in Silverlight a tap on the button raises it.
        /// </summary>
        public event RoutedEventHandler Click;
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextBox : Control
    {
        public static readonly DependencyProperty TextProperty = new DependencyProperty("Text");

        private string _text = string.Empty;

        public TextWrapping TextWrapping { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value)
                {
                    return;
                }
                _text = value;
                OnValueChanged("Text");
                if (TextChanged != null)
                {
                    TextChanged(this, new TextChangedEventArgs());
                }
            }
        }

        public event TextChangedEventHandler TextChanged;
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Text starts as null here; Silverlight's TextBlock starts with an empty string.
        /// </summary>
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new List<UIElement>();
        }

        public Brush Background { get; set; }
        public IList<UIElement> Children { get; private set; }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        public ItemsControl()
        {
            Items = new List<object>();
        }

        public IList<object> Items { get; private set; }
        public IEnumerable ItemsSource { get; set; }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
    }

    public class Rectangle : Shape
    {
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color() { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
        public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }
        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
        public static Color Green { get { return Color.FromArgb(255, 0, 128, 0); } }
        public static Color Yellow { get { return Color.FromArgb(255, 255, 255, 0); } }
        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
    }

    public class Brush : DependencyObject
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush()
        {
        }

        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class Transform : DependencyObject
    {
    }

    public class TranslateTransform : Transform
    {
        public double X { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public interface IEasingFunction
    {
    }

    public class SineEase : IEasingFunction
    {
    }

    public struct Duration
    {
        public Duration(TimeSpan timeSpan) : this()
        {
            TimeSpan = timeSpan;
        }

        public TimeSpan TimeSpan { get; private set; }

        public static implicit operator Duration(TimeSpan timeSpan)
        {
            return new Duration(timeSpan);
        }
    }

    public class Timeline : DependencyObject
    {
        internal DependencyObject Target;
        internal PropertyPath TargetProperty;

        public TimeSpan? BeginTime { get; set; }
        public Duration Duration { get; set; }
    }

    public class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double? To { get; set; }
        public IEasingFunction EasingFunction { get; set; }
    }

    public class Storyboard : Timeline
    {
        public Storyboard()
        {
            Children = new List<Timeline>();
        }

        public IList<Timeline> Children { get; private set; }

        public event EventHandler Completed;

        public static void SetTarget(Timeline timeline, DependencyObject target)
        {
            timeline.Target = target;
        }

        public static void SetTargetProperty(Timeline timeline, PropertyPath path)
        {
            timeline.TargetProperty = path;
        }

        // nothing is drawn: each animation ends at once on its final value
        public void Begin()
        {
            // From, BeginTime, Duration and the easing function are ignored, and Completed is
            // raised before Begin returns. Silverlight animates over the duration and raises
            // Completed later. A child that is not a DoubleAnimation, including a nested
            // storyboard, is skipped.
            foreach (Timeline child in Children)
            {
                DoubleAnimation animation = child as DoubleAnimation;
                if (animation != null && animation.To.HasValue)
                {
                    PropertyInfo property = animation.Target.GetType().GetProperty(animation.TargetProperty.Path);
                    property.SetValue(animation.Target, animation.To.Value);
                }
            }
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }
        }
    }
}
