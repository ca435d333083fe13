/*
 * Templated control whose template must contain a CheckBox named "Check"; each click on it calls
 * MainWindow.undo_redo_setting.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    public class MultiSelect_CheckBox : Control
    {
        static MultiSelect_CheckBox()
        {
            // Points the default style lookup at this type, so its theme style supplies that
            // template.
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
