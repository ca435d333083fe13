/*
 * A dialog for the four check flags of a Common.WinComu_class object, which the caller shares with
 * it. The constructor copies the flags into cbox1–cbox4 and uses WinComu_btn1_Text as both the
 * title and the button text. Only btn1 writes the boxes back and sets Strat, so any other way of
 * closing leaves the object unchanged and Strat false.
 */
using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// 登録・印刷する内容の選択画面（プログラム・メモ・パラメータ・複数選択）
    /// </summary>
    public partial class WinComu_Select : Window
    {
        private Common.WinComu_class _class;

        /// <summary>
        /// 実行ボタンで閉じたとき true
        /// </summary>
        public bool Strat { get; private set; }

        public WinComu_Select(Common.WinComu_class winComu_Class)
        {
            InitializeComponent();
            _class = winComu_Class;
            Title = _class.WinComu_btn1_Text;
            btn1.Content = _class.WinComu_btn1_Text;
            cbox1.IsChecked = _class.WinComu_cbox1_Check;
            cbox2.IsChecked = _class.WinComu_cbox2_Check;
            cbox3.IsChecked = _class.WinComu_cbox3_Check;
            cbox4.IsChecked = _class.WinComu_cbox4_Check;
        }

        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            // Comparing with true maps an unchecked or indeterminate (null) box to false.
            _class.WinComu_cbox1_Check = cbox1.IsChecked == true;
            _class.WinComu_cbox2_Check = cbox2.IsChecked == true;
            _class.WinComu_cbox3_Check = cbox3.IsChecked == true;
            _class.WinComu_cbox4_Check = cbox4.IsChecked == true;
            Strat = true;
            Close();
        }
    }
}
