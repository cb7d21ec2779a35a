/*
 * Tests what the first start shows: the seeded sample tasks in the main page's two lists, the
 * application bar's buttons and menu items, and the licence check that puts the app into trial.
 * Phone.Start creates the app and returns its main page. Phone.Start(true) starts again on the
 * data already stored, which lets the tests check that seeding happens only once.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Phone.Shell;
using myTasks.Models;
using myTasks.Resources;
using Telerik.Windows.Controls;
using Xunit;

namespace myTasks.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The cast to Task throws if a list holds anything but tasks.
        /// </summary>
        private static List<Task> Listed(string listBox)
        {
            return Phone.Find<RadDataBoundListBox>(listBox).ItemsSource.Cast<Task>().ToList();
        }

        [Fact]
        public void FirstStartSeedsTheSampleTasksAndTheMainPageListsThem()
        {
            MainPage page = Phone.Start();

            List<Task> active = Listed("radDataBoundListBox1");
            Assert.Equal(new[] { AppResources.FakeTask1, AppResources.FakeTask2, AppResources.FakeTask3, AppResources.FakeTask8, AppResources.FakeTask6, AppResources.FakeTask7 },
                         active.Take(6).Select(t => t.Description));
            // The last active item is the trial notice, with #MAX_TRIAL replaced by 10. It is
            // counted among the 7.
            Assert.Equal(AppResources.MessageTrial.Replace("#MAX_TRIAL", "10"), active.Last().Description);
            Assert.Equal(7, active.Count);
            Assert.Equal(new[] { AppResources.FakeTask5, AppResources.FakeTask4 }, Listed("radDataBoundListBox2").Select(t => t.Description));

            Assert.Equal(new[] { AppResources.NewTask, AppResources.Refresh, AppResources.OrderByPriority },
                         page.ApplicationBar.Buttons.Cast<ApplicationBarIconButton>().Select(b => b.Text));
            Assert.Equal(new[] { AppResources.Settings, AppResources.MoreApps, AppResources.About, AppResources.BuyFullVersion },
                         page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>().Select(b => b.Text));

            // a second start on the same store seeds nothing more
            Phone.Start(true);
            Assert.Equal(7, Listed("radDataBoundListBox1").Count);
            Assert.Equal(2, Listed("radDataBoundListBox2").Count);
        }

        [Fact]
        public void WithoutTheStoresHeaderTheAppIsTakenForPiratedAndRunsInTrial()
        {
            Phone.Start();

            Assert.Contains("This app was pirated", Phone.Output.ToString());
            // Besides the piracy message, the check asks the store for the app's details page.
            Assert.Contains("Store: details of 3f1f1b1e-5d2a-4c4e-9a43-8b0c6f2d7e11", Phone.Output.ToString());
            Assert.True(App.IsTrial);

            // Activated checks the licence again
            App.IsTrial = false;
            // Raising Activated runs the licence check again, which sets IsTrial back to true.
            PhoneApplicationService.Current.RaiseActivated(true);
            Assert.True(App.IsTrial);
        }
    }
}
