/*
 * Builds a tile's front face showing a count, with the phone accent color or the app's default
 * color as background, chosen by a Settings flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using myTasks.Models;

namespace myTasks.Tiles
{
    public partial class TileFront : UserControl
    {
        public TileFront(int count)
        {
            InitializeComponent();
            this.LayoutRoot.Background = Settings.MainTileAccentColor ? new SolidColorBrush(App.PhoneAccentColor) : new SolidColorBrush(App.DefaultAppColor);
            txtCount.Text = count.ToString();
        }
    }
}
