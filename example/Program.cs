// The start of myTasks: does the phone's part. It makes the app's folder the current directory, creates
// the app, raises Launching, navigates to the manifest's default page, prints what the main page lists
// and raises Closing.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Phone.Shell;
using myTasks;
using myTasks.Models;
using Telerik.Windows.Controls;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            App app = new App();
            PhoneApplicationService.Current.RaiseLaunching();

            string page = XDocument.Load("WMAppManifest.xml").Descendants().First(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage").Value;
            app.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));

            MainPage main = (MainPage)app.RootFrame.Content;
            Print("Active tasks", (RadDataBoundListBox)main.FindName("radDataBoundListBox1"));
            Print("Completed tasks", (RadDataBoundListBox)main.FindName("radDataBoundListBox2"));

            PhoneApplicationService.Current.RaiseClosing();
        }

        private static void Print(string title, RadDataBoundListBox list)
        {
            Console.WriteLine(title + ":");
            foreach (Task task in list.ItemsSource.Cast<Task>())
            {
                Console.WriteLine("  [{0}] {1}{2}", task.Priority, task.Description, task.DueDate.HasValue ? " (" + task.DueDate.Value.ToShortDateString() + ")" : string.Empty);
            }
        }
    }
}
