// Stand-in for Telerik RadControls for Windows Phone: the controls, the rate reminder, the usage helper
// and the live tile helper that myTasks uses; nothing is drawn.
using System;
using System.Collections;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace Telerik.Windows
{
    // imported by the app's files, nothing of it is used
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }
}

namespace Telerik.Windows.Controls
{
    public class RadPhoneApplicationFrame : PhoneApplicationFrame
    {
    }

    [Flags]
    public enum ItemAnimationMode
    {
        None = 0,
        Add = 1,
        Remove = 2,
        Move = 4
    }

    public class RadDataBoundListBox : ItemsControl
    {
        public ItemAnimationMode ItemAnimationMode { get; set; }
        public object SelectedItem { get; set; }
    }

    public class RadDataBoundListBoxItem : ContentControl
    {
    }

    public class ContextMenuOpeningEventArgs : RoutedEventArgs
    {
        public ContextMenuOpeningEventArgs(UIElement focusedElement)
        {
            FocusedElement = focusedElement;
        }

        public UIElement FocusedElement { get; private set; }
    }

    public class RadContextMenu : ItemsControl
    {
        /// <summary>
        /// Nothing in this stub ever raises Opening, while Telerik's context menu raises it as the
        /// menu is about to open.
        /// </summary>
        public event EventHandler<ContextMenuOpeningEventArgs> Opening;
    }

    public class RadContextMenuItem : ContentControl
    {
    }

    public class RadTextBox : TextBox
    {
    }

    public class RadToggleSwitch : ContentControl
    {
        private bool? _isChecked = false;

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }
                _isChecked = value;
                OnValueChanged("IsChecked");
                RoutedEventHandler handler = value == true ? Checked : Unchecked;
                if (handler != null)
                {
                    handler(this, new RoutedEventArgs());
                }
            }
        }

        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;
    }

    public class RadDateTimePicker : Control
    {
        private DateTime? _value;

        public DateTime? Value
        {
            get { return _value; }
            set
            {
                if (_value == value)
                {
                    return;
                }
                _value = value;
                OnValueChanged("Value");
            }
        }
    }

    public class RadDatePicker : RadDateTimePicker
    {
    }

    public class RadTimePicker : RadDateTimePicker
    {
    }

    public class RadListPicker : ItemsControl
    {
        private object _selectedItem;

        public object SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value))
                {
                    return;
                }
                _selectedItem = value;
                OnValueChanged("SelectedItem");
            }
        }
    }

    public class ValueChangedEventArgs<T> : EventArgs
    {
    }

    public class RadNumericUpDown : Control
    {
        private double _value;

        public double Value
        {
            get { return _value; }
            set
            {
                if (_value == value)
                {
                    return;
                }
                _value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, new ValueChangedEventArgs<double>());
                }
            }
        }

        public event EventHandler<ValueChangedEventArgs<double>> ValueChanged;
    }

    // a slide view over its items, going round at either end
    public class RadSlideView : ItemsControl
    {
        public object SelectedItem { get; set; }

        /// <summary>
        /// The animate argument is ignored and the item changes at once, whereas Telerik's slide
        /// view animates the move when it is true.
        /// </summary>
        public void MoveToNextItem(bool animate)
        {
            Move(1);
        }

        public void MoveToPreviousItem(bool animate)
        {
            Move(-1);
        }

        private void Move(int step)
        {
            object[] items = ItemsSource == null ? new object[0] : ItemsSource.Cast<object>().ToArray();
            if (items.Length > 0)
            {
                // the first item is shown until another is selected
                SelectedItem = items[(Math.Max(Array.IndexOf(items, SelectedItem), 0) + step + items.Length) % items.Length];
            }
        }
    }

    public static class RadToolTipService
    {
        // what the tooltip shows is written to the console
        public static void Open(UIElement element, object content, Style style, DataTemplate template, object placementTarget, TimeSpan duration)
        {
            // Writes the content to the console and ignores the style, template, placement target
            // and duration. Telerik shows a tooltip on screen instead.
            Console.WriteLine("ToolTip: {0}", content);
        }
    }

    public enum MessageBoxButtons
    {
        OK,
        OKCancel
    }

    public class MessageBoxInfoModel
    {
        public object Content { get; set; }
        public object Title { get; set; }
        public MessageBoxButtons Buttons { get; set; }
        public string SkipFurtherRemindersMessage { get; set; }
    }

    // counts the app's uses in its settings
    public static class ApplicationUsageHelper
    {
        private const string UsageCountKey = "ApplicationUsageHelper.UsageCount";

        internal static int ApplicationRunsCountTotal
        {
            get
            {
                object count;
                return IsolatedStorageSettings.ApplicationSettings.TryGetValue(UsageCountKey, out count) ? (int)count : 0;
            }
        }

        public static void Init(string version)
        {
            OnApplicationActivated();
        }

        public static void OnApplicationActivated()
        {
            IsolatedStorageSettings.ApplicationSettings[UsageCountKey] = ApplicationRunsCountTotal + 1;
            IsolatedStorageSettings.ApplicationSettings.Save();
        }
    }

    public class RadExtendedTileData : ShellTileData
    {
        public UIElement VisualElement { get; set; }
        public UIElement BackVisualElement { get; set; }
    }

    public static class LiveTileHelper
    {
        public static ShellTile GetTile(Uri navigationUri)
        {
            return ShellTile.ActiveTiles.FirstOrDefault(t => t.NavigationUri.OriginalString == navigationUri.OriginalString);
        }

        public static void UpdateTile(ShellTile tile, ShellTileData data)
        {
            tile.Update(data);
        }

        public static void CreateOrUpdateTile(ShellTileData data, Uri navigationUri)
        {
            ShellTile tile = GetTile(navigationUri);
            if (tile == null)
            {
                ShellTile.Create(navigationUri, data);
            }
            else
            {
                tile.Update(data);
            }
        }
    }
}

namespace Telerik.Windows.Controls.Reminders
{
    // shows its message once at every RecurrencePerUsageCount-th use of the app; OK opens the store's review
    public class RadRateApplicationReminder
    {
        private const string AskedAtKey = "RadRateApplicationReminder.AskedAt";

        public int RecurrencePerUsageCount { get; set; }
        public bool AllowUsersToSkipFurtherReminders { get; set; }
        public MessageBoxInfoModel MessageBoxInfo { get; set; }

        public void Notify()
        {
            int uses = ApplicationUsageHelper.ApplicationRunsCountTotal;
            object askedAt;
            if (uses % RecurrencePerUsageCount != 0
                || (IsolatedStorageSettings.ApplicationSettings.TryGetValue(AskedAtKey, out askedAt) && (int)askedAt == uses))
            {
                return;
            }
            IsolatedStorageSettings.ApplicationSettings[AskedAtKey] = uses;
            IsolatedStorageSettings.ApplicationSettings.Save();
            MessageBoxButton buttons = MessageBoxInfo.Buttons == MessageBoxButtons.OK ? MessageBoxButton.OK : MessageBoxButton.OKCancel;
            if (MessageBox.Show((string)MessageBoxInfo.Content, (string)MessageBoxInfo.Title, buttons) == MessageBoxResult.OK)
            {
                new MarketplaceReviewTask().Show();
            }
        }
    }
}
