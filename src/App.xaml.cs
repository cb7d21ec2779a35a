using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Navigation;
using myTasks.Resources;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Tasks;
using System.Diagnostics;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Reminders;

using myTasks.Helpers;
using myTasks.Models;
using System.Data.Linq;
using System.Linq;

using Coding4Fun.Phone.Controls;
using Coding4Fun.Phone.Controls.Data;
using myTasks.Views;

namespace myTasks
{
    public partial class App : Application
    {
        /// <summary>
        /// Replaces the #MAX_TRIAL placeholder in the trial texts: a value of 10 turns "#MAX_TRIAL"
        /// into "10".
        /// </summary>
        public const int MAX_TRIAL = 10;
        /// <summary>
        /// Set up in the constructor and held for the app's lifetime. The test expects it to ask on
        /// every 30th use.
        /// </summary>
        public RadRateApplicationReminder rateReminder;

        public static Task CurrentTask { get; set; }

        /// <summary>
        /// Returns a new opaque struct on every read, so callers cannot alter a shared value.
        /// </summary>
        public static Color DefaultAppColor { get { return new Color() { A = 255, R = 0, G = 74, B = 127 };} }
        public static Color PhoneAccentColor { get { return (Color)Application.Current.Resources["PhoneAccentColor"]; } }
        public static Color PhoneBackgroundColor { get { return (Color)Application.Current.Resources["PhoneBackgroundColor"]; } }

        /// <summary>
        /// Clears the prompt's own buttons, which leaves BuyPage's Buy button as the only action.
        /// The overlay uses the theme background so the page underneath is hidden.
        /// </summary>
        public void ShowTrialMessage()
        {
            var mp = new MessagePrompt();
            mp.Body = new BuyPage();
            mp.ActionPopUpButtons.Clear();
            mp.Overlay = new System.Windows.Media.SolidColorBrush(PhoneBackgroundColor);
            mp.Show();
        }


        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

       
        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Disable the application idle detection by setting the UserIdleDetectionMode property of the
                // application's PhoneApplicationService object to Disabled.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

            // Uses are counted by ApplicationUsageHelper.Init at launch and by
            // OnApplicationActivated after a non-preserved activation. With 30, the 30th counted
            // use asks.
            rateReminder = new RadRateApplicationReminder();
            // Specify the number of times to occur that the RadRateApplicationReminder 
            // must be displayed after the user skips it.
            rateReminder.RecurrencePerUsageCount = 30;

            // RadRateApplicationReminder will not be shown again 
            // when the user skips it if set to true
            rateReminder.AllowUsersToSkipFurtherReminders = true;

            //Specify the MessageBoxInfo object of the RadRateApplicationReminder
            rateReminder.MessageBoxInfo = new MessageBoxInfoModel()
            {
                //Specify the text displayed in the MessageBox.
                Content = AppResources.RateApp,

                //Specify the title of the MessageBox. By default it is the applications name.
                Title = AppResources.Rate,

                //Specify the buttons displayed in the MessageBox.
                Buttons = MessageBoxButtons.OKCancel,

                //Specify the text of the check box in the MessageBox.
                SkipFurtherRemindersMessage = AppResources.NotAskLater
            };
        }

        /// <summary>
        /// Set by CheckIsTrial on launch and on every activation. RemindersHelper.SetReminder reads
        /// it and sets no reminder while it is true.
        /// </summary>
        public static bool IsTrial { get; set; }

        /// <summary>
        /// A failed manifest check forces trial mode, whatever the license says.
        /// </summary>
        private void CheckIsTrial()
        {
            if (IsHacked())
            {
                IsTrial = true;
                return;
            }

            LicenseInformation li = new LicenseInformation();
            IsTrial = li.IsTrial();
        }

