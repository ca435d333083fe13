/*
 * Text box for entering values. Gaining focus selects all of its text, and the first left click on
 * an unfocused box only focuses it, so that selection is kept. Hovering turns the background light
 * blue, and leaving or typing turns it white again. ColorChange_Html builds these colors from HTML
 * codes.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QuadeTec
{
    public class CustomNoTextBox : TextBox
    {
        static CustomNoTextBox()
        {
            // Registers the control's own type as its default style key, so WPF looks for a theme
            // style keyed to CustomNoTextBox rather than TextBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomNoTextBox), new System.Windows.FrameworkPropertyMetadata(typeof(CustomNoTextBox)));
        }

        protected override void OnLostFocus(System.Windows.RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            CustomNoTextBox source = (CustomNoTextBox)e.OriginalSource;
        }

        // フォーカスを得たとき
        protected override void OnGotFocus(System.Windows.RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Selecting everything on focus means the first keystroke replaces the whole value.
            CustomNoTextBox source = (CustomNoTextBox)e.OriginalSource;
            source.SelectAll();
        }
        // マウスの左ボタンを押したとき
        protected override void OnPreviewMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // If the click were not marked handled, the mouse-down would place the caret and clear
            // the selection made in OnGotFocus. Once the box is focused, later clicks pass through
            // so the caret can be positioned normally.
            base.OnPreviewMouseLeftButtonDown(e);

            // フォーカス状態だったら終わり
            if (this.IsFocused) return;

            // マウスのイベントをキャンセル
            e.Handled = true;

            // マウスで押されたオブジェクトに対してフォーカスを当てる
            ((CustomNoTextBox)e.Source).Focus();
        }
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            CustomNoTextBox tb = (CustomNoTextBox)e.OriginalSource;
            tb.Background = ColorChange_Html("#ADD8E6");//背景を水色にする
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            CustomNoTextBox tb = (CustomNoTextBox)e.OriginalSource;
            tb.Background = ColorChange_Html("#FFFFFF");//背景を白に戻す
        }
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            CustomNoTextBox tb = (CustomNoTextBox)e.OriginalSource;
            // Typing restores white even while the pointer stays over the box.
            tb.Background = ColorChange_Html("#FFFFFF");//背景を白に戻す
        }
        public static SolidColorBrush ColorChange_Html(string ColorCode)
        {
            // ColorTranslator parses the HTML code, and its alpha, red, green and blue channels
            // are copied into a WPF color, because System.Drawing and WPF colors are separate
            // types.
            var drawingColor = System.Drawing.ColorTranslator.FromHtml(ColorCode);
            return new SolidColorBrush(System.Windows.Media.Color.FromArgb(drawingColor.A, drawingColor.R, drawingColor.G, drawingColor.B));
        }
    }

}
