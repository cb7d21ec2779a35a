/*
 * Exposes one shared AppResources instance through an instance property, so views can reach the
 * localized strings through it.
 */
using myTasks.Resources;

namespace myTasks.Helpers
{
    /// <summary>
    /// Provides access to string resources.
    /// </summary>
    public class LocalizedStrings
    {
        private static AppResources localizedResources = new AppResources();

        public AppResources Strings
        {
            get
            {
                return localizedResources;
            }
        }
    }
}
