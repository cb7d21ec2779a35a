/*
 * Hands out one shared main view model and one shared add-task view model, each built lazily on
 * first access with its own new DataService. Both live in static fields, so every locator instance
 * sees the same objects. The Create methods do nothing when an instance already exists. The Clear
 * methods call Cleanup and drop the instance, so the next access builds a fresh one.
 */
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using GalaSoft.MvvmLight;
using myTasks.Models;

namespace myTasks.ViewModels
{
    /// <summary>
    /// ViewModelLocator class.
    /// Provides ViewModel instances to the Views.
    /// </summary>
    public class ViewModelLocator
    {
        private static MainViewModel _mainViewModel = null;
        private static AddTaskViewModel _addTaskViewModel = null;

        public ViewModelLocator()
        {
        }

        /// <summary>
        /// This is an instance property, unlike AddTaskViewModel, so it can be reached through a
        /// locator object, but it still reads the shared static field.
        /// </summary>
        public MainViewModel Main
        {
            get
            {
                // Delay create the ViewModel until used to prevent
                // design-time view model from being created.
                if (_mainViewModel == null)
                {
                    ViewModelLocator.CreateMainViewModel();
                }

                return _mainViewModel;
            }
        }

        public static AddTaskViewModel AddTaskViewModel
        {
            get
            {
                if (_addTaskViewModel == null)
                {
                    ViewModelLocator.CreateAddTaskViewModel();
                }

                return _addTaskViewModel;
            }
        }

        public static void CreateMainViewModel()
        {
            if (_mainViewModel == null)
            {
                // Resolved using ..\Models\DataService.cs
                _mainViewModel = new MainViewModel(new DataService());
            }
        }

        public static void CreateAddTaskViewModel()
        {
            if (_addTaskViewModel == null)
            {
                _addTaskViewModel = new AddTaskViewModel(new DataService());
            }
        }


        /// <summary>
        /// Cleanup runs before the field is cleared. Calling this when no instance exists does
        /// nothing.
        /// </summary>
        public static void ClearMainViewModel()
        {
            if (_mainViewModel != null)
            {
                _mainViewModel.Cleanup();
                _mainViewModel = null;
            }
        }

        public static void ClearAddTaskViewModel()
        {
            if (_addTaskViewModel != null)
            {
                _addTaskViewModel.Cleanup();
                _addTaskViewModel = null;
            }
        }

        /// <summary>
        /// Neither view model is touched here; only the Clear methods release them.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
