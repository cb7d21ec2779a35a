/*
 * Drives the about page, the buy page and the rate reminder through the Phone helper. The tests
 * check what the pages show and the lines the app writes to Phone.Output for store, mail, browser
 * and message box requests. Each test starts from Phone.Start; the reminder test then starts again
 * on the kept store so the use count carries over.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using myTasks.Resources;
using myTasks.Views;
using Telerik.Windows.Controls;
using Xunit;

namespace myTasks.Tests
{
    public class AboutAndBuyTests
    {
        [Fact]
        public void TheAboutPageShowsVersionAndScreenshotsAndOpensTheStoreMailAndBrowser()
        {
            Phone.Start();
            // Menu item 2 opens the about page, as the menu test in MainPageTests also expects.
            Phone.MenuItem(2);
            AboutView about = Assert.IsType<AboutView>(Phone.Page);
            Assert.Equal("1.0.0.0", Phone.Find<TextBlock>("txtVersion").Text);
            Assert.Equal(new[] { AppResources.Rate, AppResources.MoreApps }, about.ApplicationBar.Buttons.Cast<ApplicationBarIconButton>().Select(b => b.Text));

            RadSlideView slides = Phone.Find<RadSlideView>("slideView");
            // Seven screenshots feed the slide view, and Screenshots holds the same objects, as
            // the Same checks below need.
            Assert.Equal(7, slides.ItemsSource.Cast<AboutView.SlideView>().Count());
            Assert.Equal(AppResources.myMoneyBook1, about.Screenshots[0].Description);

            // Showing the second pivot item enables the timer; one Tick moves the slide view to
            // Screenshots[1], and each arrow steps one slide either way.
            Phone.Find<Pivot>("pivotMain").SelectedIndex = 1;
            Assert.True(about.Timer.IsEnabled);
            Phone.Raise(about.Timer, "Tick", EventArgs.Empty);
            Assert.Same(about.Screenshots[1], slides.SelectedItem);
            Phone.Tap("imgRightArrow");
            Assert.Same(about.Screenshots[2], slides.SelectedItem);
            Phone.Tap("imgLeftArrow");
            Assert.Same(about.Screenshots[1], slides.SelectedItem);

            // Only output written after this point is compared, so each of the five presses and
            // taps must add exactly one line, in this order.
            int shown = Phone.Output.ToString().Length;
            Phone.AppBarButton(0);
            Phone.AppBarButton(1);
            Phone.Tap("btnSupport");
            Phone.Tap("imgMyMoneyBook");
            Phone.Tap("lnkEnrico");
            Assert.Equal(new[] { "Store: review of this app", "Store: search for Sample Publisher", "E-mail to support@sample-publisher.example: myTasks - Support",
                                 "Store: details of 00000000-0000-0000-0000-000000000000", "Browser: http://www.partner-studio.example/" },
                         Phone.Output.ToString().Substring(shown).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void TheBuyPageShowsTheTrialTextsAndBuyOpensTheStorePage()
        {
            Phone.Start();
            // The buy page is built directly rather than navigated to, so its named elements are
            // read from the page object itself.
            BuyPage buy = new BuyPage();

            Assert.Equal(AppResources.MessageTrial, ((TextBlock)buy.FindName("txtTesto")).Text);
            // The #MAX_TRIAL placeholder is expected to read 10; a first start leaves nine tasks,
            // and MainPageTests shows that a tenth brings up the buy prompt.
            Assert.Equal(AppResources.MessageTrial1.Replace("#MAX_TRIAL", "10"), ((TextBlock)buy.FindName("txtTesto1")).Text);
            Assert.Equal(AppResources.MessageTrial3, ((TextBlock)buy.FindName("txtTesto3")).Text);
            Assert.Equal(AppResources.BuyTitle, ((TextBlock)buy.FindName("PageTitle")).Text);
            Assert.Equal("myTasks", ((TextBlock)buy.FindName("ApplicationTitle")).Text);

            // The buy button has no name, so it is reached by position: the fifth child of the
            // stack panel inside ContentPanel's scroll viewer.
            Button button = (Button)((StackPanel)((ScrollViewer)((Grid)buy.FindName("ContentPanel")).Children[0]).Content).Children[4];
            Assert.Equal(AppResources.Buy, button.Content);
            Phone.Raise(button, "Click", new RoutedEventArgs());
            Assert.EndsWith("Store: details of this app" + Environment.NewLine, Phone.Output.ToString());
        }

        [Fact]
        public void EveryThirtiethUseTheRateReminderAsksAndOkOpensTheReview()
        {
            Phone.Start();
            PhoneApplicationService.Current.RaiseActivated(true);
            // the launch and the restart count a use each, the 30th is the next start
            PhoneApplicationService.Current.RaiseActivated(false);
            // Twenty-seven direct calls plus the launch and the restart make 29 uses, one short of
            // the reminder.
            for (int i = 0; i < 27; i++)
            {
                ApplicationUsageHelper.Init("1.0");
            }
            Assert.DoesNotContain(AppResources.RateApp, Phone.Output.ToString());

            // The kept store keeps the count, so this start is the 30th use. No answer is queued,
            // yet the review still opens, as it does for OK.
            Phone.Start(true);

            Assert.Contains("MessageBox: " + AppResources.Rate + ": " + AppResources.RateApp, Phone.Output.ToString());
            Assert.EndsWith("Store: review of this app" + Environment.NewLine, Phone.Output.ToString());

            // a second main page in the same use does not ask again
            int shown = Phone.Output.ToString().Length;
            Phone.Page.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            // Only output from the second navigation is searched, so the reminder shown above does
            // not count.
            Assert.DoesNotContain(AppResources.RateApp, Phone.Output.ToString().Substring(shown));
        }
    }
}
