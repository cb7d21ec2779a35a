/*
 * Tests secondary and main tiles and task reminders by driving the main page, the task editor and
 * the settings page, then reading ShellTile.ActiveTiles and ScheduledActionService. A task's tile
 * is found by the navigation URI "/MainPage.xaml?SecondaryTileId=" plus its id, and is read by
 * element name from its RadExtendedTileData front or back visual. A task's reminder is found by
 * the name "myTaskReminders_" plus its id. Raising Deactivated or Closing on
 * PhoneApplicationService.Current triggers the main tile update and the reminder cleanup checked
 * here.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Phone.Scheduler;
using Microsoft.Phone.Shell;
using myTasks.Helpers;
using myTasks.Models;
using myTasks.Resources;
using myTasks.Tiles;
using myTasks.Views;
using Telerik.Windows.Controls;
using Xunit;

namespace myTasks.Tests
{
    public class TilesAndRemindersTests
    {
        private static Task ActiveTask(int index)
        {
            return Phone.Find<RadDataBoundListBox>("radDataBoundListBox1").ItemsSource.Cast<Task>().ElementAt(index);
        }

        private static Task ActiveTaskWithId(int id)
        {
            // Single throws unless exactly one listed task has the id.
            return Phone.Find<RadDataBoundListBox>("radDataBoundListBox1").ItemsSource.Cast<Task>().Single(t => t.Id == id);
        }

        private static ShellTile TileOf(Task task)
        {
            // The URI must match in full, so task 1 does not match the URI ending in 10.
            // SingleOrDefault gives null when no tile matches and throws if two do.
            return ShellTile.ActiveTiles.SingleOrDefault(t => t.NavigationUri.OriginalString == "/MainPage.xaml?SecondaryTileId=" + task.Id);
        }

        private static T Face<T>(ShellTile tile, bool back, string name)
        {
            RadExtendedTileData data = (RadExtendedTileData)tile.Data;
            // back picks BackVisualElement; FindName gives null for a missing name, and the cast
            // passes that null on for reference types.
            return (T)((FrameworkElement)(back ? data.BackVisualElement : data.VisualElement)).FindName(name);
        }

        private static Color PriorityMark(ShellTile tile)
        {
            return ((SolidColorBrush)Face<Rectangle>(tile, false, "rectPriority").Fill).Color;
        }

        private static void NewTaskWithReminder(string description)
        {
            Phone.AppBarButton(0);
            Phone.Find<RadTextBox>("txtDescription").Text = description;
            Phone.Find<RadToggleSwitch>("tgReminder").IsChecked = true;
        }

        [Fact]
        public void APinnedTaskHasItsTileWhichFollowsTheTask()
        {
            Phone.Start();
            // The empty callback ignores the result. The task is added to storage only, so the
            // list does not show it yet.
            new DataService().AddTask(new Task { Description = "Tenth", Priority = 1 }, (added, error) => { });
            // The second app bar button is Refresh (see StartTests), which reloads the list so the
            // new task appears.
            Phone.AppBarButton(1);
            Task task = ActiveTaskWithId(10);
            // Raising Opening with an item whose DataContext is the task makes it the context
            // menu's target, which CreateTileMenuItem then pins.
            Phone.Raise(Phone.Find<RadContextMenu>("contextMenu"), "Opening", new ContextMenuOpeningEventArgs(new RadDataBoundListBoxItem { DataContext = task }));
            Phone.Tap("CreateTileMenuItem");

            ShellTile tile = TileOf(task);
            Assert.IsType<SecondaryFront>(((RadExtendedTileData)tile.Data).VisualElement);
            Assert.Equal(task.Description, Face<TextBlock>(tile, false, "txtDescription").Text);
            // Priority 1 shows DefaultAppColor, the same as the converter's colour for 1.
            Assert.Equal(App.DefaultAppColor, PriorityMark(tile));

            Phone.TapItem("Rectangle_Tap", new Rectangle(), task);
            // Tapping the priority rectangle raises the task from 1, and the tile's mark follows
            // to Red.
            Assert.Equal(Colors.Red, PriorityMark(tile));
            // task 1's address is the start of task 10's: it gets no tile
            Task first = ActiveTaskWithId(1);
            Phone.TapItem("Rectangle_Tap", new Rectangle(), first);
            Assert.Null(TileOf(first));

            Phone.TapItem("ButtonCheck_Tap", new Button(), task);
            // Checking the task turns the mark green, the completed colour; unchecking restores
            // its priority colour.
            Assert.Equal(Colors.Green, PriorityMark(tile));
            Phone.TapItem("ButtonUncheck_Tap", new Button(), task);
            Assert.Equal(Colors.Red, PriorityMark(tile));

            ViewModels.ViewModelLocator.ClearMainViewModel();
            // App.CurrentTask tells AddTaskView which task to edit; saving then updates the tile's
            // text.
            App.CurrentTask = task;
            Phone.Page.NavigationService.Navigate(new Uri("/Views/AddTaskView.xaml", UriKind.Relative));
            Phone.Find<RadTextBox>("txtDescription").Text = "Renamed";
            Phone.AppBarButton(0);
            Assert.Equal("Renamed", Face<TextBlock>(tile, false, "txtDescription").Text);

            Phone.TapItem("ButtonCheck_Tap", new Button(), ActiveTask(0));
            // Opens settings and confirms the data reset; the pinned task goes, and its tile with
            // it.
            Phone.MenuItem(0);
            Phone.Answer(MessageBoxResult.OK);
            Phone.Tap("btnResetData");
            Assert.Null(TileOf(task));
        }

        [Fact]
        public void DeleteRemovesTheTilesAndTheMainTileShowsTheActiveCountAndTheFirstTask()
        {
            Phone.Start();
            Task task = ActiveTask(0);
            // Pins the first active task, then checks and deletes it; deleting also removes its
            // tile.
            TilesHelper.CreateOrUpdateSecondaryTile(task);
            Phone.TapItem("ButtonCheck_Tap", new Button(), task);
            Phone.TapItem("ButtonDelete_Tap", new Button(), task);
            Assert.Null(TileOf(task));

            PhoneApplicationService.Current.RaiseDeactivated();
            ShellTile main = ShellTile.ActiveTiles.First();
            // Deactivated refreshes the main tile: 7 active minus the deleted one gives "6", and
            // the back shows the first active task.
            Assert.Equal("6", Face<TextBlock>(main, false, "txtCount").Text);
            Assert.Equal(ActiveTask(0).Description, Face<TextBlock>(main, true, "txtDescription").Text);

            // 94 more tasks make 100 active.
            for (int i = 0; i < 94; i++)
            {
                new DataService().AddTask(new Task { Description = "task " + i, Order = 10 + i }, (added, error) => { });
            }
            PhoneApplicationService.Current.RaiseClosing();
            // With 100 active tasks, closing shows "99", so the count stops at 99.
            Assert.Equal("99", Face<TextBlock>(main, false, "txtCount").Text);

            // no active task: no back
            foreach (Task active in new DataService().GetActiveTasks())
            {
                new DataService().DeleteTask(active);
            }
            PhoneApplicationService.Current.RaiseDeactivated();
            Assert.Equal("0", Face<TextBlock>(main, false, "txtCount").Text);
            // With no active task, the main tile has no back visual.
            Assert.Null(((RadExtendedTileData)main.Data).BackVisualElement);
        }

        [Fact]
        public void InTheFullVersionSaveSchedulesTheReminderAndEditOrDeleteRemoveIt()
        {
            Phone.Start();
            App.IsTrial = false;
            NewTaskWithReminder("Call Anna");
            DateTime date = Phone.Find<RadDatePicker>("dpReminderDate").Value.Value;
            DateTime time = Phone.Find<RadTimePicker>("tpReminderTime").Value.Value;
            // A new reminder defaults to today, between 50 and 61 seconds from now.
            Assert.InRange((time - DateTime.Now).TotalSeconds, 50, 61);
            Assert.Equal(DateTime.Today, date.Date);
            Phone.AppBarButton(0);

            Task task = ActiveTask(0);
            Reminder reminder = (Reminder)ScheduledActionService.Find("myTaskReminders_" + task.Id);
            Assert.Equal("Call Anna", reminder.Content);
            // The saved reminder carries the description and begins at the time the picker showed.
            Assert.Equal(time, reminder.BeginTime);

            // edited with the toggle off
            App.CurrentTask = task;
            Phone.Page.NavigationService.Navigate(new Uri("/Views/AddTaskView.xaml", UriKind.Relative));
            // Opening the task again turns the toggle back on from its stored reminder; saving
            // with it off removes the reminder.
            Assert.True(Phone.Find<RadToggleSwitch>("tgReminder").IsChecked);
            Phone.Find<RadToggleSwitch>("tgReminder").IsChecked = false;
            Phone.AppBarButton(0);
            Assert.Null(ScheduledActionService.Find("myTaskReminders_" + task.Id));

            // a date already past
            NewTaskWithReminder("Too late");
            // A date in the past makes the save fail with ReminderError. The editor stays open and
            // nothing is stored, so there are still 8 active tasks: 7 seeded plus the first new
            // one.
            Phone.Find<RadDatePicker>("dpReminderDate").Value = DateTime.Now.AddDays(-1);
            Phone.AppBarButton(0);
            Assert.Contains(AppResources.ReminderError, Phone.Output.ToString());
            Assert.IsType<AddTaskView>(Phone.Page);
            Assert.Equal(8, new DataService().CountActiveTasks());

            // deleted
            Phone.Find<RadTimePicker>("tpReminderTime").Value = DateTime.Now.AddHours(1);
            // With the time an hour ahead, the save succeeds and the reminder exists.
            Phone.AppBarButton(0);
            Task late = new DataService().GetActiveTasks().Single(t => t.Description == "Too late");
            Assert.NotNull(ScheduledActionService.Find("myTaskReminders_" + late.Id));
            new DataService().DeleteTask(late);
            // The first reminder was already removed, so deleting this task leaves none.
            Assert.Empty(ScheduledActionService.GetActions<Reminder>());

            // closing removes the expired ones
            ScheduledActionService.Add(new Reminder("expired") { BeginTime = DateTime.Now.AddDays(-3), ExpirationTime = DateTime.Now.AddDays(-1) });
            ScheduledActionService.Add(new Reminder("coming") { BeginTime = DateTime.Now.AddDays(1), ExpirationTime = DateTime.Now.AddDays(3) });
            // Closing removes the reminder whose ExpirationTime has passed and keeps the one still
            // to come.
            PhoneApplicationService.Current.RaiseClosing();
            Assert.Equal(new[] { "coming" }, ScheduledActionService.GetActions<Reminder>().Select(r => r.Name));
        }

        [Fact]
        public void InTrialTheReminderToggleShowsTheBuyPromptAndStaysOff()
        {
            Phone.Start();
            // In trial, turning the reminder toggle on shows the buy prompt and the toggle goes
            // back off; the task still saves, without a reminder.
            NewTaskWithReminder("No reminder");

            Assert.Contains("MessagePrompt: myTasks.Views.BuyPage", Phone.Output.ToString());
            Assert.False(Phone.Find<RadToggleSwitch>("tgReminder").IsChecked);
            Phone.AppBarButton(0);
            Assert.Equal("No reminder", ActiveTask(0).Description);
            Assert.Empty(ScheduledActionService.GetActions<Reminder>());
        }
    }
}
