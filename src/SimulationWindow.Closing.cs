/*
 * When the simulation window closes, every "window open" flag for the old and new multi-setting
 * windows is reset, first for the CalteVia side and then for each of the D_N1_NUM units, and only
 * after that is the SimOperation closed.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : Window
    {

        /// <summary>
        /// Wraps _SimOperation from the engine part; SimWindow_Closing calls Close on it, so it has
        /// to be assigned before the window closes or closing throws NullReferenceException.
        /// </summary>
        public SimOperation SimOperation { get { return _SimOperation; } set { _SimOperation = value; } }

        /// <summary>
        /// ウィンドウクローズ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void SimWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //ウィンドウが開いているかのフラグを解除
            for (int Cnt = 0; Cnt < Common.D_BIT_NUM; Cnt++)
            {
                Common.MultiSettingWindowData.OldMulti_Open_G[Cnt] = false;
            }
            for (int Cnt = 0; Cnt < Common.D_NEW_BIT_NUM; Cnt++)
            {
                Common.MultiSettingWindowData.NewMulti_Open_G[Cnt] = false;
            }
            // The N-side flags are jagged, with one row per unit and both the old and new bit
            // widths in each row.
            for (int Cnt1 = 0; Cnt1 < Common.D_N1_NUM; Cnt1++)
            {
                for (int Cnt2 = 0; Cnt2 < Common.D_BIT_NUM; Cnt2++)
                {
                    Common.MultiSettingWindowData.OldMulti_Open_N[Cnt1][Cnt2] = false;
                }
                for (int Cnt2 = 0; Cnt2 < Common.D_NEW_BIT_NUM; Cnt2++)
                {
                    Common.MultiSettingWindowData.NewMulti_Open_N[Cnt1][Cnt2] = false;
                }
            }

            SimOperation.Close();
        }
    }
}