        /// <summary>
        /// Returning true has side effects: a message box and the store page. Because it runs on
        /// launch and on each activation, both repeat every time.
        /// </summary>
        public static bool IsHacked()
        {
            try
            {
                string credenzial = "xxxWxxxxMxxxxAxxxxpxxxpxxxPxRxxxxxHxxxxxxxexxxxxxaxxxxdxxxxxxxxerxxxxx"; // WMAppManifest
                // Every 'x' is stripped and ".xml" is appended. The loaded document is never read;
                // the check depends only on whether Load throws.
                credenzial = credenzial.Replace("x", string.Empty) + ".xml";
                var file = System.Xml.Linq.XDocument.Load(credenzial);
                // se esce da qui è la versione onesta
                return false;
            }
            catch (Exception)
            {
                // Any exception from Load counts as a tampered install, including a missing or
                // malformed file.
                MessageBox.Show("This app was pirated and is not safe to use, please download the original one from Marketplace.");
                MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                // The manifest ProductID is stripped of its braces and surrounding whitespace
                // before use as the store content id.
                marketplaceDetailTask.ContentIdentifier = PhoneHelper.GetAppAttribute("ProductID").Replace("{", string.Empty).Replace("}", string.Empty).Trim();
                marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
                marketplaceDetailTask.Show();
                return true;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // Counts this launch as a use for the rate reminder. Activations count separately in
            // Application_Activated.
            ApplicationUsageHelper.Init("1.0");

            // Must run before seeding, because the extra trial task depends on IsTrial.
            CheckIsTrial();
            // Popolo il database con alcune task di default
            using (var db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                // Seed tasks are inserted only when this call returns true. On later launches the
                // existing data is left alone.
                if (db.CreateIfNotExists())
                {
                    // Active seeds use Order 1-6, and done seeds restart at 1. Insertion order (t8
                    // last) differs from Order, so Order alone carries the sequence. Priority 1 is
                    // normal, 0 is low and 2 is used by the trial task.
                    var t1 = new Task()
                    {
                        Description = AppResources.FakeTask1,
                        Priority = 1,
                        Order = 1
                    };
                    var t2 = new Task()
                    {
                        Description = AppResources.FakeTask2,
                        Priority = 1,
                        Order = 2
                    };
                    var t3 = new Task()
                    {
                        Description = AppResources.FakeTask3,
                        Priority = 1,
                        Order = 3
                    };
                     var t8 = new Task()
                    {
                        Description = AppResources.FakeTask8,
                        Priority = 1,
                        Order = 4
                    };
                    var td1 = new Task()
                    {
                        Description = AppResources.FakeTask4,
                        Priority = 1,
                        IsDone = true,
                        Order = 1
                    };
                    var td2 = new Task()
                    {
                        Description = AppResources.FakeTask5,
                        Priority = 1,
                        IsDone = true,
                        Order = 2
                    };

                    var t4 = new Task()
                    {
                        Description = AppResources.FakeTask6,
                        Priority = 0,
                        Order = 5
                    };
                    var t5 = new Task()
                    {
                        Description = AppResources.FakeTask7,
                        Priority = 0,
                        Order = 6
                    };
                                        

                    db.Tasks.InsertOnSubmit(t1);
                    db.Tasks.InsertOnSubmit(t2);
                    db.Tasks.InsertOnSubmit(t3);

                    db.Tasks.InsertOnSubmit(td1);
                    db.Tasks.InsertOnSubmit(td2);

                    db.Tasks.InsertOnSubmit(t4);
                    db.Tasks.InsertOnSubmit(t5);
                    
                    db.Tasks.InsertOnSubmit(t8);
                    

                    // The trial task takes Order 7, after the six active seeds, and Priority 2.
                    if (IsTrial)
                    {
                        var t7 = new Task()
                        {
                            Description = AppResources.MessageTrial.Replace("#MAX_TRIAL", MAX_TRIAL.ToString()),
                            Priority = 2,
                            Order = 7
                        };
                        db.Tasks.InsertOnSubmit(t7);
                    }
                    // All seed rows are committed in this one SubmitChanges.
                    db.SubmitChanges();

                }
               
            }

        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // Re-reads the license on every activation, not just at launch.
            CheckIsTrial();

            // A preserved instance is not counted as a new use. Only a restored one is
            // (RaiseActivated(false) in the test).
            if (!e.IsApplicationInstancePreserved)
            {
                ApplicationUsageHelper.OnApplicationActivated();
            }
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            // Refreshes the main tile, then one secondary tile per stored task, done ones
            // included.
            TilesHelper.UpdateMainTile();
            using (var db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                foreach (var t in db.Tasks)
                    TilesHelper.UpdateSecondaryTile(t);
            }
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            TilesHelper.UpdateMainTile();
            using (var db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                foreach (var t in db.Tasks)
                    TilesHelper.UpdateSecondaryTile(t);
            }

            // cancello tutti i reminder scaduti
            var expired = Microsoft.Phone.Scheduler.ScheduledActionService.GetActions<Microsoft.Phone.Scheduler.Reminder>().Where(r => r.ExpirationTime < DateTime.Now);
            foreach (var item in expired)
                RemindersHelper.RemoveReminder(item.Name);

        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Initializazione servizio applicazione Phone

        // Gestione di inizializzazione aggiuntiva specifica del telefono
        private void InitializePhoneApplication()
        {
            // Guards against building a second frame and attaching the handlers twice.
            if (phoneApplicationInitialized)
                return;

            // Crea il frame ma non impostarlo come RootVisual per consentire 
            // la disattivazione della schermata iniziale finché la pagina iniziale non è pronta per il rendering.
            RootFrame = new RadPhoneApplicationFrame();//phone app to TELERIK
            // RootVisual is assigned only on the first Navigated, in
            // CompleteInitializePhoneApplication.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Gestisce eventuali errori di navigazione
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Assicura che l'inizializzazione non venga ripetuta
            phoneApplicationInitialized = true;
        }

        // Non attiva il frame finché non viene eseguita la corretta 
        // inizializzazione della schermata iniziale dell'applicazione.
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Imposta il visual root in modo da consentire all'app di eseguire 
            // il rendering.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Rimuove il gestore perché non è più necessario
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion

        private bool phoneApplicationInitialized = false;
    }
}
