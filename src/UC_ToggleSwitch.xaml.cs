/*
 * A two-state switch drawn from a Knob and a Track whose look follows IsOn. OnIsOnChanged runs on
 * every change of the value: true puts the Knob at the right on a lime-green Track, and false puts
 * it at the left on a light-gray one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuadeTec
{
    /// <summary>
    /// シミュレーションの入力スイッチ（UC_Sim_IO が IsOn を切り替える）
    /// </summary>
    public partial class UC_ToggleSwitch : UserControl
    {
        /// <summary>
        /// The default is false, and WPF does not run the callback for a default value, so until
        /// IsOn first changes the Knob and Track look the way the markup sets them.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register("IsOn", typeof(bool), typeof(UC_ToggleSwitch), new PropertyMetadata(false, OnIsOnChanged));

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public UC_ToggleSwitch()
        {
            InitializeComponent();
        }

        private static void OnIsOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UC_ToggleSwitch sw = (UC_ToggleSwitch)d;
            bool on = (bool)e.NewValue;
            sw.Knob.HorizontalAlignment = on ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            sw.Track.Background = on ? Brushes.LimeGreen : Brushes.LightGray;
        }
    }
}
