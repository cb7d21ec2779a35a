/*
 * Wraps the phone's scheduled reminder service: reminder names are built from an integer id,
 * setting a reminder first removes any reminder with the same name, and removal looks the name up
 * before removing it.
 */
using System;
using Microsoft.Phone.Scheduler;
using System.Windows;
using myTasks.Resources;
using myTasks.Models;

namespace myTasks.Helpers
{
    public static class RemindersHelper
    {
        public static string GetName(int id)
        {
            // Example: id 12 gives "myTaskReminders_12", so each id maps to one reminder name.
            return string.Format("myTaskReminders_{0}", id.ToString());
        }

        /// <summary>
        /// Imposta il reminder sul task
        /// </summary>
        /// <param name="content"></param>
        /// <param name="begin"></param>
        public static void SetReminder(string name, string content, DateTime begin)
        {
            // Reminders are only scheduled outside trial mode; in trial this returns without doing
            // anything.
            if (App.IsTrial)
                return;

            // Removing first lets an existing name be scheduled again, since the scheduler refuses
            // to add a name it already holds.
            RemoveReminder(name);

            Reminder reminder = new Reminder(name);
            reminder.Content = content;
            reminder.BeginTime = begin;
            reminder.ExpirationTime = begin.AddDays(2);
            reminder.Title = string.Format("myTasks {0}", AppResources.Reminder);
            reminder.NavigationUri = new Uri("/MainPage.xaml", UriKind.Relative);
            
            // Inserisco il promemoria
            ScheduledActionService.Add(reminder);
        }

        /// <summary>
        /// Rimuove il reminder sul task
        /// </summary>
        public static void RemoveReminder(string name)
        {
            if (ScheduledActionService.Find(name) != null)
                ScheduledActionService.Remove(name);
        }
    }
}
