/*
 * Edits one signal's memo in a dialog: the constructor shows the name as the title and preloads
 * the memo, and only OK copies the edited text back into str_Text.
 */
using System.Windows;

namespace QuadeTec.UserControls
{
    /// <summary>
    /// 信号１つのメモの編集（キャンセルのときは str_Text が元のメモのまま）
    /// </summary>
    public partial class Memo_Edit_Window : Window
    {
        public string str_Text { get; set; }

        public Memo_Edit_Window(string name, string memo)
        {
            InitializeComponent();
            Title = name;
            str_Text = memo;
            Memo_Text.Text = memo;
            Memo_Text.Focus();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            str_Text = Memo_Text.Text;
            this.Close();
        }
    }
}
