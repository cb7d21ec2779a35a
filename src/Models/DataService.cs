/*
 * Data access for tasks: each public method opens its own myTasksDBContext with the shared static
 * connection string, runs one query or change, and disposes the context before returning.
 * Callback-style methods report success as (result, null), and those wrapped in try/catch report
 * failure as (null, exception). Methods that add, edit or delete tasks also keep reminders in step
 * with the saved IsReminder flag, through RemindersHelper, using a reminder name built from the
 * task's Id. The query methods that take callbacks hand over deferred queries, while
 * GetActiveTasks() with no arguments returns a materialized list.
 */
using myTasks.Helpers;
using myTasks.Models;
using System.Collections.Generic;
using System.Linq;
using System;

namespace myTasks.Models
{
    /// <summary>
    /// Holds no state of its own, so calls are independent apart from what they share through the
    /// database.
    /// </summary>
    public class DataService : IDataService
    {
        /// <summary>
        /// Count executes as a database query while the context is still open, so only the integer
        /// outlives the using block.
        /// </summary>
        public int CountActiveTasks()
        {
            int count = 0;

            // database entry point
            using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                var query = from Task t in context.Tasks
                            where t.IsDone == false
                            select t;

                count = query.Count();
            }

            return count;
        }

        public void GetActiveTasks(Action<IEnumerable<Task>, Exception> callback)
        {
            // database entry point
            using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                // Active tasks sort by Order ascending, then dated before undated (HasValue
                // descending puts true first), then due day, then higher Priority, then
                // Description; e.g. two tasks with Order 0, one dated and one not, list the dated
                // one first.
                var query = from Task t in context.Tasks
                            where t.IsDone == false
                            orderby t.Order, t.DueDate.HasValue descending, t.DueDate.Value.Date, t.Priority descending, t.Description
                            select t;

                // The query is deferred and the context is disposed as soon as the callback
                // returns, so the callback must enumerate it before returning.
                callback(query, null);
            }
        }

        public IEnumerable<Task> GetActiveTasks()
        {
            IEnumerable<Task> query;

            // database entry point
            using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                // ToList runs the query while the context is open, so the returned list stays
                // usable after disposal.
                query = (from Task t in context.Tasks
                         where t.IsDone == false
                         orderby t.Order, t.DueDate.HasValue descending, t.DueDate.Value.Date, t.Priority descending, t.Description
                         select t).ToList();
            }

            return query;
        }

        public void GetActiveTasksByPriority(Action<IEnumerable<Task>, Exception> callback)
        {
            // database entry point
            using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                // Priority leads here: a Priority 2 task comes before a Priority 1 task, and among
                // equal priorities dated tasks come before undated ones, earliest day first.
                var query = from Task t in context.Tasks
                            where t.IsDone == false
                            orderby t.Priority descending, t.DueDate.HasValue descending, t.DueDate.Value.Date, t.Description
                            select t;

                callback(query, null);
            }
        }

        public void GetCompletedTasks(Action<IEnumerable<Task>, Exception> callback)
        {
            // database entry point
            using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                // Completed tasks ignore Order and Priority and sort by due date, then
                // description.
                var query = from Task t in context.Tasks
                            where t.IsDone == true
                            orderby t.DueDate.HasValue descending, t.DueDate.Value.Date, t.Description
                            select t;

                // Also deferred, so it must be enumerated inside the callback.
                callback(query, null);
            }
        }

        public void AddTask(Task task, Action<Task, Exception> callback)
        {
            try
            {
                // database entry point
                using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
                {
                    // add item
                    context.Tasks.InsertOnSubmit(task);
                    // The insert is submitted before the reminder is set, because the reminder
                    // name is derived from task.Id.
                    context.SubmitChanges();

                    // if reminder is set, shows up with id parameter
                    if (task.IsReminder)
                    {
                        // ReminderDate.Value needs a date whenever IsReminder is set; an exception
                        // here is caught below and passed to the callback, although the row is
                        // already inserted.
                        RemindersHelper.SetReminder(RemindersHelper.GetName(task.Id), task.Description, task.ReminderDate.Value);
                    }

                    // task added
                    callback(task, null);
                }
            }
            catch (Exception exception)
            {
                // something went wrong
                callback(null, exception);
            }
        }

        public void EditTask(Task task, Action<Task, Exception> callback)
        {
            try
            {
                // database entry point
                using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
                {
                    // find item
                    var edit = (from Task t in context.Tasks
                                where t == task
                                select t).FirstOrDefault();

                    // When no stored task matches, nothing is saved, and the callback still
                    // receives the passed task with no error.
                    if (edit != null)
                    {
                        // get new values
                        edit.Description = task.Description;
                        edit.DueDate = task.DueDate;
                        edit.IsDone = task.IsDone;
                        edit.IsReminder = task.IsReminder;
                        // This copied value is overwritten with 0 just below, so a caller's Order
                        // never survives an edit.
                        edit.Order = task.Order;
                        edit.Priority = task.Priority;
                        edit.ReminderDate = task.ReminderDate;

                        // the edited task goes first
                        edit.Order = 0;
                        // Saved before reminders are touched, so a reminder failure is reported to
                        // the callback after the edit has already persisted.
                        context.SubmitChanges();

                        // if user activated reminder
                        if (edit.IsReminder)
                        {
                            // The reminder uses the passed task's description and date, which
                            // equal the values just copied into edit.
                            RemindersHelper.SetReminder(RemindersHelper.GetName(task.Id), task.Description, task.ReminderDate.Value);
                        }
                        else
                        {
                            // user canceled reminder, check if reminder exists and make it go
                            RemindersHelper.RemoveReminder(RemindersHelper.GetName(task.Id));
                        }
                    }

                    // task edited
                    callback(task, null);
                }
            }
            catch (Exception exception)
            {
                // something went wrong
                callback(null, exception);
            }
        }

        public void DeleteTask(Task task, Action<Task, Exception> callback)
        {
            try
            {
                // database entry point
                using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
                {
                    // find item
                    var delete = (from Task t in context.Tasks
                                  where t == task
                                  select t).FirstOrDefault();

                    // delete item
                    if (delete != null)
                    {
                        // remove any reminder connected with this task
                        RemindersHelper.RemoveReminder(RemindersHelper.GetName(task.Id));
                        // The reminder is removed before the row is deleted, using the name built
                        // from the passed task's Id.
                        context.Tasks.DeleteOnSubmit(delete);
                        context.SubmitChanges();
                    }

                    // task deleted
                    callback(task, null);
                }
            }
            catch (Exception exception)
            {
                // something went wrong
                callback(null, exception);
            }
        }

        /// <summary>
        /// Same as the callback overload but without try/catch, so any exception reaches the caller
        /// directly.
        /// </summary>
        public void DeleteTask(Task task)
        {
            // database entry point
            using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                // find item
                var delete = (from Task t in context.Tasks
                              where t == task
                              select t).FirstOrDefault();

                // delete item
                if (delete != null)
                {
                    // remove any reminder connected with this task
                    RemindersHelper.RemoveReminder(RemindersHelper.GetName(task.Id));
                    context.Tasks.DeleteOnSubmit(delete);
                    context.SubmitChanges();
                }
            }
        }

        public void CheckTask(Task task, Action<Task, Exception> callback)
        {
            // Unlike EditTask, the callback receives the stored row, or null with no error when
            // nothing matches.
            try
            {
                // database entry point
                using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
                {
                    // find item
                    var update = (from Task t in context.Tasks
                                  where t == task
                                  select t).FirstOrDefault();

                    // mark item done
                    if (update != null)
                    {
                        // Only IsDone changes; all other stored fields are kept.
                        update.IsDone = true;
                        context.SubmitChanges();
                    }

                    // task checked off
                    callback(update, null);
                }
            }
            catch (Exception exception)
            {
                // something went wrong
                callback(null, exception);
            }
        }

        public void UncheckTask(Task task, Action<Task, Exception> callback)
        {
            // Mirrors CheckTask: the callback gets the stored row, or null if no task matches.
            try
            {
                // database entry point
                using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
                {
                    // find item
                    var update = (from Task t in context.Tasks
                                  where t == task
                                  select t).FirstOrDefault();

                    // mark item not done
                    if (update != null)
                    {
                        update.IsDone = false;
                        context.SubmitChanges();
                    }

                    // task unchecked
                    callback(update, null);
                }
            }
            catch (Exception exception)
            {
                // something went wrong
                callback(null, exception);
            }
        }

        public void ChangePriorityTask(Task task, Action<Task, Exception> callback)
        {
            try
            {
                // database entry point
                using (var context = new myTasksDBContext(myTasksDBContext.ConnectionString))
                {
                    // find item
                    var update = (from Task t in context.Tasks
                                  where t == task
                                  select t).FirstOrDefault();

                    if (update != null)
                    {
                        // rotate priority
                        if (update.Priority == 2)
                        {
                            // Priority cycles 0 → 1 → 2 → 0; e.g. 2 becomes 0 here, while 1
                            // becomes 2 in the else branch.
                            update.Priority = 0;
                        }
                        else
                        {
                            // Any value other than 2 is incremented, so only 2 wraps around.
                            update.Priority++;
                        }

                        // The callback receives the stored row with its new priority.
                        context.SubmitChanges();
                    }

                    // task changed
                    callback(update, null);
                }
            }
            catch (Exception exception)
            {
                // something went wrong
                callback(null, exception);
            }
        }
    }
}
