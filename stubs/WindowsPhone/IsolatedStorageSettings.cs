// Stand-in for the Windows Phone 8 SDK's IsolatedStorageSettings: the app's settings, kept by Save() in
// the folder IsolatedStore beside the app's assemblies, so that they stay from one start to the next.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings : Dictionary<string, object>
    {
        private static IsolatedStorageSettings _applicationSettings;

        internal static string Folder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "IsolatedStore"); }
        }

        private static string FileName
        {
            get { return Path.Combine(Folder, "__ApplicationSettings"); }
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (_applicationSettings == null)
                {
                    _applicationSettings = new IsolatedStorageSettings();
                    if (File.Exists(FileName))
                    {
                        foreach (string[] line in File.ReadAllLines(FileName).Select(l => l.Split(new[] { '\t' }, 3)))
                        {
                            _applicationSettings[line[0]] = Read(line[1], line[2]);
                        }
                    }
                }
                return _applicationSettings;
            }
        }

        // one line a setting: key, type, value
        public void Save()
        {
            Directory.CreateDirectory(Folder);
            // Only types of the System namespace and Color read back, and values reach the file
            // only through Save; the phone's store serializes data-contract types and also saves
            // when the app exits.
            File.WriteAllLines(FileName, this.Select(p => p.Key + "\t" + p.Value.GetType().Name + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        private static object Read(string type, string text)
        {
            switch (type)
            {
                case "Color":
                    uint argb = uint.Parse(text.Substring(1), NumberStyles.HexNumber);
                    return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
                default:
                    return Convert.ChangeType(text, Type.GetType("System." + type), CultureInfo.InvariantCulture);
            }
        }
    }
}
