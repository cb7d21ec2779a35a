// Stand-in for the Windows Phone 8 SDK's pages, frame and navigation (Microsoft.Phone.Controls,
// System.Windows.Navigation): navigation runs at once; the frame finds a page by the XAML embedded under its path.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace System.Windows.Navigation
{
    /// <summary>
    /// Carries only the Uri; the SDK's arguments also give NavigationMode and Content.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public class JournalEntry
    {
        internal JournalEntry(Uri source, Microsoft.Phone.Controls.PhoneApplicationPage page)
        {
            Source = source;
            Page = page;
        }

        /// <summary>
        /// Source is public in the SDK, and the Page property has no counterpart there.
        /// </summary>
        internal Uri Source { get; private set; }
        internal Microsoft.Phone.Controls.PhoneApplicationPage Page { get; private set; }
    }

    public class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString)
        {
            QueryString = queryString;
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }

    public sealed class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame _frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            _frame = frame;
        }

        public bool CanGoBack
        {
            get { return _frame.CanGoBack; }
        }

        public IEnumerable<JournalEntry> BackStack
        {
            get { return _frame.BackStack; }
        }

        public bool Navigate(Uri source)
        {
            return _frame.Navigate(source);
        }

        public void GoBack()
        {
            _frame.GoBack();
        }

        public JournalEntry RemoveBackEntry()
        {
            return _frame.RemoveBackEntry();
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class Page : UserControl
    {
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }
    }

    public class PhoneApplicationPage : Page
    {
        internal bool WasLoaded;

        public IApplicationBar ApplicationBar { get; set; }

        public event EventHandler<CancelEventArgs> BackKeyPress;

        protected internal virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }

        internal void RaiseBackKeyPress(CancelEventArgs e)
        {
            if (BackKeyPress != null)
            {
                BackKeyPress(this, e);
            }
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        private readonly List<JournalEntry> _backStack = new List<JournalEntry>();
        private readonly NavigationService _service;
        private Uri _source;

        public PhoneApplicationFrame()
        {
            _service = new NavigationService(this);
        }

        public bool CanGoBack
        {
            get { return _backStack.Count > 0; }
        }

        // the newest entry first, as on the phone
        public IEnumerable<JournalEntry> BackStack
        {
            get { return Enumerable.Reverse(_backStack).ToList(); }
        }

        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;

        // asked while the dispatcher runs an action (a handler of the user's input), the navigation is done when
        // that ends, as on the phone, and a later request replaces an earlier one; else it is done at once
        public bool Navigate(Uri source)
        {
            if (Dispatcher.IsRunning)
            {
                Dispatcher.AfterAction = () => NavigateNow(source);
                return true;
            }
            return NavigateNow(source);
        }

        private bool NavigateNow(Uri source)
        {
            string path = source.OriginalString.Split('?')[0].TrimStart('/');
            Type type = XamlLoader.ComponentType(Application.Current.GetType().Assembly, path);
            if (type == null)
            {
                if (NavigationFailed != null)
                {
                    NavigationFailed(this, new NavigationFailedEventArgs(source));
                }
                return false;
            }
            PhoneApplicationPage page;
            try
            {
                page = (PhoneApplicationPage)Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            Show(page, source, true);
            return true;
        }

        public void GoBack()
        {
            // With an empty back stack this fails at the list index with
            // ArgumentOutOfRangeException, where the SDK's GoBack throws
            // InvalidOperationException.
            JournalEntry entry = RemoveBackEntry();
            Show(entry.Page, entry.Source, false);
        }

        public JournalEntry RemoveBackEntry()
        {
            JournalEntry entry = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            return entry;
        }

        // the host's side: the Back key goes to the page, then back or closes the app
        public void PressBackKey()
        {
            PhoneApplicationPage page = (PhoneApplicationPage)Content;
            CancelEventArgs e = new CancelEventArgs();
            page.RaiseBackKeyPress(e);
            page.OnBackKeyPress(e);
            if (e.Cancel)
            {
                return;
            }
            if (CanGoBack)
            {
                GoBack();
            }
            else
            {
                PhoneApplicationService.Current.RaiseClosing();
            }
        }

        private void Show(PhoneApplicationPage page, Uri source, bool forward)
        {
            PhoneApplicationPage old = Content as PhoneApplicationPage;
            NavigationEventArgs e = new NavigationEventArgs(source);
            if (old != null)
            {
                old.OnNavigatedFrom(e);
                if (forward)
                {
                    _backStack.Add(new JournalEntry(_source, old));
                }
            }
            Content = page;
            _source = source;
            page.NavigationService = _service;
            string[] parts = source.OriginalString.Split('?');
            page.NavigationContext = new NavigationContext(parts.Length < 2 ? new Dictionary<string, string>() :
                parts[1].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : string.Empty));
            page.OnNavigatedTo(e);
            if (Navigated != null)
            {
                Navigated(this, e);
            }
            // Loaded is raised only the first time a page is shown; on the phone it is raised
            // again each time the page comes back into view, as after going back.
            if (!page.WasLoaded)
            {
                page.WasLoaded = true;
                page.RaiseLoaded();
            }
        }
    }

    public class Pivot : ItemsControl
    {
        private int _selectedIndex;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                {
                    return;
                }
                _selectedIndex = value;
                if (SelectionChanged != null)
                {
                    SelectionChanged(this, new SelectionChangedEventArgs());
                }
            }
        }

        public event SelectionChangedEventHandler SelectionChanged;
    }

    public class PivotItem : ContentControl
    {
        public object Header { get; set; }
    }
}
