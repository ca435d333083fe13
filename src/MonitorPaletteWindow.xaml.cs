/*
 * Builds the monitor palette: a bookmark list bound to the shared collection in
 * MainWindow.m_CommonData.Monitor_Palette, plus one tab per controller. It takes over the monitor
 * window's resources, and while that window is visible it hides instead of closing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// モニタパレット：ブックマークした信号と、コントローラごとのランプのタブ
    /// </summary>
    public partial class MonitorPaletteWindow : Window
    {
        /// <summary>
        /// タブの一覧の項目
        /// </summary>
        public class MonitorPalettelist
        {
        }

        // ブックマーク済みの信号（重複登録の判定用）
        private static List<string> _IOList = new List<string>();
        /// <summary>
        /// Static, so every palette instance shares the same list of bookmarked names.
        /// </summary>
        public static List<string> IOList
        {
            get { return _IOList; }
            set { _IOList = value; }
        }

        private MonitorWindow _Monitorwindow;
        public MonitorWindow Monitorwindow
        {
            get { return _Monitorwindow; }
            set { _Monitorwindow = value; }
        }

        public MonitorPaletteWindow(MonitorWindow monitorWindow)
        {
            InitializeComponent();

            _Monitorwindow = monitorWindow;
            // Takes over the monitor window's resource dictionary, so resource lookups in this
            // window resolve the same keys.
            this.Resources = monitorWindow.Resources;

            BookMark_ListBox.ItemsSource = MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst;

            Palette_Tab.Items.Add(new TabItem { Header = "CalteVia", Content = new MonitorPaletteTab(this, 0, monitorWindow) });
            // The CalteVia tab is always added with index 0. Slaves 1 through D_N1_NUM get a tab
            // only when their EnableControll entry has a nonzero Pro, and the tab receives their
            // 1-based number.
            for (int j = 1; j <= Common.D_N1_NUM; j++)
            {
                if (Common.simMenu.EnableControll[j].Pro != 0)
                {
                    Palette_Tab.Items.Add(new TabItem { Header = "ID" + j.ToString(), Content = new MonitorPaletteTab_N(this, j, monitorWindow) });
                }
            }
        }

        // 閉じるボタンでは隠すだけ（モニタ画面を閉じた時に閉じる）
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (Monitorwindow.IsVisible)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        // ブックマークの項目を次のパレットで表示できるよう外す
        private void Window_Closed(object sender, System.EventArgs e)
        {
            BookMark_ListBox.ItemsSource = null;
        }
    }
}
