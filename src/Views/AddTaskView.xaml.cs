/*
 * Code-behind for the add-task page. It checks that a description was typed before asking the view
 * model taken from the page's DataContext to save. It also clears the due date, fills reminder
 * defaults when the reminder switch is turned on, and wraps the description only while it has
 * focus. Leaving the page hands control to the view model's OnNavigatedFromPage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using myTasks.Helpers;
using myTasks.ViewModels;

namespace myTasks.Views
{
    public partial class AddTaskView : PhoneApplicationPage
    {
        AddTaskViewModel _vm { get; set; }
        
        public AddTaskView()
        {
            InitializeComponent();
            // This is null if XAML sets no AddTaskViewModel as DataContext, and the save button
            // then does nothing.
            _vm = this.DataContext as AddTaskViewModel;
            InitApplicationBar();
        }

        /// <summary>
        /// Application bar buttons are not reached by bindings, so the localized caption of the
        /// first button is set here.
        /// </summary>
        private void InitApplicationBar()
        {
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).Text = myTasks.Resources.AppResources.Save;
        }

        private void txtDescription_TextChanged(object sender, TextChangedEventArgs e)
        {
            FocusHelper.RaiseRadTextBoxSetBinding(sender);
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // An empty description only turns the border red, and nothing is saved.
            if (String.IsNullOrEmpty(txtDescription.Text))
            {
                txtDescription.BorderBrush = new SolidColorBrush(Colors.Red);
                return;
            }

            if (_vm != null)
            {
                _vm.SaveTask();
            }
        }
  
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            _vm.OnNavigatedFromPage();
        }

        private void ButtonResetDate_Tap(object sender, GestureEventArgs e)
        {
            radDueDate.Value = null;
        }


        private void RadToggleSwitch_Checked(object sender, RoutedEventArgs e)
        {
            // Trial users cannot set reminders: the trial message is shown and the switch is
            // turned back off.
            if (App.IsTrial)
            {
                ((App)App.Current).ShowTrialMessage();
                ((Telerik.Windows.Controls.RadToggleSwitch)sender).IsChecked = false;
                return;
            }

            dpReminderDate.Value = DateTime.Now;
            // Proposes a reminder one minute ahead; for example, switched on at 10:00 it suggests
            // today at 10:01.
            tpReminderTime.Value = DateTime.Now.AddMinutes( 1 );
        }

        private void RadToggleSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            dpReminderDate.Value = null;
            tpReminderTime.Value = null;
        }

        private void txtDescription_GotFocus(object sender, RoutedEventArgs e)
        {
            txtDescription.TextWrapping = System.Windows.TextWrapping.Wrap;
        }

        private void txtDescription_LostFocus(object sender, RoutedEventArgs e)
        {
            txtDescription.TextWrapping = System.Windows.TextWrapping.NoWrap;
        }

        private void txtDescription_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // Moving focus to the page ends editing on Enter, which also raises LostFocus and
                // turns wrapping off.
                this.Focus();
            }
        }

    }
}
