// Stand-in for the phone runtime's System.Windows: the application, its loop, and the XAML reader
// behind Application.LoadComponent. Only what src/ uses; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The CLR namespaces of XAML's default namespace, as far as src/ uses it.
        static readonly string[] PresentationNamespaces = { "System.Windows.Controls", "System.Windows.Media.Animation" };

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Work left for after the running handler has returned, such as a storyboard's Completed.
        internal Queue<Action> Pending { get; } = new Queue<Action>();

        /// <summary>
        /// One turn of the app's loop: the action, then the work it left pending. An exception that
        /// escapes goes to UnhandledException; false when no handler handled it and the app ends.
        /// </summary>
        internal bool Run(Action action)
        {
            try
            {
                action();
                while (Pending.Count > 0)
                    Pending.Dequeue()();
                return true;
            }
            catch (Exception e)
            {
                Pending.Clear();
                var args = new ApplicationUnhandledExceptionEventArgs(e);
                UnhandledException?.Invoke(this, args);
                return args.Handled;
            }
        }

        // The XAML embedded in the assembly under its path, or null where there is none.
        internal static XElement ReadXaml(Assembly assembly, string path)
        {
            using var stream = assembly.GetManifestResourceStream(path.TrimStart('/'));
            return stream == null ? null : XElement.Load(stream);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var path = resourceLocator.OriginalString;
            var xaml = ReadXaml(component.GetType().Assembly, path.Substring(path.IndexOf(";component/") + ";component/".Length));
            Apply(xaml, component, component);
        }

        // Sets the element's attributes on target, hooks its events to the component's methods and adds its children.
        static void Apply(XElement element, object target, object component)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes())
            {
                var name = attribute.Name.LocalName;
                if (attribute.Name == X + "Name")
                {
                    (component as FrameworkElement)?.Names.Add(attribute.Value, target);
                    type.GetProperty("Name")?.SetValue(target, attribute.Value);
                }
                else if (attribute.Name.Namespace != XNamespace.None || name.Contains('.'))
                    continue;
                else if (type.GetEvent(name) is EventInfo e)
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component,
                        component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
                else if (type.GetProperty(name) is PropertyInfo p)
                    p.SetValue(target, p.PropertyType == typeof(Uri) ? new Uri(attribute.Value, UriKind.RelativeOrAbsolute)
                        : p.PropertyType == typeof(Brush) ? new SolidColorBrush((Color)typeof(Colors).GetProperty(attribute.Value).GetValue(null))
                        : attribute.Value);
            }
            foreach (var child in element.Elements())
            {
                var name = child.Name.LocalName;
                var isProperty = name.Contains('.');
                var property = isProperty ? type.GetProperty(name.Substring(name.IndexOf('.') + 1))
                    : type.GetProperty("Children") ?? type.GetProperty("Buttons") ?? type.GetProperty("Content");
                foreach (var item in isProperty ? child.Elements() : new[] { child })
                {
                    var value = Create(item, component);
                    if (property?.GetValue(target) is IList list)
                        list.Add(value);
                    else
                        property?.SetValue(target, value);
                }
            }
        }

        static object Create(XElement element, object component)
        {
            var ns = element.Name.NamespaceName;
            var namespaces = ns.StartsWith("clr-namespace:") ? new[] { ns.Substring("clr-namespace:".Length).Split(';')[0] } : PresentationNamespaces;
            var type = namespaces.Select(n => typeof(Application).Assembly.GetType(n + "." + element.Name.LocalName)).First(t => t != null);
            var target = Activator.CreateInstance(type);
            Apply(element, target, component);
            return target;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex)
        {
            ExceptionObject = ex;
        }

        public Exception ExceptionObject { get; }

        public bool Handled { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        public event EventHandler<GestureEventArgs> Tap;

        // A finger on the element.
        internal virtual void OnTap() => Tap?.Invoke(this, new GestureEventArgs());
    }

    public class FrameworkElement : UIElement
    {
        // The x:Names of the XAML that this element was loaded from.
        internal Dictionary<string, object> Names { get; } = new Dictionary<string, object>();

        public string Name { get; set; }

        public IList Resources { get; } = new List<object>();

        public object FindName(string name) => Names.GetValueOrDefault(name);
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Ink
{
    // src/ only imports this namespace.
    internal class Stroke
    {
    }
}
