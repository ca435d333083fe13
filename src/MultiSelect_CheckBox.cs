using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    public class MultiSelect_CheckBox : Control
    {
        static MultiSelect_CheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelect_CheckBox), new FrameworkPropertyMetadata(typeof(MultiSelect_CheckBox)));
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            CheckBox check = this.GetTemplateChild("Check") as CheckBox;
            check.Click += check_Click;
        }
        public void check_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }
    }
}

namespace QuadeTec
{
    /// <summary>
    /// 複数選択の check（"1" で選択）とチェックボックスの変換
    /// </summary>
    public class CheckStringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value as string) == "1";
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value as bool?) == true ? "1" : "0";
        }
    }
}
