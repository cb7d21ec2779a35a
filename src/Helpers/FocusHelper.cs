using Telerik.Windows.Controls;

namespace myTasks.Helpers
{
    public static class FocusHelper
    {
        /// <summary>
        /// Pushes the text of a RadTextBox to its binding's source while the user types,
        /// instead of when the box loses the focus
        /// </summary>
        public static void RaiseRadTextBoxSetBinding(object sender)
        {
            ((RadTextBox)sender).GetBindingExpression(RadTextBox.TextProperty).UpdateSource();
        }
    }
}
