/*
 * Opens the simulation window with the main window disabled, and converts a seconds string into a
 * formatted count of tenths.
 */
using System;
using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// シミュレーション画面の起動
    /// </summary>
    public partial class MainWindow : Window
    {
        private void MenuSimulation_Click(object sender, RoutedEventArgs e)
        {
            // シミュレーション画面が閉じるまでメイン画面は操作不可（SimulationWindow.Window_Closed で戻す）
            this.IsEnabled = false;
            SimulationWindow simulationWindow = new SimulationWindow(this);
            simulationWindow.Show();
        }

        /// <summary>
        /// 秒の文字列を ×10 して書式 format（"X4" など）の文字列にする
        /// </summary>
        public static string NumberChange(string text, string format)
        {
            double num = 0;
            Ex_France.TryParseFloat(text, out num);
            // With num at 1.5, num * 10 is 15, which "X4" formats as "000F". Convert.ToInt32
            // rounds rather than truncates.
            return Convert.ToInt32(num * 10).ToString(format);
        }
    }
}
