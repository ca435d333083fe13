/*
 * Opens the monitor window without blocking, passing this window and the result of
 * UnderV400_Judge.
 */
using System.Windows;

namespace QuadeTec
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// モニタ画面を開く
        /// </summary>
        private void MenuMonitor_Click(object sender, RoutedEventArgs e)
        {
            MonitorWindow monitorWindow = new MonitorWindow(this, UnderV400_Judge());
            monitorWindow.Show();
        }
    }
}
