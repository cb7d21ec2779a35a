// Stand-in for the Coding4Fun phone toolkit: the prompt, the colour picker and PhoneHelper; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace Coding4Fun.Phone.Controls
{
    // what the prompt shows is written to the console
    public class MessagePrompt
    {
        public MessagePrompt()
        {
            ActionPopUpButtons = new List<Button>();
        }

        public object Body { get; set; }
        public Brush Overlay { get; set; }
        public List<Button> ActionPopUpButtons { get; private set; }

        public void Show()
        {
            Console.WriteLine("MessagePrompt: {0}", Body);
        }
    }

    public class ColorPicker : Control
    {
        public Color Color { get; set; }
    }
}

namespace Coding4Fun.Phone.Controls.Data
{
    public static class PhoneHelper
    {
        // an attribute of the App element of the app's manifest; empty when there is none
        public static string GetAppAttribute(string attributeName)
        {
            try
            {
                XElement app = XDocument.Load("WMAppManifest.xml").Descendants().First(e => e.Name.LocalName == "App");
                return (string)app.Attribute(attributeName) ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
