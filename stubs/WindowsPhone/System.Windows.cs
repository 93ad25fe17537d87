// Stands in for Silverlight's System.Windows on Windows Phone: the application, the elements'
// base classes and the message box, with the members that HealthTools uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace System.Windows
{
    public class Application
    {
        [ThreadStatic]
        static int depth;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            string name = path.Substring(path.IndexOf(";component/") + ";component/".Length);
            Xaml.Build(component, Xaml.Read(component.GetType().Assembly, name), component);
        }

        // Runs what the platform raises; an exception that leaves it goes to UnhandledException
        // once, and is thrown on when no handler marks it handled.
        internal static void Raise(Action handlers)
        {
            depth++;
            try
            {
                handlers();
            }
            catch
            {
                if (depth > 1)
                    throw;
                var args = new ApplicationUnhandledExceptionEventArgs();
                Current.UnhandledException?.Invoke(Current, args);
                if (!args.Handled)
                    throw;
            }
            finally
            {
                depth--;
            }
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class UIElement
    {
        public event EventHandler<GestureEventArgs> Tap;

        // Stand-in only: a finger taps this element.
        public void SimulateTap()
        {
            Application.Raise(() =>
            {
                Tap?.Invoke(this, new GestureEventArgs());
                OnTapped();
            });
        }

        internal virtual void OnTapped()
        {
        }

        // Stand-in only: this element and all that it holds, top to bottom.
        public IEnumerable<UIElement> Tree()
        {
            IEnumerable<UIElement> inner = this is Panel panel ? panel.Children
                : this is ContentControl control && control.Content is UIElement content ? new[] { content }
                : new UIElement[0];
            return new[] { this }.Concat(inner.SelectMany(element => element.Tree()));
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            return Tree().OfType<FrameworkElement>().FirstOrDefault(element => element.Name == name);
        }

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    // The phone shows the box over the page; the stand-in writes its text to standard output.
    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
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
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}
