/*
 * Shared window-chrome handlers for closing, minimizing and dragging, acting on windows through
 * Application.Current; closing depends on the static MainWindow.Isdoing flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace CloudEFS
{
    public partial class App : Application
    {
        public void CloseWindow(object sender, RoutedEventArgs e)
        {
            // When idle the whole application shuts down; while busy only the main window is asked
            // to close, and its Closing handler cancels that.
            if (!CloudEFS.MainWindow.Isdoing)
            {
                Current.Shutdown();
            }
            else
            {
                Current.MainWindow.Close();
            }
        }

        public void MinWindow(object sender, RoutedEventArgs e)
        {
            // Only the active window is minimized; if none is active nothing happens.
            for (int i = 0; i < Current.Windows.Count; i++)
                if (Current.Windows[i].IsActive)
                {
                    Current.Windows[i].WindowState = WindowState.Minimized;
                }
        }
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            for (int i = 0; i < Current.Windows.Count; i++)
                if (Current.Windows[i].IsActive)
                {
                    Current.Windows[i].DragMove();
                }
        }
    }
}
