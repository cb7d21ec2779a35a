/*
 * Shows the trial-version page. It fills its text blocks from the localized resources and opens
 * the store detail page when the button is clicked. The page is its own DataContext, so XAML
 * bindings can read AppTitle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using System.Windows.Media.Animation;
using myTasks.Resources;

namespace myTasks.Views
{
    public partial class BuyPage : PhoneApplicationPage, INotifyPropertyChanged
    {
        #region Props

        public string AppTitle
        {
            get { return "myTasks"; }
        }

        #endregion

        public BuyPage()
        {
            InitializeComponent();

            DataContext = this;

            txtTesto.Text = AppResources.MessageTrial;
            // Swaps the #MAX_TRIAL placeholder for the trial limit. For example, a limit of 10
            // turns "#MAX_TRIAL" into "10".
            txtTesto1.Text = AppResources.MessageTrial1.Replace("#MAX_TRIAL", App.MAX_TRIAL.ToString());
            txtTesto2.Text = AppResources.MessageTrial2;
            txtTesto3.Text = AppResources.MessageTrial3;
        }

        #region Event handler

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // No content identifier is set, so the task opens the store entry for the running app.
            MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();

            marketplaceDetailTask.Show();
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(String info)
        {
            // Checks for subscribers first, because invoking a null event delegate throws.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
