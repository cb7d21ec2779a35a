/*
 * Reads and writes each setting as a named entry of the isolated storage's application settings.
 * While no value has been stored under a key, a built-in default is returned. Every setter saves
 * the store at once, so a change lasts after the app closes. Each colour is stored apart from its
 * ...IsAccent flag, and reading a colour checks the flag first. Setting a colour leaves the flag
 * as it is.
 */
using System.IO.IsolatedStorage;
using System.Windows.Media;

namespace myTasks.Models
{
    /// <summary>
    /// The user's settings, kept in the application settings of the isolated storage.
    /// A colour whose ...IsAccent setting is on reads as the phone's accent colour.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Returns the stored value cast to T. A value stored under the key as another type makes
        /// the cast throw rather than fall back to the default; for example, an int stored under a
        /// key read as double.
        /// </summary>
        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return IsolatedStorageSettings.ApplicationSettings.TryGetValue(key, out value) ? (T)value : defaultValue;
        }

        /// <summary>
        /// Saving after each write means a run of setters also saves several times; changing all
        /// five colours writes the store five times.
        /// </summary>
        private static void Set(string key, object value)
        {
            IsolatedStorageSettings.ApplicationSettings[key] = value;
            IsolatedStorageSettings.ApplicationSettings.Save();
        }

        /// <summary>
        /// The flag is read from the key with IsAccent appended, such as HighPriorityColorIsAccent.
        /// While the flag is on, the stored colour is ignored but not cleared, so turning the flag
        /// off brings the earlier colour back.
        /// </summary>
        private static Color GetColor(string key, Color defaultValue)
        {
            return Get(key + "IsAccent", false) ? App.PhoneAccentColor : Get(key, defaultValue);
        }

        #region Colors
        public static Color DefaultColor { get { return GetColor("DefaultColor", App.DefaultAppColor); } set { Set("DefaultColor", value); } }
        public static Color HighPriorityColor { get { return GetColor("HighPriorityColor", Colors.Red); } set { Set("HighPriorityColor", value); } }
        public static Color MediumPriorityColor { get { return GetColor("MediumPriorityColor", App.DefaultAppColor); } set { Set("MediumPriorityColor", value); } }
        public static Color LowPriorityColor { get { return GetColor("LowPriorityColor", Colors.Yellow); } set { Set("LowPriorityColor", value); } }
        public static Color CompletedColor { get { return GetColor("CompletedColor", Colors.Green); } set { Set("CompletedColor", value); } }

        public static bool DefaultColorIsAccent { get { return Get("DefaultColorIsAccent", false); } set { Set("DefaultColorIsAccent", value); } }
        public static bool HighPriorityColorIsAccent { get { return Get("HighPriorityColorIsAccent", false); } set { Set("HighPriorityColorIsAccent", value); } }
        public static bool MediumPriorityColorIsAccent { get { return Get("MediumPriorityColorIsAccent", false); } set { Set("MediumPriorityColorIsAccent", value); } }
        public static bool LowPriorityColorIsAccent { get { return Get("LowPriorityColorIsAccent", false); } set { Set("LowPriorityColorIsAccent", value); } }
        public static bool CompletedColorIsAccent { get { return Get("CompletedColorIsAccent", false); } set { Set("CompletedColorIsAccent", value); } }
        #endregion

        #region Font size
        /// <summary>
        /// The key is spelled exactly as the property is, so renaming one without the other stops
        /// the stored value from being found.
        /// </summary>
        public static bool ChangeSizeWithPrioriy { get { return Get("ChangeSizeWithPrioriy", true); } set { Set("ChangeSizeWithPrioriy", value); } }
        /// <summary>
        /// With the defaults, a high-priority task is drawn at 42, a medium one at 28 like the
        /// default size, and a low one at 22.
        /// </summary>
        public static int DefaultFontSize { get { return Get("DefaultFontSize", 28); } set { Set("DefaultFontSize", value); } }
        public static int HighPriorityFontSize { get { return Get("HighPriorityFontSize", 42); } set { Set("HighPriorityFontSize", value); } }
        public static int MediumPriorityFontSize { get { return Get("MediumPriorityFontSize", 28); } set { Set("MediumPriorityFontSize", value); } }
        public static int LowPriorityFontSize { get { return Get("LowPriorityFontSize", 22); } set { Set("LowPriorityFontSize", value); } }
        public static int CompletedFontSize { get { return Get("CompletedFontSize", 28); } set { Set("CompletedFontSize", value); } }
        #endregion

        public static double Opacity { get { return Get("Opacity", 1.0); } set { Set("Opacity", value); } }

        #region Tiles and lists
        public static bool MainTileAccentColor { get { return Get("MainTileAccentColor", false); } set { Set("MainTileAccentColor", value); } }
        public static bool MainTileShowPriority { get { return Get("MainTileShowPriority", true); } set { Set("MainTileShowPriority", value); } }
        public static bool HideCompletedTasks { get { return Get("HideCompletedTasks", false); } set { Set("HideCompletedTasks", value); } }
        #endregion
    }
}
