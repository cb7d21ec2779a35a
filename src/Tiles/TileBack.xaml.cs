/*
 * Builds the back face of a live tile for one task by filling in the description, a due-date line
 * and a priority bar, with colors taken from the app settings. All values are read once in the
 * constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using myTasks.Models;
using myTasks.Resources;
using myTasks.Converters;

namespace myTasks.Tiles
{
    public partial class TileBack : UserControl
    {
        private const int maxLenght = 50;

        #region CTOR

        public TileBack(Task task)
        {
            InitializeComponent();

            //background
            LayoutRoot.Background = Settings.MainTileAccentColor ? new SolidColorBrush(App.PhoneAccentColor) :
                                                                   new SolidColorBrush(App.DefaultAppColor);
            txtDescription.Text = task.Description;
            txtDueDate.Text = string.Empty;

            // With no due date, the text stays empty.
            if (task.DueDate != null)
            {
                // Only the date parts are compared. A task due yesterday at 23:59, checked today
                // at 00:01, shows the overdue label. A task due today at 08:00, checked at 20:00,
                // still shows its short date.
                if (task.DueDate.Value.Date < DateTime.Now.Date)
                    txtDueDate.Text = AppResources.Overdue;
                else
                    txtDueDate.Text = task.DueDate.Value.Date.ToShortDateString();
            }

            var converter = new PriorityToColorBrushConverter();

            // A done task always uses the completed color. Otherwise the converter maps the
            // priority to a brush, and the cast throws if the converter returns a different brush
            // type.
            rectPriority.Fill = task.IsDone ? new SolidColorBrush(Settings.CompletedColor) : 
                                            (SolidColorBrush)converter.Convert(task.Priority, null, null, null);
            
            rectPriority.Visibility = Settings.MainTileShowPriority ? Visibility.Visible :
                                                                      Visibility.Collapsed;
        }

        #endregion
    }
}
