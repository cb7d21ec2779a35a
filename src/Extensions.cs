using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace myTasks
{
    public static class Extensions
    {
        /// <summary>
        /// Move a UI element horizontally. Use this instead of Canvas.SetLeft.
        /// </summary>
        public static void SetHorizontalOffset(this FrameworkElement fe, double offset)
        {
            var transform = new TranslateTransform { X = offset };
            // Replaces any existing RenderTransform, so other transforms on the element are lost.
            fe.RenderTransform = transform;
            // Tag keeps the same transform instance, so animating Offset.Transform's X later moves
            // the element without setting a new transform.
            fe.Tag = new Offset
            {
                Value = offset,
                Transform = transform,
            };
        }

        /// <summary>
        /// Retrieves the offset used by the SetHorizontalOffset extension method.
        /// </summary>
        public static Offset GetHorizontalOffset(this FrameworkElement fe)
        {
            if (fe.Tag != null)
            {
                // Tag must hold only an Offset or null here; any other value makes this cast
                // throw.
                return (Offset)fe.Tag;
            }

            // If the offset was never set, Value is 0 and Transform is null.
            return default(Offset);
        }
        
        /// <summary>
        /// More powerful Silverlight "Storyboard" and "DoubleAnimation" extension method.
        /// </summary>
        public static void Animate(this DependencyObject target, double from, double to, object propertyPath, int duration, int startTime, IEasingFunction easing = null, Action completed = null)
        {
            if (easing == null)
            {
                easing = new SineEase();
            }

            var doubleAnimation = new DoubleAnimation
            {
                To = to,
                From = from,
                EasingFunction = easing,
                Duration = TimeSpan.FromMilliseconds(duration),
            };
            Storyboard.SetTarget(doubleAnimation, target);
            // propertyPath goes straight to the PropertyPath constructor; duration and startTime
            // are milliseconds, and startTime delays the start.
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(propertyPath));

            // Create the storyboard and add the double animation.
            var storyboard = new Storyboard
            {
                BeginTime = TimeSpan.FromMilliseconds(startTime),
            };

            if (completed != null)
            {
                storyboard.Completed += (s, e) => { completed(); };
            }
            storyboard.Children.Add(doubleAnimation);

            // Start the storyboard!
            storyboard.Begin();
        }

        /// <summary>
        /// Structure to store position and transform for horizontal offset.
        /// </summary>
        public struct Offset
        {
            public double Value { get; set; }
            public TranslateTransform Transform { get; set; }
        }
    }
}
