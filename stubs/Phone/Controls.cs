// Stand-in for the phone's Silverlight controls, shapes, input and navigation types (namespaces
// System.Windows.Controls, .Shapes, .Input, .Navigation, .Ink and .Media.Animation), with only what the app calls.
// Nothing draws: the phone's console shows the elements as text.
using System.Collections.Generic;
using Microsoft.Phone.Controls;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        /// <summary>
        /// In this stub Focus always returns true and raises GotFocus before it returns; on the
        /// phone Focus returns false when the control can't take focus.
        /// </summary>
        public bool Focus( )
        {
            OnGotFocus( );
            return true;
        }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick( ) => Click?.Invoke(this, new RoutedEventArgs( ));
    }

    public class TextBox : Control
    {
        string text = "";

        public string Text
        {
            get => text;
            set
            {
                if (text == value) return;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs( ));
            }
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;
    }

    public class TextChangedEventArgs : RoutedEventArgs { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement { }

    public class ProgressBar : Control { }

    public class ListBox : Control
    {
        public List<object> Items { get; } = new List<object>( );
    }

    public class ListBoxItem : ContentControl { }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>( );
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Page : UserControl
    {
        public Navigation.NavigationService NavigationService { get; internal set; }
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement { }
}

namespace System.Windows.Input
{
    public enum Key { Enter }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; set; }
    }

    public class GestureEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        readonly PhoneApplicationFrame frame;

        internal NavigationService( PhoneApplicationFrame frame ) { this.frame = frame; }

        /// <summary>
        /// Navigation in this stub is synchronous: the new page is built, shown and loaded before
        /// Navigate returns, while on the phone Navigate only starts it and the page loads later.
        /// </summary>
        public bool Navigate( Uri source ) => frame.Navigate(source);

        public bool CanGoBack => frame.CanGoBack;

        public void RemoveBackEntry( ) => frame.RemoveBackEntry( );
    }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs( Uri uri ) { Uri = uri; }

        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs( Uri uri, Exception exception ) { Uri = uri; Exception = exception; }

        public Uri Uri { get; }

        public Exception Exception { get; }
    }
}

namespace System.Windows.Ink { }

namespace System.Windows.Media.Animation { }
