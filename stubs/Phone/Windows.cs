// Stand-in for the phone's Silverlight framework, namespace System.Windows: the application, the base elements,
// the message box and the clipboard, with only what the app calls. Application.LoadComponent stands in for the
// XAML parser: it builds a page's element tree from the XAML that Phone.targets embeds in the assembly.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application( ) { Current = this; }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public static void LoadComponent( object component, Uri resourceLocator )
        {
            string uri = resourceLocator.OriginalString;
            string resource = uri.Substring(uri.IndexOf(";component/") + 11);
            using (var stream = component.GetType( ).Assembly.GetManifestResourceStream(resource))
                Build(XDocument.Load(stream).Root, component, component);
        }

        static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        // Builds one element; what the stand-in has no type or property for is passed over.
        static object Build( XElement element, object target, object component )
        {
            if (target == null)
            {
                string ns = element.Name.NamespaceName;
                string[] namespaces = ns.StartsWith("clr-namespace:")
                    ? new[] { ns.Substring(14).Split(';')[0] }
                    : new[] { "System.Windows", "System.Windows.Controls", "System.Windows.Shapes" };
                Type found = namespaces.Select(n => typeof(Application).Assembly.GetType(n + "." + element.Name.LocalName))
                    .FirstOrDefault(t => t != null);
                // An element whose type this stub lacks is dropped with all its children, so named
                // elements inside it are never registered and FindName gives null for them; the
                // phone's parser builds every element.
                if (found == null) return null;
                target = Activator.CreateInstance(found);
            }
            Type type = target.GetType( );
            foreach (XAttribute attribute in element.Attributes( ))
            {
                string name = attribute.Name.LocalName, value = attribute.Value;
                if (attribute.Name == x + "Name")
                {
                    ((FrameworkElement)target).Name = value;
                    ((FrameworkElement)component).names[value] = target;
                }
                // Markup extensions such as bindings and resources, attached properties and
                // attributes in other namespaces are skipped here, while the phone's XAML parser
                // applies them.
                if (attribute.Name.Namespace != XNamespace.None || name.Contains('.') || value.StartsWith("{")) continue;
                var handler = type.GetEvent(name);
                var property = type.GetProperty(name);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, value));
                else if (property != null && property.PropertyType.IsEnum)
                    property.SetValue(target, Enum.Parse(property.PropertyType, value));
                else if (property != null && (property.PropertyType == typeof(double) || property.PropertyType == typeof(bool)))
                    property.SetValue(target, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                else if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                    property.SetValue(target, value);
            }
            foreach (XElement child in element.Elements( ))
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    var property = type.GetProperty(name.Substring(name.IndexOf('.') + 1));
                    if (property != null) property.SetValue(target, Build(child.Elements( ).First( ), null, component));
                    continue;
                }
                object built = Build(child, null, component);
                if (built == null) continue;
                var items = (type.GetProperty("Children") ?? type.GetProperty("Items") ?? type.GetProperty("Buttons"))?.GetValue(target);
                if (items is IList list) list.Add(built);
                else type.GetProperty("Content")?.SetValue(target, built);
            }
            return target;
        }
    }

    public class UIElement
    {
        public double Opacity { get; set; } = 1;

        public event EventHandler<GestureEventArgs> Tap;
        public event EventHandler<RoutedEventArgs> GotFocus;
        public event EventHandler<KeyEventArgs> KeyDown;

        internal void OnTap( ) => Tap?.Invoke(this, new GestureEventArgs( ));
        internal void OnGotFocus( ) => GotFocus?.Invoke(this, new RoutedEventArgs( ));
        internal void OnKeyDown( KeyEventArgs e ) => KeyDown?.Invoke(this, e);
    }

    public class FrameworkElement : UIElement
    {
        // The names that LoadComponent registered, in the order of the XAML.
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>( );

        public string Name { get; set; }

        public event EventHandler<RoutedEventArgs> Loaded;

        internal void OnLoaded( ) => Loaded?.Invoke(this, new RoutedEventArgs( ));

        /// <summary>
        /// Only the component that LoadComponent built knows names, so FindName on any other
        /// element gives null here, while on the phone it searches the namescope the element
        /// belongs to.
        /// </summary>
        public object FindName( string name ) => names.TryGetValue(name, out object element) ? element : null;
    }

    public class RoutedEventArgs : EventArgs { }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { None, OK, Cancel }

    // The phone's console prints the box; one with OK and Cancel takes the next input line as the answer.
    public static class MessageBox
    {
        public static MessageBoxResult Show( string messageBoxText, string caption, MessageBoxButton button = MessageBoxButton.OK )
        {
            Console.WriteLine("[" + caption + "] " + messageBoxText);
            // A box with only OK returns at once here, where the phone's box waits for the user to
            // dismiss it.
            if (button == MessageBoxButton.OK) return MessageBoxResult.OK;
            Console.WriteLine("(ok / cancel)");
            string answer = Console.In.ReadLine( )?.Trim( );
            return answer == "ok" ? MessageBoxResult.OK : answer == "cancel" ? MessageBoxResult.Cancel : MessageBoxResult.None;
        }
    }

    public static class Clipboard
    {
        internal static string text;

        public static void SetText( string text ) => Clipboard.text = text;
    }
}
