// Stand-in for the phone's own classes (Microsoft.Phone.Controls, Microsoft.Phone.Shell) and for its settings
// store (System.IO.IsolatedStorage.IsolatedStorageSettings), with only what the app calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : Page
    {
        public ApplicationBar ApplicationBar { get; set; }

        protected virtual void OnBackKeyPress( CancelEventArgs e ) { }

        internal void BackKeyPress( CancelEventArgs e ) => OnBackKeyPress(e);
    }

    // Navigation and the back stack. A page URI names the page's XAML, matched without regard to case.
    public class PhoneApplicationFrame : UIElement
    {
        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>( );

        public PhoneApplicationPage Content { get; private set; }

        /// <summary>
        /// In this stub Navigate builds and loads the page before it returns and matches the whole
        /// URI against resource names, so a URI with a query string finds no resource and Single
        /// throws; the phone navigates later and hands the query to the page.
        /// </summary>
        public bool Navigate( Uri source )
        {
            var assembly = Application.Current.GetType( ).Assembly;
            string resource = assembly.GetManifestResourceNames( )
                .Single(n => string.Equals(n, source.OriginalString.TrimStart('/'), StringComparison.OrdinalIgnoreCase));
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            string type = (string)XDocument.Load(assembly.GetManifestResourceStream(resource)).Root.Attribute(x + "Class");
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(type));
            if (Content != null) backStack.Push(Content);
            Show(page);
            return true;
        }

        internal bool CanGoBack => backStack.Count > 0;

        internal void RemoveBackEntry( ) => backStack.Pop( );

        // The back key: the page may cancel it; otherwise the frame goes back, or on the first page the app closes.
        internal bool BackKey( )
        {
            var e = new CancelEventArgs( );
            Content.BackKeyPress(e);
            if (e.Cancel) return true;
            if (backStack.Count == 0) return false;
            Show(backStack.Pop( ));
            return true;
        }

        void Show( PhoneApplicationPage page )
        {
            Content = page;
            page.NavigationService = new NavigationService(this);
            Console.WriteLine("== " + page.GetType( ).FullName);
            page.OnLoaded( );
        }
    }

    // Fetches the page with WebClient; the completion comes back on the phone's UI thread.
    public class WebBrowser : Control
    {
        internal string page;

        /// <summary>
        /// Setting Source in this stub only records the address and loads nothing, whereas on the
        /// phone setting it navigates the browser as Navigate does.
        /// </summary>
        public Uri Source { get; set; }

        public event EventHandler<NavigationEventArgs> LoadCompleted;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public void Navigate( Uri uri )
        {
            Source = uri;
            page = null;
            var client = new WebClient( );
            client.DownloadStringCompleted += ( sender, e ) =>
            {
                if (e.Error == null)
                {
                    page = e.Result;
                    LoadCompleted?.Invoke(this, new NavigationEventArgs(uri));
                }
                else NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(uri, e.Error));
            };
            client.DownloadStringAsync(uri);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        public List<object> Buttons { get; } = new List<object>( );
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void OnClick( ) => Click?.Invoke(this, EventArgs.Empty);
    }
}

namespace System.IO.IsolatedStorage
{
    // The app's settings, kept in a file of its isolated storage: loaded once an app start, written by Save().
    public sealed class IsolatedStorageSettings : Dictionary<string, object>
    {
        const string FileName = "ApplicationSettings.json";

        internal static IsolatedStorageSettings applicationSettings;

        public static IsolatedStorageSettings ApplicationSettings => applicationSettings ??= Load( );

        public bool Contains( string key ) => ContainsKey(key);

        public void Save( )
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication( ))
            using (var stream = store.CreateFile(FileName))
                JsonSerializer.Serialize(stream, this);
        }

        static IsolatedStorageSettings Load( )
        {
            var settings = new IsolatedStorageSettings( );
            using (var store = IsolatedStorageFile.GetUserStoreForApplication( ))
            {
                if (!store.FileExists(FileName)) return settings;
                // Only strings and booleans come back here: any other JSON value makes GetBoolean
                // throw, whereas the phone's store keeps any value its serializer handles.
                using (var stream = store.OpenFile(FileName, FileMode.Open))
                    foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(stream))
                        settings[pair.Key] = pair.Value.ValueKind == JsonValueKind.String ? pair.Value.GetString( ) : (object)pair.Value.GetBoolean( );
            }
            return settings;
        }
    }
}
