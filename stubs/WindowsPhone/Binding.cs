// Stand-in for Silverlight's data binding of the Windows Phone 8 SDK (System.Windows.Data): a binding is
// read at load, again when a data context above changes and when an object on its path raises
// PropertyChanged; TwoWay writes the target's new value back, a text box's Text on LostFocus or UpdateSource.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>
    /// Only two modes exist here; Silverlight also has OneTime.
    /// </summary>
    public enum BindingMode
    {
        OneWay,
        TwoWay
    }

    public class Binding
    {
        public string Path { get; set; }
        public BindingMode Mode { get; set; }
        public object Source { get; set; }
        public IValueConverter Converter { get; set; }
    }

    public class BindingExpression
    {
        private readonly DependencyObject _target;
        private readonly PropertyInfo _property;
        private readonly Binding _binding;
        private readonly string[] _steps;
        private readonly List<INotifyPropertyChanged> _watched = new List<INotifyPropertyChanged>();
        private bool _updating;

        internal BindingExpression(DependencyObject target, PropertyInfo property, Binding binding)
        {
            _target = target;
            _property = property;
            _binding = binding;
            _steps = string.IsNullOrEmpty(binding.Path) ? new string[0] : binding.Path.Split('.');
            target.Bindings[property.Name] = this;
            if (binding.Mode == BindingMode.TwoWay && target is TextBox && property.Name == "Text")
            {
                ((UIElement)target).LostFocus += (sender, e) => UpdateSource();
            }
            else if (binding.Mode == BindingMode.TwoWay)
            {
                target.ValueChanged += name =>
                {
                    if (name == property.Name)
                    {
                        UpdateSource();
                    }
                };
            }
            Evaluate();
        }

        internal bool HasSource
        {
            get { return _binding.Source != null; }
        }

        public void UpdateSource()
        {
            object owner = Resolve(_steps.Length - 1);
            if (_updating || owner == null || _steps.Length == 0)
            {
                return;
            }
            PropertyInfo property = Property(owner, _steps[_steps.Length - 1]);
            object value = _property.GetValue(_target);
            if (_binding.Converter != null)
            {
                // The converter parameter is always null here. Silverlight passes the binding's
                // ConverterParameter, which this Binding has no property for.
                value = _binding.Converter.ConvertBack(value, property.PropertyType, null, CultureInfo.CurrentCulture);
            }
            Write(property, owner, value);
        }

        internal void Evaluate()
        {
            foreach (INotifyPropertyChanged watched in _watched)
            {
                watched.PropertyChanged -= SourceChanged;
            }
            _watched.Clear();
            object value = Resolve(_steps.Length);
            if (_binding.Converter != null)
            {
                value = _binding.Converter.Convert(value, _property.PropertyType, null, CultureInfo.CurrentCulture);
            }
            Write(_property, _target, value);
        }

        // a value written by the binding does not come back to it
        private void Write(PropertyInfo property, object owner, object value)
        {
            _updating = true;
            try
            {
                property.SetValue(owner, XamlLoader.ConvertValue(value, property.PropertyType));
            }
            finally
            {
                _updating = false;
            }
        }

        // the source, then the value of each of the first `count` steps of the path; watches each object on the way
        private object Resolve(int count)
        {
            FrameworkElement element = _target as FrameworkElement;
            object value = _binding.Source;
            if (value == null && element != null)
            {
                value = _property.Name == "DataContext" ? (element.Parent != null ? element.Parent.DataContext : null) : element.DataContext;
            }
            for (int i = 0; i < count && value != null; i++)
            {
                INotifyPropertyChanged notifying = value as INotifyPropertyChanged;
                if (notifying != null && !_watched.Contains(notifying))
                {
                    notifying.PropertyChanged += SourceChanged;
                    _watched.Add(notifying);
                }
                value = Property(value, _steps[i]).GetValue(value);
            }
            return value;
        }

        private static PropertyInfo Property(object owner, string name)
        {
            return owner.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        }

        private void SourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_updating && (string.IsNullOrEmpty(e.PropertyName) || Array.IndexOf(_steps, e.PropertyName) >= 0))
            {
                Evaluate();
            }
        }
    }
}
