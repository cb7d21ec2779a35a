using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using myTasks.Models;
using Xunit;

namespace myTasks.Tests
{
    /// <summary>
    /// DataService over the LINQ to SQL stand-in, on a fresh store.
    /// </summary>
    public class DataServiceTests
    {
        private readonly DataService _dataService = new DataService();

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test. The folder
        /// must be deleted first, or CreateIfNotExists would find the old file and keep its rows.
        /// </summary>
        public DataServiceTests()
        {
            string store = Path.Combine(AppContext.BaseDirectory, "IsolatedStore");
            if (Directory.Exists(store))
            {
                Directory.Delete(store, true);
            }
            using (myTasksDBContext db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                db.CreateIfNotExists();
            }
        }

        /// <summary>
        /// Returns whatever task AddTask hands to its callback; this stays null unless the callback
        /// runs before AddTask returns.
        /// </summary>
        private Task Add(string description, DateTime? dueDate = null, int priority = 1, int order = 0, bool isDone = false)
        {
            Task added = null;
            _dataService.AddTask(new Task { Description = description, DueDate = dueDate, Priority = priority, Order = order, IsDone = isDone }, (task, error) => added = task);
            return added;
        }

        /// <summary>
        /// Takes a list query in its callback form and reduces the result to descriptions, so
        /// orders compare as strings.
        /// </summary>
        private static List<string> Descriptions(Action<Action<IEnumerable<Task>, Exception>> get)
        {
            List<string> descriptions = null;
            get((tasks, error) => descriptions = tasks.Select(t => t.Description).ToList());
            return descriptions;
        }

        [Fact]
        public void ListsAreOrderedAsTheQueriesSay()
        {
            DateTime today = DateTime.Today;
            Add("no date, low", null, 0);
            Add("tomorrow, low", today.AddDays(1).AddHours(9), 0);
            Add("today, high", today.AddHours(18), 2);
            Add("b today, low", today.AddHours(7), 0);
            Add("a today, low", today.AddHours(20), 0);
            Add("no date, high", null, 2);
            Add("order 1", today, 2, 1);
            Add("done, no date", null, 1, 0, true);
            Add("done today", today.AddHours(3), 1, 0, true);

            // Expected: Order 0 before Order 1, dated tasks by day before undated ones, then
            // higher priority first, then description. So "a today, low" at 20:00 precedes "b
            // today, low" at 7:00.
            Assert.Equal(new[] { "today, high", "a today, low", "b today, low", "tomorrow, low", "no date, high", "no date, low", "order 1" }, Descriptions(_dataService.GetActiveTasks));
            Assert.Equal(Descriptions(_dataService.GetActiveTasks), _dataService.GetActiveTasks().Select(t => t.Description));
            // Here priority leads and Order is not applied, so "order 1" at priority 2 comes first
            // by description, ahead of "today, high".
            Assert.Equal(new[] { "order 1", "today, high", "no date, high", "a today, low", "b today, low", "tomorrow, low", "no date, low" }, Descriptions(_dataService.GetActiveTasksByPriority));
            Assert.Equal(new[] { "done today", "done, no date" }, Descriptions(_dataService.GetCompletedTasks));
            // Nine tasks were added; the two done ones leave seven active.
            Assert.Equal(7, _dataService.CountActiveTasks());
        }
    }
}
