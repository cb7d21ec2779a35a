/*
 * Edits one color setting chosen by name: the Property query value names a static Settings
 * property, and a companion property with the IsAccent suffix records whether the accent color is
 * used. On arrival both are read by reflection into the toggle and the picker. Saving writes them
 * back the same way, then returns to the previous page or opens the settings page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Reflection;
using myTasks.Models;

namespace myTasks.Views
{
    public partial class ColorPickerSelection : PhoneApplicationPage
    {
        private string CurrentProperty { get; set; }

        public ColorPickerSelection()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Example: with Property=X, the toggle reads XIsAccent and the picker reads X; the
            // target argument is ignored for static properties.
            if (NavigationContext.QueryString != null && NavigationContext.QueryString["Property"] != null)
            {
                CurrentProperty = NavigationContext.QueryString["Property"];

                //seleziono la property dello stato sull'accent color 
                PropertyInfo myPropInfo = typeof(Settings).GetProperty(string.Format("{0}IsAccent", CurrentProperty));
                // The cast requires the IsAccent property to hold a bool; if no property has that
                // name, GetProperty gives null and the call throws.
                tgThemeColor.IsChecked = (bool)myPropInfo.GetValue(typeof(Settings), null);

                //seleziono il colore corrente
                PropertyInfo myPropInfo1 = typeof(Settings).GetProperty(CurrentProperty);
                colorPicker.Color = (Color)myPropInfo1.GetValue(typeof(Settings), null);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Nothing is saved when no property name arrived, and the page then stays open.
            if (!string.IsNullOrEmpty(CurrentProperty))
            {
                //salvo lo stato dell'acent color
                PropertyInfo myPropInfo = typeof(Settings).GetProperty(string.Format("{0}IsAccent", CurrentProperty));
                myPropInfo.SetValue(typeof(Settings), tgThemeColor.IsChecked, null);

                //salvo il colore corrente
                PropertyInfo myPropInfo1 = typeof(Settings).GetProperty(CurrentProperty);
                myPropInfo1.SetValue(typeof(Settings), colorPicker.Color, null);
                
                // Going back returns to whichever page opened the picker; when there is no back
                // entry, the settings page is opened instead.
                if (NavigationService.CanGoBack)
                    NavigationService.GoBack();
                else
                    NavigationService.Navigate(new Uri("/Views/SettingsView.xaml", UriKind.Relative));
            }
        }

 

    }
}
