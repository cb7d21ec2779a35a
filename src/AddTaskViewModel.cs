/*
 * Holds the task shown on the add page. The constructor builds either a new Task with priority 1
 * or, when App.CurrentTask is set, takes that shared instance. SaveTask checks the description and
 * reminder date, then calls AddTask or EditTask on the data service, depending on whether Id is 0.
 * Both calls report back through AddTaskCompleted, which updates the secondary tile and sends a
 * navigation message to the main page. OnNavigatedFromPage clears App.CurrentTask, so the next
 * instance starts a new task.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using myTasks.Helpers;
using myTasks.Models;

namespace myTasks.ViewModels
{
    /// <summary>
    /// This class contains properties that the add task View can data bind to.
    /// </summary>
    public class AddTaskViewModel : ViewModelBase
    {
        /// <summary>
        /// Injected through the constructor and used only by SaveTask.
        /// </summary>
        private readonly IDataService _dataService;
        private Task _task;
        /// <summary>
        /// Sets and gets the Task property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public Task Task
        {
            get
            {
                return _task;
            }

            set
            {
                if (_task == value)
                {
                    return;
                }

                _task = value;
                RaisePropertyChanged("Task");
            }
        }

        private ObservableCollection<int> _priorities;
        public ObservableCollection<int> Priorities
        {
            get
            {
                return _priorities;
            }

            set
            {
                if (_priorities == value)
                {
                    return;
                }

                _priorities = value;
                RaisePropertyChanged("Priorities");
            }
        }

        /// <summary>
        /// Computed on every read and never announced through PropertyChanged, so a binding sees
        /// the time of its own read.
        /// </summary>
        public DateTime FallBackDate
        {
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Initializes a new instance of the AddTaskViewModel class.
        /// </summary>
        public AddTaskViewModel(IDataService dataService)
        {
            _dataService = dataService;

            // The list is fixed to 0, 1 and 2, so the default priority of 1 is the middle choice.
            Priorities = new ObservableCollection<int>();
            Priorities.Add(0);
            Priorities.Add(1);
            Priorities.Add(2);

            if (App.CurrentTask == null)
            {
                //enter new mode
                this.Task = new Task();
                this.Task.Priority = 1; //default
            }
            else
            {
                // This is the same instance as App.CurrentTask, so edits made through the bindings
                // change that object even when the task is never saved.
                this.Task = App.CurrentTask;
            }
        }

        public void OnNavigatedFromPage()
        {
            // Without this, the next AddTaskViewModel would reopen the last edited task instead of
            // starting a new one.
            App.CurrentTask = null;
        }

        public void SaveTask()
        {
            //check if mandatory fields are empty
            if (string.IsNullOrEmpty(Task.Description))
            {
                // Returns silently: an empty description shows no message and saves nothing.
                return;
            }
            if (Task.IsReminder)
            {
                // A reminder with no date passes this check; only a date at or before the current
                // time is rejected.
                if (Task.ReminderDate.HasValue && Task.ReminderDate.Value <= DateTime.Now)
                {
                    MessageBox.Show(Resources.AppResources.ReminderError);
                    return;
                }
            }

            // Id 0 marks a task that has not been stored yet; any other Id is treated as an edit.
            if (Task.Id == 0)
            {
                _dataService.AddTask(Task, AddTaskCompleted);
            }
            else
            {
                _dataService.EditTask(Task, AddTaskCompleted);
            }
        }

        /// <summary>
        /// Serves both add and edit, and it uses the Task property rather than the task argument
        /// for the tile update.
        /// </summary>
        void AddTaskCompleted(Task task, Exception error)
        {
            if (error != null)
            {
                MessageBox.Show(error.Message);
                return;
            }

            TilesHelper.UpdateSecondaryTile(Task);

            //Go to MainPage
            Messenger.Default.Send<Uri>(new Uri("/MainPage.xaml", UriKind.Relative), "NavigationRequest");
        }
                                
        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
        }
    }
}
