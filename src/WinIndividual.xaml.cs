using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// 複数選択１つの個別設定（mode: 0 新複数選択, 1 旧複数選択；no: 番号）。pnl に設定画面を置く
    /// </summary>
    public partial class WinIndividual : Window
    {
        /// <summary>
        /// OK で閉じたとき true
        /// </summary>
        public bool ok { get; set; }

        public WinIndividual(int mode, int no)
        {
            InitializeComponent();
            Title = (mode == 0 ? "New_Multi" : "Old_Multi") + no;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            ok = true;
            this.Close();
        }
    }
}
