/*
 * Code-behind for the main page, whose pivot shows active tasks at index 0 and completed tasks at
 * index 1, each in a Telerik data-bound list box. Taps, context-menu choices and application-bar
 * clicks are passed to the MainViewModel taken from the page's DataContext, which does the data
 * work. Edit requests come back as Uri messages under the "NavigationRequest" token, which the
 * constructor handles by navigating this page. The application bar's labels are localized in code,
 * a buy item is added in trial mode, and a fourth Delete-all button exists only while the
 * completed pivot is selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.ComponentModel;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Tasks;
using myTasks.Models;
using Telerik.Windows.Controls;
using myTasks.Helpers;

namespace myTasks
{
    public partial class MainPage : PhoneApplicationPage
    {
         /// <summary>
         /// Set once in the constructor by an as-cast of DataContext; every handler below calls
         /// through it.
         /// </summary>
         private ViewModels.MainViewModel _vm
        {
            get;
            set;
        }

         public MainPage()
         {
             InitializeComponent();

             //virtualizing with everything animated
             radDataBoundListBox1.ItemAnimationMode = Telerik.Windows.Controls.ItemAnimationMode.Add | Telerik.Windows.Controls.ItemAnimationMode.Remove | Telerik.Windows.Controls.ItemAnimationMode.Move;
             radDataBoundListBox2.ItemAnimationMode = Telerik.Windows.Controls.ItemAnimationMode.Add | Telerik.Windows.Controls.ItemAnimationMode.Remove | Telerik.Windows.Controls.ItemAnimationMode.Move;

             // Read after InitializeComponent, which loads the page markup, so the DataContext it
             // sets is already present.
             _vm = DataContext as ViewModels.MainViewModel;

             ((App)Application.Current).rateReminder.Notify();

             InitApplicationBar();

             //Register and handle the NavigationRequest messages; the newest main page takes them over from the older ones
             Messenger.Default.Unregister<Uri>(_vm);
             // The token must match the one MainViewModel.SendNavigationRequestMessage sends. The
             // lambda captures this page's NavigationService, so navigation always starts from the
             // page that registered last.
             Messenger.Default.Register<Uri>(_vm, "NavigationRequest", uri =>
             {
                 NavigationService.Navigate(uri);
             });

         }

         /// <summary>
         /// The indexes assume the markup order: buttons 0 new, 1 refresh, 2 order by priority;
         /// menu items 0 settings, 1 more apps, 2 about. mainPivot_SelectionChanged also relies on
         /// button index 2.
         /// </summary>
         private void InitApplicationBar()
         {
             //localization
             //ApplicationBar buttons
             ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).Text = myTasks.Resources.AppResources.NewTask;
             ((ApplicationBarIconButton)this.ApplicationBar.Buttons[1]).Text = myTasks.Resources.AppResources.Refresh;
             ((ApplicationBarIconButton)this.ApplicationBar.Buttons[2]).Text = myTasks.Resources.AppResources.OrderByPriority;

             //Application menu
             ((ApplicationBarMenuItem)this.ApplicationBar.MenuItems[0]).Text = myTasks.Resources.AppResources.Settings;
             ((ApplicationBarMenuItem)this.ApplicationBar.MenuItems[1]).Text = myTasks.Resources.AppResources.MoreApps;
             ((ApplicationBarMenuItem)this.ApplicationBar.MenuItems[2]).Text = myTasks.Resources.AppResources.About;

             // The buy item is created only in trial mode, so it never appears in the full
             // version; it lands after the three markup items.
             if (App.IsTrial)
             {
                 ApplicationBarMenuItem btnBuyFullVersion = new ApplicationBarMenuItem(myTasks.Resources.AppResources.BuyFullVersion);
                 btnBuyFullVersion.Click += btnBuyFullVersion_Click;
                 this.ApplicationBar.MenuItems.Add(btnBuyFullVersion);
             }
         }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Removes the completed-tasks pivot item. The count check keeps a second visit to the
            // page from removing the active pivot as well.
            if (Models.Settings.HideCompletedTasks && mainPivot.Items.Count > 1)
            {
                mainPivot.Items.RemoveAt(1);
            }
            // Reloads both lists from the data service every time the page is shown, for example
            // after returning from the add/edit view.
            _vm.OnNavigatedToPage();
        }

        private void RadContextMenu_Opening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Remembers the list item the context menu was opened on; the edit, delete and tile
            // handlers read its DataContext. If the focused element is not a
            // RadDataBoundListBoxItem, this stores null.
            OpenedMenuItem = (e.FocusedElement as RadDataBoundListBoxItem);
        }

        private void EditMenuItem_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //edit the task
            Task taskClicked = OpenedMenuItem.DataContext as Task;
            if (taskClicked != null)
            {
                _vm.EditTask(taskClicked);
            }

        }

        private RadDataBoundListBoxItem OpenedMenuItem
        {
            get;
            set;
        }

        private void DeleteMenuItem_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //delete the task
            Task taskClicked = OpenedMenuItem.DataContext as Task;
            // The task description is formatted into the confirmation text; choosing Cancel leaves
            // the task untouched. On success the view model removes the task from whichever list
            // holds it and deletes its tile.
            if (taskClicked != null && MessageBox.Show(string.Format(myTasks.Resources.AppResources.DeleteTaskConfirm, taskClicked.Description), myTasks.Resources.AppResources.Warning, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                _vm.DeleteTask(taskClicked);
            }

        }

        private void CreateTileMenuItem_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //create or update the secondary tile of the task
            Task taskClicked = OpenedMenuItem.DataContext as Task;
            if (taskClicked != null)
            {
                TilesHelper.CreateOrUpdateSecondaryTile(taskClicked);
            }

        }


        /// <summary>
        /// The tapped rectangle's DataContext is the task of its list row. When the service
        /// returns, the view model sets the new Priority on the matching list item in place.
        /// </summary>
        private void Rectangle_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //change priority
            Task taskClicked = ((sender as System.Windows.Shapes.Rectangle).DataContext as Task);
            if (taskClicked != null)
            {
                _vm.ChangePriorityTask(taskClicked);
            }
        }

        private void ButtonCheck_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //check the task; add to completed list
            Task taskClicked = ((sender as Button).DataContext as Task);
            if (taskClicked != null)
            {
                // When the service succeeds, the view model drops the task from ActiveTasks and
                // reloads CompletedTasks so the new entry lands in order.
                _vm.CheckTask(taskClicked);                             
            }

        }

        private void ButtonUncheck_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //uncheck the task; add to active list
            Task taskClicked = ((sender as Button).DataContext as Task);
            if (taskClicked != null)
            {
                // The mirror of ButtonCheck_Tap: the task leaves CompletedTasks and ActiveTasks is
                // reloaded.
                _vm.UncheckTask(taskClicked);
            }
        }

        private void ButtonDelete_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //delete the task
            Task taskClicked = ((sender as Button).DataContext as Task);
            if (taskClicked != null && MessageBox.Show(string.Format(myTasks.Resources.AppResources.DeleteTaskConfirm, taskClicked.Description), myTasks.Resources.AppResources.Warning, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                _vm.DeleteTask(taskClicked);
            }
        }


        /// <summary>
        /// On the completed pivot, Back returns to the active pivot and is cancelled so the app
        /// stays open. On the active pivot, the back stack is emptied so Back leaves the app
        /// instead of returning to earlier pages such as the add view.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //If the completed tasks page is in use rather than the active tasks page, go back to the active tasks page
            if (mainPivot.SelectedIndex != 0)
            {
                mainPivot.SelectedIndex = 0;
                e.Cancel = true;
            }
            else
            {
                //Clean up all back-history
                while (this.NavigationService.BackStack != null && this.NavigationService.BackStack.Count() > 0)
                {
                    this.NavigationService.RemoveBackEntry();
                }
            }

            base.OnBackKeyPress(e);
        }

        private void Task_DoubleTap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Reads the list box's SelectedItem rather than the sender's DataContext, because the
            // sender here is the whole list.
            Task taskClicked = (sender as RadDataBoundListBox).SelectedItem as Task;
            if (taskClicked != null)
            {
                _vm.ChangePriorityTask(taskClicked);
            }
        }

        private void Task_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Task taskClicked = (sender as RadDataBoundListBox).SelectedItem as Task;
            if (taskClicked != null)
            {
                _vm.EditTask(taskClicked);
            }
        }

        /// <summary>
        /// Counts every row in the Tasks table, active and completed, using a short-lived context
        /// that the using block disposes.
        /// </summary>
        private void AddTaskButton_Click(object sender, EventArgs e)
        {
            int itemCount = 0;
            using (Models.myTasksDBContext db = new Models.myTasksDBContext(Models.myTasksDBContext.ConnectionString))
            {
                itemCount = db.Tasks.Count();
            }

            //In trial version you have only 10 tasks
                        
            if (!App.IsTrial || (App.IsTrial && itemCount < 10))
            {
                NavigationService.Navigate(new Uri("/Views/AddTaskView.xaml", UriKind.Relative));
                // Returning here skips the trial message.
                return;
            }

            ((App)Application.Current).ShowTrialMessage();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            // Refresh reuses the same reload as navigation, so it replaces both lists with fresh
            // data.
            _vm.OnNavigatedToPage();
        }

        private void OrderByPriorityButton_Click(object sender, EventArgs e)
        {
            _vm.OrderByPriority();
        }

        /// <summary>
        /// Attached in code only, to the Delete-all button that mainPivot_SelectionChanged creates.
        /// </summary>
        private void DeleteAllCompletedButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(myTasks.Resources.AppResources.ConfirmMessage, myTasks.Resources.AppResources.DeleteAll, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                _vm.DeleteAllCompleted();
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/SettingsView.xaml", UriKind.Relative));
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/AboutView.xaml", UriKind.Relative));
        }

        private void btnMoreApps_Click(object sender, EventArgs e)
        {
            // Any failure to launch the marketplace search is swallowed, and the page stays as it
            // was.
            try
            {
                MarketplaceSearchTask marketPlaceSearchTask = new MarketplaceSearchTask();
                marketPlaceSearchTask.SearchTerms = "Landevel Velronor";
                marketPlaceSearchTask.Show();
            }
            catch
            {
            }
        }

        private void btnBuyFullVersion_Click(object sender, EventArgs e)
        {
            try
            {
                // No ContentIdentifier is set, so the task shows the details page of the current
                // application.
                MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                marketplaceDetailTask.Show();
            }
            catch
            {
            }
        }

        private void mainPivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The count checks keep the fourth button unique. Moving to index 1 with 3 buttons
            // adds it, and moving back to 0 with 4 buttons removes it; repeated selections change
            // nothing.
            if (mainPivot.SelectedIndex == 0)
            {
                //Active tasks; remove Delete all button
                if (ApplicationBar.Buttons.Count() == 4)
                {
                    ApplicationBar.Buttons.RemoveAt(3);
                }
            }
            else
            {
                if (mainPivot.SelectedIndex == 1)
                {
                    //Completed tasks; add Delete all button
                    if (ApplicationBar.Buttons.Count() == 3)
                    {
                        ApplicationBarIconButton btnDeleteAll = new ApplicationBarIconButton();
                        btnDeleteAll.Text = myTasks.Resources.AppResources.DeleteAll;
                        btnDeleteAll.Click += DeleteAllCompletedButton_Click;
                        // The path is relative to the application package.
                        btnDeleteAll.IconUri = new Uri("/Images/light_delete.png", UriKind.Relative);

                        ApplicationBar.Buttons.Add(btnDeleteAll);
                    }
                }
            }
            //order by priority works only for Active Task page (index = 0)
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[2]).IsEnabled = (mainPivot.SelectedIndex == 0);
        }
    }
}
