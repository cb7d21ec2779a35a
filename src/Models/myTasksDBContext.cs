using System.Data.Linq;

namespace myTasks.Models
{
    /// <summary>
    /// The app's database: the table of tasks.
    /// </summary>
    public class myTasksDBContext : DataContext
    {
        public static string ConnectionString = "isostore:/myTasks.sdf";

        public myTasksDBContext(string connectionString)
            : base(connectionString)
        {
        }

        public Table<Task> Tasks;

        /// <summary>
        /// Creates the database when it does not exist; true only then.
        /// </summary>
        public bool CreateIfNotExists()
        {
            if (DatabaseExists())
            {
                return false;
            }

            CreateDatabase();
            return true;
        }
    }
}
