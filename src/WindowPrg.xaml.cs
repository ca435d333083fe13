using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// 書込み中の進捗画面（DataContext の Progress, Progress_Title を表示）
    /// </summary>
    public partial class WindowPrg : Window
    {
        public WindowPrg()
        {
            InitializeComponent();
        }
    }
}
