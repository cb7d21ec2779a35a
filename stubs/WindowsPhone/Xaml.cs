// Stand-in for Silverlight's XAML reader of the Windows Phone 8 SDK: Application.LoadComponent builds a
// component's elements from the XAML that the build step embedded under its path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] DefaultNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Shapes", "System.Windows.Media" };

        private class Context
        {
            public object Component;
            public Assembly Assembly;
            public Dictionary<string, object> Names = new Dictionary<string, object>();
            public Stack<object> Ancestors = new Stack<object>();
        }

        internal static XDocument Read(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path))
            {
                return stream == null ? null : XDocument.Load(stream);
            }
        }

        // the class that the XAML under this path is the view of, or null
        internal static Type ComponentType(Assembly assembly, string path)
        {
            XDocument document = Read(assembly, path);
            return document == null ? null : assembly.GetType((string)document.Root.Attribute(X + "Class"));
        }

        public static void Load(object component, Uri uri)
        {
            // "/Assembly;component/Path.xaml"
            string location = uri.OriginalString.TrimStart('/');
            int split = location.IndexOf(";component/", StringComparison.Ordinal);
            Context context = new Context { Component = component };
            context.Assembly = split < 0 ? component.GetType().Assembly : Assembly.Load(location.Substring(0, split));
            string path = split < 0 ? location : location.Substring(split + 11);
            XDocument document = Read(context.Assembly, path);
            if (document == null)
            {
                throw new IOException("No XAML resource " + path + " in " + context.Assembly.GetName().Name);
            }
            FrameworkElement root = component as FrameworkElement;
            if (root != null)
            {
                root.NameScope = context.Names;
            }
            Build(context, document.Root, component, null);
        }

        private static object Build(Context context, XElement element, object instance, FrameworkElement parent)
        {
            Type type = instance != null ? instance.GetType() : ResolveType(context, element.Name);
            // An element whose type cannot be resolved or constructed leaves instance null, and
            // its attributes are skipped while its children are still built; Silverlight's XAML
            // reader throws a XamlParseException instead.
            if (instance == null && type != null && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                instance = Activator.CreateInstance(type);
            }
            FrameworkElement frameworkElement = instance as FrameworkElement;
            if (frameworkElement != null && parent != null)
            {
                frameworkElement.Parent = parent;
                parent.LogicalChildren.Add(frameworkElement);
            }
            if (instance is DataTemplate)
            {
                // kept, not realised
                return instance;
            }
            FrameworkElement container = frameworkElement ?? parent;
            context.Ancestors.Push(instance);
            if (instance != null)
            {
                foreach (XAttribute attribute in element.Attributes())
                {
                    ApplyAttribute(context, instance, attribute);
                }
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                PropertyInfo property;
                IEnumerable<XElement> items;
                if (name.Contains("."))
                {
                    // a property element: X.Resources, Page.ApplicationBar, ApplicationBar.MenuItems
                    property = instance == null ? null : type.GetProperty(name.Substring(name.IndexOf('.') + 1));
                    items = child.Elements();
                }
                else
                {
                    ContentPropertyAttribute content = type == null ? null : type.GetCustomAttribute<ContentPropertyAttribute>(true);
                    property = instance == null || content == null ? null : type.GetProperty(content.Name);
                    items = new[] { child };
                }
                foreach (XElement item in items)
                {
                    object value = Build(context, item, null, container);
                    if (property != null && value != null)
                    {
                        AddOrSet(instance, property, value, (string)item.Attribute(X + "Key"));
                    }
                }
            }
            context.Ancestors.Pop();
            return instance;
        }

        private static void AddOrSet(object instance, PropertyInfo property, object value, string key)
        {
            object current = property.GetValue(instance);
            ResourceDictionary resources = current as ResourceDictionary;
            IList list = current as IList;
            if (resources != null)
            {
                resources[key] = value;
            }
            else if (list != null)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(instance, value);
            }
        }

        private static Type ResolveType(Context context, XName name)
        {
            string ns = name.NamespaceName;
            if (!ns.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                return DefaultNamespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name.LocalName)).FirstOrDefault(t => t != null);
            }
            string[] parts = ns.Substring(14).Split(';');
            string fullName = parts[0] + "." + name.LocalName;
            if (parts.Length > 1)
            {
                try
                {
                    Assembly.Load(parts[1].Substring(parts[1].IndexOf('=') + 1));
                }
                catch (IOException)
                {
                }
            }
            return new[] { context.Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies())
                .Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }

        private static void ApplyAttribute(Context context, object instance, XAttribute attribute)
        {
            string name = attribute.Name.LocalName;
            if (attribute.IsNamespaceDeclaration || name.Contains("."))
            {
                // attached properties are passed over
                return;
            }
            if (attribute.Name.Namespace == X || name == "Name")
            {
                if (name == "Name")
                {
                    context.Names[attribute.Value] = instance;
                    FrameworkElement element = instance as FrameworkElement;
                    if (element != null)
                    {
                        element.Name = attribute.Value;
                    }
                }
                return;
            }
            Type type = instance.GetType();
            EventInfo e = type.GetEvent(name);
            if (e != null)
            {
                MethodInfo handler = context.Component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                e.AddEventHandler(instance, Delegate.CreateDelegate(e.EventHandlerType, context.Component, handler));
                return;
            }
            PropertyInfo property = type.GetProperty(name);
            // An attribute that names no property, or a read-only one, is silently dropped here,
            // whereas Silverlight's XAML reader throws a XamlParseException for it.
            if (property == null || !property.CanWrite)
            {
                return;
            }
            object value = attribute.Value;
            if (attribute.Value.StartsWith("{", StringComparison.Ordinal))
            {
                value = ParseExtension(context, attribute.Value);
                Binding binding = value as Binding;
                if (binding != null)
                {
                    new BindingExpression((DependencyObject)instance, property, binding);
                    return;
                }
            }
            property.SetValue(instance, ConvertValue(value, property.PropertyType));
        }

        // {StaticResource Key} gives the resource; {Binding Path, Name=Value, ...} a Binding
        private static object ParseExtension(Context context, string text)
        {
            string inner = text.Substring(1, text.Length - 2).Trim();
            int space = inner.IndexOf(' ');
            string kind = space < 0 ? inner : inner.Substring(0, space);
            string rest = space < 0 ? string.Empty : inner.Substring(space + 1).Trim();
            if (kind == "StaticResource")
            {
                return FindResource(context, rest);
            }
            // Only StaticResource and Binding are understood; any other markup extension, such as
            // TemplateBinding or RelativeSource, throws here although Silverlight accepts it.
            if (kind != "Binding")
            {
                throw new NotSupportedException(text);
            }
            Binding binding = new Binding();
            foreach (string part in SplitArguments(rest))
            {
                int equals = part.IndexOf('=');
                if (equals < 0 || part.IndexOf('{') >= 0 && part.IndexOf('{') < equals)
                {
                    binding.Path = part;
                    continue;
                }
                string key = part.Substring(0, equals).Trim();
                string value = part.Substring(equals + 1).Trim();
                object resolved = value.StartsWith("{", StringComparison.Ordinal) ? ParseExtension(context, value) : value;
                PropertyInfo property = typeof(Binding).GetProperty(key);
                property.SetValue(binding, ConvertValue(resolved, property.PropertyType));
            }
            return binding;
        }

        private static IEnumerable<string> SplitArguments(string text)
        {
            int depth = 0;
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || text[i] == ',' && depth == 0)
                {
                    if (i > start)
                    {
                        yield return text.Substring(start, i - start).Trim();
                    }
                    start = i + 1;
                }
                else if (text[i] == '{')
                {
                    depth++;
                }
                else if (text[i] == '}')
                {
                    depth--;
                }
            }
        }

        // the element's, the page's, then the application's resources
        private static object FindResource(Context context, string key)
        {
            foreach (object ancestor in context.Ancestors)
            {
                FrameworkElement element = ancestor as FrameworkElement;
                Application application = ancestor as Application;
                ResourceDictionary resources = element != null ? element.Resources : (application != null ? application.Resources : null);
                if (resources != null && resources.ContainsKey(key))
                {
                    return resources[key];
                }
            }
            if (Application.Current != null && Application.Current.Resources.ContainsKey(key))
            {
                return Application.Current.Resources[key];
            }
            // A missing key throws KeyNotFoundException here, where Silverlight's XAML reader
            // reports a XamlParseException.
            throw new KeyNotFoundException("No resource " + key);
        }

        internal static object ConvertValue(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            string text = value as string;
            if (text != null)
            {
                if (target.IsEnum)
                {
                    return Enum.Parse(target, text);
                }
                if (target == typeof(Uri))
                {
                    return new Uri(text, UriKind.RelativeOrAbsolute);
                }
                if (target == typeof(Color) || target == typeof(Brush))
                {
                    // Only the eight-digit #AARRGGBB form and the names on Colors are read;
                    // Silverlight also takes the six-digit #RRGGBB form, with full alpha.
                    Color color = text.StartsWith("#", StringComparison.Ordinal)
                        ? Color.FromArgb(byte.Parse(text.Substring(1, 2), NumberStyles.HexNumber), byte.Parse(text.Substring(3, 2), NumberStyles.HexNumber), byte.Parse(text.Substring(5, 2), NumberStyles.HexNumber), byte.Parse(text.Substring(7, 2), NumberStyles.HexNumber))
                        : (Color)typeof(Colors).GetProperty(text).GetValue(null);
                    return target == typeof(Color) ? (object)color : new SolidColorBrush(color);
                }
            }
            // Every other conversion goes through Convert.ChangeType, with none of the XAML type
            // converters that Silverlight uses for structured values.
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
