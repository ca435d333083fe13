/*
 * Drives the USB link to the controllers from the main window: it opens the device, reads which
 * controllers are connected and their versions, decodes alarms and RUN states from hex replies,
 * stops running units before a write, and builds and sends the write commands. Every command goes
 * through USB_Send, which holds the Common.g_Comm lock around one send and shows any failure
 * through the dispatcher, so these methods can run on the background task started by the write
 * menu. ConnectReset calls Version_Reset, IsConnect, Check_ConnectControll, AlarmCheck and
 * IsConnect_M in that order, then closes the device if it was opened. The write builders first
 * collect a whole command list per controller, gated by the four communication checkboxes and by
 * the pre-Ver4.00 flag, then hand it to Write_Cmds, which sends the list in order and advances the
 * shared progress value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace QuadeTec
{
    /// <summary>
    /// コントローラとの接続・アラーム・登録（書込み）・RUN/STOP
    /// </summary>
    public partial class MainWindow : Window
    {
        //USBが使用可能かどうか
        public bool usbAble = false;

        /// <summary>
        /// 登録：書込み処理は画面のスレッド以外で行う（Write_Pro は画面の操作を Dispatcher.Invoke で行う）
        /// </summary>
        private void MenuWrite_Click(object sender, RoutedEventArgs e)
        {
            // Write_Pro runs on a thread-pool thread and the click handler returns at once without
            // awaiting it, so anything Write_Pro does to the window must go through the
            // dispatcher.
            Task.Run(() => Write_Pro());
        }

        #region 接続
        /// <summary>
        /// 通信エラーの表示
        /// </summary>
        public void Err_Message_Disp(string strData)
        {
            // Invoke marshals the call to the UI thread and blocks the caller until the delegate
            // returns, so this can be called from the background write task. Trailing NUL
            // characters are trimmed from the reply, and an empty string shows only the heading.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MassageBox_Ex_Window(0, 2, this.FindResource("通信エラーが発生しました").ToString() + "\n" + strData.TrimEnd('\0') + "\r\n");
            }));
        }

        /// <summary>
        /// コマンドを1つ送る。失敗時はエラー表示
        /// </summary>
        private bool USB_Send(string strData, out string sResult)
        {
            bool bRet;
            // The lock keeps one command and its reply from interleaving with another thread's.
            // The error display runs after the lock is released, so the UI dispatch never happens
            // while the lock is held.
            lock (Common.g_Comm)
            {
                // The "\r\n" terminator is appended here, so callers pass the bare command, such
                // as "0RG".
                bRet = Common.ctrlUsbDevice.StartSend_USB(strData + "\r\n", Common.D_SEND_LENGTH, out sResult);
            }
            if (bRet == false)
            {
                Err_Message_Disp(sResult);
            }
            return bRet;
        }

        /// <summary>
        /// 接続中のコントローラとアラーム（0RG）
        /// sResult[3..6]：ID i の接続 = 文字 3+i/4 の bit i%4、[7]：アラーム種別、[8..11]：対象ID
        /// </summary>
        public bool Check_ConnectControll(out string sResult)
        {
            // Example of the connection bits: if character 4 is "3" (binary 0011), IDs 4 and 5 are
            // connected. Both 4/4 and 5/4 equal 1, so both pick character 4, and bits 0 and 1 are
            // set.
            return USB_Send("0RG", out sResult);
        }

        /// <summary>
        /// アラーム内容の文字列（アラーム無しは ""）
        /// </summary>
        public string AlarmCheck(string sResult, out int nErr)
        {
            string[] strKey = { "", "ID.0のコントローラがあります", "ID.9以降のコントローラがあります",
                "ネットワーク構成が異なります【不足ID】", "ネットワーク構成が異なります【過剰ID】", "ネットワーク構成が異なります【異常ID】",
                "未対応バージョンのコントローラを検知しました" };
            string strAlarm = "";
            // Character 7 is one hex digit and also serves as the index into strKey: type 0 means
            // no alarm, and types 1 to 6 each pick a message.
            int nType = Convert.ToInt32(sResult.Substring(7, 1), 16);
            nErr = nType;
            if (nType == 0)
            {
                return strAlarm;
            }

            string strID = " → ";
            // Target IDs use the same packing as the connection bits but start at character 8.
            // Example: if character 8 is "6" (0110), i=1 and i=2 have bits 1 and 2 set, so strID
            // becomes " → ID.1  ID.2  ". The loop starts at 1, so bit 0 of character 8 is never
            // listed.
            for (int i = 1; i < Common.D_CONT_NUM; i++)
            {
                if ((Convert.ToInt32(sResult.Substring(8 + i / 4, 1), 16) & (1 << (i % 4))) != 0)
                {
                    strID += "ID." + i + "  ";
                }
            }

            // FindResource must run on the UI thread, so the message is assembled inside Invoke.
            // Only types 3 and above append the ID list, although the list is built for every
            // non-zero type.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                strAlarm = this.FindResource("アラーム内容 : ").ToString() + this.FindResource(strKey[nType]).ToString();
                if (nType >= 3)
                {
                    strAlarm += strID;
                }
            }));
            return strAlarm;
        }

        /// <summary>
        /// RUN状態（0RR）：[0] CalteVia、[ID+1] 各ID。nSt は状態（X2）
        /// </summary>
        public bool IsRun_All(out bool[] bRun, out int[] nSt)
        {
            // Both arrays are allocated before the send, so on a failed send the caller still gets
            // zero-filled arrays along with false.
            bRun = new bool[17];
            nSt = new int[17];
            string sResult;
            if (USB_Send("0RR", out sResult) == false)
            {
                return false;
            }
            // Each entry takes three characters, starting at index 3: one RUN character, where
            // only "1" counts as RUN, then a two-digit hex state. Example: entry 2 occupies
            // characters 9 to 11, so "105" gives RUN true and state 5.
            for (int i = 0; i < bRun.Length; i++)
            {
                bRun[i] = sResult.Substring(3 + i * 3, 1) == "1";
                nSt[i] = Convert.ToInt32(sResult.Substring(4 + i * 3, 2), 16);
            }
            return true;
        }

        /// <summary>
        /// 接続をやり直し、アラームがあれば表示する。戻り値はアラーム内容（無しは ""）
        /// </summary>
        public string ConnectReset()
        {
            // The default return is the communication-error text, which is kept when opening or
            // querying fails. A successful check replaces it with the alarm text, which is "" when
            // there is no alarm.
            string strAlarm = this.FindResource("通信エラー").ToString();
            int nErr = 0;
            string sResult;

            // Versions are cleared first so that values from a previous connection do not survive
            // a failed query. UnderV400_Judge then sees 0 and treats the configuration as
            // pre-Ver4.00.
            Version_Reset();
            // IsConnect already sends 0RG to fill the connection table; this second 0RG supplies
            // the reply that AlarmCheck decodes. Because of short-circuit evaluation,
            // Check_ConnectControll is skipped when IsConnect fails.
            if (IsConnect() == true && Check_ConnectControll(out sResult) == true)
            {
                // Versions are read only after both queries succeed.
                IsConnect_M();
                strAlarm = AlarmCheck(sResult, out nErr);
                if (nErr > 0)
                {
                    MassageBox_Ex_Window(0, 2, strAlarm + "\r\n");
                }
            }
            // The device is closed whenever usbAble is true, whether the queries succeeded or
            // failed. The reset therefore ends with usbAble false, and the next IsConnect reopens
            // the device.
            if (usbAble == true)
            {
                FineUSB_Pro();
                usbAble = false;
            }
            return strAlarm;
        }

        /// <summary>
        /// 読み取ったバージョンを消す
        /// </summary>
        private void Version_Reset()
        {
            m_CommonData.selectData_G.nCTVer_Num = 0;
            // Slave entry i here is ID i+1, the same offset that IsConnect_M and UnderV400_Judge
            // use.
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                m_CommonData.selectData_N[i].nCTVer = "";
                m_CommonData.selectData_N[i].nCTVer_Num = 0;
            }
        }

        /// <summary>
        /// USBを開き、接続中のコントローラを読む
        /// </summary>
        private bool IsConnect()
        {
            IntPtr hwnd = IntPtr.Zero;
            // The window handle is read on the UI thread because WindowInteropHelper needs access
            // to the window. The handle is passed to Ready_USB when the device is opened.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                hwnd = new WindowInteropHelper(this).Handle;
            }));

            // The device is opened only while usbAble is false. A failed open shows the error box
            // with an empty detail and returns false without touching the connection table.
            if (usbAble == false)
            {
                if (Common.ctrlUsbDevice.Ready_USB(hwnd) == false)
                {
                    Err_Message_Disp("");
                    return false;
                }
                usbAble = true;
            }

            string sResult;
            if (Check_ConnectControll(out sResult) == false)
            {
                return false;
            }
            for (int i = 0; i < Common.D_CONT_NUM; i++)
            {
                // Entry 0 is CalteVia and entries 1 and up are IDs. Each Pro becomes 0 or 1.
                // Example: i=6 reads character 4, shifts right by 2, and masks with 1.
                Common.simMenu.ConnectController[i].Pro = (Convert.ToInt32(sResult.Substring(3 + i / 4, 1), 16) >> (i % 4)) & 1;
            }
            return true;
        }

        /// <summary>
        /// 接続中のコントローラのバージョン（0RV：バージョン×100、4桁）
        /// </summary>
        private void IsConnect_M()
        {
            string sResult;
            for (int i = 0; i < Common.D_CONT_NUM; i++)
            {
                if (Common.simMenu.ConnectController[i].Pro == 0)
                {
                    continue;
                }
                // CalteVia is addressed as "FF" and ID i as two hex digits, so ID 10 sends
                // "0RV0A". The first failed send ends the loop, leaving later versions at the 0
                // set by Version_Reset.
                if (USB_Send("0RV" + (i == 0 ? "FF" : i.ToString("X2")), out sResult) == false)
                {
                    return;
                }
                if (i == 0)
                {
                    // Characters 5 to 8 are four decimal digits giving the version times 100, so
                    // "0400" parses to 400, which is Ver4.00. Convert.ToInt32 throws if they are
                    // not digits.
                    m_CommonData.selectData_G.nCTVer_Num = Convert.ToInt32(sResult.Substring(5, 4));
                }
                else
                {
                    m_CommonData.selectData_N[i - 1].nCTVer = sResult.Substring(5, 4);
                    m_CommonData.selectData_N[i - 1].nCTVer_Num = Convert.ToInt32(sResult.Substring(5, 4));
                }
            }
        }

        /// <summary>
        /// Ver4.00 未満の構成か（CalteVia Ver2.00 未満、または接続中の ID に Ver4.00 未満がある）
        /// </summary>
        public bool UnderV400_Judge()
        {
            // CalteVia is compared with 200 and IDs with 400. An ID counts only when its
            // connection bit is 1, so a disconnected ID left at version 0 does not force the old
            // layout.
            bool UnderV400 = false;
            if (m_CommonData.selectData_G.nCTVer_Num < 200)
            {
                UnderV400 = true;
            }
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                if (Common.simMenu.ConnectController[i + 1].Pro == 1 && m_CommonData.selectData_N[i].nCTVer_Num < 400)
                {
                    UnderV400 = true;
                }
            }
            return UnderV400;
        }

        /// <summary>
        /// USBの解放
        /// </summary>
        private void FineUSB_Pro()
        {
            Common.ctrlUsbDevice.CloseDeviceHandle();
        }
        #endregion

        #region RUN/STOP
        /// <summary>
        /// 書込み前の停止。NPros：書込み後にRUNするコントローラ（ID、CalteVia は 255 を最後）
        /// RunStop_f：RUN中のものを停止した、Run_f：書込み後にRUNする
        /// </summary>
        private bool RunStop(out bool RunStop_f, out bool Run_f, out List<int> NPros, int TrgN)
        {
            // The outputs are assigned first because every return path, including a failed status
            // read, must set them.
            RunStop_f = false;
            Run_f = false;
            NPros = new List<int>();
            List<int> RunPros = new List<int>();

            bool[] bRun;
            int[] nSt;
            if (IsRun_All(out bRun, out nSt) == false)
            {
                return false;
            }
            // Only IDs that are both connected and enabled enter NPros. Of those, the ones whose
            // RUN entry (index n+1) is set are collected to be stopped.
            for (int n = 1; n < Common.D_CONT_NUM; n++)
            {
                if (Common.simMenu.ConnectController[n].Pro > 0 && Common.simMenu.EnableControll[n].Pro > 0)
                {
                    NPros.Add(n);
                    if (bRun[n + 1] == true)
                    {
                        RunPros.Add(n);
                    }
                }
            }
            // CalteVia is appended after the IDs, so it is stopped last and sits at the end of
            // NPros. Run_f is set only when the target is 255.
            if (TrgN == 255)
            {
                NPros.Add(255);
                if (bRun[0] == true)
                {
                    RunPros.Add(255);
                }
                Run_f = true;
            }

            // Example: IDs 1 and 3 are connected and enabled, ID 3 is running, and TrgN is 255
            // with CalteVia running. NPros is {1, 3, 255}, RunPros is {3, 255}, RunStop_f is true,
            // and the sends are 0WR030 then 0WRFF0.
            RunStop_f = RunPros.Count > 0;
            return RunStop_Move(RunPros, true);
        }

        /// <summary>
        /// RUN/STOP（0WR + FF|ID + 1/0）をリストの順に送る
        /// </summary>
        private bool RunStop_Move(List<int> NPros, bool bStop)
        {
            string sResult;
            foreach (int n in NPros)
            {
                // The last character is "0" to stop and "1" to run. Sending ends at the first
                // failure, so later controllers in the list keep their state.
                if (USB_Send("0WR" + (n == 255 ? "FF" : n.ToString("X2")) + (bStop ? "0" : "1"), out sResult) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// RUN中か（nTrg：255 = CalteVia、1～8 = ID）。nRet は読めたとき 1、読めないとき 0
        /// </summary>
        private void IsRun(int nTrg, out bool bRun, out int nRet)
        {
            bool[] bRunAll;
            int[] nSt;
            bRun = false;
            nRet = 0;
            if (IsRun_All(out bRunAll, out nSt) == false)
            {
                return;
            }
            // A target of 255 maps to index 0 and ID n maps to index n+1, the same layout
            // IsRun_All fills.
            bRun = bRunAll[nTrg == 255 ? 0 : nTrg + 1];
            nRet = 1;
        }
        #endregion

        #region 書込み
        /// <summary>
        /// 登録の終了（0WG）
        /// </summary>
        private void WriteData_0WG(int nData)
        {
            string sResult;
            // The send result is ignored here, but a failure still shows the error box through
            // USB_Send. Example: nData 1 sends "0WG01".
            USB_Send("0WG" + nData.ToString("X2"), out sResult);
        }

        /// <summary>
        /// CalteVia の書込み（シミュレーションと同じ 0WD/0WM/0WH/0Wb）。nPart：この書込みで進める進捗
        /// </summary>
        private bool CalteViaWrite(int nPart, bool unv400)
        {
            // All commands are built before any is sent, so Write_Cmds knows the count and can
            // spread nPart over them. The checkbox sections run in this order: program lines,
            // parameters, memos, bit settings.
            List<string> Cmds = new List<string>();
            CommonData.SelectData_G G = m_CommonData.selectData_G;

            if (Common._class.WinComu_cbox1_Check == true)
            {
                // One index covers the GFLAGs and then the outputs. Outputs are renumbered from 1,
                // so i = D_GFLG_NUM sends output 01 with 0WM.
                for (int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++)
                {
                    if (i < Common.D_GFLG_NUM)
                    {
                        //Ver4.00未満の構成は GFLAG 1～48
                        if (unv400 == false || i < Common.D_OLD_GFLG_NUM)
                        {
                            // In the old layout, GFLAGs from D_OLD_GFLG_NUM onward are skipped
                            // rather than sent as blanks, so the command count shrinks as well.
                            Cmds.Add("0WD" + (i + 1).ToString("X2") + Program_Data(G.SelectFlgObject[i], false));
                        }
                    }
                    else
                    {
                        Cmds.Add("0WM" + (i + 1 - Common.D_GFLG_NUM).ToString("X2") + Program_Data(G.SelectMiOIOObject[i - Common.D_GFLG_NUM], false));
                    }
                }
            }

            if (Common._class.WinComu_cbox3_Check == true)
            {
                Cmds.Add("0WPFF" + Parameter_Data(G.ParameterObject));
                // The network block is twelve two-digit hex bytes for address, subnet and gateway.
                // Then come the port as four hex digits, two one-digit mode values, and the
                // timeout minutes and seconds as two digits each. Example: port "502" becomes
                // "01F6" and address byte "192" becomes "C0".
                Cmds.Add("0WEFF" + Byte_Data(G.ParameterObject.txtMyIP1) + Byte_Data(G.ParameterObject.txtMyIP2) + Byte_Data(G.ParameterObject.txtMyIP3) + Byte_Data(G.ParameterObject.txtMyIP4)
                    + Byte_Data(G.ParameterObject.txtSubnet1) + Byte_Data(G.ParameterObject.txtSubnet2) + Byte_Data(G.ParameterObject.txtSubnet3) + Byte_Data(G.ParameterObject.txtSubnet4)
                    + Byte_Data(G.ParameterObject.txtDefaultGateway1) + Byte_Data(G.ParameterObject.txtDefaultGateway2) + Byte_Data(G.ParameterObject.txtDefaultGateway3) + Byte_Data(G.ParameterObject.txtDefaultGateway4)
                    + Convert.ToInt32(G.ParameterObject.txtPortNo).ToString("X4")
                    + G.ParameterObject.IP_AutoManual.ToString("X1") + G.ParameterObject.TimeOutAutoManual.ToString("X1")
                    + Byte_Data(G.ParameterObject.TimeOut_min) + Byte_Data(G.ParameterObject.TimeOut_sec));
            }

            if (Common._class.WinComu_cbox2_Check == true)
            {
                // CalteVia memos use kinds 0 to 6, while ID memos skip kinds 3 and 4.
                Memo_Data(Cmds, "FF", 0, m_CommonData.signalIN_G);
                Memo_Data(Cmds, "FF", 1, m_CommonData.signalOUT_G);
                Memo_Data(Cmds, "FF", 2, m_CommonData.signalGFLAG_G);
                Memo_Data(Cmds, "FF", 3, m_CommonData.signalTP_G);
                Memo_Data(Cmds, "FF", 4, m_CommonData.signalEther_G);
                Memo_Data(Cmds, "FF", 5, m_CommonData.signalNewMulti_G);
                Memo_Data(Cmds, "FF", 6, m_CommonData.signalOldMulti_G);
            }

            if (Common._class.WinComu_cbox4_Check == true)
            {
                for (int i = 0; i < Common.D_BIT_NUM; i++)
                {
                    for (int j = 0; j < Common.D_CONT_NUM; j++)
                    {
                        // One command is sent per bit number and controller column, bit number
                        // first; column 0 is addressed as "FF".
                        Cmds.Add("0WHFF" + (i + 1).ToString("X2") + (j == 0 ? "FF" : (j + 1).ToString("X2")) + G.OldBitObject[i][j]);
                    }
                }
                //新複数選択は Ver4.00 以上の構成
                for (int i = 0; unv400 == false && i < Common.D_NEW_BIT_NUM; i++)
                {
                    for (int j = 0; j < Common.D_CONT_NUM; j++)
                    {
                        string strUnit = j == 0 ? "FF" : (j + 1).ToString("X2");
                        // Each new selection produces two commands at the same address: the
                        // selection value, then "0" followed by its ON/OFF value. The unv400 test
                        // sits in the outer loop condition, so the old layout sends none of these.
                        Cmds.Add("0WbFF" + (i + 1).ToString("X2") + strUnit + G.NewBitObject[i][j]);
                        Cmds.Add("0WbFF" + (i + 1).ToString("X2") + strUnit + "0" + G.NewBitObject_ONOFF[i][j]);
                    }
                }
            }

            return Write_Cmds(Cmds, nPart);
        }

        /// <summary>
        /// ID の書込み（シミュレーションと同じ 0Wd/0WU/0WH/0Wb、0Wd/0WU/0WH は命令の後に ID）
        /// </summary>
        private bool N1Write(int N_Pro, int nPart, bool unv400)
        {
            List<string> Cmds = new List<string>();
            // N_Pro is the ID counted from 1. Its data is at index N_Pro-1, and its two-digit hex
            // form, such as "0A" for ID 10, prefixes every command.
            CommonData.SelectData_N N = m_CommonData.selectData_N[N_Pro - 1];
            string strID = N_Pro.ToString("X2");

            if (Common._class.WinComu_cbox1_Check == true)
            {
                // The index covers outputs, then flags, then two extra entries that become start
                // conditions. Program lines use three-digit hex numbers, so output 1 is "001".
                for (int i = 0; i < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM + 2; i++)
                {
                    if (i < Common.D_N1_OUT_NUM)
                    {
                        // ID program lines use the SiO command codes and end with four zeros.
                        Cmds.Add("0Wd" + strID + (i + 1).ToString("X3") + Program_Data(N.SelectOutObject[i], true) + "0000");
                    }
                    else if (i < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                    {
                        //Ver4.00未満の構成は FLAG 1～48
                        if (unv400 == false || i < Common.D_N1_OUT_NUM + Common.D_N1_OLD_FLG_NUM)
                        {
                            Cmds.Add("0Wd" + strID + (i + 1).ToString("X3") + Program_Data(N.SelectFlgObject[i - Common.D_N1_OUT_NUM], true) + "0000");
                        }
                    }
                    else
                    {
                        // nU is 1 for the first entry past the flags and 2 for the second. Both
                        // use SelectStartObject; only the tail differs, "FFFFFFFF00" for 2 and
                        // "FFFF000000" for 1.
                        int nU = i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1;
                        Cmds.Add("0WU" + strID + nU.ToString("X2") + Program_Data(N.SelectStartObject, true)
                            + (nU == 2 ? "FFFFFFFF00" : "FFFF000000"));
                    }
                }
            }

            if (Common._class.WinComu_cbox3_Check == true)
            {
                // IDs send only the timing parameters; the network block is written for CalteVia
                // alone.
                Cmds.Add("0WP" + strID + Parameter_Data(N.ParameterObject));
            }

            if (Common._class.WinComu_cbox2_Check == true)
            {
                Memo_Data(Cmds, strID, 0, m_CommonData.signalIN_N[N_Pro - 1]);
                Memo_Data(Cmds, strID, 1, m_CommonData.signalOUT_N[N_Pro - 1]);
                Memo_Data(Cmds, strID, 2, m_CommonData.signalFLAG_N[N_Pro - 1]);
                Memo_Data(Cmds, strID, 5, m_CommonData.signalNewMulti_N[N_Pro - 1]);
                Memo_Data(Cmds, strID, 6, m_CommonData.signalOldMulti_N[N_Pro - 1]);
            }

            if (Common._class.WinComu_cbox4_Check == true)
            {
                for (int i = 0; i < Common.D_BIT_NUM; i++)
                {
                    Cmds.Add("0WH" + strID + (i + 1).ToString("X2") + N.OldBitObject[i]);
                }
                for (int i = 0; unv400 == false && i < Common.D_NEW_BIT_NUM; i++)
                {
                    // The ID appears both before and after the bit number; in the CalteVia form
                    // that second position holds the column.
                    Cmds.Add("0Wb" + strID + (i + 1).ToString("X2") + strID + N.NewBitObject[i]);
                    Cmds.Add("0Wb" + strID + (i + 1).ToString("X2") + strID + "0" + N.NewBitObject_ONOFF[i]);
                }
            }

            return Write_Cmds(Cmds, nPart);
        }

        /// <summary>
        /// プログラム1行（G は strCommand、N は strCommand_SiO）
        /// </summary>
        private static string Program_Data(CommonData.SelectedData sd, bool bSiO)
        {
            // Fields are joined with no separators, so their order and widths fix the layout. Each
            // signal item contributes strCommand for CalteVia or strCommand_SiO for IDs.
            return sd.strEnable
                + (bSiO ? sd.signalitem_1.strCommand_SiO : sd.signalitem_1.strCommand)
                + sd.strCondition1_2
                + sd.strJoin
                + (bSiO ? sd.signalitem_2.strCommand_SiO : sd.signalitem_2.strCommand)
                + sd.strCondition2_2
                + sd.strStatus
                + sd.strWaitTime
                + (bSiO ? sd.signalitem_3.strCommand_SiO : sd.signalitem_3.strCommand)
                + sd.strPeriod2
                + sd.strPerJoin
                + (bSiO ? sd.signalitem_4.strCommand_SiO : sd.signalitem_4.strCommand)
                + sd.strPeriod4;
        }

        /// <summary>
        /// ハードタイマ・ON/OFFループ・RUN初期時間（シミュレーションと同じ並び）
        /// </summary>
        private static string Parameter_Data(CommonData.ParameterData_N para)
        {
            // Nine values of four hex digits each make 36 characters. In each ON/OFF loop pair,
            // the _2 value is sent before the _1 value.
            return NumberChange(para.txtHardTimerT1, "X4") + NumberChange(para.txtHardTimerT2, "X4")
                + NumberChange(para.txtONOFFroop1_2, "X4") + NumberChange(para.txtONOFFroop1_1, "X4")
                + NumberChange(para.txtONOFFroop2_2, "X4") + NumberChange(para.txtONOFFroop2_1, "X4")
                + NumberChange(para.txtONOFFroop3_2, "X4") + NumberChange(para.txtONOFFroop3_1, "X4")
                + NumberChange(para.txtRunInitialTime, "X4");
        }

        private static string Byte_Data(string strData)
        {
            // Parses a decimal string and emits it as at least two hex digits, so "10" gives "0A".
            // Non-numeric text makes Convert.ToInt32 throw.
            return Convert.ToInt32(strData).ToString("X2");
        }

        /// <summary>
        /// メモ（0WN + FF|ID + 種別 + 番号X3 + 1文字ごとの X4）
        /// </summary>
        private static void Memo_Data(List<string> Cmds, string strTrg, int nKind, CommonData.SignalItem[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                string strMemo = "";
                // Each character becomes its UTF-16 code as four hex digits. Example: a first memo
                // "AB" for CalteVia kind 0 gives "0WNFF0001" followed by "00410042". An empty memo
                // sends the header alone.
                foreach (char c in items[i].strMemo)
                {
                    strMemo += ((int)c).ToString("X4");
                }
                Cmds.Add("0WN" + strTrg + nKind.ToString("X1") + (i + 1).ToString("X3") + strMemo);
            }
        }

        /// <summary>
        /// コマンドを順に送り、進捗を nPart だけ進める
        /// </summary>
        private bool Write_Cmds(List<string> Cmds, int nPart)
        {
            string sResult;
            // Progress is computed from the value at entry, so integer rounding does not
            // accumulate. Example: start 20, nPart 30 and four commands give 27, 35, 42, 50. An
            // empty list leaves progress unchanged, and a failure leaves it at the last command
            // sent.
            int nStart = m_CommonData.Progress;
            for (int k = 0; k < Cmds.Count; k++)
            {
                if (USB_Send(Cmds[k], out sResult) == false)
                {
                    return false;
                }
                m_CommonData.Progress = Math.Min(100, nStart + nPart * (k + 1) / Cmds.Count);
            }
            return true;
        }

        /// <summary>
        /// ID のプログラムが Ver4.00 未満の構成で使えない信号か
        /// （FLAG 49～256、GFLAG 49～128、新複数選択1～64、他の ID の FLAG）
        /// </summary>
        private bool Program_N(CommonData.SignalItem signalItem, int nSlave)
        {
            bool f = false;
            // strCommand_SiO is parsed as hex and tested against three fixed ranges; the fourth
            // test also reads the top hex digit of strCommand. Example: nSiO 0x150 is in the first
            // range and returns true. nSiO 0x120 with strCommand "3120" and nSlave 1 gives 3 ≠ 2,
            // so it also returns true.
            int nSiO = Convert.ToInt32(signalItem.strCommand_SiO, 16);
            if ((0x131 <= nSiO && nSiO <= 0x200)
                || (0x431 <= nSiO && nSiO <= 0x480)
                || (0x2011 <= nSiO && nSiO <= 0x2050)
                || (0x101 <= nSiO && nSiO <= 0x200 && Convert.ToInt32(signalItem.strCommand, 16) >> 12 != nSlave + 1))
            {
                f = true;
            }
            return f;
        }
        #endregion
    }
}
