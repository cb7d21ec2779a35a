using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Scheduler;
using Microsoft.Phone.Shell;
using myTasks;
using myTasks.ViewModels;
using Xunit;

// the app is full of statics: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace myTasks.Tests
{
    /// <summary>
    /// Does the phone's part for the tests: starts the app as the example does and drives it as the phone would.
    /// </summary>
    internal static class Phone
    {
        /// <summary>
        /// Console output since the last Start. Prompts, store calls and tooltips are checked
        /// through it.
        /// </summary>
        public static StringWriter Output { get; private set; }
        public static App App { get; private set; }

        /// <summary>
        /// The frame's content cast to a page. The cast throws if the content is anything else.
        /// </summary>
        public static PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)App.RootFrame.Content; }
        }

        /// <summary>Starts the app, on an empty isolated store unless keepStore, and shows the main page.</summary>
        public static MainPage Start(bool keepStore = false)
        {
            // The isolated store folder is under the test binaries, so relative paths must resolve
            // there.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            if (!keepStore)
            {
                string store = Path.Combine(AppContext.BaseDirectory, "IsolatedStore");
                if (Directory.Exists(store))
                {
                    Directory.Delete(store, true);
                }
                IsolatedStorageSettings.ApplicationSettings.Clear();
                // Skip(1) keeps the first tile, the main one, and deletes the secondary tiles.
                foreach (ShellTile tile in ShellTile.ActiveTiles.Skip(1))
                {
                    tile.Delete();
                }
                foreach (ScheduledAction action in ScheduledActionService.GetActions<ScheduledAction>())
                {
                    ScheduledActionService.Remove(action.Name);
                }
            }
            else
            {
                // a new start reads the settings from the store again
                typeof(IsolatedStorageSettings).GetField("_applicationSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
            // Statics are cleared before the new App is built, so view models, messenger
            // registrations, queued answers and the current task from an earlier test cannot leak
            // into this one.
            ViewModelLocator.ClearMainViewModel();
            ViewModelLocator.ClearAddTaskViewModel();
            Messenger.Reset();
            MessageBox.Answers.Clear();
            App.CurrentTask = null;
            // A new writer on every start, so Contains checks only see this test's output.
            Output = new StringWriter();
            Console.SetOut(Output);

            App = new App();
            // Launching is raised before the first navigation.
            PhoneApplicationService.Current.RaiseLaunching();
            App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            return (MainPage)Page;
        }

        public static T Find<T>(string name)
        {
            return (T)Page.FindName(name);
        }

        /// <summary>Raises the element's event with the element as sender, as the phone's dispatcher does.</summary>
        public static void Raise(object element, string eventName, EventArgs e)
        {
            // Queued on the page's dispatcher, so the handlers run there with the element as
            // sender.
            Page.Dispatcher.BeginInvoke(() => RaiseNow(element, eventName, e));
        }

        private static void RaiseNow(object element, string eventName, EventArgs e)
        {
            // Walks the base types because the backing field of a field-like event is private to
            // the declaring class. GetField with NonPublic does not return private fields of base
            // types.
            for (Type type = element.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    Delegate handlers = (Delegate)field.GetValue(element);
                    // A null field means no handler was attached. Failing here avoids a silent
                    // no-op.
                    Assert.NotNull(handlers);
                    handlers.DynamicInvoke(element, e);
                    return;
                }
            }
            // No type in the chain has a field with that name.
            throw new ArgumentException(eventName);
        }

        public static void Tap(string name)
        {
            Raise(Page.FindName(name), "Tap", new GestureEventArgs());
        }

        /// <summary>An element of a list's item template (not realised here): the page's handler gets it as sender.</summary>
        public static void TapItem(string handler, FrameworkElement element, object dataContext)
        {
            // Set before the call because the handler finds the task through its sender.
            element.DataContext = dataContext;
            // The handlers are private instance methods. A wrong name leaves method null, and the
            // call then throws.
            MethodInfo method = Page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            Page.Dispatcher.BeginInvoke(() => method.Invoke(Page, new object[] { element, new GestureEventArgs() }));
        }

        /// <summary>Presses a button of the page's application bar.</summary>
        public static void AppBarButton(int index)
        {
            Raise(Page.ApplicationBar.Buttons[index], "Click", EventArgs.Empty);
        }

        public static void MenuItem(int index)
        {
            Raise(Page.ApplicationBar.MenuItems[index], "Click", EventArgs.Empty);
        }

        /// <summary>The answers the user will give to the next message boxes.</summary>
        public static void Answer(params MessageBoxResult[] answers)
        {
            // Kept in order: each message box takes the next answer.
            foreach (MessageBoxResult answer in answers)
            {
                MessageBox.Answers.Enqueue(answer);
            }
        }
    }
}
