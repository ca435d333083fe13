/*
 * WPF rows for the UC_Debug panel, each showing a current value, a separator and a setting as "now
 * / setting". Debug_Row.Panel builds every row the same way: a horizontal StackPanel of three
 * labels, binding the first label's Content to a data-context property when a path is given.
 * Debug_Timer reuses the Debug_Then row unchanged, and Debug_Count stacks a count row above the
 * timer row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace QuadeTec
{
    /// <summary>
    /// UC_Debug の待機時間の行：「おくれて」（NowTime = ONタイマの現在値、SecLater = 設定時間）
    /// </summary>
    public class Debug_Then : UserControl
    {
        internal Label NowTime = new Label();
        internal Label SecLater = new Label();

        public Debug_Then()
        {
            // The current-time label is bound to the ONTimer property of whatever DataContext this
            // control inherits; SecLater gets its content from the caller.
            Content = Debug_Row.Panel(NowTime, "ONTimer", "/", SecLater);
        }
    }

    /// <summary>
    /// UC_Debug の待機時間の行：「後に」（Debug_Then と同じ行）
    /// </summary>
    public class Debug_Timer : Debug_Then
    {
    }

    /// <summary>
    /// UC_Debug の待機時間の行：「カウントして」（NowCount / CountNum 回、NowTime / SecLater 秒）
    /// </summary>
    public class Debug_Count : UserControl
    {
        internal Label NowTime = new Label();
        internal Label NowCount = new Label();
        internal Label CountNum = new Label();
        internal Label SecLater = new Label();

        public Debug_Count()
        {
            StackPanel panel = new StackPanel();
            // Two rows are stacked vertically: Count / CountNum first, then ONTimer / SecLater.
            panel.Children.Add(Debug_Row.Panel(NowCount, "Count", "/", CountNum));
            panel.Children.Add(Debug_Row.Panel(NowTime, "ONTimer", "/", SecLater));
            Content = panel;
        }
    }

    /// <summary>
    /// UC_Debug のOFF時の動作の行：経過時間（NowTime、バインドは呼び出し側）/ 設定時間（SecElapsed）
    /// </summary>
    public class Debug_OffTime : UserControl
    {
        internal Label NowTime = new Label();
        internal Label SecElapsed = new Label();

        public Debug_OffTime()
        {
            // A null path leaves NowTime without a binding, so the caller has to bind or fill it.
            Content = Debug_Row.Panel(NowTime, null, "/", SecElapsed);
        }
    }

    static class Debug_Row
    {
        /// <summary>
        /// The labels passed in are placed into the new panel, so each label instance may be used
        /// by only one row.
        /// </summary>
        public static StackPanel Panel(Label now, string path, string text, Label setting)
        {
            if (path != null)
            {
                // The binding has no explicit source, so it resolves against the control's
                // inherited DataContext.
                now.SetBinding(ContentControl.ContentProperty, new Binding(path));
            }
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(now);
            panel.Children.Add(new Label { Content = text });
            panel.Children.Add(setting);
            return panel;
        }
    }
}
