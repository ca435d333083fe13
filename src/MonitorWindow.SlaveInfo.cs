/*
 * Reads timer, counter and run-state monitor values from the controller over USB and writes them
 * into this window's monitor data. GetMonitorInfo_TimCount_N1 sends one request per selected
 * channel of a slave while holding the Common.g_Comm lock, collects the replies as CounterClass
 * entries and passes them to StrIn_N. GetMonitorInfo_TimCount_ALL builds bitmask requests for four
 * value kinds (ON timer, count, OFF timer 1, OFF timer 2) from the Common selection tables. It
 * then writes the replies into m_MonitorData_G for slave 0 or into m_MonitorData_N for a numbered
 * slave, reading them in the same index order the tables produced. GetMonitorInfo_N_RUN copies
 * each slave's run and self-check state from IsRun_All, then clears forced outputs on units whose
 * RUN state is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace QuadeTec
{
    /// <summary>
    /// MonitorWindow について
    /// </summary>
    public partial class MonitorWindow : Window
    {
        /*******************************************************************/
        //機　能：MONビューワで使う　・　タイマ、カウンタ入力データを取得する
        //引　数：Slave番号
        //復帰値：true / false
        /*******************************************************************/
        public bool GetMonitorInfo_TimCount_N1(int nSlaveNum)
        {
            String strData;
            // Receives each channel's reply through the out parameter of StartSend_0RC_USB. The
            // list reference it holds at that moment is what gets stored in the CounterClass
            // entry.
            List<int> TempWriteData = new List<int>();

            // Collects one entry per selected channel in a fixed order: kinds 0 to 3, and channel
            // numbers 0 to 4 within each kind. It stays empty when none of the twenty columns of
            // the slave's row is 1, and StrIn_N is then skipped.
            List<Common.CounterClass> TempCntClass = new List<Common.CounterClass>();

            strData = "";

            //各種データ取得
            lock (Common.g_Comm)
            {
                //0RC
                if (Common.Counter_Timer_N1[nSlaveNum, 0] == 1)
                {
                    // All twenty checks and requests run inside lock(Common.g_Comm), so other code
                    // locking the same object cannot interleave its traffic with this batch.
                    // TempCounter is a member of this class rather than a local, so each
                    // assignment here also replaces that member's value. Every list entry still
                    // refers to its own new object.
                    TempCounter = new Common.CounterClass();
                    // The request is the prefix, the slave number as two uppercase hex digits, the
                    // channel digit and CR LF. For example, nSlaveNum 3 and column 0 give
                    // "0RC030\r\n", and slave 10 gives "0RC0A0\r\n". A number above 255 would
                    // produce more than two digits.
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RC" + nSlaveNum.ToString("X2") + "0\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        // The method returns at the first failed request, so entries collected so
                        // far are dropped and StrIn_N is not called. Leaving the lock block
                        // through return still releases the lock.
                        return false;
                    }
                    // Keeps the reply data for this channel. nNo is the channel within the group
                    // (column mod 5), and nKind identifies the group: 0 for "0RC" columns 0 to 4.
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 0;
                    TempCounter.nKind = 0;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 1] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RC" + nSlaveNum.ToString("X2") + "1\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 1;
                    TempCounter.nKind = 0;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 2] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RC" + nSlaveNum.ToString("X2") + "2\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 2;
                    TempCounter.nKind = 0;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 3] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RC" + nSlaveNum.ToString("X2") + "3\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 3;
                    TempCounter.nKind = 0;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 4] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RC" + nSlaveNum.ToString("X2") + "4\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 4;
                    TempCounter.nKind = 0;
                    TempCntClass.Add(TempCounter);
                }

                //0RK
                if (Common.Counter_Timer_N1[nSlaveNum, 5] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    // Columns 5 to 9 select the "0RK" group, stored as kind 1 with nNo equal to
                    // the column minus 5. All four prefixes go through the same StartSend_0RC_USB
                    // call, differing only in the command text.
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RK" + nSlaveNum.ToString("X2") + "0\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 0;
                    TempCounter.nKind = 1;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 6] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RK" + nSlaveNum.ToString("X2") + "1\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 1;
                    TempCounter.nKind = 1;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 7] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RK" + nSlaveNum.ToString("X2") + "2\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 2;
                    TempCounter.nKind = 1;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 8] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RK" + nSlaveNum.ToString("X2") + "3\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 3;
                    TempCounter.nKind = 1;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 9] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RK" + nSlaveNum.ToString("X2") + "4\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 4;
                    TempCounter.nKind = 1;
                    TempCntClass.Add(TempCounter);
                }

                //0RJ
                if (Common.Counter_Timer_N1[nSlaveNum, 10] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    // Columns 10 to 14 select the "0RJ" group, stored as kind 2 with nNo equal to
                    // the column minus 10.
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RJ" + nSlaveNum.ToString("X2") + "0\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 0;
                    TempCounter.nKind = 2;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 11] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RJ" + nSlaveNum.ToString("X2") + "1\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 1;
                    TempCounter.nKind = 2;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 12] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RJ" + nSlaveNum.ToString("X2") + "2\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 2;
                    TempCounter.nKind = 2;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 13] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RJ" + nSlaveNum.ToString("X2") + "3\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 3;
                    TempCounter.nKind = 2;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 14] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RJ" + nSlaveNum.ToString("X2") + "4\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 4;
                    TempCounter.nKind = 2;
                    TempCntClass.Add(TempCounter);
                }

                //0RQ
                if (Common.Counter_Timer_N1[nSlaveNum, 15] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    // Columns 15 to 19 select the "0RQ" group, stored as kind 3 with nNo equal to
                    // the column minus 15. The row must therefore have at least 20 columns, or
                    // indexing column 19 throws IndexOutOfRangeException.
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RQ" + nSlaveNum.ToString("X2") + "0\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 0;
                    TempCounter.nKind = 3;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 16] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RQ" + nSlaveNum.ToString("X2") + "1\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 1;
                    TempCounter.nKind = 3;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 17] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RQ" + nSlaveNum.ToString("X2") + "2\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 2;
                    TempCounter.nKind = 3;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 18] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RQ" + nSlaveNum.ToString("X2") + "3\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 3;
                    TempCounter.nKind = 3;
                    TempCntClass.Add(TempCounter);
                }

                if (Common.Counter_Timer_N1[nSlaveNum, 19] == 1)
                {
                    TempCounter = new Common.CounterClass();
                    if (Common.ctrlUsbDevice.StartSend_0RC_USB("0RQ" + nSlaveNum.ToString("X2") + "4\r\n", Common.D_SEND_LENGTH, out TempWriteData) == false)
                    {
                        mainWindow.Err_Message_Disp(strData);
                        return false;
                    }
                    TempCounter.nData = TempWriteData;
                    TempCounter.nNo = 4;
                    TempCounter.nKind = 3;
                    TempCntClass.Add(TempCounter);
                }
            }//lock(Common.g_Comm)

            // bRet is never changed after this, so reaching this point always returns true.
            // Failures were already reported through the early returns inside the lock.
            bool bRet = true;

            // The collected entries are stored outside the lock, using the slave number shifted
            // down by one: slave 1 is stored at index 0, slave 2 at index 1, and so on.
            if (TempCntClass.Count > 0)
            {
                //入力情報の格納
                this.StrIn_N(nSlaveNum - 1, TempCntClass);
            }


            return bRet;
        }


        /*******************************************************************/
        //機　能：MONビューワで使う　・　タイマ、カウンタ入力データを取得する
        //引　数：Slave番号
        //復帰値：true / false
        /*******************************************************************/
        public bool GetMonitorInfo_TimCount_ALL(int nSlaveNum)
        {
            // Stays true unless one of the four requests fails, in which case the method returns
            // false before any monitor data is written.
            bool bRet = true;
            // Each reply is a list of blocks, and each block is a list of value strings. The
            // storing loops address them as [block][position], with position 0 to 27. A list stays
            // empty when its kind has no selected element and its request is skipped.
            List<List<string>> strTimerON_ReadData = new List<List<string>>();
            List<List<string>> strCount_ReadData = new List<List<string>>();
            List<List<string>> strTimerOFF_ReadData = new List<List<string>>();
            List<List<string>> strTimerOFF2_ReadData = new List<List<string>>();

            // Each mask array holds one int per whole byte of (Length - D_CalteVia_OUT_NUM)
            // elements, and integer division drops any remainder. For example, a difference of 20
            // gives 2 bytes covering elements 0 to 15. Each int only ever receives bits 0 to 7, so
            // it formats as two hex digits.
            int[] TempTimerON_WriteData = new int[(Common.Counter_Timer_CalteVia_V200.Length - Common.D_CalteVia_OUT_NUM) / 8];
            int[] TempCount_WriteData = new int[(Common.Counter_Timer_CalteVia_V200.Length - Common.D_CalteVia_OUT_NUM) / 8];
            int[] TempTimerOFF_WriteData = new int[(Common.Counter_Timer_CalteVia_V200.Length - Common.D_CalteVia_OUT_NUM) / 8];
            int[] TempTimerOFF2_WriteData = new int[(Common.Counter_Timer_CalteVia_V200.Length - Common.D_CalteVia_OUT_NUM) / 8];

            // The slave-side masks are sized from row 0 of Counter_Timer_N1_V400, minus one
            // element. Element 0 of a slave row is not packed into bytes; it is sent separately as
            // a single character.
            int[] TempTimerON_WriteData_N = new int[(Common.Counter_Timer_N1_V400[0].Length - 1) / 8];
            int[] TempCount_WriteData_N = new int[(Common.Counter_Timer_N1_V400[0].Length - 1) / 8];
            int[] TempTimerOFF_WriteData_N = new int[(Common.Counter_Timer_N1_V400[0].Length - 1) / 8];
            int[] TempTimerOFF2_WriteData_N = new int[(Common.Counter_Timer_N1_V400[0].Length - 1) / 8];


            // The request payloads, in order: ON timer mask, count mask, OFF timer 1 mask and OFF
            // timer 2 mask. Each starts as the hex bytes, followed by single '0'/'1' characters.
            String strDataKind = "";
            String strDataKind_N = "";
            String strDataKind_N2 = "";
            String strDataKind_N3 = "";

            // Each counter tallies how many selected elements its kind has. Before sending, it is
            // converted into the block number that goes into the request.
            int nTimerON_Cnt = 0;
            int nCount_Cnt = 0;
            int nTimerOFF_Cnt = 0;
            int nTimerOFF2_Cnt = 0;

            // Two-character slave field of every request. It is "FF" for slave 0 and the two-digit
            // uppercase hex number otherwise, so slave 3 gives "03".
            String strSlaveKind = "";

            if (nSlaveNum == 0)
            {
                strSlaveKind = "FF";

                //1の始動結果取得
                for (int i = 0; i < (Common.Counter_Timer_CalteVia_V200.Length - Common.D_CalteVia_OUT_NUM) / 8; i++)
                {
                    // Packs eight table elements into one byte: bit j of byte i is element j +
                    // i*8. For example, if only elements 8 and 11 have ONTimer == 1, byte 1
                    // becomes 1 + 8 = 9. Only a flag value of exactly 1 counts as selected.
                    for (int j = 0; j < 8; j++)
                    {
                        if ((Common.Counter_Timer_CalteVia_V200[j + i * 8].ONTimer == 1))
                        { TempTimerON_WriteData[i] += 1 << j; nTimerON_Cnt++; }

                        if ((Common.Counter_Timer_CalteVia_V200[j + i * 8].Counter == 1))
                        { TempCount_WriteData[i] += 1 << j; nCount_Cnt++; }

                        if ((Common.Counter_Timer_CalteVia_V200[j + i * 8].OFFTimer1 == 1))
                        { TempTimerOFF_WriteData[i] += 1 << j; nTimerOFF_Cnt++; }

                        if ((Common.Counter_Timer_CalteVia_V200[j + i * 8].OFFTimer2 == 1))
                        { TempTimerOFF2_WriteData[i] += 1 << j; nTimerOFF2_Cnt++; }
                    }
                }

                // Byte 0 comes first in the string. Masks of { 0x09, 0x80 } give "0980".
                for (int i = 0; i < TempTimerON_WriteData.Length; i++)
                {
                    strDataKind += TempTimerON_WriteData[i].ToString("X2");
                    strDataKind_N += TempCount_WriteData[i].ToString("X2");
                    strDataKind_N2 += TempTimerOFF_WriteData[i].ToString("X2");
                    strDataKind_N3 += TempTimerOFF2_WriteData[i].ToString("X2");
                }

                //↓ES-MiO用
                for (int i = Common.D_GFLG_NUM; i < Common.Counter_Timer_CalteVia_V200.Length; i++)
                {
                    // Elements from D_GFLG_NUM to the end of the table are appended after the hex
                    // bytes as one '0' or '1' character each. Every '1' also adds to that kind's
                    // count, on top of any count from the packing loop.
                    if ((Common.Counter_Timer_CalteVia_V200[i].ONTimer == 1))
                    { strDataKind += "1"; nTimerON_Cnt++; }
                    else
                    { strDataKind += "0"; }

                    if ((Common.Counter_Timer_CalteVia_V200[i].Counter == 1))
                    { strDataKind_N += "1"; nCount_Cnt++; }
                    else
                    { strDataKind_N += "0"; }

                    if ((Common.Counter_Timer_CalteVia_V200[i].OFFTimer1 == 1))
                    { strDataKind_N2 += "1"; nTimerOFF_Cnt++; }
                    else
                    { strDataKind_N2 += "0"; }

                    if ((Common.Counter_Timer_CalteVia_V200[i].OFFTimer2 == 1))
                    { strDataKind_N3 += "1"; nTimerOFF2_Cnt++; }
                    else
                    { strDataKind_N3 += "0"; }
                }
            }
            else
            {
                //2以降の始動結果取得
                strSlaveKind = nSlaveNum.ToString("X2");

                // For a numbered slave, bit j of byte i is element j + i*8 + 1, so element 0 of
                // the row is left out of the bytes. For example, element 1 is bit 0 of byte 0, and
                // element 9 is bit 0 of byte 1.
                for (int i = 0; i < (Common.Counter_Timer_N1_V400[nSlaveNum - 1].Length - 1) / 8; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][j + i * 8 + 1].ONTimer == 1))
                        { TempTimerON_WriteData_N[i] += 1 << j; nTimerON_Cnt++; }

                        if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][j + i * 8 + 1].Counter == 1))
                        { TempCount_WriteData_N[i] += 1 << j; nCount_Cnt++; }

                        if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][j + i * 8 + 1].OFFTimer1 == 1))
                        { TempTimerOFF_WriteData_N[i] += 1 << j; nTimerOFF_Cnt++; }

                        if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][j + i * 8 + 1].OFFTimer2 == 1))
                        { TempTimerOFF2_WriteData_N[i] += 1 << j; nTimerOFF2_Cnt++; }
                    }
                }

                // Only (D_N1_OUT_NUM + D_N1_FLG_NUM)/8 bytes are written to the payload, even if
                // the mask arrays are longer.
                for (int i = 0; i < (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) / 8; i++)
                {
                    strDataKind += TempTimerON_WriteData_N[i].ToString("X2");
                    strDataKind_N += TempCount_WriteData_N[i].ToString("X2");
                    strDataKind_N2 += TempTimerOFF_WriteData_N[i].ToString("X2");
                    strDataKind_N3 += TempTimerOFF2_WriteData_N[i].ToString("X2");
                }

                //各出力のON/OFF
                if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][0].ONTimer == 1))
                { strDataKind += "1"; nTimerON_Cnt++; }
                else
                { strDataKind += "0"; }

                // After the bytes, element 0 of the slave row is appended as a single '0' or '1'
                // for each kind, as the ON timer case just above does. The storing loops below
                // therefore read element 0's value after all the other selected values.
                if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][0].Counter == 1))
                { strDataKind_N += "1"; nCount_Cnt++; }
                else
                { strDataKind_N += "0"; }

                if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][0].OFFTimer1 == 1))
                { strDataKind_N2 += "1"; nTimerOFF_Cnt++; }
                else
                { strDataKind_N2 += "0"; }

                if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][0].OFFTimer2 == 1))
                { strDataKind_N3 += "1"; nTimerOFF2_Cnt++; }
                else
                { strDataKind_N3 += "0"; }
            }


            // A kind with no selected element sends no request. Otherwise its count is turned into
            // a block number by dividing by 28, which matches the 28 positions per reply block
            // used by the storing loops.
            if (nTimerON_Cnt != 0)
            {
                if (nSlaveNum != 0)
                {
                    // For a numbered slave, an exact multiple of 28 is reduced by one, while other
                    // counts are just divided. 56 gives 2 - 1 = 1, 30 gives 1 and 27 gives 0.
                    if (nTimerON_Cnt % 28 == 0)
                    {
                        nTimerON_Cnt = nTimerON_Cnt / 28;
                        nTimerON_Cnt = nTimerON_Cnt - 1;
                    }
                    else
                    {
                        nTimerON_Cnt = nTimerON_Cnt / 28;
                    }
                }
                else
                {
                    // Slave 0 uses plain division with no adjustment, so 56 gives 2 here.
                    nTimerON_Cnt = nTimerON_Cnt / 28;
                }

                // The request is the prefix, slave field, block number and ON timer payload,
                // followed by CR LF. The block number is formatted with "X1", which gives one hex
                // digit for values up to 15. Slave 0 with block 1 and payload "0980" gives
                // "0REFF10980\r\n". The same slave and block values are also passed to
                // StartSend_0RE_USB.
                if (Common.ctrlUsbDevice.StartSend_0RE_USB("0RE" + strSlaveKind + nTimerON_Cnt.ToString("X1") + strDataKind + "\r\n", Common.D_SEND_LENGTH, out strTimerON_ReadData, nSlaveNum, nTimerON_Cnt) == false)
                {
                    // A failed request reports its prefix and stops at once. Kinds later in the
                    // order are not requested, and no monitor data is written.
                    this.mainWindow.Err_Message_Disp("0RE");
                    bRet = false;
                    return bRet;
                }
            }
            if (nCount_Cnt != 0)
            {
                if (nSlaveNum != 0)
                {
                    if (nCount_Cnt % 28 == 0)
                    {
                        nCount_Cnt = nCount_Cnt / 28;
                        nCount_Cnt = nCount_Cnt - 1;
                    }
                    else
                    {
                        nCount_Cnt = nCount_Cnt / 28;
                    }
                }
                else
                {
                    nCount_Cnt = nCount_Cnt / 28;
                }
                // Writes the prefix to the console before the count request; nothing else in this
                // method uses that output.
                System.Console.WriteLine("0Ro");

                // The count request has the same layout as the ON timer one, using the count
                // payload strDataKind_N.
                if (Common.ctrlUsbDevice.StartSend_0RE_USB("0Ro" + strSlaveKind + nCount_Cnt.ToString("X1") + strDataKind_N + "\r\n", Common.D_SEND_LENGTH, out strCount_ReadData, nSlaveNum, nCount_Cnt) == false)
                {
                    this.mainWindow.Err_Message_Disp("0Ro");
                    bRet = false;
                    return bRet;
                }
            }
            if (nTimerOFF_Cnt != 0)
            {
                if (nSlaveNum != 0)
                {
                    if (nTimerOFF_Cnt % 28 == 0)
                    {
                        nTimerOFF_Cnt = nTimerOFF_Cnt / 28;
                        nTimerOFF_Cnt = nTimerOFF_Cnt - 1;
                    }
                    else
                    {
                        nTimerOFF_Cnt = nTimerOFF_Cnt / 28;
                    }
                }
                else
                {
                    nTimerOFF_Cnt = nTimerOFF_Cnt / 28;
                }

                // The OFF timer 1 request uses the "0Rp" prefix and the strDataKind_N2 payload,
                // with the block number worked out the same way.
                if (Common.ctrlUsbDevice.StartSend_0RE_USB("0Rp" + strSlaveKind + nTimerOFF_Cnt.ToString("X1") + strDataKind_N2 + "\r\n", Common.D_SEND_LENGTH, out strTimerOFF_ReadData, nSlaveNum, nTimerOFF_Cnt) == false)
                {
                    this.mainWindow.Err_Message_Disp("0Rp");
                    bRet = false;
                    return bRet;
                }
            }
            if (nTimerOFF2_Cnt != 0)
            {
                if (nSlaveNum != 0)
                {
                    if (nTimerOFF2_Cnt % 28 == 0)
                    {
                        nTimerOFF2_Cnt = nTimerOFF2_Cnt / 28;
                        nTimerOFF2_Cnt = nTimerOFF2_Cnt - 1;
                    }
                    else
                    {
                        nTimerOFF2_Cnt = nTimerOFF2_Cnt / 28;
                    }
                }
                else
                {
                    nTimerOFF2_Cnt = nTimerOFF2_Cnt / 28;
                }

                // The OFF timer 2 request uses the "0Rq" prefix and the strDataKind_N3 payload. It
                // is the last request before the replies are stored.
                if (Common.ctrlUsbDevice.StartSend_0RE_USB("0Rq" + strSlaveKind + nTimerOFF2_Cnt.ToString("X1") + strDataKind_N3 + "\r\n", Common.D_SEND_LENGTH, out strTimerOFF2_ReadData, nSlaveNum, nTimerOFF2_Cnt) == false)
                {
                    this.mainWindow.Err_Message_Disp("0Rq");
                    bRet = false;
                    return bRet;
                }
            }

            //共通
            int i1 = 0;
            // i1 selects the reply block and j1 the position inside it. They are reset before each
            // kind, because each kind has its own reply list.
            int j1 = 0;

            // Hold the table indices selected for each kind, in ascending order. Reply values are
            // consumed in this same order.
            List<int> TempDataNo1 = new List<int>();
            List<int> TempDataNo2 = new List<int>();
            List<int> TempDataNo3 = new List<int>();
            List<int> TempDataNo4 = new List<int>();


            if (nSlaveNum == 0)
            {
                // For slave 0 the whole table is scanned here, including elements that the packing
                // loop above did not cover.
                for (int i = 0; i < Common.Counter_Timer_CalteVia_V200.Length; i++)
                {
                    if ((Common.Counter_Timer_CalteVia_V200[i].ONTimer == 1))
                    {
                        TempDataNo1.Add(i);
                    }
                    if ((Common.Counter_Timer_CalteVia_V200[i].Counter == 1))
                    {
                        TempDataNo2.Add(i);
                    }
                    if ((Common.Counter_Timer_CalteVia_V200[i].OFFTimer1 == 1))
                    {
                        TempDataNo3.Add(i);
                    }
                    if ((Common.Counter_Timer_CalteVia_V200[i].OFFTimer2 == 1))
                    {
                        TempDataNo4.Add(i);
                    }
                }


                //始動結果格納
                for (int i = 0; i < TempDataNo1.Count; i++)
                {
                    // Indices below D_GFLG_NUM are stored into FLAGMonitorIO at the same index.
                    // Higher indices are stored into OUTMonitorIO shifted down by D_GFLG_NUM, so
                    // index D_GFLG_NUM maps to output 0.
                    if(TempDataNo1[i]<Common.D_GFLG_NUM)
                    {
                        double fTemp = 0;

                        // The reply text is parsed with Ex_France.TryParseFloat and divided by 10.
                        // For example, "125" becomes 12.5. If parsing fails, the stored value
                        // keeps its previous content, but the position still advances.
                        if (Ex_France.TryParseFloat(strTimerON_ReadData[i1][j1], out fTemp))
                        {
                            m_MonitorData_G.FLAGMonitorIO[TempDataNo1[i]].ONTimer = fTemp / 10.0;
                        }

                    }
                    else
                    {                        
                        double fTemp = 0;

                        if (Ex_France.TryParseFloat(strTimerON_ReadData[i1][j1], out fTemp))
                        {
                            m_MonitorData_G.OUTMonitorIO[TempDataNo1[i] - Common.D_GFLG_NUM].ONTimer = fTemp / 10.0;
                        }
                    }

                    // After position 27 the read moves to the next block. The 29th selected value
                    // is read at [1][0], and the 30th at [1][1].
                    j1++;
                    if (j1 > 27)
                    {
                        i1++;
                        j1 = 0;
                    }
                }

                //Count
                i1 = 0;
                // The count is read from the start of its own reply list.
                j1 = 0;


                for (int i = 0; i < TempDataNo2.Count; i++)
                {
                    if (TempDataNo2[i] < Common.D_GFLG_NUM)
                    {
                        // Counts are converted with Convert.ToInt32, which throws FormatException
                        // on non-numeric text and OverflowException on values outside the int
                        // range. A bad timer value, by contrast, is only skipped.
                        m_MonitorData_G.FLAGMonitorIO[TempDataNo2[i]].Count = (int)Convert.ToInt32(strCount_ReadData[i1][j1]);
                    }
                    else
                    {
                        m_MonitorData_G.OUTMonitorIO[TempDataNo2[i] - Common.D_GFLG_NUM].Count = (int)Convert.ToInt32(strCount_ReadData[i1][j1]);
                    }                    

                    j1++;
                    if (j1 > 27)
                    {
                        i1++;
                        j1 = 0;
                    }
                }

                //TimerOFF
                i1 = 0;
                j1 = 0;

                // OFF timer 1 values use the same index mapping, divide-by-ten parsing and
                // 28-per-block stepping as the ON timer loop.
                for (int i = 0; i < TempDataNo3.Count; i++)
                {
                    if (TempDataNo3[i] < Common.D_GFLG_NUM)
                    {
                        double fTemp = 0;

                        if (Ex_France.TryParseFloat(strTimerOFF_ReadData[i1][j1], out fTemp))
                        {
                            m_MonitorData_G.FLAGMonitorIO[TempDataNo3[i]].OFFTimer1 = fTemp / 10.0;
                        }
                    }
                    else
                    {
                        double fTemp = 0;

                        if (Ex_France.TryParseFloat(strTimerOFF_ReadData[i1][j1], out fTemp))
                        {
                            m_MonitorData_G.OUTMonitorIO[TempDataNo3[i] - Common.D_GFLG_NUM].OFFTimer1 = fTemp / 10.0;
                        }
                    }
                    j1++;
                    if (j1 > 27)
                    {
                        i1++;
                        j1 = 0;
                    }
                }

                //TimerOFF2
                i1 = 0;
                j1 = 0;

                // OFF timer 2 values follow the same pattern, read from the fourth reply list.
                for (int i = 0; i < TempDataNo4.Count; i++)
                {
                    if (TempDataNo4[i] < Common.D_GFLG_NUM)
                    {
                        double fTemp = 0;

                        if (Ex_France.TryParseFloat(strTimerOFF2_ReadData[i1][j1], out fTemp))
                        {
                            m_MonitorData_G.FLAGMonitorIO[TempDataNo4[i]].OFFTimer2 = fTemp / 10.0;
                        }
                    }
                    else
                    {
                        double fTemp = 0;

                        if (Ex_France.TryParseFloat(strTimerOFF2_ReadData[i1][j1], out fTemp))
                        {
                            m_MonitorData_G.OUTMonitorIO[TempDataNo4[i] - Common.D_GFLG_NUM].OFFTimer2 = fTemp / 10.0;
                        }
                    }
                    j1++;
                    if (j1 > 27)
                    {
                        i1++;
                        j1 = 0;
                    }
                }
            }//if (nSlaveNum == 0)
            else
            {
                //2以降の始動結果取得
                for (int k = 0; k < Common.Counter_Timer_N1_V400[nSlaveNum - 1].Length; k++)
                {
                    // For a numbered slave the scan covers the whole row, including element 0, so
                    // element 0 can appear first in each index list.
                    if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][k].ONTimer == 1))
                    {
                        TempDataNo1.Add(k);
                    }
                    if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][k].Counter == 1))
                    {
                        TempDataNo2.Add(k);
                    }
                    if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][k].OFFTimer1 == 1))
                    {
                        TempDataNo3.Add(k);
                    }
                    if ((Common.Counter_Timer_N1_V400[nSlaveNum - 1][k].OFFTimer2 == 1))
                    {
                        TempDataNo4.Add(k);
                    }
                }


                //始動結果格納
                int k1 = 0;

                double fTemp = 0;
                double fTemp1 = 0;
                double fTemp2 = 0;

                // baU records that element 0 (the run output) is selected for the current kind.
                // Its value is not read inside the loop; it is read afterwards, at the position
                // following all the other values.
                bool baU = false;

                for (k1 = 0; k1 < TempDataNo1.Count; k1++)
                {
                    // Index 0 does not advance j1, so the other values keep the positions they had
                    // in the reply.
                    if (TempDataNo1[k1] == 0)
                    {
                        baU = true;
                    }
                    else
                    {
                        // Indices 1 to D_N1_OUT_NUM are stored into OUTMonitorIO at the index
                        // minus one, so index 1 maps to output 0.
                        if (TempDataNo1[k1] < Common.D_N1_OUT_NUM + 1)
                        {
                            if (Ex_France.TryParseFloat(strTimerON_ReadData[i1][j1], out fTemp))
                            {
                                m_MonitorData_N[nSlaveNum - 1].OUTMonitorIO[TempDataNo1[k1] - 1].ONTimer = fTemp / 10.0;
                            }
                        }
                        else if (Common.D_N1_OUT_NUM < TempDataNo1[k1])
                        {
                            // Indices above D_N1_OUT_NUM are stored into FLAGMonitorIO at the
                            // index minus D_N1_OUT_NUM minus 1, so index D_N1_OUT_NUM + 1 maps to
                            // flag 0.
                            if (Ex_France.TryParseFloat(strTimerON_ReadData[i1][j1], out fTemp1))
                            {
                                m_MonitorData_N[nSlaveNum - 1].FLAGMonitorIO[TempDataNo1[k1] - Common.D_N1_OUT_NUM - 1].ONTimer = fTemp1 / 10.0;
                            }

                        }

                        j1++;
                        if (j1 > 27)
                        {
                            i1++;
                            j1 = 0;
                        }
                    }
                }
                //運転出力
                if (baU == true)
                {
                    // i1 and j1 now point just past the last value read in the loop. If three
                    // other ON timer values were selected, the run output's value is read at
                    // [0][3], matching element 0's character coming last in the request.
                    if (Ex_France.TryParseFloat(strTimerON_ReadData[i1][j1], out fTemp2))
                    {
                        m_MonitorData_N[nSlaveNum - 1].UntenMonitorIO.ONTimer = fTemp2 / 10.0;
                    }


                }
                //Count
                i1 = 0;
                // The count pass resets the reply position and the run-output marker before
                // scanning its own index list.
                j1 = 0;
                baU = false;
                for (k1 = 0; k1 < TempDataNo2.Count; k1++)
                {
                    if (TempDataNo2[k1] == 0)
                    {
                        baU = true;
                    }
                    else
                    {
                        if (TempDataNo2[k1] < Common.D_N1_OUT_NUM + 1)
                        {
                            // Outputs and flags map the same way as for the ON timer, but
                            // Convert.ToInt32 throws on unreadable text instead of skipping it.
                            m_MonitorData_N[nSlaveNum - 1].OUTMonitorIO[TempDataNo2[k1] - 1].Count = (int)Convert.ToInt32(strCount_ReadData[i1][j1]);
                        }
                        else if (Common.D_N1_OUT_NUM < TempDataNo2[k1])
                        {
                            m_MonitorData_N[nSlaveNum - 1].FLAGMonitorIO[TempDataNo2[k1] - Common.D_N1_OUT_NUM - 1].Count = (int)Convert.ToInt32(strCount_ReadData[i1][j1]);
                        }
                        j1++;
                        if (j1 > 27)
                        {
                            i1++;
                            j1 = 0;
                        }
                    }
                }
                if (baU == true)
                {
                    // The run output's count comes from the position after all the other counts.
                    m_MonitorData_N[nSlaveNum - 1].UntenMonitorIO.Count = (int)Convert.ToInt32(strCount_ReadData[i1][j1]);
                }

                //TimerOFF
                i1 = 0;
                j1 = 0;
                baU = false;

                // The OFF timer 1 pass repeats the ON timer mapping on the third reply list, with
                // the run output again read last.
                for (k1 = 0; k1 < TempDataNo3.Count; k1++)
                {
                    if (TempDataNo3[k1] == 0)
                    {
                        baU = true;
                    }
                    else
                    {
                        if (TempDataNo3[k1] < Common.D_N1_OUT_NUM + 1)
                        {
                            if (Ex_France.TryParseFloat(strTimerOFF_ReadData[i1][j1], out fTemp))
                            {
                                m_MonitorData_N[nSlaveNum - 1].OUTMonitorIO[TempDataNo3[k1] - 1].OFFTimer1 = fTemp / 10.0;
                            }
                        }
                        else if (Common.D_N1_OUT_NUM < TempDataNo3[k1])
                        {
                            if (Ex_France.TryParseFloat(strTimerOFF_ReadData[i1][j1], out fTemp1))
                            {
                                m_MonitorData_N[nSlaveNum - 1].FLAGMonitorIO[TempDataNo3[k1] - Common.D_N1_OUT_NUM - 1].OFFTimer1 = fTemp1 / 10.0;
                            }

                        }
                        j1++;
                        if (j1 > 27)
                        {
                            i1++;
                            j1 = 0;
                        }
                    }
                }

                // Read only when element 0 was selected, from the slot after the other OFF timer 1
                // values. The value is divided by 10 like the others.
                if (baU == true)
                {
                    if (Ex_France.TryParseFloat(strTimerOFF_ReadData[i1][j1], out fTemp2))
                    {
                        m_MonitorData_N[nSlaveNum - 1].UntenMonitorIO.OFFTimer1 = fTemp2 / 10.0;
                    }
                }

                //TimerOFF2
                i1 = 0;
                j1 = 0;
                baU = false;

                // The OFF timer 2 pass repeats the same mapping on the fourth reply list.
                for (k1 = 0; k1 < TempDataNo4.Count; k1++)
                {
                    if (TempDataNo4[k1] == 0)
                    {
                        baU = true;
                    }
                    else
                    {
                        if (TempDataNo4[k1] < Common.D_N1_OUT_NUM + 1)
                        {
                            if (Ex_France.TryParseFloat(strTimerOFF2_ReadData[i1][j1], out fTemp))
                            {
                                m_MonitorData_N[nSlaveNum - 1].OUTMonitorIO[TempDataNo4[k1] - 1].OFFTimer2 = fTemp / 10.0;
                            }
                        }
                        else if (Common.D_N1_OUT_NUM < TempDataNo4[k1])
                        {
                            if (Ex_France.TryParseFloat(strTimerOFF2_ReadData[i1][j1], out fTemp1))
                            {
                                m_MonitorData_N[nSlaveNum - 1].FLAGMonitorIO[TempDataNo4[k1] - Common.D_N1_OUT_NUM - 1].OFFTimer2 = fTemp1 / 10.0;
                            }
                        }
                        j1++;
                        if (j1 > 27)
                        {
                            i1++;
                            j1 = 0;
                        }
                    }
                }
                // The run output's OFF timer 2 value is stored only if it parses, and is divided
                // by 10.
                if (baU == true)
                {
                    if(Ex_France.TryParseFloat(strTimerOFF2_ReadData[i1][j1], out fTemp2))
                    {
                        m_MonitorData_N[nSlaveNum - 1].UntenMonitorIO.OFFTimer2 = fTemp2 / 10.0;    
                    }
                    
                }

            }
            return bRet;
        }

        /*******************************************************************/
        //機　能：MONビューワで使う　・　RUN情報を取得する
        //引　数：なし
        //復帰値：true / false
        /*******************************************************************/
        public bool GetMonitorInfo_N_RUN()
        {
            // Returns true only when IsRun_All succeeds. In that case the forced-output clearing
            // below also runs.
            bool bRet = false;

            // nCnt starts at 1 while i starts at 2, so entry i of the returned arrays is stored at
            // m_MonitorData_N[i - 2].
            int nCnt = 1;

            // Both arrays are replaced by whatever IsRun_All assigns through its out parameters;
            // the 17-element allocations only serve as initial values.
            int[] nRead = new int[17];
            bool[] bRun = new bool[17];

            bool bFlg = false;
            bool bInit = false;

            if (this.mainWindow.IsRun_All(out bRun, out nRead) == true)
            {
                bRet = true;

                // Loops from 2 to D_CONT_NUM inclusive. i = 2 fills slave index 0, and i =
                // D_CONT_NUM fills index D_CONT_NUM - 2. The returned arrays must have more than
                // D_CONT_NUM entries.
                for (int i = 2; i < Common.D_CONT_NUM + 1; i++)
                {
                    //1以降の実行状態を取得
                    bFlg = bRun[i];

                    //1以降のセルフチェック
                    if ((nRead[i] & 1) != 0
                    && (nRead[i] & 0x04) == 0
                    && (nRead[i] & 0x08) != 0)
                    {
                        // Self-check passes when bit 0 is set, bit 2 is clear and bit 3 is set.
                        // 0x09 passes, 0x0D fails because bit 2 is set, and 0x08 fails because bit
                        // 0 is clear.
                        bInit = true;
                    }
                    else
                    {
                        bInit = false;
                    }

                    // Run state and self-check result are written for each slave index covered by
                    // the loop.
                    m_MonitorData_N[nCnt - 1].RUNMonitorIO.IO_State = bFlg;

                    m_MonitorData_N[nCnt - 1].INITMonitorIO.IO_State = bInit;

                    nCnt++;
                }
            }
            else
            {
                // If IsRun_All fails, the method returns false at once, and no RUN, INIT or
                // forced-output value is changed.
                bRet = false;
                return bRet;
            }

            //Master実行時はMaster・Slaveの強制出力を取り消し
            if (m_MonitorData_G.RUNMonitorIO.IO_State == true)
            {
                // The master's RUN state is not written in this method; it is read as it currently
                // stands. When it is set, every master output from 0 to D_CalteVia_OUT_NUM - 1 has
                // its forced output cleared.
                for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                {
                    m_MonitorData_G.OUTMonitorIO[i].ForcedOutput = false;
                }

                // While the master runs, forced outputs are also cleared on every slave, whatever
                // that slave's own RUN state is.
                for (int i = 0; i < Common.D_N1_NUM; i++)
                {
                    for (int n = 0; n < Common.D_N1_OUT_NUM; n++)
                    {
                        m_MonitorData_N[i].OUTMonitorIO[n].ForcedOutput = false;
                    }
                }
            }

            // Independently of the master, each slave whose RUN state was set in the loop above
            // has all of its outputs' forced flags cleared.
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                //Slave実動時は強制出力を取り消しを行う
                if (m_MonitorData_N[i].RUNMonitorIO.IO_State == true)
                {
                    for (int n = 0; n < Common.D_N1_OUT_NUM; n++)
                    {
                        m_MonitorData_N[i].OUTMonitorIO[n].ForcedOutput = false;
                    }
                }
            }

            // Always true at this point, since the only false path returned earlier.
            return bRet;
        }
    }
};
