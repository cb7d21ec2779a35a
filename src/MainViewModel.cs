using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.ObjectModel;
using myTasks.Models;
using myTasks.Helpers;

namespace myTasks.ViewModels
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// The <see cref="ActiveTasks" /> property's name.
        /// </summary>
        public const string ActiveTasksPropertyName = "ActiveTasks";

        private readonly IDataService _dataService;

        private ObservableCollection<Task> _activeTasks = new ObservableCollection<Task>();

        /// <summary>
        /// Sets and gets the ActiveTasks property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public ObservableCollection<Task> ActiveTasks
        {
            get
            {
                return _activeTasks;
            }

            set
            {
                if (_activeTasks == value)
                {
                    return;
                }

                _activeTasks = value;
                RaisePropertyChanged(ActiveTasksPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="CompletedTasks" /> property's name.
        /// </summary>
        public const string CompletedTasksPropertyName = "CompletedTasks";

        private ObservableCollection<Task> _completedTasks = new ObservableCollection<Task>();

        /// <summary>
        /// Sets and gets the CompletedTasks property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public ObservableCollection<Task> CompletedTasks
        {
            get
            {
                return _completedTasks;
            }

            set
            {
                if (_completedTasks == value)
                {
                    return;
                }

                _completedTasks = value;
                RaisePropertyChanged(CompletedTasksPropertyName);
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel(IDataService dataService)
        {
            _dataService = dataService;

        }

        public void OnNavigatedToPage()
        {
            //The AddTaskViewModel instance is retained after back navigation;
            //clear it so that the add page picks up the current task next time
            ViewModelLocator.ClearAddTaskViewModel();

            _dataService.GetActiveTasks((items, error) =>
            {
                if (error != null)
                {
                    MessageBox.Show(error.Message);
                    return;
                }

                ActiveTasks = new ObservableCollection<Task>(items);
            });

            _dataService.GetCompletedTasks((items, error) =>
            {
                if (error != null)
                {
                    MessageBox.Show(error.Message);
                    return;
                }

                CompletedTasks = new ObservableCollection<Task>(items);
            });            
        }

        public void EditTask(Task task)
        {
            App.CurrentTask = task;
            SendNavigationRequestMessage(new Uri("/Views/AddTaskView.xaml", UriKind.Relative));
        }

        public void DeleteTask(Task task)
        {
            _dataService.DeleteTask(task, DeleteTaskCompleted);
        }

        void DeleteTaskCompleted(Task taskToRemove, Exception ex)
        {
            if (ex != null)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (ActiveTasks.Contains(taskToRemove))
            {
                ActiveTasks.Remove(taskToRemove);
            }
            else
            {
                CompletedTasks.Remove(taskToRemove);
            }

            TilesHelper.DeleteSecondaryTile(taskToRemove);
        }

        public void CheckTask(Task task)
        {
            _dataService.CheckTask(task, CheckTaskCompleted);
        }
        
        void CheckTaskCompleted(Task taskToSwap, Exception ex)
        {
            if (ex != null)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            //check if task in list                       
            var result = ActiveTasks.Where(t => t.Id == taskToSwap.Id).FirstOrDefault();
            if (result != null)
            {
                //Update secondary tile
                TilesHelper.UpdateSecondaryTile(taskToSwap);

                //remove from active list
                ActiveTasks.Remove(result);

                //add in completed list; get all the items because we need to recalculate the order
                _dataService.GetCompletedTasks((items, error) =>
                {
                    if (error != null)
                    {
                        MessageBox.Show(error.Message);
                        return;
                    }

                    CompletedTasks = new ObservableCollection<Task>(items);
                });
            }
        }

        public void UncheckTask(Task task)
        {
            _dataService.UncheckTask(task, UncheckTaskCompleted);
        }

        void UncheckTaskCompleted(Task taskToSwap, Exception ex)
        {
            if (ex != null)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            //check if task in list                       
            var result = CompletedTasks.Where(t => t.Id == taskToSwap.Id).FirstOrDefault();
            if (result != null)
            {
                //Update secondary tile
                TilesHelper.UpdateSecondaryTile(taskToSwap);

                //remove from completed list
                CompletedTasks.Remove(result);

                //add in active list; get all the items because we need to recalculate the order
                _dataService.GetActiveTasks((items, error) =>
                {
                    if (error != null)
                    {
                        MessageBox.Show(error.Message);
                        return;
                    }

                    ActiveTasks = new ObservableCollection<Task>(items);
                });
            }
        }

        public void ChangePriorityTask(Task task)
        {
            _dataService.ChangePriorityTask(task, ChangePriorityTaskCompleted);
        }

        void ChangePriorityTaskCompleted(Task taskResult, Exception ex)
        {
            if (ex != null)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            //to make faster
            Task t = taskResult.IsDone ? CompletedTasks.Where(t2 => t2.Id == taskResult.Id).FirstOrDefault() : ActiveTasks.Where(t2 => t2.Id == taskResult.Id).FirstOrDefault();
            if (t != null)
            {
                t.Priority = taskResult.Priority;
                //Update secondary tile
                TilesHelper.UpdateSecondaryTile(t);
            }
        }
         
        public void OrderByPriority()
        {
            _dataService.GetActiveTasksByPriority((items, error) =>
            {
                if (error != null)
                {
                    MessageBox.Show(error.Message);
                    return;
                }

                ActiveTasks = new ObservableCollection<Task>(items);
            });
        }

        public void DeleteAllCompleted()
        {
            foreach (Task t in CompletedTasks)
            {
                TilesHelper.DeleteSecondaryTile(t);
                _dataService.DeleteTask(t);
            }
            CompletedTasks.Clear();
        }

        protected void SendNavigationRequestMessage(Uri uri)
        {
            Messenger.Default.Send<Uri>(uri, "NavigationRequest");
        }
    }
}
