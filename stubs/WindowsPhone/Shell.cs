// Stand-in for the Windows Phone 8 SDK's shell (Microsoft.Phone.Shell): the application bar, the
// application's lifecycle and the Start screen's tiles. The host (the example, the tests) raises the
// lifecycle events; tiles are kept in memory, not drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;

namespace Microsoft.Phone.Shell
{
    public interface IApplicationBar
    {
        IList<object> Buttons { get; }
        IList<object> MenuItems { get; }
    }

    [ContentProperty("Buttons")]
    public class ApplicationBar : IApplicationBar
    {
        public ApplicationBar()
        {
            // Any number of buttons is accepted; the SDK's bar allows at most four and throws
            // InvalidOperationException beyond that.
            Buttons = new List<object>();
            MenuItems = new List<object>();
        }

        public IList<object> Buttons { get; private set; }
        public IList<object> MenuItems { get; private set; }
    }

    public class ApplicationBarMenuItem
    {
        public ApplicationBarMenuItem()
        {
            IsEnabled = true;
        }

        public ApplicationBarMenuItem(string text) : this()
        {
            Text = text;
        }

        public string Text { get; set; }
        public bool IsEnabled { get; set; }

        public event EventHandler Click;
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        public Uri IconUri { get; set; }
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
        internal ActivatedEventArgs(bool isApplicationInstancePreserved)
        {
            IsApplicationInstancePreserved = isApplicationInstancePreserved;
        }

        public bool IsApplicationInstancePreserved { get; private set; }
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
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
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        // the host's side
        public void RaiseLaunching()
        {
            Launching(this, new LaunchingEventArgs());
        }

        public void RaiseActivated(bool isApplicationInstancePreserved)
        {
            Activated(this, new ActivatedEventArgs(isApplicationInstancePreserved));
        }

        public void RaiseDeactivated()
        {
            Deactivated(this, new DeactivatedEventArgs());
        }

        public void RaiseClosing()
        {
            Closing(this, new ClosingEventArgs());
        }
    }

    public class ShellTileData
    {
    }

    public class ShellTile
    {
        // the app's own tile first, then the pinned ones
        private static readonly List<ShellTile> Tiles = new List<ShellTile> { new ShellTile(new Uri("/", UriKind.Relative)) };

        private ShellTile(Uri navigationUri)
        {
            NavigationUri = navigationUri;
        }

        public static IEnumerable<ShellTile> ActiveTiles
        {
            get { return Tiles.ToList(); }
        }

        public Uri NavigationUri { get; private set; }

        // the host's side: what the tile shows
        public ShellTileData Data { get; private set; }

        public static void Create(Uri navigationUri, ShellTileData initialData)
        {
            // A second tile with the same navigation URI is accepted here; the SDK throws
            // InvalidOperationException for it.
            Tiles.Add(new ShellTile(navigationUri) { Data = initialData });
        }

        public void Update(ShellTileData data)
        {
            Data = data;
        }

        public void Delete()
        {
            // The app's own tile can be removed here too; the SDK does not allow deleting the
            // primary tile.
            Tiles.Remove(this);
        }
    }
}

namespace Microsoft.Phone.Marketplace
{
    public class LicenseInformation
    {
        // the store answers unpaid
        public bool IsTrial()
        {
            return true;
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    // the launchers: what each would show is written to the console

    public enum MarketplaceContentType
    {
        Applications
    }

    public class MarketplaceDetailTask
    {
        public string ContentIdentifier { get; set; }
        public MarketplaceContentType ContentType { get; set; }

        public void Show()
        {
            Console.WriteLine("Store: details of {0}", ContentIdentifier ?? "this app");
        }
    }

    public class MarketplaceSearchTask
    {
        public string SearchTerms { get; set; }

        public void Show()
        {
            Console.WriteLine("Store: search for {0}", SearchTerms);
        }
    }

    public class MarketplaceReviewTask
    {
        public void Show()
        {
            Console.WriteLine("Store: review of this app");
        }
    }

    public class EmailComposeTask
    {
        public string To { get; set; }
        public string Subject { get; set; }

        public void Show()
        {
            Console.WriteLine("E-mail to {0}: {1}", To, Subject);
        }
    }

    public class WebBrowserTask
    {
        public Uri Uri { get; set; }

        public void Show()
        {
            Console.WriteLine("Browser: {0}", Uri);
        }
    }
}

namespace Microsoft.Phone.Scheduler
{
    public class ScheduledAction
    {
        protected ScheduledAction(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public DateTime BeginTime { get; set; }
        public DateTime ExpirationTime { get; set; }
    }

    public class Reminder : ScheduledAction
    {
        public Reminder(string name) : base(name)
        {
        }

        public string Title { get; set; }
        public string Content { get; set; }
        public Uri NavigationUri { get; set; }
    }

    // the phone's scheduler, kept in memory
    public static class ScheduledActionService
    {
        private static readonly List<ScheduledAction> Actions = new List<ScheduledAction>();

        public static void Add(ScheduledAction action)
        {
            // A second action with a name already added is kept, and Find then returns the first;
            // the SDK throws InvalidOperationException for a name in use. Nothing here fires a
            // reminder at its BeginTime.
            Actions.Add(action);
        }

        public static ScheduledAction Find(string name)
        {
            return Actions.FirstOrDefault(a => a.Name == name);
        }

        public static void Remove(string name)
        {
            Actions.Remove(Find(name));
        }

        public static IEnumerable<T> GetActions<T>() where T : ScheduledAction
        {
            return Actions.OfType<T>().ToList();
        }
    }
}
