/*
 * Tests the settings page through the Phone test driver, which starts the app, taps named
 * controls, answers message boxes and writes prompts, tooltips and store calls as lines to
 * Phone.Output. Most tests write values straight into Models.Settings, open the settings page from
 * the first menu item, and check the controls by name. Others change controls and check what
 * Models.Settings then holds, sometimes after a restart. The last test calls the value converters
 * directly to show how each maps a priority, a done flag, a bool or a date onto the current
 * settings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Coding4Fun.Phone.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using myTasks.Converters;
using myTasks.Helpers;
using myTasks.Models;
using myTasks.Resources;
using myTasks.Views;
using Telerik.Windows.Controls;
using Xunit;

namespace myTasks.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Opaque pure blue: alpha 255, red 0, green 0, blue 255.
        /// </summary>
        private static readonly Color Blue = Color.FromArgb(255, 0, 0, 255);

        /// <summary>
        /// Assert.IsType both checks and casts, so a menu item that leads anywhere but the settings
        /// page fails here and not at a later Find.
        /// </summary>
        private static SettingsView OpenSettings()
        {
            Phone.MenuItem(0);
            return Assert.IsType<SettingsView>(Phone.Page);
        }

        /// <summary>
        /// The cast assumes the rectangle's Fill is a SolidColorBrush; any other brush throws
        /// InvalidCastException and so fails the test.
        /// </summary>
        private static Color Fill(string rectangle)
        {
            return ((SolidColorBrush)Phone.Find<Rectangle>(rectangle).Fill).Color;
        }

        [Fact]
        public void TheSettingsPageShowsTheStoredValuesAndStoresChangesForTheNextStart()
        {
            Phone.Start();
            // The settings are written before the page opens, so the checks below show the page
            // reads them when it loads.
            Models.Settings.HighPriorityColor = Blue;
            Models.Settings.LowPriorityColorIsAccent = true;
            Models.Settings.Opacity = 0.5;
            Models.Settings.HighPriorityFontSize = 50;
            OpenSettings();

            Assert.Equal(Blue, Fill("rectHighPriorityColor"));
            // LowPriorityColorIsAccent makes the low rectangle show the phone accent colour, while
            // completed keeps its default green.
            Assert.Equal(App.PhoneAccentColor, Fill("rectLowPriorityColor"));
            Assert.Equal(Colors.Green, Fill("rectCompletedColor"));
            // The accent marker image is visible only for the priority flagged as accent; high has
            // a plain blue colour, so its marker stays collapsed.
            Assert.Equal(Visibility.Visible, Phone.Find<UIElement>("imgAccentLow").Visibility);
            Assert.Equal(Visibility.Collapsed, Phone.Find<UIElement>("imgAccentHigh").Visibility);
            Assert.Equal(0.5, Phone.Find<RadNumericUpDown>("tgOpacity").Value);
            Assert.Equal(50, Phone.Find<RadNumericUpDown>("tgHighPrioritySize").Value);
            // The default size was not set above, so 28 is its stored default.
            Assert.Equal(28, Phone.Find<RadNumericUpDown>("tgDefaultSize").Value);
            Assert.True(Phone.Find<RadToggleSwitch>("tgChangeSizeWithPriority").IsChecked);
            Assert.True(Phone.Find<RadToggleSwitch>("tgMainTilePriority").IsChecked);
            Assert.False(Phone.Find<RadToggleSwitch>("tgHideCompletedTasks").IsChecked);

            Phone.Find<RadNumericUpDown>("tgDefaultSize").Value = 30;
            Phone.Find<RadNumericUpDown>("tgCompletedSize").Value = 20;
            Phone.Find<RadNumericUpDown>("tgOpacity").Value = 0.7;
            Phone.Find<RadToggleSwitch>("tgChangeSizeWithPriority").IsChecked = false;
            Phone.Find<RadToggleSwitch>("tgMainTileAccentColor").IsChecked = true;
            Phone.Find<RadToggleSwitch>("tgMainTilePriority").IsChecked = false;
            Phone.Find<RadToggleSwitch>("tgHideCompletedTasks").IsChecked = true;
            // Switching hide-completed on raises no tooltip; only switching it off does, as the
            // end of this test shows.
            Assert.DoesNotContain("ToolTip", Phone.Output.ToString());

            // the next start finds them; the main page has no completed pivot
            MainPage main = Phone.Start(true);
            // The seven values in order are the default and completed sizes, the opacity, then the
            // four toggles as set above. They are read after the restart, so they came back from
            // storage.
            Assert.Equal(new object[] { 30, 20, 0.7, false, true, false, true },
                         new object[] { Models.Settings.DefaultFontSize, Models.Settings.CompletedFontSize, Models.Settings.Opacity, Models.Settings.ChangeSizeWithPrioriy,
                                        Models.Settings.MainTileAccentColor, Models.Settings.MainTileShowPriority, Models.Settings.HideCompletedTasks });
            // With completed tasks hidden, the main pivot keeps a single item.
            Assert.Single(Phone.Find<Pivot>("mainPivot").Items);

            // un-hiding shows the tooltip
            OpenSettings();
            Phone.Find<RadToggleSwitch>("tgHideCompletedTasks").IsChecked = false;
            Assert.False(Models.Settings.HideCompletedTasks);
            // The driver writes a tooltip as "ToolTip: " followed by its text, so the resource
            // text must follow that prefix exactly.
            Assert.Contains("ToolTip: " + AppResources.TooltipHideCompletedTasks, Phone.Output.ToString());
        }

        /// <summary>
        /// The app starts in trial (see StartTests), so tapping a colour rectangle keeps the
        /// settings page and shows a MessagePrompt with BuyPage content.
        /// </summary>
        [Fact]
        public void InTrialAColourRectangleShowsTheBuyPrompt()
        {
            Phone.Start();
            OpenSettings();

            Phone.Tap("rectDefaultColor");

            Assert.IsType<SettingsView>(Phone.Page);
            Assert.Contains("MessagePrompt: myTasks.Views.BuyPage", Phone.Output.ToString());
        }

        [Fact]
        public void TheColourPickerShowsAndStoresTheColourAndTheThemeToggle()
        {
            Phone.Start();
            // Leaving trial makes the same tap open the colour picker instead of the buy prompt.
            App.IsTrial = false;
            Models.Settings.HighPriorityColor = Blue;
            OpenSettings();

            Phone.Tap("rectHighPriorityColor");

            Assert.IsType<ColorPickerSelection>(Phone.Page);
            // The picker learns which setting to edit from the Property query value, which is the
            // setting's name.
            Assert.Equal("HighPriorityColor", Phone.Page.NavigationContext.QueryString["Property"]);
            Assert.Equal(Blue, Phone.Find<ColorPicker>("colorPicker").Color);
            // The theme toggle is off because HighPriorityColorIsAccent was never set.
            Assert.False(Phone.Find<RadToggleSwitch>("tgThemeColor").IsChecked);

            Phone.Find<ColorPicker>("colorPicker").Color = Colors.White;
            Phone.Find<RadToggleSwitch>("tgThemeColor").IsChecked = true;
            // The first app bar button saves both the colour and the toggle and returns to
            // settings.
            Phone.AppBarButton(0);

            Assert.IsType<SettingsView>(Phone.Page);
            Assert.True(Models.Settings.HighPriorityColorIsAccent);
            // With the accent flag set, the HighPriorityColor getter gives the accent colour even
            // though White was stored.
            Assert.Equal(App.PhoneAccentColor, Models.Settings.HighPriorityColor);
            Assert.Equal(App.PhoneAccentColor, Fill("rectHighPriorityColor"));
            Models.Settings.HighPriorityColorIsAccent = false;
            // Clearing the flag shows White was stored as well, so the flag overrides the stored
            // colour rather than replacing it.
            Assert.Equal(Colors.White, Models.Settings.HighPriorityColor);
        }

        [Fact]
        public void TheResetButtonsActAfterOkOnly()
        {
            Phone.Start();
            // Pins the first active task, so there are two tiles: the main one and this one.
            TilesHelper.CreateOrUpdateSecondaryTile(new DataService().GetActiveTasks().First());
            Models.Settings.CompletedColor = Blue;
            Models.Settings.MediumPriorityColorIsAccent = true;
            Models.Settings.LowPriorityFontSize = 60;
            OpenSettings();

            // One Cancel for each of the three confirmation boxes, used in the order the buttons
            // are tapped below.
            Phone.Answer(MessageBoxResult.Cancel, MessageBoxResult.Cancel, MessageBoxResult.Cancel);
            Phone.Tap("btnResetColors");
            Phone.Tap("btnResetSize");
            Phone.Tap("btnResetData");
            Assert.Equal(Blue, Models.Settings.CompletedColor);
            Assert.Equal(60, Models.Settings.LowPriorityFontSize);
            // Still 7 active tasks, the seeded count, and both tiles are still there, so
            // cancelling changed nothing.
            Assert.Equal(7, new DataService().CountActiveTasks());
            Assert.Equal(2, ShellTile.ActiveTiles.Count());

            // No answers are queued for this round, and the checks below show each reset acting.
            Phone.Tap("btnResetColors");
            Phone.Tap("btnResetSize");
            Phone.Tap("btnResetData");
            Assert.Equal(Colors.Green, Models.Settings.CompletedColor);
            // Resetting colours also clears the medium accent flag, so the colour falls back to
            // DefaultAppColor on both the setting and the rectangle.
            Assert.Equal(App.DefaultAppColor, Models.Settings.MediumPriorityColor);
            Assert.Equal(App.DefaultAppColor, Fill("rectMediumPriorityColor"));
            Assert.Equal(22, Models.Settings.LowPriorityFontSize);
            Assert.Equal(22, Phone.Find<RadNumericUpDown>("tgLowPrioritySize").Value);
            // A new context opened on the store shows the data reset emptied the Tasks table, not
            // just the active list.
            using (myTasksDBContext db = new myTasksDBContext(myTasksDBContext.ConnectionString))
            {
                Assert.Empty(db.Tasks);
            }
            // The data reset also removed the pinned task's tile, leaving only the main tile.
            Assert.Single(ShellTile.ActiveTiles);
        }

        [Fact]
        public void TheConvertersGiveWhatTheSettingsSay()
        {
            Phone.Start();
            Models.Settings.HighPriorityColor = Blue;
            Models.Settings.CompletedFontSize = 31;
            Models.Settings.Opacity = 0.4;
            PriorityToColorBrushConverter priority = new PriorityToColorBrushConverter();
            // With parameter "Color" the result is a Color. Priority 0 gives Yellow and 1 gives
            // DefaultAppColor. The string "2" is read as priority 2 and gives the stored Blue. 7
            // is outside 0 to 2 and falls back to DefaultAppColor.
            Assert.Equal(new[] { Colors.Yellow, App.DefaultAppColor, Blue, App.DefaultAppColor },
                         new object[] { 0, 1, "2", 7 }.Select(p => (Color)priority.Convert(p, typeof(Color), "Color", null)));
            // Without the parameter, the converter gives a SolidColorBrush of the same colour.
            Assert.Equal(Blue, ((SolidColorBrush)priority.Convert(2, typeof(Brush), null, null)).Color);
            Assert.Equal(Colors.Yellow, ((SolidColorBrush)priority.Convert(0, typeof(Brush), null, null)).Color);

            TaskIsDoneToColorBrushConverter done = new TaskIsDoneToColorBrushConverter();
            // A done task gives the completed colour, green by default, as a Color when the
            // parameter is "Color" and as a brush otherwise; false gives DefaultAppColor.
            Assert.Equal(Colors.Green, done.Convert(true, null, "Color", null));
            Assert.Equal(App.DefaultAppColor, ((SolidColorBrush)done.Convert(false, null, null, null)).Color);
            Assert.Equal(Blue, ((SolidColorBrush)new ColorToBrushConverter().Convert(Blue, null, null, null)).Color);

            Assert.Equal(31, new TaskIsDoneToFontSizeConverter().Convert(true, null, null, null));
            Models.Settings.DefaultFontSize = 30;
            PriorityToFontSizeConverter size = new PriorityToFontSizeConverter();
            // With DefaultFontSize at 30, priorities 0, 1 and 2 give 22, 28 and 42. The
            // out-of-range 7 gives the default, 30.
            Assert.Equal(new object[] { 22, 28, 42, 30 }, new[] { 0, 1, 2, 7 }.Select(p => size.Convert(p, typeof(double), null, null)));
            Models.Settings.ChangeSizeWithPrioriy = false;
            // With ChangeSizeWithPrioriy off, every priority gets the default size, so 2 gives 30
            // instead of 42.
            Assert.Equal(30, size.Convert(2, typeof(double), null, null));
            Assert.Equal(0.4, new TaskToOpacityConverter().Convert(new Task(), null, null, null));
            // For priority 2 the offset is (Opacity, 1), here (0.4, 1).
            Assert.Equal(new Point(0.4, 1), new PriorityToOffSetConverter().Convert(2, null, null, null));

            BoolToVisibilityConverter visibility = new BoolToVisibilityConverter();
            // "Inverse" flips the mapping: true gives Collapsed and false gives Visible.
            Assert.Equal(new object[] { Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible },
                         new[] { visibility.Convert(true, null, null, null), visibility.Convert(false, null, null, null), visibility.Convert(true, null, "Inverse", null), visibility.Convert(false, null, "Inverse", null) });
            DateTimeToVisibilityConverter date = new DateTimeToVisibilityConverter();
            Assert.Equal(Visibility.Visible, date.Convert(DateTime.Today, null, null, null));
            // A date gives Visible; null gives Collapsed.
            Assert.Equal(Visibility.Collapsed, date.Convert(null, null, null, null));
        }
    }
}
