// Stand-in for the phone runtime's navigation and Microsoft.Phone assembly: pages, the frame that
// shows them, the application service and the application bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;

namespace System.Windows.Navigation
{
    /// <summary>
    /// This stub carries nothing, unlike the platform's NavigationEventArgs, which gives the
    /// navigation's Uri and Content.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
    }

    /// <summary>
    /// This stub carries nothing, unlike the platform's NavigationFailedEventArgs, which gives the
    /// Exception and Uri and has a Handled flag.
    /// </summary>
    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public class NavigationContext
    {
        internal NavigationContext(string query)
        {
            QueryString = query.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(pair => pair.Split('=', 2))
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "");
        }

        public IDictionary<string, string> QueryString { get; }
    }

    public class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source) => frame.Navigate(source);
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public UIElement Content { get; set; }

        public Shell.ApplicationBar ApplicationBar { get; set; }

        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        readonly Stack<(Uri, PhoneApplicationPage)> backStack = new Stack<(Uri, PhoneApplicationPage)>();
        readonly NavigationService navigationService;

        public PhoneApplicationFrame()
        {
            navigationService = new NavigationService(this);
            Created = this;
        }

        // The frame that the app made last, which the phone navigates to the start page.
        internal static PhoneApplicationFrame Created { get; private set; }

        public Uri CurrentSource { get; private set; }

        public PhoneApplicationPage Content { get; private set; }

        public bool CanGoBack => backStack.Count > 0;

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Shows a new instance of the page whose XAML the address names, with the address's query.
        /// </summary>
        public bool Navigate(Uri source)
        {
            // The platform's frame navigates asynchronously and raises Navigated later. This stub
            // loads and shows the page before Navigate returns. A page with no embedded XAML
            // raises NavigationFailed at once and gives false.
            var parts = source.OriginalString.Split('?', 2);
            var assembly = Application.Current.GetType().Assembly;
            var xaml = Application.ReadXaml(assembly, parts[0]);
            if (xaml == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(xaml.Attribute(Application.X + "Class").Value));
            page.NavigationService = navigationService;
            page.NavigationContext = new NavigationContext(parts.Length > 1 ? parts[1] : "");
            if (Content != null)
                backStack.Push((CurrentSource, Content));
            Show(source, page);
            return true;
        }

        public void GoBack()
        {
            var (source, page) = backStack.Pop();
            Show(source, page);
        }

        void Show(Uri source, PhoneApplicationPage page)
        {
            CurrentSource = source;
            Content = page;
            page.OnNavigatedTo(new NavigationEventArgs());
            Navigated?.Invoke(this, new NavigationEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ClosingEventArgs> Closing;

        // The stand-in phone neither suspends nor resumes an app, so these two are never raised.
        public event EventHandler<ActivatedEventArgs> Activated { add { } remove { } }

        public event EventHandler<DeactivatedEventArgs> Deactivated { add { } remove { } }

        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class ApplicationBar
    {
        public IList Buttons { get; } = new List<object>();
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }

        public Uri IconUri { get; set; }

        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
