/*
 * Drives the main page and the add page the way a user would, through the Phone helper. The tests
 * cover adding, editing, cancelling, deleting, checking off tasks, rotating priority, ordering,
 * the completed pivot's delete-all, the back key and the menu. A start on an emptied store leaves
 * nine stored tasks, seven active and two completed, and the expected counts build on that.
 * Results are read both from the page's bound lists and from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using myTasks.Models;
using myTasks.Resources;
using myTasks.Views;
using Telerik.Windows.Controls;
using Xunit;

namespace myTasks.Tests
{
    public class MainPageTests
    {
        /// <summary>
        /// Read from ItemsSource on each use, so it sees any collection the page has bound since
        /// the last read.
        /// </summary>
        private static List<Task> Active
        {
            get { return Phone.Find<RadDataBoundListBox>("radDataBoundListBox1").ItemsSource.Cast<Task>().ToList(); }
        }

        private static List<Task> Completed
        {
            get { return Phone.Find<RadDataBoundListBox>("radDataBoundListBox2").ItemsSource.Cast<Task>().ToList(); }
        }

        /// <summary>
        /// A new context on the same connection string, so it shows what was submitted to the
        /// database rather than the page's objects.
        /// </summary>
        private static List<Task> Stored()
        {
            using (myTasksDBContext db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                return db.Tasks.ToList();
            }
        }

        /// <summary>
        /// Raises Opening with an item whose DataContext is the task, so the menu's Edit and Delete
        /// act on that task.
        /// </summary>
        private static void OpenContextMenu(Task task)
        {
            Phone.Raise(Phone.Find<RadContextMenu>("contextMenu"), "Opening", new ContextMenuOpeningEventArgs(new RadDataBoundListBoxItem { DataContext = task }));
        }

        [Fact]
        public void NewStoresWhatTheAddPageHoldsAndTheMainPageListsIt()
        {
            Phone.Start();
            // On the main page button 0 is New; on the add page button 0 is Save.
            Phone.AppBarButton(0);
            Assert.IsType<AddTaskView>(Phone.Page);
            Assert.Equal(AppResources.Save, ((ApplicationBarIconButton)Phone.Page.ApplicationBar.Buttons[0]).Text);

            // no description: red border, nothing stored
            Phone.AppBarButton(0);
            Assert.Equal(Colors.Red, ((SolidColorBrush)Phone.Find<RadTextBox>("txtDescription").BorderBrush).Color);
            Assert.IsType<AddTaskView>(Phone.Page);
            // Nine is what the first start stores, so the empty save added nothing.
            Assert.Equal(9, Stored().Count);

            // a tap gives the description the focus and it wraps; Enter takes the focus away
            RadTextBox description = Phone.Find<RadTextBox>("txtDescription");
            description.Focus();
            Assert.Equal(TextWrapping.Wrap, description.TextWrapping);
            Phone.Raise(description, "KeyDown", new System.Windows.Input.KeyEventArgs { Key = System.Windows.Input.Key.Enter });
            Assert.Equal(TextWrapping.NoWrap, description.TextWrapping);

            description.Text = "Buy milk";
            Phone.Find<RadDatePicker>("radDueDate").Value = new DateTime(2030, 5, 6);
            // The priority list holds ints, and 2 is expected back unchanged in the store.
            Phone.Find<RadListPicker>("lpPriority").SelectedItem = 2;
            Phone.AppBarButton(0);

            Assert.IsType<MainPage>(Phone.Page);
            // A new task is expected at the front of the active list.
            Task added = Active.First();
            Assert.Equal("Buy milk", added.Description);
            Task stored = Stored().Single(t => t.Id == added.Id);
            Assert.Equal(new DateTime(2030, 5, 6), stored.DueDate);
            Assert.Equal(2, stored.Priority);
            Assert.False(stored.IsDone);

            // only the new main page takes the view model's navigation requests: one edit opens one add page
            int entries = Phone.App.RootFrame.BackStack.Count();
            ((ViewModels.MainViewModel)Phone.Page.DataContext).EditTask(added);
            Assert.Equal(entries + 1, Phone.App.RootFrame.BackStack.Count());
        }

        [Fact]
        public void InTrialWithTenTasksNewShowsTheBuyPrompt()
        {
            Phone.Start();
            // Nine stored tasks plus this one reach the trial limit of ten, so New shows the buy
            // prompt and the main page stays.
            new DataService().AddTask(new Task { Description = "the tenth" }, (task, error) => { });

            Phone.AppBarButton(0);

            Assert.IsType<MainPage>(Phone.Page);
            // The prompt stub prints its Body, so the body is expected to be a BuyPage.
            Assert.Contains("MessagePrompt: myTasks.Views.BuyPage", Phone.Output.ToString());
        }

        [Fact]
        public void EditStoresTheChangeAndPutsTheTaskFirstCancelChangesNothing()
        {
            Phone.Start();
            // Selecting the third active task and tapping the list opens it in the add page.
            Task third = Active[2];
            RadDataBoundListBox list = Phone.Find<RadDataBoundListBox>("radDataBoundListBox1");
            list.SelectedItem = third;
            Phone.Raise(list, "Tap", new System.Windows.Input.GestureEventArgs());

            Assert.IsType<AddTaskView>(Phone.Page);
            Assert.Equal(third.Description, Phone.Find<RadTextBox>("txtDescription").Text);
            Phone.Find<RadTextBox>("txtDescription").Text = "Edited";
            Phone.AppBarButton(0);

            Assert.IsType<MainPage>(Phone.Page);
            // Saving an edit moves the task to the front of the active list and keeps its Id.
            Assert.Equal("Edited", Active[0].Description);
            Assert.Equal(third.Id, Active[0].Id);
            Assert.Equal("Edited", Stored().Single(t => t.Id == third.Id).Description);

            // the context menu's edit, then the page's cancel button
            Task second = Active[1];
            string description = second.Description;
            OpenContextMenu(second);
            Phone.Tap("EditMenuItem");
            Assert.Equal(description, Phone.Find<RadTextBox>("txtDescription").Text);
            Phone.Find<RadTextBox>("txtDescription").Text = "Not kept";
            // Cancel returns without saving: neither the list nor the store takes the "Not kept"
            // text.
            Phone.Raise(Phone.Find<Button>("btnCancel"), "Click", new RoutedEventArgs());

            Assert.IsType<MainPage>(Phone.Page);
            Assert.Equal(description, Active[1].Description);
            Assert.Equal(description, Stored().Single(t => t.Id == second.Id).Description);

            // the next New starts empty
            Phone.AppBarButton(0);
            // A null Text counts as empty; the add page must not keep the cancelled edit's
            // description.
            Assert.Equal(string.Empty, Phone.Find<RadTextBox>("txtDescription").Text ?? string.Empty);
        }

        [Fact]
        public void DeleteRemovesTheTaskAfterOkAndCancelKeepsIt()
        {
            Phone.Start();
            Task first = Active[0];
            OpenContextMenu(first);
            // Answers are queued before the tap because the delete asks through a message box;
            // Cancel keeps the task.
            Phone.Answer(MessageBoxResult.Cancel);
            Phone.Tap("DeleteMenuItem");
            Assert.Contains(Active, t => t.Id == first.Id);

            Phone.Answer(MessageBoxResult.OK);
            Phone.Tap("DeleteMenuItem");
            Assert.DoesNotContain(Active, t => t.Id == first.Id);
            Assert.DoesNotContain(Stored(), t => t.Id == first.Id);

            Task done = Completed[0];
            // The completed list's delete button sits in an item template, so its handler is
            // called directly with the task as DataContext.
            Phone.TapItem("ButtonDelete_Tap", new Button(), done);
            Assert.DoesNotContain(Completed, t => t.Id == done.Id);
            Assert.DoesNotContain(Stored(), t => t.Id == done.Id);
        }

        [Fact]
        public void CheckAndUncheckMoveTheTaskBetweenTheLists()
        {
            Phone.Start();
            Task task = Active[0];
            // Checking off a task moves it to the completed list and stores IsDone; unchecking
            // moves it back.
            Phone.TapItem("ButtonCheck_Tap", new Button(), task);
            Assert.DoesNotContain(Active, t => t.Id == task.Id);
            Assert.Contains(Completed, t => t.Id == task.Id);
            Assert.True(Stored().Single(t => t.Id == task.Id).IsDone);

            Phone.TapItem("ButtonUncheck_Tap", new Button(), Completed.Single(t => t.Id == task.Id));
            Assert.Contains(Active, t => t.Id == task.Id);
            Assert.DoesNotContain(Completed, t => t.Id == task.Id);
        }

        [Fact]
        public void PriorityRotatesOnTheRectangleAndOnDoubleTap()
        {
            Phone.Start();
            Task task = Active[0];
            List<int> priorities = new List<int>();
            for (int i = 0; i < 2; i++)
            {
                // Starting from priority 1, each tap and the double tap add one and wrap after 2,
                // giving 2, 0, 1. The values are read from this same object, so the page must
                // change it in place.
                Phone.TapItem("Rectangle_Tap", new Rectangle(), task);
                priorities.Add(task.Priority);
            }
            RadDataBoundListBox list = Phone.Find<RadDataBoundListBox>("radDataBoundListBox1");
            list.SelectedItem = task;
            Phone.Raise(list, "DoubleTap", new System.Windows.Input.GestureEventArgs());
            priorities.Add(task.Priority);

            Assert.Equal(new[] { 2, 0, 1 }, priorities);
            Assert.Equal(1, Stored().Single(t => t.Id == task.Id).Priority);
        }

        [Fact]
        public void OrderByPriorityAndRefresh()
        {
            Phone.Start();
            // Button 2 orders the active list by priority, highest first.
            Phone.AppBarButton(2);
            Assert.Equal(new[] { 2, 1, 1, 1, 1, 0, 0 }, Active.Select(t => t.Priority));

            // Added through a separate DataService, so the page only sees it after Refresh (button
            // 1), and there it is expected first.
            new DataService().AddTask(new Task { Description = "added elsewhere" }, (task, error) => { });
            Phone.AppBarButton(1);
            Assert.Equal("added elsewhere", Active[0].Description);
        }

        [Fact]
        public void TheCompletedPivotHasDeleteAllAndTheBackKeyReturnsToTheActiveOne()
        {
            Phone.Start();
            Pivot pivot = Phone.Find<Pivot>("mainPivot");
            // The completed pivot adds a fourth button, Delete all, and disables button 2, the
            // priority order.
            pivot.SelectedIndex = 1;
            Assert.Equal(4, Phone.Page.ApplicationBar.Buttons.Count);
            Assert.Equal(AppResources.DeleteAll, ((ApplicationBarIconButton)Phone.Page.ApplicationBar.Buttons[3]).Text);
            Assert.False(((ApplicationBarIconButton)Phone.Page.ApplicationBar.Buttons[2]).IsEnabled);

            // The first press is cancelled and keeps both completed tasks; the second finds no
            // answer queued and still deletes them all.
            Phone.Answer(MessageBoxResult.Cancel);
            Phone.AppBarButton(3);
            Assert.Equal(2, Completed.Count);
            Phone.AppBarButton(3);
            Assert.Empty(Completed);
            Assert.DoesNotContain(Stored(), t => t.IsDone);

            // Back on the completed pivot returns to the active pivot and restores three buttons
            // without leaving the page.
            Phone.App.RootFrame.PressBackKey();
            Assert.Equal(0, pivot.SelectedIndex);
            Assert.IsType<MainPage>(Phone.Page);
            Assert.Equal(3, Phone.Page.ApplicationBar.Buttons.Count);
            Assert.True(((ApplicationBarIconButton)Phone.Page.ApplicationBar.Buttons[2]).IsEnabled);
        }

        [Fact]
        public void TheBackKeyOnTheActivePivotClearsTheBackHistory()
        {
            Phone.Start();
            // Saving navigates forward to a new main page, so history holds the earlier pages
            // until Back on the active pivot clears it.
            Phone.AppBarButton(0);
            Phone.Find<RadTextBox>("txtDescription").Text = "one more";
            Phone.AppBarButton(0);
            Assert.True(Phone.App.RootFrame.CanGoBack);

            Phone.App.RootFrame.PressBackKey();

            Assert.False(Phone.App.RootFrame.CanGoBack);
        }

        [Fact]
        public void TheMenuOpensSettingsAboutMoreAppsAndTheStorePage()
        {
            Phone.Start();
            // Items 0 and 2 open settings and about; items 1 and 3 open no page, and between them
            // they write a store search and this app's store details.
            Phone.MenuItem(0);
            Assert.IsType<SettingsView>(Phone.Page);
            Phone.App.RootFrame.GoBack();
            Phone.MenuItem(2);
            Assert.IsType<AboutView>(Phone.Page);
            Phone.App.RootFrame.GoBack();

            Phone.MenuItem(1);
            Phone.MenuItem(3);
            Assert.Contains("Store: search for Landevel Velronor", Phone.Output.ToString());
            Assert.Contains("Store: details of this app", Phone.Output.ToString());
        }
    }
}
