/*
 * Settings page that mirrors the values kept in Models.Settings. LoadSettings copies each stored
 * color, accent flag, opacity, font size and toggle into its control, and each control's change
 * handler writes its value straight back. Tapping a color rectangle opens a picker page named by a
 * Property query value, and settings are reloaded on every navigation to this page. Three reset
 * buttons ask for confirmation, then restore default colors, restore default font sizes, or delete
 * all tasks together with their secondary tiles.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Telerik.Windows.Controls;
using myTasks.Helpers;
using myTasks.Resources;

namespace myTasks.Views
{
    public partial class SettingsView : PhoneApplicationPage
    {

        /// <summary>
        /// Stays false until the first LoadSettings has finished, so a handler raised while the
        /// controls are first filled can tell loading from user input; only the hide-completed
        /// tooltip checks it.
        /// </summary>
        private bool loaded = false;

        public SettingsView()
        {
             InitializeComponent();
        }


        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
 	         base.OnNavigatedTo(e);
             // Reloading here picks up a color chosen on the picker page when the user comes back.
             LoadSettings();
        }


        private void LoadSettings() 
        {

           // Setting control values below can raise their change handlers, which write the same
           // values back to Settings.
           rectDefaultColor.Fill = new SolidColorBrush(Models.Settings.DefaultColor);
           rectHighPriorityColor.Fill = new SolidColorBrush(Models.Settings.HighPriorityColor);
           rectMediumPriorityColor.Fill = new SolidColorBrush(Models.Settings.MediumPriorityColor);
           rectLowPriorityColor.Fill = new SolidColorBrush(Models.Settings.LowPriorityColor);
           rectCompletedColor.Fill = new SolidColorBrush(Models.Settings.CompletedColor);

           imgAccentDefault.Visibility = Models.Settings.DefaultColorIsAccent ? Visibility.Visible : Visibility.Collapsed;
           imgAccentCompleted.Visibility = Models.Settings.CompletedColorIsAccent ? Visibility.Visible : Visibility.Collapsed;
           imgAccentHigh.Visibility = Models.Settings.HighPriorityColorIsAccent ? Visibility.Visible : Visibility.Collapsed;
           imgAccentMedium.Visibility = Models.Settings.MediumPriorityColorIsAccent ? Visibility.Visible : Visibility.Collapsed;
           imgAccentLow.Visibility = Models.Settings.LowPriorityColorIsAccent ? Visibility.Visible : Visibility.Collapsed;

           tgOpacity.Value = Models.Settings.Opacity;

           tgChangeSizeWithPriority.IsChecked = Models.Settings.ChangeSizeWithPrioriy;
           tgDefaultSize.Value = Models.Settings.DefaultFontSize;
           tgHighPrioritySize.Value = Models.Settings.HighPriorityFontSize;
           tgMediumPrioritySize.Value = Models.Settings.MediumPriorityFontSize;
           tgLowPrioritySize.Value = Models.Settings.LowPriorityFontSize;
           tgCompletedSize.Value = Models.Settings.CompletedFontSize;


           tgMainTileAccentColor.IsChecked = Models.Settings.MainTileAccentColor;
           tgMainTilePriority.IsChecked = Models.Settings.MainTileShowPriority;
           tgHideCompletedTasks.IsChecked = Models.Settings.HideCompletedTasks;

           // Set last, after every control holds its stored value.
           loaded = true;
        }

        #region Font size
        
        /// <summary>
        /// Checked and Unchecked write true and false, so the stored flag follows the switch either
        /// way.
        /// </summary>
        private void tgChangeSizeWithPriority_Checked(object sender, RoutedEventArgs e)
        {
            Models.Settings.ChangeSizeWithPrioriy = true;
        }

        private void tgChangeSizeWithPriority_Unchecked(object sender, RoutedEventArgs e)
        {
            Models.Settings.ChangeSizeWithPrioriy = false;
        }

        private void tgDefaultSize_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            // Slider values are truncated to whole sizes; for example, 27.8 is stored as 27.
            Models.Settings.DefaultFontSize = (int)tgDefaultSize.Value;
        }

        private void tgHighPrioritySize_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            Models.Settings.HighPriorityFontSize = (int)tgHighPrioritySize.Value;
        }

        private void tgMediumPrioritySize_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            Models.Settings.MediumPriorityFontSize = (int)tgMediumPrioritySize.Value;
        }

        private void tgLowPrioritySize_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            Models.Settings.LowPriorityFontSize = (int)tgLowPrioritySize.Value;
        }

        private void tgCompletedSize_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            Models.Settings.CompletedFontSize = (int)tgCompletedSize.Value;
        }
        #endregion

        #region Colors
        /// <summary>
        /// Changing colors needs the full version: trial users get the trial message and stay on
        /// this page.
        /// </summary>
        private void rectDefaultColor_Tap(object sender, GestureEventArgs e)
        {
            if (App.IsTrial)
            {
                ((App)App.Current).ShowTrialMessage();
                return;
            }

            // The Property query value matches the name of the Settings member this rectangle
            // shows.
            NavigationService.Navigate(new Uri("/Views/ColorPickerSelection.xaml?Property=DefaultColor", UriKind.Relative));
        }

        private void rectHighPriorityColor_Tap(object sender, GestureEventArgs e)
        {
            if (App.IsTrial)
            {
                ((App)App.Current).ShowTrialMessage();
                return;
            }

            NavigationService.Navigate(new Uri("/Views/ColorPickerSelection.xaml?Property=HighPriorityColor", UriKind.Relative));
        }

        private void rectMediumPriorityColor_Tap(object sender, GestureEventArgs e)
        {
            if (App.IsTrial)
            {
                ((App)App.Current).ShowTrialMessage();
                return;
            }
            NavigationService.Navigate(new Uri("/Views/ColorPickerSelection.xaml?Property=MediumPriorityColor", UriKind.Relative));
        }

        private void rectLowPriorityColor_Tap(object sender, GestureEventArgs e)
        {
            if (App.IsTrial)
            {
                ((App)App.Current).ShowTrialMessage();
                return;
            }
            NavigationService.Navigate(new Uri("/Views/ColorPickerSelection.xaml?Property=LowPriorityColor", UriKind.Relative));
        }

        private void rectCompletedColor_Tap(object sender, GestureEventArgs e)
        {
            if (App.IsTrial)
            {
                ((App)App.Current).ShowTrialMessage();
                return;
            }
            NavigationService.Navigate(new Uri("/Views/ColorPickerSelection.xaml?Property=CompletedColor", UriKind.Relative));
        }


        
        #endregion

        #region Transparency
        private void tgOpacity_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            // The slider value is stored as it is, without the truncation the font sizes get.
            Models.Settings.Opacity = (double)tgOpacity.Value;
        }

        #endregion

        private void btnResetColors_Tap(object sender, GestureEventArgs e)
        {
            // Only OK applies the reset, and Cancel leaves every color unchanged.
            if (MessageBox.Show(AppResources.ConfirmMessage, AppResources.ResetColors, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Default and medium priority share the application's default color, while
                // completed, high and low return to green, red and yellow; every accent flag is
                // cleared.
                Models.Settings.DefaultColor = App.DefaultAppColor;
                Models.Settings.DefaultColorIsAccent = false;
                Models.Settings.CompletedColorIsAccent = false;
                Models.Settings.CompletedColor = Colors.Green;
                Models.Settings.HighPriorityColorIsAccent = false;
                Models.Settings.HighPriorityColor = Colors.Red;
                Models.Settings.MediumPriorityColorIsAccent = false;
                Models.Settings.MediumPriorityColor = App.DefaultAppColor;
                Models.Settings.LowPriorityColorIsAccent = false;
                Models.Settings.LowPriorityColor = Colors.Yellow;

                // Reloads so the rectangles and accent images show the reset values at once.
                LoadSettings();
            }
        }

        private void btnResetSize_Tap(object sender, GestureEventArgs e)
        {
            if (MessageBox.Show(AppResources.ConfirmMessage, AppResources.ResetFonts, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The defaults grow with priority: low 22, medium, default and completed 28, high
                // 42. Size switching by priority is turned back on.
                Models.Settings.ChangeSizeWithPrioriy = true;
                Models.Settings.DefaultFontSize = 28;
                Models.Settings.CompletedFontSize = 28;
                Models.Settings.LowPriorityFontSize = 22;
                Models.Settings.MediumPriorityFontSize = 28;
                Models.Settings.HighPriorityFontSize = 42;

                // Refreshes the toggle and sliders, whose change handlers then write the same
                // values back.
                LoadSettings();
            }
        }

        private void btnResetData_Tap(object sender, GestureEventArgs e)
        {
            if (MessageBox.Show(AppResources.ConfirmMessage, AppResources.ResetData, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Secondary tiles are removed before the tasks whose Ids their URIs carry are
                // deleted.
                Helpers.TilesHelper.RemoveAllTiles();

                // The context is disposed when the block ends, whether or not the delete succeeds.
                using (Models.myTasksDBContext db = new Models.myTasksDBContext(Models.myTasksDBContext.ConnectionString))
                {
                    System.Linq.IQueryable<myTasks.Models.Task> allTasks = from t in db.Tasks select t;
                    // An empty table skips the delete and the submit; otherwise every task is
                    // marked and removed in one SubmitChanges.
                    if (allTasks.Count() > 0)
                    {
                        db.Tasks.DeleteAllOnSubmit(allTasks);
                        db.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// These toggles only store their flag in Settings, and nothing on this page redraws a tile
        /// or a list.
        /// </summary>
        private void tgMainTileAccentColor_Checked(object sender, RoutedEventArgs e)
        {
            Models.Settings.MainTileAccentColor = true;
        }

        private void tgMainTileAccentColor_Unchecked(object sender, RoutedEventArgs e)
        {
            Models.Settings.MainTileAccentColor = false;
        }

        private void tgMainTilePriority_Checked(object sender, RoutedEventArgs e)
        {
            Models.Settings.MainTileShowPriority = true;
        }

        private void tgMainTilePriority_Unchecked(object sender, RoutedEventArgs e)
        {
            Models.Settings.MainTileShowPriority = false;
        }

        private void tgHideCompletedTasks_Checked(object sender, RoutedEventArgs e)
        {
            Models.Settings.HideCompletedTasks = true;
        }

        private void tgHideCompletedTasks_Unchecked(object sender, RoutedEventArgs e)
        {
            Models.Settings.HideCompletedTasks = false;

            // During the first LoadSettings, loaded is still false, so turning the switch off
            // there raises no tooltip.
            if (loaded)
            {
                // The tooltip uses the page's RadTooltipStyle and TooltipTemplate resources and
                // closes after four seconds.
                RadToolTipService.Open(tgHideCompletedTasks, AppResources.TooltipHideCompletedTasks, (Style)this.Resources["RadTooltipStyle"], (DataTemplate)this.Resources["TooltipTemplate"], null, TimeSpan.FromSeconds(4));
            }
        }
    }
}
