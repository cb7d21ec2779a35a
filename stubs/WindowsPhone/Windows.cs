// Stand-in for Silverlight's System.Windows of the Windows Phone 8 SDK: the element tree, data context,
// names, resources, the application object and the message box. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public class DependencyObject
    {
        internal readonly Dictionary<string, BindingExpression> Bindings = new Dictionary<string, BindingExpression>();

        // raised by the properties that a two-way binding writes back from
        internal event Action<string> ValueChanged;

        public Dispatcher Dispatcher
        {
            // Every object gets the one static Dispatcher shared by the whole process, unlike
            // Silverlight, which gives the Dispatcher of the thread that created the object.
            get { return Dispatcher.Current; }
        }

        protected void OnValueChanged(string propertyName)
        {
            if (ValueChanged != null)
            {
                ValueChanged(propertyName);
            }
        }
    }

    public class DependencyProperty
    {
        internal DependencyProperty(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public enum TextWrapping
    {
        NoWrap,
        Wrap
    }

    public struct Point
    {
        public Point(double x, double y) : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public class PropertyPath
    {
        public PropertyPath(object path)
        {
            DependencyProperty property = path as DependencyProperty;
            Path = property != null ? property.Name : path.ToString();
        }

        public string Path { get; private set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class DataTemplate : DependencyObject
    {
    }

    public class Style : DependencyObject
    {
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public Transform RenderTransform { get; set; }

        public event EventHandler<Input.GestureEventArgs> Tap;
        public event EventHandler<Input.GestureEventArgs> DoubleTap;
        public event RoutedEventHandler GotFocus;
        public event RoutedEventHandler LostFocus;
        public event Input.KeyEventHandler KeyDown;

        internal void RaiseFocusChanged(bool got)
        {
            RoutedEventHandler handler = got ? GotFocus : LostFocus;
            if (handler != null)
            {
                handler(this, new RoutedEventArgs());
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        private object _dataContext;
        private bool _hasDataContext;

        // the elements built under this one from XAML, and the names of a loaded component
        internal readonly List<FrameworkElement> LogicalChildren = new List<FrameworkElement>();
        internal Dictionary<string, object> NameScope;

        public FrameworkElement()
        {
            Resources = new ResourceDictionary();
        }

        public FrameworkElement Parent { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public ResourceDictionary Resources { get; set; }

        public object DataContext
        {
            get { return _hasDataContext ? _dataContext : (Parent != null ? Parent.DataContext : null); }
            set
            {
                _dataContext = value;
                _hasDataContext = true;
                RefreshBindings(true);
            }
        }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            for (FrameworkElement element = this; element != null; element = element.Parent)
            {
                object found;
                if (element.NameScope != null)
                {
                    return element.NameScope.TryGetValue(name, out found) ? found : null;
                }
            }
            return null;
        }

        public BindingExpression GetBindingExpression(DependencyProperty dp)
        {
            BindingExpression expression;
            return Bindings.TryGetValue(dp.Name, out expression) ? expression : null;
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, new RoutedEventArgs());
            }
        }

        // a data context above changed: bindings without a source of their own read it again
        internal void RefreshBindings(bool self)
        {
            foreach (KeyValuePair<string, BindingExpression> binding in Bindings.ToList())
            {
                if (!binding.Value.HasSource && !(self && binding.Key == "DataContext"))
                {
                    binding.Value.Evaluate();
                }
            }
            foreach (FrameworkElement child in LogicalChildren.ToList())
            {
                child.RefreshBindings(false);
            }
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            Resources = new ResourceDictionary();
            // the theme resources that the phone gives
            Resources["PhoneAccentColor"] = Color.FromArgb(255, 27, 161, 226);
            Resources["PhoneBackgroundColor"] = Colors.Black;
            ApplicationLifetimeObjects = new List<object>();
            Host = new Interop.SilverlightHost();
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; set; }
        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; private set; }
        public Interop.SilverlightHost Host { get; private set; }

        /// <summary>
        /// Nothing in this stub raises this event, unlike Silverlight, which raises it for an
        /// exception that no code handles.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel
    }

    public static class MessageBox
    {
        // the host's side: the answers the user will give, in order (OK when none is left)
        public static readonly Queue<MessageBoxResult> Answers = new Queue<MessageBoxResult>();

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty, MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            // The text only goes to the console and the answer comes from Answers, unlike the
            // phone, which shows a modal dialog and returns what the user pressed.
            Console.WriteLine("MessageBox: {0}: {1}", caption, messageBoxText);
            return Answers.Count > 0 ? Answers.Dequeue() : MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public SilverlightHost()
        {
            Settings = new Settings();
        }

        public Settings Settings { get; private set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace System.Windows.Ink
{
    // imported by the app's files, nothing of it is used
    public class Stroke
    {
    }
}

namespace System.Windows.Documents
{
    // imported by the app's files, nothing of it is used
    public class TextElement
    {
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal static readonly Dispatcher Current = new Dispatcher();

        private int _depth;

        // what is left to do when the running action ends (the frame's navigation)
        internal Action AfterAction;

        internal bool IsRunning
        {
            get { return _depth > 0; }
        }

        // there is one thread and no message loop: the action runs at once, then what it left to do
        public void BeginInvoke(Action a)
        {
            _depth++;
            try
            {
                a();
            }
            finally
            {
                _depth--;
            }
            if (_depth == 0 && AfterAction != null)
            {
                Action after = AfterAction;
                AfterAction = null;
                after();
            }
        }
    }

    public class DispatcherTimer
    {
        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get; private set; }

        // there is no message loop: the host raises Tick
        public event EventHandler Tick;

        /// <summary>
        /// Start and Stop only flip IsEnabled and no timer runs, unlike Silverlight, where Start
        /// makes Tick fire every Interval.
        /// </summary>
        public void Start()
        {
            IsEnabled = true;
        }

        public void Stop()
        {
            IsEnabled = false;
        }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }

    public enum Key
    {
        None,
        Enter
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}
