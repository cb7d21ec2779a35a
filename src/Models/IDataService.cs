/*
 * Declares the task store's operations for counting, listing active or completed tasks and
 * changing single tasks. Most methods deliver their result through a callback that receives either
 * the data or an Exception; CountActiveTasks and one overload each of GetActiveTasks and
 * DeleteTask return directly instead.
 */
using System;
using System.Collections.Generic;

namespace myTasks.Models
{
    public interface IDataService
    {  
        #region Get Data Methods
        int CountActiveTasks();

        void GetActiveTasks(Action<IEnumerable<Task>, Exception> callback);
        /// <summary>
        /// Callback-free overload that returns the active tasks directly, with no Exception passed
        /// back.
        /// </summary>
        IEnumerable<Task> GetActiveTasks();

        void GetActiveTasksByPriority(Action<IEnumerable<Task>, Exception> callback);

        void GetCompletedTasks(Action<IEnumerable<Task>, Exception> callback);
        #endregion

        #region Change Data Methods
        void AddTask(Task task, Action<Task, Exception> callback);
        void EditTask(Task task, Action<Task, Exception> callback);
        void DeleteTask(Task task, Action<Task, Exception> callback);
        void DeleteTask(Task task);
        void CheckTask(Task task, Action<Task, Exception> callback);
        void UncheckTask(Task task, Action<Task, Exception> callback);
        void ChangePriorityTask(Task task, Action<Task, Exception> callback);
        #endregion
    }
}
