// Stand-in for the phone itself: it starts the app from its manifest, shows the page on the console and reads the
// user's actions from standard input, one a line (see the README). The app's callbacks run on this one thread.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public static class Host
    {
        public static void Main( )
        {
            var previous = SynchronizationContext.Current;
            var uiThread = new UiThread( );
            SynchronizationContext.SetSynchronizationContext(uiThread);
            try
            {
                var assembly = typeof(Host).Assembly;
                var manifest = XDocument.Load(assembly.GetManifestResourceStream("WMAppManifest.xml"));
                IsolatedStorageSettings.applicationSettings = null;
                Activator.CreateInstance(assembly.GetTypes( ).Single(t => t.IsSubclassOf(typeof(Application))));
                var frame = (PhoneApplicationFrame)Application.Current.RootVisual;
                frame.Navigate(new Uri((string)manifest.Descendants("DefaultTask").Single( ).Attribute("NavigationPage"), UriKind.Relative));
                uiThread.Run( );
                string line;
                while ((line = Console.In.ReadLine( )) != null)
                {
                    if (!Act(frame, line.Split(' ', 3)))
                    {
                        Console.WriteLine("The app closed: the back key on its first page.");
                        return;
                    }
                    uiThread.Run( );
                }
                Console.WriteLine("The app closed: the input ended.");
            }
            catch (Exception e)
            {
                Console.WriteLine("The app closed: " + e.GetType( ).FullName + ": " + e.Message);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        static bool Act( PhoneApplicationFrame frame, string[] action )
        {
            var page = frame.Content;
            object element = action.Length > 1 ? page.FindName(action[1]) : null;
            if (action[0] == "back") return frame.BackKey( );
            if (action[0] == "show") Show(page);
            else if (action[0] == "bar")
            {
                string text = string.Join(" ", action.Skip(1));
                var button = page.ApplicationBar?.Buttons.Cast<ApplicationBarIconButton>( ).FirstOrDefault(b => b.Text == text);
                if (button == null) Console.WriteLine("No app-bar button " + text);
                else button.OnClick( );
            }
            else if (element == null) Console.WriteLine("Actions: type NAME TEXT, key NAME KEY, tap NAME, bar TEXT, back, show; NAME is an element of the page.");
            else if (action[0] == "type" && element is TextBox box) box.Text = action.Length > 2 ? action[2] : "";
            else if (action[0] == "key" && action.Length > 2 && Enum.TryParse(action[2], out Key key)) ((UIElement)element).OnKeyDown(new KeyEventArgs { Key = key });
            else if (action[0] == "tap")
            {
                if (element is Button button) button.OnClick( );
                else if (element is Control control) control.Focus( );
                ((UIElement)element).OnTap( );
            }
            else Console.WriteLine("Not an action for " + action[1] + ": " + string.Join(" ", action));
            return true;
        }

        static void Show( PhoneApplicationPage page )
        {
            Console.WriteLine(page.GetType( ).FullName);
            foreach (var pair in page.names)
            {
                var element = (UIElement)pair.Value;
                string line = "  " + pair.Key + ": " + element.GetType( ).Name + ", opacity " + element.Opacity.ToString(CultureInfo.InvariantCulture);
                string text = element is TextBox box ? box.Text : element is TextBlock block ? block.Text : (element as ContentControl)?.Content as string;
                if (text != null) line += ", \"" + text + "\"";
                if (element is WebBrowser browser && browser.Source != null)
                    line += ", " + browser.Source.AbsoluteUri + ", page \"" + Regex.Replace(Regex.Replace(browser.page ?? "", "<[^>]*>", " "), @"\s+", " ").Trim( ) + "\"";
                Console.WriteLine(line);
            }
            if (page.ApplicationBar != null)
                Console.WriteLine("  app bar: " + string.Join(", ", page.ApplicationBar.Buttons.Cast<ApplicationBarIconButton>( ).Select(b => b.Text)));
            Console.WriteLine("  clipboard: \"" + Clipboard.text + "\"");
        }

        // The phone's one UI thread: posted callbacks queue here, and Run works them off until the app's
        // asynchronous operations (WebClient's requests) are all done.
        sealed class UiThread : SynchronizationContext
        {
            readonly BlockingCollection<Action> queue = new BlockingCollection<Action>( );
            int pending;

            public override void Post( SendOrPostCallback d, object state ) => queue.Add(( ) => d(state));
            public override void OperationStarted( ) => Interlocked.Increment(ref pending);
            public override void OperationCompleted( ) => Interlocked.Decrement(ref pending);

            /// <summary>
            /// Unlike the phone's dispatcher, which keeps running for the app's whole life, Run
            /// returns as soon as no asynchronous operation is outstanding and no callback is
            /// queued, so in this stub callbacks run only between input lines, and a request that
            /// never completes keeps the next line from being read.
            /// </summary>
            public void Run( )
            {
                while (Volatile.Read(ref pending) > 0 || queue.Count > 0)
                    if (queue.TryTake(out Action callback, 50)) callback( );
            }
        }
    }
}
