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

        public DataServiceTests()
        {
            string store = Path.Combine(AppContext.BaseDirectory, "IsolatedStore");
            if (Directory.Exists(store))
            {
                Directory.Delete(store, true);
            }
            using (myTasksDBContext db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                Assert.True(db.CreateIfNotExists());
                Assert.False(db.CreateIfNotExists());
            }
        }

        private Task Add(string description, DateTime? dueDate = null, int priority = 1, int order = 0, bool isDone = false)
        {
            Task added = null;
            _dataService.AddTask(new Task { Description = description, DueDate = dueDate, Priority = priority, Order = order, IsDone = isDone }, (task, error) => added = task);
            return added;
        }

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

            Assert.Equal(new[] { "today, high", "a today, low", "b today, low", "tomorrow, low", "no date, high", "no date, low", "order 1" }, Descriptions(_dataService.GetActiveTasks));
            Assert.Equal(Descriptions(_dataService.GetActiveTasks), _dataService.GetActiveTasks().Select(t => t.Description));
            Assert.Equal(new[] { "order 1", "today, high", "no date, high", "a today, low", "b today, low", "tomorrow, low", "no date, low" }, Descriptions(_dataService.GetActiveTasksByPriority));
            Assert.Equal(new[] { "done today", "done, no date" }, Descriptions(_dataService.GetCompletedTasks));
            Assert.Equal(7, _dataService.CountActiveTasks());
        }

        [Fact]
        public void AddGivesIdsAndEditStoresEveryFieldAndPutsTheTaskFirst()
        {
            Assert.Equal(new[] { 1, 2 }, new[] { Add("a", order: 3).Id, Add("b", order: 4).Id });

            DateTime date = new DateTime(2030, 1, 2, 3, 4, 5);
            Task edit = new Task { Id = 2, Description = "B", DueDate = date, IsDone = true, IsReminder = true, ReminderDate = date, Order = 9, Priority = 2 };
            _dataService.EditTask(edit, (task, error) => Assert.Null(error));

            using (myTasksDBContext db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                Task stored = db.Tasks.Single(t => t.Id == 2);
                Assert.Equal(new object[] { "B", date, true, true, date, 0, 2 },
                             new object[] { stored.Description, stored.DueDate, stored.IsDone, stored.IsReminder, stored.ReminderDate, stored.Order, stored.Priority });
                Assert.Equal("a", db.Tasks.Single(t => t.Id == 1).Description);
            }
        }

        [Fact]
        public void CheckUncheckPriorityAndDelete()
        {
            Task a = Add("a");
            Task b = Add("b", priority: 0);

            _dataService.CheckTask(a, (task, error) => Assert.True(task.IsDone));
            Assert.Equal(new[] { "b" }, Descriptions(_dataService.GetActiveTasks));
            Assert.Equal(new[] { "a" }, Descriptions(_dataService.GetCompletedTasks));
            _dataService.UncheckTask(new Task { Id = a.Id }, (task, error) => Assert.False(task.IsDone));
            Assert.Equal(2, _dataService.CountActiveTasks());

            List<int> priorities = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                _dataService.ChangePriorityTask(b, (task, error) => priorities.Add(task.Priority));
            }
            Assert.Equal(new[] { 1, 2, 0 }, priorities);

            _dataService.DeleteTask(a, (task, error) => Assert.Same(a, task));
            _dataService.DeleteTask(b);
            Assert.Equal(0, _dataService.CountActiveTasks());
        }

        [Fact]
        public void EachContextHasItsOwnObjectsAndOnlySubmittedChangesAreStored()
        {
            Add("a");
            Task listed = _dataService.GetActiveTasks().Single();
            listed.Description = "changed outside";
            Assert.Equal("a", _dataService.GetActiveTasks().Single().Description);

            using (myTasksDBContext db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                Task read = (from Task t in db.Tasks where t == listed select t).Single();
                Assert.NotSame(listed, read);
                Assert.Same(read, db.Tasks.First());
                read.Description = "A";
                db.SubmitChanges();
            }
            Assert.Equal("A", _dataService.GetActiveTasks().Single().Description);
        }
    }
}
