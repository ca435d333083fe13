/*
 * Runs the monitor window's background polling loop, which keeps asking the controllers over USB
 * for their I/O, flag, RUN/INIT and timer/counter state and keeps the m_MonitorData_G and
 * m_MonitorData_N models shown on screen in step with the replies. Send0MA_Repetition holds
 * lockTest for the whole loop. It opens the USB device on the UI thread through Dispatcher.Invoke
 * and builds the list of connected IDs from Common.simMenu.ConnectController. On each pass it
 * checks the network configuration, picks either the per-ID read methods or the grouped ones by
 * firmware version, sends queued forced outputs and tracks RUN changes. GetMonitorInfo is one of
 * the grouped reads: it sends one command under Common.g_Comm and decodes fixed hex positions of
 * the reply into lamp states. A failed request leaves the method, and the finally block then shows
 * a communication error and stops monitoring.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// MonitorWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MonitorWindow : Window
    {
        /// <summary>
        /// PCからコントローラにUSB通信断続してRUO信号を画面表示する(0MA)
        /// </summary>
        private void Send0MA_Repetition()
        {
            // sw times each pass, and the finally block logs the elapsed milliseconds and copies
            // them into monitor_Speed.Speed. bSend carries over between passes, and the finally
            // block reads it to decide whether to report a communication error.
            Stopwatch sw = new Stopwatch();
            bool bSend = false;

            // ConnectList is rebuilt from scratch on each start, so calling this method again does
            // not pile up entries from an earlier run.
            ConnectList.Clear();
            // The whole polling loop runs inside this lock, so any other code that locks lockTest
            // waits until monitoring ends and the USB handle is closed.
            lock (lockTest)
            {
                // When the controller is not in RUN at start-up, the forced-output controls must
                // be shown instead of the lamps, so this flag asks the first pass to switch the
                // visibility.
                if (!m_MonitorData_G.RUNMonitorIO.IO_State)
                {
                    forcedOutput_NeedChengeVisible = true;
                }

                // Invoke waits until the delegate has finished on the UI thread, so usbAble and
                // monitorPause are settled before the loop starts. If Ready_USB fails, a pending
                // MonitorCancel closes the window and resets the flag. Otherwise monitorPause is
                // set, and because usbAble is false the first pass breaks out of the loop. The
                // returns inside only leave the delegate.
                this.Dispatcher.Invoke(
               (Action)(() =>
               {
                   //usbが使用可能かどうか
                   if (!usbAble)
                   {
                       if (!Common.ctrlUsbDevice.Ready_USB(Handle))
                       {
                           usbAble = false;

                           if (Common.MonitorCancel)
                           {
                               Common.MonitorCancel = false;
                               this.Close();
                               return;
                           }
                           else
                           {
                               monitorPause = true;
                               return;
                           }
                       }
                       else
                       {
                           usbAble = true;
                       }
                   }
               }));


                // Builds two things from the Pro value of each controller: a per-pair bitmask in
                // ConnectController_group and the list of connected IDs. The pair entries are
                // written when i reaches each even index.
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    //グループ構成のトレース用ビットデータを作成する
                    if (i == 0)
                    {
                        // Group slot 0 holds controller 0 alone; it is not paired with any other
                        // ID.
                        ConnectController_group[i] = Common.simMenu.ConnectController[i].Pro;
                    }
                    if (((i % 2) == 0) && (i != 0))
                    {
                        // Odd and even IDs are OR-ed into one slot. For example, i = 2 gives
                        // group[1] = Pro[1] | Pro[2], and i = 4 gives group[2] = Pro[3] | Pro[4].
                        ConnectController_group[i / 2] = Common.simMenu.ConnectController[i - 1].Pro | Common.simMenu.ConnectController[i].Pro;
                    }
                    if (Common.simMenu.ConnectController[i].Pro > 0)
                    {
                        ConnectList.Add(i);
                    }
                }
                // ID 0 is always put at the front, even when controller 0 is not connected. When
                // controller 0 does have Pro > 0 it is already in the list, so 0 then appears
                // twice.
                ConnectList.Insert(0, 0);

                //TimCountData

                List<int> Counter_Timer_ConnecList = new List<int>();
                // One flag slot per ConnectList entry, so Counter_Timer_ConnecList[i] refers to
                // the controller in ConnectList[i].
                for (int i = 0; i < ConnectList.Count; i++)
                {
                    Counter_Timer_ConnecList.Add(0);
                }

                // Temp_Tab holds a copy of Common.Select_Tab taken in the selected-tab branch. It
                // is compared again before the timer/counter read so that a tab switch made during
                // the pass is caught, and it is set back to 0 at the end of that branch.
                int Temp_Tab = 0;

                // Each pass repeats until monitorThr_Flg is cleared or a break or return leaves
                // the loop. A return also skips the USB close after the loop.
                while (monitorThr_Flg)
                {
                    try
                    {
                        sw.Restart();

                        // The RUN state is saved before any request, so the end of the pass can
                        // tell whether the controller switched between RUN and INIT during this
                        // pass.
                        beforeRUNState = m_MonitorData_G.RUNMonitorIO.IO_State;
                        // In RUN the output and flag lamps are shown and the forced-output
                        // controls are hidden; outside RUN it is the other way round. Clearing the
                        // flag afterwards makes the switch happen once per request, not on every
                        // pass.
                        if (forcedOutput_NeedChengeVisible)
                        {
                            if (m_MonitorData_G.RUNMonitorIO.IO_State)
                            {
                                for (int index = 0; index < Common.D_CalteVia_OUT_NUM; index++)
                                {
                                    m_MonitorData_G.OUTMonitorIO[index].IO_Lump_Visibility = Visibility.Visible;
                                    m_MonitorData_G.OUTMonitorIO[index].ForcedOutput_Visibility = Visibility.Collapsed;
                                }
                                for (int index = 0; index < Common.D_GFLG_NUM; index++)
                                {
                                    m_MonitorData_G.FLAGMonitorIO[index].IO_Lump_Visibility = Visibility.Visible;
                                    m_MonitorData_G.FLAGMonitorIO[index].ForcedOutput_Visibility = Visibility.Collapsed;
                                }
                            }
                            else
                            {
                                for (int index = 0; index < Common.D_CalteVia_OUT_NUM; index++)
                                {
                                    m_MonitorData_G.OUTMonitorIO[index].IO_Lump_Visibility = Visibility.Collapsed;
                                    m_MonitorData_G.OUTMonitorIO[index].ForcedOutput_Visibility = Visibility.Visible;
                                }
                                for (int index = 0; index < Common.D_GFLG_NUM; index++)
                                {
                                    m_MonitorData_G.FLAGMonitorIO[index].IO_Lump_Visibility = Visibility.Collapsed;
                                    m_MonitorData_G.FLAGMonitorIO[index].ForcedOutput_Visibility = Visibility.Visible;
                                }
                            }

                            forcedOutput_NeedChengeVisible = false;
                        }

                        // This is the exit taken after the USB device could not be readied and the
                        // monitor was paused instead of closed.
                        if (!usbAble && monitorPause)
                        {
                            break;
                        }

                        // monitorThr_Flg is checked again so that a stop requested while the
                        // visibility was being updated skips all controller requests on this pass.
                        if (usbAble && monitorThr_Flg)
                        {
                            // All polling depends on controller 0 having a nonzero Pro. When it is
                            // 0, the pass goes straight to forced outputs and the RUN check.
                            if (Common.simMenu.ConnectController[0].Pro > 0)//IDCalteVia
                            {
                                #region カウンタ、AND条件設定tim設定の連結
                                string sResult = "";

                                // Starts at 1 to skip the leading 0 put into ConnectList. Any
                                // nonzero cell in that ID's row of Counter_Timer_N1 marks its slot
                                // with 1. Slots that are set are not cleared again within this
                                // method.
                                for (int i = 1; i < ConnectList.Count; i++)
                                {
                                    for (int j = 0; j < Common.Counter_Timer_N1.GetLength(1); j++)
                                    {
                                        if (Common.Counter_Timer_N1[ConnectList[i], j] != 0)
                                        {
                                            Counter_Timer_ConnecList[i] = 1;
                                        }
                                    }
                                }

                                // Slot 0 is marked when any entry of Counter_Timer_CalteVia equals
                                // exactly 1.
                                for (int i = 0; i < Common.Counter_Timer_CalteVia.Length; i++)
                                {
                                    if (Common.Counter_Timer_CalteVia[i] == 1)
                                    {
                                        Counter_Timer_ConnecList[0] = 1;
                                    }
                                }
                                #endregion

                                bSend = false;
                                sResult = "";

                                // Check_ConnectControll returns the network status as a string of
                                // hex characters in sResult. An empty result or a failed call
                                // skips the whole configuration check and the reads.
                                bSend = mainWindow.Check_ConnectControll(out sResult);

                                if (bSend && sResult != "")
                                {
                                    // The hex digit at index 7 is the alarm type: 0 means no
                                    // alarm, and any other value lights the alarm lamp and picks
                                    // the message text below.
                                    if (Convert.ToInt32(sResult.Substring(07, 1), 16) > 0)
                                    {
                                        m_MonitorData_G.AlarmMonitorIO.IO_State = true;
                                        m_MonitorData_G.Alarm_errType = Convert.ToInt32(sResult.Substring(07, 1), 16);
                                        string strAlarm = this.FindResource("アラーム内容 : ").ToString();
                                        string strID = " → ";  //アラームテキスト変数
                                        // The four hex digits at indexes 8 to 11 form a bitmask of
                                        // controller IDs: ID i is bit i % 4 of digit i / 4. For
                                        // example, ID 6 is bit 2 of hex[1], so a digit 9 value of
                                        // 4 adds "ID.6". ID 0 is never listed.
                                        int[] hex = Enumerable.Repeat(0, 4).ToArray();

                                        for (int i = 0; i < hex.Length; i++)
                                        {
                                            hex[i] = Convert.ToInt32(sResult.Substring(08 + i, 1), 16);
                                        }

                                        for (int i = 0; i < Common.D_CONT_NUM; i++)
                                        {
                                            if (i != 0 && (hex[i / 4] & (1 << (i % 4))) != 0)
                                            {
                                                strID += "ID." + i + "  ";
                                            }
                                        }

                                        // Types 1 and 2 give only the message. Types 3 to 6 also
                                        // append the list of IDs found in the bitmask. Any other
                                        // nonzero type leaves Alarm_Text as it was.
                                        switch (m_MonitorData_G.Alarm_errType)
                                        {
                                            case 1:
                                                strAlarm += this.FindResource("ID.0のコントローラがあります").ToString();
                                                m_MonitorData_G.Alarm_Text = strAlarm;
                                                break;
                                            case 2:
                                                strAlarm += this.FindResource("ID.9以降のコントローラがあります").ToString();
                                                m_MonitorData_G.Alarm_Text = strAlarm;
                                                break;
                                            case 3:
                                                strAlarm += this.FindResource("ネットワーク構成が異なります【不足ID】").ToString();
                                                m_MonitorData_G.Alarm_Text = strAlarm + strID;
                                                break;
                                            case 4:
                                                strAlarm += this.FindResource("ネットワーク構成が異なります【過剰ID】").ToString();
                                                m_MonitorData_G.Alarm_Text = strAlarm + strID;
                                                break;
                                            case 5:
                                                strAlarm += this.FindResource("ネットワーク構成が異なります【異常ID】").ToString();
                                                m_MonitorData_G.Alarm_Text = strAlarm + strID;
                                                break;
                                            case 6:
                                                strAlarm += this.FindResource("未対応バージョンのコントローラを検知しました").ToString();
                                                m_MonitorData_G.Alarm_Text = strAlarm + strID;
                                                break;


                                        }

                                        int Alarm_0RG00003EF10 = 0;

                                        // The alarm dialog is shown only while no reply has been
                                        // stored. Storing sResult here means later replies with
                                        // the same text skip both this dialog and the connection
                                        // diff below.
                                        if (sConnectString == "")
                                        {
                                            sConnectString = sResult;
                                            this.Dispatcher.Invoke(
                                            (Action)(() =>
                                            {
                                                MassageBox_Ex_Window(0, (int)MessageText.Msg_Alarm,
                                                mainWindow.AlarmCheck(sConnectString, out Alarm_0RG00003EF10), "");
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        // Without an alarm the lamp is switched off, but the type
                                        // digit is still stored, so Alarm_errType becomes 0.
                                        m_MonitorData_G.AlarmMonitorIO.IO_State = false;
                                        m_MonitorData_G.Alarm_errType = Convert.ToInt32(sResult.Substring(07, 1), 16);
                                    }


                                    // Compares the connection bits in digits 3 to 6 of this reply
                                    // with the stored reply. This runs only when the text changed,
                                    // and the new reply is stored at the end of the block.
                                    if (sConnectString != sResult)
                                    {
                                        //通信してIDの情報を作る
                                        int[] cnt_on = new int[4] { 0, 0, 0, 0 };
                                        int[] cnt = new int[4] { 0, 0, 0, 0 };

                                        for (int i = 0; i < cnt_on.Length; i++)
                                        {
                                            // When nothing has been stored yet, cnt stays all
                                            // zero, so every connected ID counts as a change and
                                            // none counts as lost.
                                            cnt_on[i] = Convert.ToInt32(sResult.Substring(3 + i, 1), 16);
                                            if (sConnectString != "")
                                            {
                                                cnt[i] = Convert.ToInt32(sConnectString.Substring(3 + i, 1), 16);
                                            }
                                        }

                                        List<int> cnt_Bit = new List<int>();
                                        bool ONOFF = false;
                                        for (int i = 0; i < Common.D_CONT_NUM; i++)
                                        {
                                            // XOR marks each ID whose bit changed in either
                                            // direction. ONOFF is set only when a changed bit is
                                            // now clear, meaning the ID dropped out. Example:
                                            // stored digit 3 = 3 and new digit 3 = 1 gives a
                                            // change on ID 1 with its bit now clear, so ONOFF
                                            // becomes true.
                                            if (((cnt_on[i / 4] & (1 << (i % 4))) ^ ((cnt[i / 4] & (1 << (i % 4))))) > 0)
                                            {
                                                cnt_Bit.Add(1);
                                                if ((cnt_on[i / 4] & (1 << (i % 4))) == 0)
                                                {
                                                    ONOFF = true;
                                                }
                                            }
                                            else
                                            {
                                                cnt_Bit.Add(0);
                                            }
                                        }

                                        //文字作成と警告文表示
                                        if (ONOFF)
                                        {
                                            // The list covers every changed ID from 1 upward, not
                                            // only the dropped ones, shown as one hex digit with
                                            // the name from selectData_N[i - 1], because
                                            // selectData_N starts at ID 1.
                                            string strConnectCon = "\r\n" + this.FindResource("対象ID").ToString();

                                            for (int i = 1; i < cnt_Bit.Count; i++)
                                            {
                                                if (cnt_Bit[i] > 0)
                                                {
                                                    strConnectCon += "\r\n" + "[ID." + i.ToString("X1") + "] " + MainWindow.m_CommonData.selectData_N[i - 1].ParameterObject.txtName;
                                                }
                                            }

                                            this.Dispatcher.Invoke(
                                            (Action)(() =>
                                            {
                                                MassageBox_Ex_Window(0, (int)MessageText.Msg_Alarm,
                                                this.FindResource("以下IDは接続されませんでした").ToString() + strConnectCon, "");
                                            }));
                                        }

                                        //変数格納
                                        sConnectString = sResult;
                                    }

                                    // UnderV400 picks the read style for this pass. It is true
                                    // when the main controller's version number is below 200 or
                                    // any controller with Pro exactly 1 has a version number below
                                    // 400. In that case the grouped reads GetMonitorInfo,
                                    // GetMonitorInfo_N and GetMonitorInfo_TimCount* are used
                                    // instead of GetMonitorInfo_ALL.
                                    UnderV400 = false;

                                    if (MainWindow.m_CommonData.selectData_G.nCTVer_Num < 200)
                                    {
                                        UnderV400 = true;
                                    }
                                    for (int i = 0; i < Common.D_N1_NUM; i++)
                                    {
                                        // Controller i + 1 in ConnectController matches
                                        // selectData_N[i], because the N list has no entry for ID
                                        // 0.
                                        if (Common.simMenu.ConnectController[i + 1].Pro == 1 && MainWindow.m_CommonData.selectData_N[i].nCTVer_Num < 400)
                                        {
                                            UnderV400 = true;
                                        }
                                    }

                                    // If the controller of the selected tab is connected, the pass
                                    // reads the main data, then every connected ID, then the
                                    // timer/counter data of that tab. Otherwise the else branch
                                    // reads the main data and every connected ID without
                                    // timer/counter data.
                                    if (Common.simMenu.ConnectController[Common.Select_Tab].Pro == 1)
                                    {

                                        // ConnectList.Contains(0) is always true because 0 is
                                        // inserted at the front. The continue skips the rest of
                                        // the pass, but the finally block still runs.
                                        if (Common.D_VISIBLE_0 && ConnectList.Contains(0) && Temp_Tab == 1)
                                        {
                                            continue;
                                        }

                                        Temp_Tab = Common.Select_Tab;

                                        // The order is main controller data, then the TP data,
                                        // then the RUN data. Each call that returns false leaves
                                        // the method at once, and the finally block reports the
                                        // error.
                                        if (!UnderV400)
                                        {
                                            bSend = GetMonitorInfo_ALL(0);
                                            if (!bSend)
                                            {
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            bSend = GetMonitorInfo();
                                            if (!bSend)
                                            {
                                                return;
                                            }
                                        }

                                        if (bSend)
                                        {
                                            bSend = GetMonitorInfo_TP();
                                            if (!bSend)
                                            {
                                                return;
                                            }
                                        }

                                        // With D_VISIBLE_0 set, controller 0's Pro is cleared once
                                        // the main data has been read this pass.
                                        if (Common.D_VISIBLE_0 && Common.simMenu.ConnectController[0].Pro > 0)
                                        {
                                            Common.simMenu.ConnectController[0].Pro = 0;
                                        }

                                        #region RUN情報
                                        bSend = GetMonitorInfo_N_RUN();
                                        if (!bSend)
                                        {
                                            return;
                                        }
                                        #endregion

                                        if (bSend)
                                        {
                                            #region N1~N15　N0タブ選択時(IDMIOのタブ)
                                            // In the per-ID style each connected ID 1 to D_N1_NUM
                                            // gets its own GetMonitorInfo_ALL. In the grouped
                                            // style nNum walks the pairs 1-2, 3-4 and so on: i = 0
                                            // checks IDs 1 and 2 and reads group 1, and i = 1
                                            // checks IDs 3 and 4 and reads group 2. This matches
                                            // the pairing in ConnectController_group.
                                            int nNum = 0;
                                            for (int i = 0; i < Common.D_N1_NUM; i++)
                                            {
                                                if (!UnderV400)
                                                {
                                                    if (Common.simMenu.ConnectController[i + 1].Pro > 0)
                                                    {
                                                        bSend = GetMonitorInfo_ALL(i + 1);
                                                        if (!bSend)
                                                        {
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A group is read when either ID of its pair is
                                                    // connected.
                                                    if (Common.simMenu.ConnectController[nNum + 1].Pro > 0 || Common.simMenu.ConnectController[nNum + 2].Pro > 0)
                                                    {
                                                        bSend = GetMonitorInfo_N(i + 1);
                                                        if (!bSend)
                                                        {
                                                            return;
                                                        }
                                                    }
                                                    nNum = nNum + 2;
                                                    // The grouped loop stops once nNum passes the last N
                                                    // index, so it never checks a pair beyond
                                                    // ConnectController's N range.
                                                    if (nNum > Common.D_N1_NUM - 1)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            break;
                                        }

                                        //TimCountData
                                        if (Common.simMenu.ConnectController[Common.Select_Tab].Pro > 0&&Temp_Tab == Common.Select_Tab)
                                        {

                                            // Tab 0 reads the main controller's timer/counter
                                            // data; a tab above 0 reads the data of that ID.
                                            if (Temp_Tab == 0)
                                            {
                                                if (!UnderV400)
                                                {
                                                    bSend = GetMonitorInfo_TimCount_ALL(Temp_Tab);

                                                    if (!bSend)
                                                    {
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    bSend = GetMonitorInfo_TimCount();

                                                    if (!bSend)
                                                    {
                                                        return;
                                                    }
                                                }
                                            }

                                            if (Temp_Tab > 0)
                                            {
                                                if (!UnderV400)
                                                {
                                                    bSend = GetMonitorInfo_TimCount_ALL(Temp_Tab);

                                                    if (!bSend)
                                                    {
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    bSend = GetMonitorInfo_TimCount_N1(Temp_Tab);

                                                    if (!bSend)
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }

                                        // Resetting Temp_Tab here means each pass starts with 0 in
                                        // the check at the top of this branch.
                                        Temp_Tab = 0;
                                    }
                                    else
                                    {
                                        #region N0タブ選択時(ContConのタブ)
                                        // Tab not connected: the same main, TP and RUN reads run,
                                        // followed by a bulk read of every connected ID.
                                        if (!UnderV400)
                                        {
                                            bSend = GetMonitorInfo_ALL(0);
                                            if (!bSend)
                                            {
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            bSend = GetMonitorInfo();
                                            if (!bSend)
                                            {
                                                return;
                                            }
                                        }

                                        if (bSend)
                                        {
                                            bSend = GetMonitorInfo_TP();
                                            if (!bSend)
                                            {
                                                return;
                                            }
                                        }

                                        #region RUN情報
                                        bSend = GetMonitorInfo_N_RUN();
                                        if (!bSend)
                                        {
                                            return;
                                        }
                                        #endregion

                                        if (bSend)
                                        {
                                            #region ID情報の一括取得
                                            // The bound is inclusive, so IDs 0 to D_N1_NUM are
                                            // visited. In the grouped style ID 0 is skipped and (i
                                            // + 1) / 2 maps IDs 1 and 2 to group 1 and IDs 3 and 4
                                            // to group 2, so a pair with both IDs connected is
                                            // read twice.
                                            for (int i = 0; i <= Common.D_N1_NUM; i++)
                                            {
                                                if (Common.simMenu.ConnectController[i].Pro > 0)
                                                {
                                                    if (!UnderV400)
                                                    {
                                                        bSend = GetMonitorInfo_ALL(i);
                                                        if (bSend)
                                                        {
                                                            // This continue only moves on to the next ID in the
                                                            // for loop.
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            return;
                                                        }
                                                    }
                                                    else if (i > 0)
                                                    {
                                                        bSend = GetMonitorInfo_N((i + 1) / 2);
                                                        if (!bSend)
                                                        {
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            break;
                                        }
                                        #endregion
                                    }
                                }
                            }

                            #region 強制出力
                            // Forced outputs queued in forceOutputDatas_Temp are sent here,
                            // between polls, so they do not interleave with the reads above.
                            if (forceOutputDatas_Temp.Count > 0)
                            {
                                // Outside INIT, every queued request is rejected at once: one
                                // error dialog is shown and the queue is emptied.
                                if (m_MonitorData_G.RUNMonitorIO.IO_State)
                                {
                                    this.Dispatcher.Invoke(
                                    (Action)(() =>
                                    {
                                        MassageBox_Ex_Window(0, (int)MessageText.Msg_Error,
                                        this.FindResource("Run中は強制出力できません").ToString() + "\n", "");
                                    }));

                                    forceOutputDatas_Temp.Clear();
                                }
                                else
                                {
                                    ForceOutputData forceOutputData = new ForceOutputData();
                                    // The count is taken first, so requests queued while this loop
                                    // runs wait for the next pass.
                                    int cnt = forceOutputDatas_Temp.Count;
                                    for (int i = 0; i < cnt; i++)
                                    {
                                        forceOutputData = forceOutputDatas_Temp.Dequeue();

                                        if (!Common.ctrlUsbDevice.Send_ForcedOutput(forceOutputData.IO_Type, forceOutputData.IO_Index,
                                             forceOutputData.OnOff, forceOutputData.ID, UnderV400))
                                        {
                                            // After a send failure the loop stops at once. If
                                            // monitoring is already stopping, no message is shown.
                                            // Otherwise the error dialog opens and monitoring is
                                            // stopped. Requests not yet dequeued stay in the
                                            // queue.
                                            if (!monitorThr_Flg)
                                            {
                                                break;
                                            }


                                            this.Dispatcher.Invoke(
                                            (Action)(() =>
                                            {
                                                MassageBox_Ex_Window(0, (int)MessageText.Msg_Error,
                                                this.FindResource("通信エラーが発生しました").ToString() + "\n" +
                                                this.FindResource("一度、コントローラの電源を再起動した後").ToString() + "\n" +
                                                this.FindResource("画面左上のボタンで通信を再開してください").ToString(),
                                                this.FindResource("通信エラー").ToString());
                                                bError = true;
                                                Monitor_Stop_Func_Thread();
                                                return;
                                            }));

                                            break;
                                        }

                                        // The model is updated only after a successful send. OnOff
                                        // 1 sets the lamp on and any other value sets it off. The
                                        // _N types use ID to pick the entry in m_MonitorData_N.
                                        if (forceOutputData.IO_Type == UC_MonitorLump.IO_Type.Out_G)
                                        {
                                            if (forceOutputData.OnOff == 1)
                                                m_MonitorData_G.OUTMonitorIO[forceOutputData.IO_Index].IO_State = true;
                                            else
                                                m_MonitorData_G.OUTMonitorIO[forceOutputData.IO_Index].IO_State = false;
                                        }
                                        else if (forceOutputData.IO_Type == UC_MonitorLump.IO_Type.Flag_G)
                                        {
                                            if (forceOutputData.OnOff == 1)
                                                m_MonitorData_G.FLAGMonitorIO[forceOutputData.IO_Index].IO_State = true;
                                            else
                                                m_MonitorData_G.FLAGMonitorIO[forceOutputData.IO_Index].IO_State = false;
                                        }
                                        else if (forceOutputData.IO_Type == UC_MonitorLump.IO_Type.Out_N)
                                        {
                                            if (forceOutputData.OnOff == 1)
                                                m_MonitorData_N[forceOutputData.ID].OUTMonitorIO[forceOutputData.IO_Index].IO_State = true;
                                            else
                                                m_MonitorData_N[forceOutputData.ID].OUTMonitorIO[forceOutputData.IO_Index].IO_State = false;
                                        }
                                        else if (forceOutputData.IO_Type == UC_MonitorLump.IO_Type.Flag_N)
                                        {
                                            if (forceOutputData.OnOff == 1)
                                                m_MonitorData_N[forceOutputData.ID].FLAGMonitorIO[forceOutputData.IO_Index].IO_State = true;
                                            else
                                                m_MonitorData_N[forceOutputData.ID].FLAGMonitorIO[forceOutputData.IO_Index].IO_State = false;
                                        }
                                    }
                                }
                            }

                            #endregion

                            #region Run/Init変更時
                            // A RUN/INIT change during the pass asks the next pass to switch the
                            // lamp and forced-output visibility again.
                            if (beforeRUNState != m_MonitorData_G.RUNMonitorIO.IO_State)
                            {
                                //Run/Init変更が行われた場合強制出力をかけない方に戻す
                                forcedOutput_NeedChengeVisible = true;
                                // When RUN has just turned off, all main-controller outputs and
                                // flags drop their ForcedOutput mark, so no stale force shows.
                                if (!m_MonitorData_G.RUNMonitorIO.IO_State)
                                {
                                    for (int index = 0; index < Common.D_CalteVia_OUT_NUM; index++)
                                    {
                                        m_MonitorData_G.OUTMonitorIO[index].ForcedOutput = false;
                                    }
                                    for (int index = 0; index < Common.D_GFLG_NUM; index++)
                                    {
                                        m_MonitorData_G.FLAGMonitorIO[index].ForcedOutput = false;
                                    }
                                }
                            }
                            #endregion
                        }

                    }

                    catch (Exception e)
                    {
                        // Any exception ends the loop. The error dialog and stop are shown only if
                        // monitoring was still active, so an exception caused by stopping stays
                        // silent. The return inside only leaves the delegate.
                        if (monitorThr_Flg)
                        {
                            this.Dispatcher.Invoke(
                           (Action)(() =>
                           {
                               MassageBox_Ex_Window(0, (int)MessageText.Msg_Error,
                               this.FindResource("通信エラーが発生しました").ToString() + "\n" +
                               this.FindResource("一度、コントローラの電源を再起動した後").ToString() + "\n" +
                               this.FindResource("画面左上のボタンで通信を再開してください").ToString(),
                               this.FindResource("通信エラー").ToString());
                               bError = true;
                               Monitor_Stop_Func_Thread();
                               return;
                           }));
                        }
                        break;

                    }
                    finally
                    {
                        // Logs and publishes this pass's time. This runs on every exit from the
                        // pass: normal end, continue, break and return.
                        Console.WriteLine("■処理Aにかかった時間");
                        Console.WriteLine(String.Format("\u3000{0}ミリ秒", sw.ElapsedMilliseconds));
                        this.monitor_Speed.Speed = sw.ElapsedMilliseconds;

                        // bSend holds the result of the last request made in this pass or an
                        // earlier one, so any pass that leaves with a failed request shows the
                        // communication error and stops monitoring.
                        if (!bSend)
                        {
                            this.Dispatcher.Invoke(
                           (Action)(() =>
                           {
                               MassageBox_Ex_Window(0, (int)MessageText.Msg_Error,
                               this.FindResource("通信エラーが発生しました").ToString() + "\n" +
                               this.FindResource("一度、コントローラの電源を再起動した後").ToString() + "\n" +
                               this.FindResource("画面左上のボタンで通信を再開してください").ToString(),
                               this.FindResource("通信エラー").ToString());
                               bError = true;
                               Monitor_Stop_Func_Thread();
                               return;
                           }));
                        }
                    }
                }

                // Reached only when the loop ends by break or by monitorThr_Flg; the device handle
                // is closed and usbAble reset so the next start readies USB again.
                if (usbAble)
                {
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    usbAble = false;
                }
            }
        }

        /// <summary>
        /// Gives the palette window a reference back to this window before showing it.
        /// </summary>
        private void MonitorPalette_Show_btn_Click(object sender, RoutedEventArgs e)
        {
            MonitorPaletteWin.Monitorwindow = this;
            MonitorPaletteWin.Show();
            // Setting Topmost on and then off brings the palette above other windows without
            // keeping it pinned there; Activate then gives it focus.
            MonitorPaletteWin.Topmost = true;
            MonitorPaletteWin.Topmost = false;
            MonitorPaletteWin.Activate();
        }


        /// <summary>
        /// Grouped read of the main controller's state: sends "0RF\r\n", decodes flags, the two
        /// multi-I/O sets, outputs and inputs from fixed character positions of the reply, then
        /// fills RUN and INIT from IsRun_All. Returns true only when both the send and IsRun_All
        /// succeed.
        /// </summary>
        public bool GetMonitorInfo()
        {
            bool result = false;

            // These arrays only keep the hex character being decoded; each value is read right
            // after it is stored.
            string[] datIN = new string[Common.D_BIT_NUM];
            string[] datFlag = new string[Common.D_GFLG_NUM];
            string[] datOUI = new string[Common.D_CalteVia_IN_NUM];
            string[] datOUT = new string[Common.D_CalteVia_OUT_NUM];

            int cnt = 0;
            string str;
            string sResult = "";

            // bFlg and nSt are replaced by the out arrays of IsRun_All.
            bool[] bFlg = new bool[17];
            int[] nSt = new int[17];

            // Holding Common.g_Comm keeps the send, the parse and the IsRun_All request together,
            // so other users of that lock cannot interleave commands.
            lock (Common.g_Comm)
            {
                // On a failed send the reply text is passed to Err_Message_Disp, and false goes
                // back to Send0MA_Repetition, which then leaves its loop.
                if (Common.ctrlUsbDevice.StartSend_USB("0RF\r\n", Common.D_SEND_LENGTH, out sResult) != true)
                {

                    mainWindow.Err_Message_Disp(sResult);
                    result = false;
                    return result;
                }

                int flg = 0;
                cnt = 0;
                int k;
                int i;
                // Characters 26 down to 15 carry the flags. Each hex digit becomes a binary string
                // padded to C_LENGTH_FOUR, so character 26 fills the first flags and character 15
                // the last.
                for (i = 26; i > 14; --i)
                {
                    datFlag[cnt] = sResult.Substring(i, 1);
                    str = Convert.ToString(Convert.ToInt32(datFlag[cnt], 16), 2).PadLeft(Common.C_LENGTH_FOUR, Common.C_QUOTATION_ZERO[0]);

                    // Reading the binary string from its last character puts the lowest bit of
                    // each digit on the lowest flag index. A character equal to C_QUOTATION_ZERO
                    // means off and any other means on.
                    for (k = str.Length - 1; k >= 0; --k)
                    {
                        if (str.Substring(k, 1) == Common.C_QUOTATION_ZERO)
                        {
                            m_MonitorData_G.FLAGMonitorIO[flg].IO_State = false;
                        }
                        else
                        {
                            m_MonitorData_G.FLAGMonitorIO[flg].IO_State = true;
                        }
                        flg++;
                    }
                    cnt++;
                }
                flg = 0;
                cnt = 0;
                // Characters 14 down to 11 fill OldMultiMonitorIO_OFF. A "\0" character is skipped
                // without advancing flg, so the following digits move down to the lower indexes.
                for (i = 14; i > 10; --i)
                {
                    if (sResult.Substring(i, 1) != "\0")
                    {
                        datIN[cnt] = sResult.Substring(i, 1);
                        str = Convert.ToString(Convert.ToInt32(datIN[cnt], 16), 2).PadLeft(Common.C_LENGTH_FOUR, Common.C_QUOTATION_ZERO[0]);
                        for (k = str.Length - 1; k >= 0; --k)
                        {
                            if (str.Substring(k, 1) == Common.C_QUOTATION_ZERO)
                            {
                                m_MonitorData_G.OldMultiMonitorIO_OFF[flg].IO_State = false;
                            }
                            else
                            {
                                m_MonitorData_G.OldMultiMonitorIO_OFF[flg].IO_State = true;
                            }
                            flg++;
                        }
                        cnt++;
                    }
                }
                flg = 0;
                cnt = 0;
                // Characters 10 down to 7 fill OldMultiMonitorIO_ON the same way, also skipping
                // "\0" characters.
                for (i = 10; i > 6; --i)
                {
                    if (sResult.Substring(i, 1) != "\0")
                    {
                        datIN[cnt] = sResult.Substring(i, 1);
                        str = Convert.ToString(Convert.ToInt32(datIN[cnt], 16), 2).PadLeft(Common.C_LENGTH_FOUR, Common.C_QUOTATION_ZERO[0]);
                        for (k = str.Length - 1; k >= 0; --k)
                        {
                            if (str.Substring(k, 1) == Common.C_QUOTATION_ZERO)
                            {
                                m_MonitorData_G.OldMultiMonitorIO_ON[flg].IO_State = false;
                            }
                            else
                            {
                                m_MonitorData_G.OldMultiMonitorIO_ON[flg].IO_State = true;
                            }
                            flg++;
                        }
                        cnt++;
                    }
                }

                cnt = 0;
                flg = 0;
                // Only character 6 is read here, padded to C_LENGTH_TWO, and its bits go to
                // OUTMonitorIO.
                for (i = 6; i > 5; --i)
                {
                    datOUI[cnt] = sResult.Substring(i, 1);
                    str = Convert.ToString(Convert.ToInt32(datOUI[cnt], 16), 2).PadLeft(Common.C_LENGTH_TWO, Common.C_QUOTATION_ZERO[0]);
                    for (k = str.Length - 1; k >= 0; --k)
                    {
                        if (str.Substring(k, 1) == Common.C_QUOTATION_ZERO)
                        {
                            m_MonitorData_G.OUTMonitorIO[flg].IO_State = false;
                        }
                        else
                        {
                            m_MonitorData_G.OUTMonitorIO[flg].IO_State = true;
                        }
                        flg++;
                    }
                    cnt++;
                }
                cnt = 0;
                flg = 0;
                // Only character 4 is read here, padded to C_LENGTH_TWO, and its bits go to
                // INMonitorIO.
                for (i = 4; i > 3; --i)
                {
                    datOUT[cnt] = sResult.Substring(i, 1);
                    str = Convert.ToString(Convert.ToInt32(datOUT[cnt], 16), 2).PadLeft(Common.C_LENGTH_TWO, Common.C_QUOTATION_ZERO[0]);
                    for (k = str.Length - 1; k >= 0; --k)
                    {
                        if (str.Substring(k, 1) == Common.C_QUOTATION_ZERO)
                        {
                            m_MonitorData_G.INMonitorIO[flg].IO_State = false;
                        }
                        else
                        {
                            m_MonitorData_G.INMonitorIO[flg].IO_State = true;
                        }
                        flg++;
                    }
                    cnt++;
                }



                bool bState = false;

                // The RUN/INIT state comes from a separate request. When it fails, the lamps
                // decoded above keep their new values but the method returns false.
                if (mainWindow.IsRun_All(out bFlg, out nSt) == true)
                {
                    result = true;

                    bState = bFlg[0];
                    // RUN状態を画面に反映
                    m_MonitorData_G.RUNMonitorIO.IO_State = bState;

                    // INIT is on only when bits 0 and 1 of nSt[0] are both set: 3 gives INIT on,
                    // while 1 or 2 give INIT off.
                    if (((nSt[0] & 1) > 0) && ((nSt[0] & 2) > 0))
                    {
                        m_MonitorData_G.INITMonitorIO.IO_State = true;
                    }
                    else
                    {
                        m_MonitorData_G.INITMonitorIO.IO_State = false;
                    }
                }
                else
                {
                    result = false;
                }
            }

            // result is true only when the "0RF" send and IsRun_All both succeeded.
            return result;
        }

    }


}
