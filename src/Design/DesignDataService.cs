/*
 * Stands in for the data service while views are designed. Only the callback form of
 * GetActiveTasks returns data: a single task "Task1" at priority 1. Every other member throws
 * NotSupportedException, so design views can render a populated list but cannot add, edit, delete
 * or count tasks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using myTasks.Models;

namespace myTasks.Design
{
    public class DesignDataService : IDataService
    {
        /// <summary>
        /// Calls back synchronously, before returning, with the list and a null error, matching the
        /// (result, exception) callback shape the other members share.
        /// </summary>
        public void GetActiveTasks(Action<IEnumerable<Task>, Exception> callback)
        {
            List<Task> tasks = new List<Task>();
            var task = new Task();
            task.Description = "Task1";
            // Priority 1 is drawn with the medium priority color by PriorityToColorBrushConverter.
            task.Priority = 1;
            tasks.Add(task);
            callback(tasks, null);
        }

        public void AddTask(Task task, Action<Task, Exception> callback)
        {
            throw new NotSupportedException();
        }

        public void EditTask(Task task, Action<Task, Exception> callback)
        {
            throw new NotSupportedException();
        }

        public void DeleteTask(Task task, Action<Task, Exception> callback)
        {
            throw new NotSupportedException();
        }

        public void GetCompletedTasks(Action<IEnumerable<Task>, Exception> callback)
        {
            throw new NotSupportedException();
        }

        public void CheckTask(Task task, Action<Task, Exception> callback)
        {
            throw new NotSupportedException();
        }

        public void UncheckTask(Task task, Action<Task, Exception> callback)
        {
            throw new NotSupportedException();
        }

        public void ChangePriorityTask(Task task, Action<Task, Exception> callback)
        {
            throw new NotSupportedException();
        }

        public void GetActiveTasksByPriority(Action<IEnumerable<Task>, Exception> callback)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// The synchronous overloads below also throw, so only the callback GetActiveTasks works at
        /// design time.
        /// </summary>
        public int CountActiveTasks()
        {
            throw new NotSupportedException();
        }


        public void DeleteTask(Task task)
        {
            throw new NotSupportedException();
        }


        public IEnumerable<Task> GetActiveTasks()
        {
            throw new NotSupportedException();
        }
    }
}
