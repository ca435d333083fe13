/*
 * Sets up the main window: a CommonData object that points back to this window becomes the binding
 * source, undo/redo state is created, the view is built, and the start file opens once the window
 * has loaded. The window also shows the owned modal message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// メイン画面の起動と、各画面が共通で使うメッセージ
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            m_CommonData = new CommonData { main = this };
            this.DataContext = m_CommonData;
            SimMenu.mainwindow = this;

            Undo_Redo = 100;
            undo_redo_Data = new System.Collections.Generic.List<Undo_Redo_Data>();
            undo_Redo_Data_Check = new Undo_Redo_Data();

            Init_View();
            // 起動時のファイルは画面が出てから開く（メッセージ画面の Owner にできるように）
            Loaded += (sender, e) => Open_Start_File();
        }

        private void MenuExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// メッセージ画面（type: 0 OK, 1 OK/キャンセル；icon: 0 情報, 1 エラー）。OK で true
        /// </summary>
        public bool MassageBox_Ex_Window(int type, int icon, string message)
        {
            MessageBoxEX box = new MessageBoxEX(new MessageBoxEX.Message_class { Message = message, OKCancel_Type = type, Err_Type = icon });
            box.Owner = this;
            box.ShowDialog();
            // takeout is read only after ShowDialog returns, so the caller waits until the box is
            // closed.
            return box.takeout;
        }
    }
}
