/*
 * Holds one task as a row mapped by LINQ to SQL, and each column-attributed property is stored in
 * the table. Every setter compares the new value with the current one and returns early when they
 * are equal. So PropertyChanged fires only on a real change, carrying the name of the property
 * that changed. Listeners such as bindings refresh on that name. The key column is filled in by
 * the database.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;

namespace myTasks.Models
{
    /// <summary>
    /// A task of the to-do list, a row of the database's table of tasks.
    /// </summary>
    [Table]
    public class Task : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a field has changed, with the property's name. It is null while nothing
        /// listens.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stays 0 until the database assigns a key when the row is inserted and the changes are
        /// submitted.
        /// </summary>
        private int _id;

        /// <summary>
        /// The task's id, given by the database.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return _id;
            }

            set
            {
                if (_id == value)
                {
                    return;
                }

                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        private string _description;

        /// <summary>
        /// What there is to do.
        /// </summary>
        [Column]
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                // String equality compares content, so assigning an equal string raises nothing.
                if (_description == value)
                {
                    return;
                }

                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// Null means no due date. Program prints a date only when it has a value.
        /// </summary>
        private DateTime? _dueDate;

        /// <summary>
        /// When it is due, if ever.
        /// </summary>
        [Column]
        public DateTime? DueDate
        {
            get
            {
                return _dueDate;
            }

            set
            {
                // Nullable comparison: null equals null, and a date equals only the same date and
                // time. So changing just the time still raises the event.
                if (_dueDate == value)
                {
                    return;
                }

                _dueDate = value;
                RaisePropertyChanged("DueDate");
            }
        }

        private bool _isDone;

        /// <summary>
        /// Whether it is done.
        /// </summary>
        [Column]
        public bool IsDone
        {
            get
            {
                return _isDone;
            }

            set
            {
                if (_isDone == value)
                {
                    return;
                }

                _isDone = value;
                RaisePropertyChanged("IsDone");
            }
        }

        private bool _isReminder;

        /// <summary>
        /// Whether a reminder is set.
        /// </summary>
        [Column]
        public bool IsReminder
        {
            get
            {
                return _isReminder;
            }

            set
            {
                if (_isReminder == value)
                {
                    return;
                }

                _isReminder = value;
                RaisePropertyChanged("IsReminder");
            }
        }

        /// <summary>
        /// Kept apart from IsReminder, so turning the reminder off does not clear this date.
        /// </summary>
        private DateTime? _reminderDate;

        /// <summary>
        /// When the reminder goes off.
        /// </summary>
        [Column]
        public DateTime? ReminderDate
        {
            get
            {
                return _reminderDate;
            }

            set
            {
                if (_reminderDate == value)
                {
                    return;
                }

                _reminderDate = value;
                RaisePropertyChanged("ReminderDate");
            }
        }

        private int _order;

        /// <summary>
        /// Where it goes in the list of active tasks (0 first).
        /// </summary>
        [Column]
        public int Order
        {
            get
            {
                return _order;
            }

            set
            {
                if (_order == value)
                {
                    return;
                }

                _order = value;
                RaisePropertyChanged("Order");
            }
        }

        private int _priority;

        /// <summary>
        /// 0 low, 1 medium, 2 high.
        /// </summary>
        [Column]
        public int Priority
        {
            get
            {
                return _priority;
            }

            // Any int is accepted here. PriorityToFontSizeConverter gives values outside 0 to 2
            // the default font size.
            set
            {
                if (_priority == value)
                {
                    return;
                }

                _priority = value;
                RaisePropertyChanged("Priority");
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first. A handler removed on another thread between
            // the check and the call then cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
