using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Estimator
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            EstimatorWindow window = new EstimatorWindow();
            new CtlEstimator(window);
            // Class handlers apply to every TextBox in the app, including ones created later, so
            // this runs once at startup.
            EventManager.RegisterClassHandler(typeof(TextBox),
                UIElement.PreviewMouseLeftButtonDownEvent,
                new MouseButtonEventHandler(SelectivelyIgnoreMouseButton));
            EventManager.RegisterClassHandler(typeof(TextBox),
                UIElement.GotKeyboardFocusEvent,
                new RoutedEventHandler(SelectAllText));
            EventManager.RegisterClassHandler(typeof(TextBox),
                TextBox.MouseDoubleClickEvent,
                new RoutedEventHandler(SelectAllText));
        }

        // Select text on any textbox getting focus
        private void SelectivelyIgnoreMouseButton(object sender,
            MouseButtonEventArgs e)
        {
            // Find the TextBox
            DependencyObject parent = e.OriginalSource as UIElement;
            // The click source is usually an inner element of the template, so walk up the visual
            // tree until the owning TextBox is found.
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // If the text box is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    textBox.Focus();
                    // Marking the first click handled stops it from placing the caret, which would
                    // undo the select-all done on focus.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Shared by focus and double click; OriginalSource is checked so a focus event bubbling
        /// from some other element is ignored.
        /// </summary>
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is TextBox textBox)
                textBox.SelectAll();
        }
    }
}
