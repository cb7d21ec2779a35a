/*
 * Drives an about page that binds to itself, exposing the assembly version and a collection of
 * screenshot slides that is filled on load. A lazily created timer moves the slides forward every
 * two seconds once the second pivot item is shown. Navigating away stops it, and arrow taps
 * restart its interval. The other handlers open the store's review, search and detail pages, an
 * email draft and a web browser. The search and detail launches from the application bar and the
 * detail link are queued on the dispatcher and swallow any exception.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Reflection;
using Microsoft.Phone.Tasks;
using System.Windows;
using System.ComponentModel;
using System.Windows.Threading;
using myTasks.Resources;


namespace myTasks.Views
{
    public partial class AboutView : PhoneApplicationPage, INotifyPropertyChanged
    {
        public string Version
        {
            get
            {
                AssemblyName assemblyName = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
                return assemblyName.Version.ToString();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name only when a handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// One slide in the screenshot carousel: the image path and the caption shown with it.
        /// </summary>
        public class SlideView
        {
            public string ImagePath { get; set; }
            public string Description { get; set; }
        }

        public ObservableCollection<SlideView> Screenshots
        {
            get { return _screenshots; }
            // Replacing the collection raises the change so bindings switch to the new instance;
            // items added to it rely on the collection's own notifications.
            set
            {
                _screenshots = value;
                NotifyPropertyChanged("Screenshots");
            }
        }

        private ObservableCollection<SlideView> _screenshots = new ObservableCollection<SlideView>();

        public AboutView()
        {
            InitializeComponent();
            // Binding to the page itself is what lets the XAML reach Version and Screenshots.
            this.DataContext = this;
            AssegnaNomiPulsanti();
        }

        /// <summary>
        /// Labels come from the resources in code; index 0 gets the rate text and index 1 the
        /// more-apps text, so the bar needs at least two buttons.
        /// </summary>
        private void AssegnaNomiPulsanti()
        {
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).Text = AppResources.Rate;
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[1]).Text = AppResources.MoreApps;
        }

        
    

        private void PhoneApplicationPage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Seven slides are appended in display order, each pairing an image with a caption
            // from the resources.
            this.Screenshots.Add(new SlideView() { ImagePath = "/Images/screenshot/dashboard.png", Description = AppResources.myMoneyBook1 });
            this.Screenshots.Add(new SlideView() { ImagePath = "/Images/screenshot/transazioni.png", Description = AppResources.myMoneyBook2 });
            this.Screenshots.Add(new SlideView() { ImagePath = "/Images/screenshot/categorie.png", Description = AppResources.myMoneyBook3 });
            this.Screenshots.Add(new SlideView() { ImagePath = "/Images/screenshot/categoria dettaglio.png", Description = AppResources.myMoneyBook4 });
            this.Screenshots.Add(new SlideView() { ImagePath = "/Images/screenshot/budget.png", Description = AppResources.myMoneyBook5 });
            this.Screenshots.Add(new SlideView() { ImagePath = "/Images/screenshot/chart1.png", Description = AppResources.myMoneyBook6 });
            this.Screenshots.Add(new SlideView() { ImagePath = "/Images/screenshot/chart2.png", Description = AppResources.myMoneyBook7 });
        }



        public DispatcherTimer Timer
        {
            get
            {
                // Created on first access, so every caller shares one timer with a two-second
                // interval and a single Tick handler.
                if (_timer == null)
                {
                    _timer = new DispatcherTimer();
                    _timer.Interval = new TimeSpan(0,0,2);
                    _timer.Tick += new EventHandler(timer_Tick);
                }
                return _timer;
            }
        }

        private DispatcherTimer _timer;

        private void pivotMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only reaching the second pivot item starts the slideshow; selecting another item
            // does not stop it here.
            if (pivotMain.SelectedIndex == 1 && !Timer.IsEnabled)
                Timer.Start();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Returning to the page resumes the slideshow when the slides item is already
            // selected.
            if (pivotMain.SelectedIndex == 1)
                Timer.Start();
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // Stopping here keeps slides from moving while the page is not shown.
            Timer.Stop();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick advances the carousel by one item.
            slideView.MoveToNextItem(true);
        }

        private void SupportButton_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            var messageTask = new EmailComposeTask();
            messageTask.Subject = "myTasks - Support";
            messageTask.To = "support@sample-publisher.example";
            messageTask.Show();
        }

        private void ApplicationBarRateButton_Click(object sender, EventArgs e)
        {
            MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();
            marketplaceReviewTask.Show();
        }

        private void OnLeftArrowTap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Stopping and restarting resets the interval, so the next automatic move comes a full
            // two seconds after the manual one; this also starts the timer if it was off.
            Timer.Stop();
            this.slideView.MoveToPreviousItem(true);
            Timer.Start();
        }

        private void OnRightArrowTap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Timer.Stop();
            this.slideView.MoveToNextItem(true);
            Timer.Start();
        }

        private void imgMyMoneyBook_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            OpenMyMoneyBook();
        }



        private void ApplicationBarDownloadMoreApp_Click(object sender, EventArgs e)
        {
            // The store search is queued on the dispatcher, and any exception from launching it is
            // ignored.
            Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    MarketplaceSearchTask marketSearchTask = new MarketplaceSearchTask();
                    marketSearchTask.SearchTerms = "Sample Publisher";
                    marketSearchTask.Show();
                }
                catch { }
            });
        }

        private void OpenMyMoneyBook()
        {
            // Opening the store detail page is queued on the dispatcher, and failures to launch it
            // are ignored.
            Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                    marketplaceDetailTask.ContentIdentifier = "00000000-0000-0000-0000-000000000000";
                    marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
                    marketplaceDetailTask.Show();
                }
                catch { }
            });
        }

        private void lnkDownloadMyMoneyBook_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            OpenMyMoneyBook();
        }

        private void linkMoreApps_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Runs the same store search as the application bar handler, but directly rather than
            // through the dispatcher.
            try
            {
                MarketplaceSearchTask marketSearchTask = new MarketplaceSearchTask();
                marketSearchTask.SearchTerms = "Sample Publisher";
                marketSearchTask.Show();
            }
            catch { }
        }

        /// <summary>
        /// Evento TAP sul nome del collaboratore: apre il suo sito web
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkEnrico_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            WebBrowserTask wb = new WebBrowserTask();
            wb.Uri = new Uri("http://www.partner-studio.example");
            wb.Show();
        }


    }
}
