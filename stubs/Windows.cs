// Stand-in for the phone's Silverlight runtime (System.Windows...): only the members the app and its views use.
using System;
using System.Collections.Generic;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;

namespace System.Windows.Documents { }
namespace System.Windows.Ink { }

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }
        /// <summary>
        /// Never raised in this stub, unlike Silverlight, which raises it for exceptions the app
        /// leaves unhandled.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        internal PhoneApplicationFrame FirstFrame;

        public Application()
        {
            Current = this;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, component, Xaml.Read(resourceLocator.OriginalString));
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }
    public class RoutedEventArgs : EventArgs { }
    public enum MessageBoxButton { OK, OKCancel }
    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        /// <summary>
        /// Unlike the phone's modal dialog, this prints the caption and text; OK returns at once,
        /// while OKCancel reads one console line and gives OK only for exactly "ok", and Cancel for
        /// anything else, including end of input.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("[" + caption + "] " + messageBoxText);
            if (button == MessageBoxButton.OK)
                return MessageBoxResult.OK;
            return Console.ReadLine() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }

    public class UIElement
    {
        public double Opacity { get; set; } = 1;
    }

    public class FrameworkElement : UIElement
    {
        public object Tag { get; set; }
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        internal readonly List<object> Elements = new List<object>();

        public object FindName(string name)
        {
            return Names.GetValueOrDefault(name);
        }
    }
}

namespace System.Windows.Controls
{
    public class TextChangedEventArgs : RoutedEventArgs { }
    public class StackPanel : FrameworkElement { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        string text = "";
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<RoutedEventArgs> GotFocus;

        public string Text
        {
            get { return text; }
            set
            {
                if (text == value)
                    return;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }

        /// <summary>
        /// Raises GotFocus on every call, even if the box already has focus, unlike Silverlight,
        /// which raises it only when focus moves to the control.
        /// </summary>
        public bool Focus()
        {
            GotFocus?.Invoke(this, new RoutedEventArgs());
            return true;
        }
    }

    public class HyperlinkButton : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        internal void Tap()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Page : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }
    }
}

namespace System.Windows.Media.Animation
{
    public class DoubleAnimation
    {
        public double To { get; set; }
        internal string TargetName, TargetProperty;
    }

    public class Storyboard
    {
        internal readonly List<DoubleAnimation> Children = new List<DoubleAnimation>();
        internal FrameworkElement Scope;

        public static void SetTargetName(DoubleAnimation element, string name)
        {
            element.TargetName = name;
        }

        public static void SetTargetProperty(DoubleAnimation element, string path)
        {
            element.TargetProperty = path;
        }

        // No clock: each animation lands on its value at once, so there is nothing running to pause.
        public void Begin()
        {
            foreach (DoubleAnimation animation in Children)
            {
                object target = Scope.FindName(animation.TargetName);
                target.GetType().GetProperty(animation.TargetProperty).SetValue(target, animation.To);
            }
        }

        public void Pause() { }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }
    public class NavigationFailedEventArgs : EventArgs { }

    public sealed class NavigationService
    {
        readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }
}
