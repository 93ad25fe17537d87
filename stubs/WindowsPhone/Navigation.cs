// Stands in for Windows Phone's page navigation: System.Windows.Navigation, the phone's page
// and frame (Microsoft.Phone.Controls) and the toolkit's TransitionFrame.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        // Shows the page whose XAML the app's assembly holds under that path.
        public bool Navigate(Uri source)
        {
            Assembly app = Application.Current.GetType().Assembly;
            XElement xaml = Xaml.Read(app, source.OriginalString.TrimStart('/'));
            if (xaml == null)
            {
                Application.Raise(() => NavigationFailed?.Invoke(this, new NavigationFailedEventArgs()));
                return false;
            }
            // Here the page is built and shown before Navigate returns; on the phone, navigation
            // finishes asynchronously after the call.
            Application.Raise(() =>
            {
                var page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType((string)xaml.Attribute(Xaml.x + "Class"), true));
                if (Content is PhoneApplicationPage previous)
                    backStack.Push(previous);
                Show(page);
            });
            return true;
        }

        // The phone's back key.
        public void GoBack()
        {
            PhoneApplicationPage page = backStack.Pop();
            Application.Raise(() => Show(page));
        }

        void Show(PhoneApplicationPage page)
        {
            Content = page;
            page.NavigationService = new NavigationService(this);
            Navigated?.Invoke(this, new NavigationEventArgs());
            // Only the page raises Loaded here; in Silverlight each element in the loaded tree
            // raises its own Loaded event.
            page.OnLoaded();
        }
    }

    public class TransitionFrame : PhoneApplicationFrame
    {
    }

    public class HubTile : FrameworkElement
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }
}
