// Stand-in for the phone (Microsoft.Phone...): its frame, lifetime events, application bar and launchers, and Main,
// which starts the app as the phone does and is its screen and touch on the console.
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : Page { }
    public class TransitionFrame : PhoneApplicationFrame { }

    public class PhoneApplicationFrame : FrameworkElement
    {
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;
        public Page Content { get; private set; }

        public PhoneApplicationFrame()
        {
            Application.Current.FirstFrame ??= this;
        }

        /// <summary>
        /// Unlike the phone's frame, which navigates asynchronously and reports later, this builds
        /// the page and raises Navigated before it returns; a page that cannot be built gives false
        /// and raises NavigationFailed with empty arguments, where the phone's carry the exception.
        /// </summary>
        public bool Navigate(Uri source)
        {
            try
            {
                Page page = (Page)Xaml.Create(source.OriginalString);
                page.NavigationService = new NavigationService(this);
                Content = page;
            }
            catch (Exception)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            Navigated?.Invoke(this, new NavigationEventArgs());
            return true;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }
    public class ApplicationBar { }

    /// <summary>
    /// Activated and Deactivated are never raised in this stub, unlike on the phone, where they
    /// fire when the app is resumed or sent to the background; only Launching and Closing fire,
    /// from Main.
    /// </summary>
    public class PhoneApplicationService
    {
        internal static PhoneApplicationService Current;
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        public PhoneApplicationService()
        {
            Current = this;
        }

        internal void Launch()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void Close()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public class ApplicationBarIconButton
    {
        public Uri IconUri { get; set; }
        public string Text { get; set; }
        public event EventHandler Click;

        internal void Tap()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    /// <summary>
    /// Each launcher here only prints a line, where the phone opens the Marketplace, browser or
    /// mail app.
    /// </summary>
    public class MarketplaceSearchTask
    {
        public string SearchTerms { get; set; }

        public void Show()
        {
            Console.WriteLine("Marketplace search: " + SearchTerms);
        }
    }

    public class MarketplaceReviewTask
    {
        public void Show()
        {
            Console.WriteLine("Marketplace review");
        }
    }

    public class WebBrowserTask
    {
        public Uri Uri { get; set; }

        public void Show()
        {
            Console.WriteLine("Web browser: " + Uri);
        }
    }

    public class EmailComposeTask
    {
        public string To { get; set; }
        public string Subject { get; set; }

        public void Show()
        {
            Console.WriteLine("E-mail to " + To + ": " + Subject);
        }
    }
}

namespace Microsoft.Phone
{
    static class Phone
    {
        static void Main()
        {
            Xaml.Create("App.xaml");
            PhoneApplicationService.Current.Launch();
            string first = Xaml.Read("WMAppManifest.xml").Descendants().Attributes("NavigationPage").First().Value;
            Application.Current.FirstFrame.Navigate(new Uri("/" + first, UriKind.Relative));
            Show();
            for (string line; (line = Console.ReadLine()) != null; Show())
            {
                string[] words = line.Split(' ', 2);
                if (Page()?.FindName(words[0]) is TextBox box)
                {
                    box.Focus();
                    box.Text = words.Length > 1 ? words[1] : "";
                }
                else
                {
                    object target = Page()?.Elements.FirstOrDefault(element => (element as HyperlinkButton)?.Content as string == line || (element as ApplicationBarIconButton)?.Text == line);
                    (target as HyperlinkButton)?.Tap();
                    (target as ApplicationBarIconButton)?.Tap();
                }
            }
            PhoneApplicationService.Current.Close();
        }

        static Page Page()
        {
            return (Application.Current.RootVisual as PhoneApplicationFrame)?.Content;
        }

        static void Show()
        {
            foreach (object element in Page()?.Elements ?? [])
            {
                if (element is TextBox box)
                    Console.WriteLine("[" + box.Text + "]");
                else if (element is TextBlock block && block.Opacity > 0)
                    Console.WriteLine(block.Text);
                else if (element is HyperlinkButton link)
                    Console.WriteLine("<" + link.Content + ">");
                else if (element is ApplicationBarIconButton button)
                    Console.WriteLine("(" + button.Text + ")");
            }
            Console.WriteLine();
        }
    }
}
