/*
 * Editable combo box whose typed text sets the main window's font size. On each render it finds
 * the editable text box in its template and attaches handlers for text changes and focus loss.
 * Typed integers go to MainWindow.FontSize_Chenge, and other text changes the selection. When the
 * box loses focus, its text is normalized to a number followed by " %".
 */
using System.Windows.Controls;

namespace QuadeTec
{
    public class ComboText : ComboBox
    {
        static ComboText()
        {
            // The default style key is taken from ComboBox, so the control uses the standard combo
            // box template, which supplies PART_EditableTextBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboText), new System.Windows.FrameworkPropertyMetadata(typeof(ComboBox)));
        }
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            TextBox tb = this.Template.FindName("PART_EditableTextBox", this) as TextBox;
            // OnRender can run many times; removing the handlers before adding them keeps one
            // subscription each, so a single text change calls FontSize_Chenge only once.
            tb.TextChanged -= new TextChangedEventHandler(TextBox_TextChanged);
            tb.LostFocus -= new System.Windows.RoutedEventHandler(TextBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
            tb.LostFocus += new System.Windows.RoutedEventHandler(TextBox_LostFocus);
        }
        private void TextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            TextBox tb = this.Template.FindName("PART_EditableTextBox", this) as TextBox;
            if (tb != null)
            {
                if (tb.Text != "")
                {
                    // Each assignment to Text raises TextChanged again. For input "50 %" the steps
                    // give "50%", "50", then "50 %". Because int.TryParse accepts trailing white
                    // space once "%" is removed, every step passes 50 on.
                    tb.Text = tb.Text.Replace(" ", "");
                    tb.Text = tb.Text.Replace("%", "");
                    tb.Text += " %";
                }
                else
                {
                    // When the box is emptied, the content of the selected ComboBoxItem is shown
                    // again; a selected item of any other type leaves the text empty.
                    ComboBoxItem cb = this.SelectedItem as ComboBoxItem;
                    if (cb != null && cb.Content != null)
                    {
                        tb.Text = cb.Content.ToString();
                    }
                }
            }

        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = this.Template.FindName("PART_EditableTextBox", this) as TextBox;
            if (tb.Text != "")
            {
                //数値に変換
                int tapSize = 0;
                // The "%" suffix is stripped before parsing, so both "120" and "120 %" yield 120.
                if (int.TryParse(tb.Text.Replace("%", ""), out tapSize))
                {
                    //Windowを取得する
                    MainWindow win = (MainWindow)System.Windows.Window.GetWindow(this);
                    //Windowの関数を呼び出す
                    win.FontSize_Chenge(tapSize);
                }
                else
                {
                    // Text that is not an integer, such as "abc", switches the selection to the
                    // item at index 3.
                    this.SelectedIndex = 3;
                }
            }

        }
    }
}
