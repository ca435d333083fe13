/*
 * Builds the master's lamp lists, starts and stops the background monitoring thread, and shows
 * message dialogs. It also stores timer and counter replies into the shared MonitorIO objects and
 * queues forced-output requests. Lamps bind directly to MonitorIO instances, so StrIn and StrIn_N
 * only write properties and the bound lamps follow. The monitoring thread is started from the
 * checkbox and stopped only through monitorThr_Flg. Closing the window clears that flag before the
 * palette is closed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// MonitorWindow のランプ描画・モニタ開始/停止・メッセージ・タイマ/カウンタの格納・強制出力の受付
    /// </summary>
    public partial class MonitorWindow : Window
    {
        /// <summary>
        /// メッセージの種類（MessageBoxEX.Err_Type の値）
        /// </summary>
        public enum MessageText
        {
            Msg_Alarm = 1,
            Msg_Error = 2
        }

        // 旧プロトコル（0RC/0RK/0RJ/0RQ）の１ブロックの件数
        private const int D_TC_BLOCK_NUM = 16;

        /// <summary>
        /// CalteVia の IN/OUT/GFLAG/複数選択/Ether/TP のランプを並べる
        /// </summary>
        private void Window_Draw()
        {
            // When UnderV400 is true, the global flag count drops to D_OLD_GFLG_NUM. TP lamps
            // appear only when nCTVer_Num is 150 or more; otherwise num_TP stays 0, Draw_Lump adds
            // no TP lamps and the TP checker is hidden.
            int num_FLAG = Common.D_GFLG_NUM;
            int num_TP = 0;

            if (UnderV400)
            {
                num_FLAG = Common.D_OLD_GFLG_NUM;
            }
            if (MainWindow.m_CommonData.selectData_G.nCTVer_Num >= 150)
            {
                num_TP = 32;
            }

            Draw_Lump(IN_IOListBox, UC_MonitorLump.IO_Type.In_G, "IN", "IN", Common.D_CalteVia_IN_NUM, m_MonitorData_G.INMonitorIO, MainWindow.m_CommonData.signalIN_G);
            Draw_Lump(OUT_IOListBox, UC_MonitorLump.IO_Type.Out_G, "OUT", "OUT", Common.D_CalteVia_OUT_NUM, m_MonitorData_G.OUTMonitorIO, MainWindow.m_CommonData.signalOUT_G);
            Draw_Lump(FLAG_IOListBox, UC_MonitorLump.IO_Type.Flag_G, "GFLAG", "GFLAG", num_FLAG, m_MonitorData_G.FLAGMonitorIO, MainWindow.m_CommonData.signalGFLAG_G);
            // Old multi-select lamps bind to the ON array only; the OFF array is not drawn here.
            Draw_Lump(OldMulti_IOListBox, UC_MonitorLump.IO_Type.OldMulti_G, "旧複数選択", "OLD_MULTI", Common.D_BIT_NUM, m_MonitorData_G.OldMultiMonitorIO_ON, MainWindow.m_CommonData.signalOldMulti_G);
            if (!UnderV400)
            {
                Draw_Lump(NewMulti_IOListBox, UC_MonitorLump.IO_Type.NewMulti_G, "複数選択", "NEW_MULTI", Common.D_NEW_BIT_NUM, m_MonitorData_G.NewMultiMonitorIO, MainWindow.m_CommonData.signalNewMulti_G);
            }
            else
            {
                NewMulti_Checker.Visibility = Visibility.Collapsed;
            }
            Draw_Lump(Ether_IOListBox, UC_MonitorLump.IO_Type.Ether_G, "Ether", "ETHER", Common.D_ETHER_NUM, m_MonitorData_G.EtherMonitorIO, MainWindow.m_CommonData.signalEther_G);
            Draw_Lump(TP_IOListBox, UC_MonitorLump.IO_Type.TP_G, "TP", "TP", num_TP, m_MonitorData_G.TPMonitorIO, MainWindow.m_CommonData.signalTP_G);
            if (num_TP == 0)
            {
                TP_Checker.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Adds num lamps, numbered 1 to num on screen, while IO_index keeps the 0-based position
        /// that ForceOutputData_Push uses. Both monitorIO and signal need at least num entries. key
        /// selects the label text resource, and FindResource throws if it is missing.
        /// </summary>
        private void Draw_Lump(System.Windows.Controls.ListBox listBox, UC_MonitorLump.IO_Type type, string key, string origin, int num, MonitorIO[] monitorIO, CommonData.SignalItem[] signal)
        {
            string io_label = this.FindResource(key).ToString();
            for (int i = 0; i < num; i++)
            {
                UC_MonitorLump lump = new UC_MonitorLump();
                lump.Type = type;
                if (type == UC_MonitorLump.IO_Type.In_G)
                {
                    lump.IO_Lump.Style = (Style)lump.FindResource("IN_IO_Lump");
                }
                lump.IO_ID = "CalteVia";
                lump.IO_label = io_label;
                lump.IO_label_origin = origin;
                lump.IO_number = (i + 1).ToString();
                lump.IO_index = i;
                lump.IO_Button.Content = (i + 1).ToString();
                // A non-empty memo is appended to the number, so signal 3 with memo Pump shows "3
                // (Pump)".
                if (signal[i].strMemo.Length != 0)
                {
                    lump.IO_Button.Content += " (" + signal[i].strMemo + ")";
                }
                lump.MonitorWin = this;
                lump.MonitorPaletteWin = MonitorPaletteWin;
                // Binding the lamp to the shared MonitorIO lets later writes to that object, such
                // as from StrIn_Set, update it without redrawing.
                lump.IO_Lump.DataContext = monitorIO[i];
                lump.Width = 60;
                listBox.Items.Add(lump);
            }
        }

        /// <summary>
        /// モニタ開始：通信スレッド(Send0MA_Repetition)を起動する
        /// </summary>
        private void Monitor_CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The flag is set before the thread check. If the previous thread is still alive, it
            // keeps running with the flag true again, and no second thread is started.
            monitorThr_Flg = true;
            if (Monitor_Send0MA_thr == null || !Monitor_Send0MA_thr.IsAlive)
            {
                Monitor_Send0MA_thr = new Thread(Send0MA_Repetition);
                // A background thread does not keep the process alive after the windows close.
                Monitor_Send0MA_thr.IsBackground = true;
                Monitor_Send0MA_thr.Start();
            }
        }

        private void Monitor_CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            Monitor_Stop_Func_Thread();
        }

        /// <summary>
        /// モニタ停止：通信スレッドはこの周回の終わりで抜ける
        /// </summary>
        private void Monitor_Stop_Func_Thread()
        {
            monitorThr_Flg = false;
            // Unchecking the box here raises Unchecked, which calls this method again; the box is
            // then already false, so no further event follows.
            Monitor_CheckBox.IsChecked = false;
        }

        private void Tab_Monitor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors such as the lamp ListBoxes, so
            // only changes whose source is the tab control itself are stored.
            if (e.Source == Tab_Monitor)
            {
                Common.Select_Tab = Tab_Monitor.SelectedIndex;
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Monitor_Stop_Func_Thread();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The palette only hides while this window is visible; once this window has closed it
            // is not, so this call really closes the palette.
            MonitorPaletteWin.Close();
        }

        /// <summary>
        /// メッセージ画面（type: 0 OK, 1 OK/キャンセル；icon: MessageText）
        /// </summary>
        public bool MassageBox_Ex_Window(int type, int icon, string message, string title)
        {
            MessageBoxEX box = new MessageBoxEX(new MessageBoxEX.Message_class { Message = message, OKCancel_Type = type, Err_Type = icon });
            // An empty title keeps the dialog's default title.
            if (title != "")
            {
                box.Title = title;
            }
            box.Owner = this;
            box.ShowDialog();
            // Returns the dialog's takeout value, read after the modal ShowDialog returns.
            return box.takeout;
        }

        /// <summary>
        /// CalteVia のタイマ・カウンタ（0RC/0RK/0RJ/0RQ + FF + ブロック）を格納する
        /// ブロック 1～3: GFLAG 1-16/17-32/33-48、0: GFLAG 49-64 と OUT
        /// </summary>
        private void StrIn(List<Common.CounterClass> loopData)
        {
            foreach (Common.CounterClass data in loopData)
            {
                for (int i = 0; i < data.nData.Count; i++)
                {
                    // Block 0 holds two ranges. The first 16 entries go to global flags starting
                    // at index D_OLD_GFLG_NUM, the next D_CalteVia_OUT_NUM go to OUT from index 0,
                    // and any further entries are ignored.
                    if (data.nNo == 0)
                    {
                        if (i < D_TC_BLOCK_NUM)
                            StrIn_Set(m_MonitorData_G.FLAGMonitorIO[Common.D_OLD_GFLG_NUM + i], data.nKind, data.nData[i]);
                        else if (i < D_TC_BLOCK_NUM + Common.D_CalteVia_OUT_NUM)
                            StrIn_Set(m_MonitorData_G.OUTMonitorIO[i - D_TC_BLOCK_NUM], data.nKind, data.nData[i]);
                    }
                    else if (i < D_TC_BLOCK_NUM)
                    {
                        // Blocks 1 to 3 use only their first 16 entries; for example, block 2
                        // entry 5 writes FLAGMonitorIO[21], which is global flag 22.
                        StrIn_Set(m_MonitorData_G.FLAGMonitorIO[(data.nNo - 1) * D_TC_BLOCK_NUM + i], data.nKind, data.nData[i]);
                    }
                }
            }
        }

        /// <summary>
        /// ID(nSlave+1) のタイマ・カウンタ（0RC/0RK/0RJ/0RQ + ID + ブロック）を格納する
        /// ブロック 0: OUT、1～3: FLAG 1-16/17-32/33-48、4: 運転準備
        /// </summary>
        private void StrIn_N(int nSlave, List<Common.CounterClass> loopData)
        {
            foreach (Common.CounterClass data in loopData)
            {
                // Every block is capped at 16 entries. Block 4 writes each entry into the single
                // UntenMonitorIO, so the value left there is the last entry processed.
                for (int i = 0; i < data.nData.Count && i < D_TC_BLOCK_NUM; i++)
                {
                    if (data.nNo == 0)
                        StrIn_Set(m_MonitorData_N[nSlave].OUTMonitorIO[i], data.nKind, data.nData[i]);
                    else if (data.nNo == 4)
                        StrIn_Set(m_MonitorData_N[nSlave].UntenMonitorIO, data.nKind, data.nData[i]);
                    else
                        StrIn_Set(m_MonitorData_N[nSlave].FLAGMonitorIO[(data.nNo - 1) * D_TC_BLOCK_NUM + i], data.nKind, data.nData[i]);
                }
            }
        }

        // nKind 0: カウンタ、1: ONタイマ、2: OFFタイマ1、3: OFFタイマ2（タイマは 0.1秒単位）
        private static void StrIn_Set(MonitorIO monitorIO, int nKind, int nData)
        {
            // A raw timer value of 125 tenths becomes 12.5; an nKind outside 0 to 3 changes
            // nothing.
            switch (nKind)
            {
                case 0:
                    monitorIO.Count = nData;
                    break;
                case 1:
                    monitorIO.ONTimer = nData / 10.0;
                    break;
                case 2:
                    monitorIO.OFFTimer1 = nData / 10.0;
                    break;
                case 3:
                    monitorIO.OFFTimer2 = nData / 10.0;
                    break;
            }
        }

        /// <summary>
        /// 強制出力の要求を通信スレッドに渡す。ON/OFF はランプの ForcedOutput（呼び出し側が直前に設定）
        /// click: true = クリック（押下でON・離してOFF）、false = ダブルクリック（ONのまま）
        /// </summary>
        public void ForceOutputData_Push(UC_MonitorLump.IO_Type type, int index, bool click, int ID)
        {
            MonitorIO monitorIO;
            // Only master or slave OUT and FLAG lamps can be forced; any other type returns
            // without queuing anything.
            switch (type)
            {
                case UC_MonitorLump.IO_Type.Out_G:
                    monitorIO = m_MonitorData_G.OUTMonitorIO[index];
                    break;
                case UC_MonitorLump.IO_Type.Flag_G:
                    monitorIO = m_MonitorData_G.FLAGMonitorIO[index];
                    break;
                case UC_MonitorLump.IO_Type.Out_N:
                    monitorIO = m_MonitorData_N[ID].OUTMonitorIO[index];
                    break;
                case UC_MonitorLump.IO_Type.Flag_N:
                    monitorIO = m_MonitorData_N[ID].FLAGMonitorIO[index];
                    break;
                default:
                    return;
            }

            ForceOutputData forceOutputData = new ForceOutputData();
            forceOutputData.IO_Type = type;
            forceOutputData.IO_Index = index;
            // The ON/OFF state is read from ForcedOutput at call time, so the caller must update
            // it first. For slave types ID indexes m_MonitorData_N; for master types it is only
            // stored.
            forceOutputData.OnOff = monitorIO.ForcedOutput ? 1 : 0;
            forceOutputData.ID = ID;
            // The request is only queued in forceOutputDatas_Temp; nothing is sent from this
            // method.
            forceOutputDatas_Temp.Enqueue(forceOutputData);
        }
    }
}
