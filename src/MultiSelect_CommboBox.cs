/*
 * Templated control whose template must hold the labels cmb_ON_lbl and cmb_OFF_lbl; a mouse press
 * on either calls MainWindow.undo_redo_setting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuadeTec
{
    public class MultiSelect_CommboBox : Control
    {
        static MultiSelect_CommboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelect_CommboBox), new FrameworkPropertyMetadata(typeof(MultiSelect_CommboBox)));
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Label commbo_ON = this.GetTemplateChild("cmb_ON_lbl") as Label;
            // Both labels share one handler, so the same undo/redo step runs whichever side is
            // pressed.
            commbo_ON.MouseDown += Commbo_MouseDown;
            Label commbo_OFF = this.GetTemplateChild("cmb_OFF_lbl") as Label;
            commbo_OFF.MouseDown += Commbo_MouseDown;
        }
        private void Commbo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }
    }
}
