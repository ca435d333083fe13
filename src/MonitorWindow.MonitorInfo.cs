/*
 * Polls a controller through Common.ctrlUsbDevice and turns each reply into boolean IO_State
 * entries: the master's into m_MonitorData_G, the slaves' into m_MonitorData_N, and timer/counter
 * readings into rows handed to StrIn. Every method holds a lock on Common.g_Comm for the whole
 * send-and-decode, so it runs one at a time with any other code that locks the same object.
 * Replies are unpacked either one hex character at a time or one byte nibble at a time. Bits go
 * into consecutive array entries, lowest bit first, usually walking from the end of a field toward
 * its front. On a failed send the reply text goes to mainWindow.Err_Message_Disp and the method
 * returns false. Entries written before a later failure keep their new values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using static QuadeTec.Common;

namespace QuadeTec
    {
    /// <summary>
    /// MonitorWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MonitorWindow : Window
    {
#region モニタ情報の取得

        //------------------------------------------------
        // 指定されたスレーブの情報を取得する
        //------------------------------------------------
        public bool GetMonitorInfo_ALL(int nSlaveNum)
        {
            // nSlaveNum 0 selects the master, whose reply is ASCII hex parsed by character
            // position. Any other value selects that slave, whose binary reply fills
            // m_MonitorData_N[nSlaveNum - 1], so slave numbers start at 1. Returns true only when
            // the exchange succeeds, and for the master also the IsRun_All query.
            bool bRet = true;
            // These string arrays only keep each character as it is consumed. The decoded results
            // live in the monitor data arrays, and i is the running index into whichever
            // destination array the current block fills.
            string[] szVal0Rl = new string[D_BIT_NUM];
            string[] szValOld1 = new string[D_BIT_NUM];
            string[] szMonitorDataALL = new string[D_NEW_BIT_NUM]; // 取得したフラグデータを格納
            string[] Tmp = new string[D_GFLG_NUM];
            string[] CalteViaIn = new string[(D_CalteVia_IN_NUM + D_CalteVia_OUT_NUM)];
            int i = 0;
            string szTmp = "";
            string GetData = "";

            // Both arrays are replaced by IsRun_All's out arguments before they are read.
            int[] key = new int[17];
            bool[] IsRunData = new bool[17];

            
            // The early returns inside the block still release the lock, because lock exits
            // through a finally.
            lock (Common.g_Comm)
            {


                    // スレーブ番号を取得する。(0はマスターコントローラ指定)
                    if (nSlaveNum == 0)
                    {
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_USB("0RlFF\r\n", D_SEND_LENGTH, out GetData))
                        {
                            // A failed send leaves the error text in GetData, and the user sees it
                            // before the method returns false. No monitor entry has been touched
                            // at this point.
                            mainWindow.Err_Message_Disp(GetData);
                            bRet = false;
                            return bRet;
                        }

                        // モニタ情報の解析
                        int j = 0;
                        // Characters 61 down to 30 (32 hex digits, 128 bits) form the flag block,
                        // read from its end, so character 61 supplies FLAGMonitorIO[0..3]. A reply
                        // shorter than 62 characters makes Substring throw, and a non-hex
                        // character makes Convert.ToInt32 throw FormatException.
                        for (int k = 61; k > 29; --k)
                        {
                            Tmp[j] = GetData.Substring(k, 1);
                            // Each digit becomes a four-character binary string with leading
                            // zeros, e.g. "A" becomes "1010" and "3" becomes "0011".
                            szTmp = Convert.ToString(Convert.ToInt32(Tmp[j], 16), 2).PadLeft(4, '0');

                            // Reading the binary string from its last character takes bit 0 first:
                            // for "1010" the next four entries become false, true, false, true.
                            for (int l = szTmp.Length - 1; l >= 0; --l)
                            {
                                if (szTmp.Substring(l, 1) == "0")
                                    m_MonitorData_G.FLAGMonitorIO[i].IO_State = false;
                                else
                                    m_MonitorData_G.FLAGMonitorIO[i].IO_State = true;

                                ++i;
                            }
                            ++j;
                        }

                        // モニタ情報の解析
                        i = 0;
                        j = 0;
                        // Characters 29 down to 14 (16 digits, 64 bits) fill NewMultiMonitorIO. A
                        // NUL character is skipped without advancing i, so the next digit's bits
                        // take the indexes it would have used, and the highest entries keep their
                        // previous values.
                        for (int k = 29; k > 13; --k)
                        {
                            if (GetData.Substring(k, 1) != "\0")
                            {
                                szMonitorDataALL[j] = GetData.Substring(k, 1);
                                szTmp = Convert.ToString(Convert.ToInt32(szMonitorDataALL[j], 16), 2).PadLeft(4, '0');

                                for (int l = szTmp.Length - 1; l >= 0; --l)
                                {
                                    if (szTmp.Substring(l, 1) == "0")
                                        m_MonitorData_G.NewMultiMonitorIO[i].IO_State = false;
                                    else
                                        m_MonitorData_G.NewMultiMonitorIO[i].IO_State = true;

                                    ++i;
                                }
                                ++j;
                            }
                        }

                        i = 0;
                        j = 0;
                        // Characters 13 down to 10 (four digits, 16 bits) fill
                        // OldMultiMonitorIO_OFF, with the same NUL skipping.
                        for (int k = 13; k > 9; --k)
                        {
                            if (GetData.Substring(k, 1) != "\0")
                            {
                                szVal0Rl[j] = GetData.Substring(k, 1);
                                szTmp = Convert.ToString(Convert.ToInt32(szVal0Rl[j], 16), 2).PadLeft(4, '0');

                                for (int l = szTmp.Length - 1; l >= 0; --l)
                                {
                                    if (szTmp.Substring(l, 1) == "0")
                                        m_MonitorData_G.OldMultiMonitorIO_OFF[i].IO_State = false;
                                    else
                                        m_MonitorData_G.OldMultiMonitorIO_OFF[i].IO_State = true;

                                    ++i;
                                }
                                ++j;
                            }
                        }

                        // モニタ情報の解析
                        i = 0;
                        j = 0;
                        // Characters 9 down to 6 (16 bits) fill OldMultiMonitorIO_ON, again
                        // skipping NUL characters.
                        for (int k = 9; k > 5; --k)
                        {
                            if (GetData.Substring(k, 1) != "\0")
                            {
                                szValOld1[j] = GetData.Substring(k, 1);
                                szTmp = Convert.ToString(Convert.ToInt32(szValOld1[j], 16), 2).PadLeft(4, '0');

                                for (int l = szTmp.Length - 1; l >= 0; --l)
                                {
                                    if (szTmp.Substring(l, 1) == "0")
                                        m_MonitorData_G.OldMultiMonitorIO_ON[i].IO_State = false;
                                    else
                                        m_MonitorData_G.OldMultiMonitorIO_ON[i].IO_State = true;

                                    ++i;
                                }
                                ++j;
                            }
                        }

                        //入力モニタデータ取得

                        // モニタ情報の解析
                        j = 0;
                        i = 0;
                        // Only character 5 is read here. Its two upper bits go to the outputs and
                        // its two lower bits to the inputs.
                        for (int k = 5; k > 4; --k)
                        {
                            CalteViaIn[j] = GetData.Substring(k, 1);
                            szTmp = Convert.ToString(Convert.ToInt32(CalteViaIn[i], 16), 2).PadLeft(4, '0');

                            //OUT
                            for (int l = 1; l >= 0; --l)
                            {
                                // Index 1 of the binary string is bit 2 and index 0 is bit 3, so
                                // OUTMonitorIO[0] gets bit 2 and OUTMonitorIO[1] gets bit 3. For
                                // "6" ("0110") they become true and false.
                                if (szTmp.Substring(l, 1) == "0")
                                    m_MonitorData_G.OUTMonitorIO[i].IO_State = false;
                                else
                                    m_MonitorData_G.OUTMonitorIO[i].IO_State = true;

                                ++i;
                            }
                            //IN
                            for (int l = 3; l >= 2; --l)
                            {
                                // i is 2 and then 3 after the output pair, so i - 2 maps bit 0 to
                                // INMonitorIO[0] and bit 1 to INMonitorIO[1]. For "0110" they
                                // become false and true.
                                if (szTmp.Substring(l, 1) == "0")
                                    m_MonitorData_G.INMonitorIO[i - 2].IO_State = false;
                                else
                                    m_MonitorData_G.INMonitorIO[i - 2].IO_State = true;

                                ++i;
                            }
                        }
                        
                        // モニタ情報の解析
                        j = 0;
                        i = 0;
                        bool Tail = false;
                        // The run and init states come from a separate IsRun_All query, not from
                        // this reply. If that query fails the method returns false, even though
                        // every bit block above has already been updated.
                        if (mainWindow.IsRun_All(out IsRunData, out key))
                        {
                            bRet = true;
                            // RUNMonitorIO mirrors the first element of IsRunData.
                            Tail = IsRunData[0];
                            m_MonitorData_G.RUNMonitorIO.IO_State = Tail;
                            // INIT is true only when bits 0 and 1 of key[0] are both set: key[0] =
                            // 3 or 7 gives true, while 1, 2 or 4 gives false.
                            if ((key[0] & 0x1) > 0 && (key[0] & 0x2) > 0)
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
                            bRet = false;
                            return bRet;
                        }

                    }
                    //スレーブのモニタリング
                    else
                    {
                        // The slave number goes out as two uppercase hex digits, e.g. slave 10
                        // sends "0Rl0A\r\n". The decode uses only the bytes returned in GetData_N,
                        // and the text in GetData is used only for the error message. The 64-byte
                        // array is replaced by the out argument.
                        byte[] GetData_N = new byte[64];
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_USB_0Rl_N("0Rl" + nSlaveNum.ToString("X2") + "\r\n", D_SEND_LENGTH, out GetData, out GetData_N))
                        {
                            mainWindow.Err_Message_Disp(GetData);
                            bRet = false;
                            return bRet;
                        }
                        int j = 0;
                        i = 0;
                        List<int> ByteToPutNumber = new List<int>();
                        // A zero in byte 1 marks the slave running and any other value clears it.
                        if ((GetData_N[1]) == 0x00)
                        {
                            m_MonitorData_N[nSlaveNum - 1].UntenMonitorIO.IO_State = true;
                        }
                        else
                        {
                            m_MonitorData_N[nSlaveNum - 1].UntenMonitorIO.IO_State = false;
                        }
                        
                        // Each 16-bit word arrives with its low-order byte second. Byte 3's low
                        // then high nibble give entries 0–7, and byte 2's give entries 8–15. With
                        // byte 2 = 0x01 and byte 3 = 0x80, only INMonitorIO[7] and INMonitorIO[8]
                        // become true.
                        ByteToPutNumber.Add(GetData_N[3] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[3] >> 0x04) & 0x0F);
                        ByteToPutNumber.Add(GetData_N[2] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[2] >> 0x04) & 0x0F);
                        // j counts nibbles and l counts bits within one, so entry l + j*4 is bit l
                        // of nibble j. The mask tests the list value directly.
                        for (int k = 0; k < ByteToPutNumber.Count; k++)
                        {
                            for (int l = 0; l < 4; l++)
                            {
                                int.TryParse(ByteToPutNumber[k].ToString(), System.Globalization.NumberStyles.HexNumber, null, out i);
                                if ((ByteToPutNumber[k] & (0x01 << (l % 4))) > 0)
                                {
                                    m_MonitorData_N[nSlaveNum - 1].INMonitorIO[l + (j * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum - 1].INMonitorIO[l + (j * 4)].IO_State = false;
                                }
                            }
                            j++;
                        }
                        // j restarts for every word because each word fills a separate array from
                        // entry 0. Clearing the list keeps the next word from decoding four stale
                        // nibbles first.
                        j = 0;
                        ByteToPutNumber.Clear();

                        // Bytes 5 and 4 fill OUTMonitorIO in the same order, with byte 5 giving
                        // entries 0–7.
                        ByteToPutNumber.Add(GetData_N[5] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[5] >> 0x04) & 0x0F);
                        ByteToPutNumber.Add(GetData_N[4] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[4] >> 0x04) & 0x0F);
                        for (int k = 0; k < ByteToPutNumber.Count; k++)
                        {
                            for (int l = 0; l < 4; l++)
                            {
                                int.TryParse(ByteToPutNumber[k].ToString(), System.Globalization.NumberStyles.HexNumber, null, out i);
                                if ((ByteToPutNumber[k] & (0x01 << (l % 4))) > 0)
                                {
                                    m_MonitorData_N[nSlaveNum - 1].OUTMonitorIO[l + (j * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum - 1].OUTMonitorIO[l + (j * 4)].IO_State = false;
                                }
                            }
                            j++;
                        }
                        j = 0;
                        ByteToPutNumber.Clear();

                        // Bytes 7 and 6 fill OldMultiMonitorIO_ON, with byte 7 giving entries 0–7.
                        ByteToPutNumber.Add(GetData_N[7] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[7] >> 0x04) & 0x0F);
                        ByteToPutNumber.Add(GetData_N[6] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[6] >> 0x04) & 0x0F);
                        for (int k = 0; k < ByteToPutNumber.Count; k++)
                        {
                            for (int l = 0; l < 4; l++)
                            {
                                int.TryParse(ByteToPutNumber[k].ToString(), System.Globalization.NumberStyles.HexNumber, null, out i);
                                if ((ByteToPutNumber[k] & (0x01 << (l % 4))) > 0)
                                {
                                    m_MonitorData_N[nSlaveNum - 1].OldMultiMonitorIO_ON[l + (j * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum - 1].OldMultiMonitorIO_ON[l + (j * 4)].IO_State = false;
                                }
                            }
                            j++;
                        }
                        j = 0;
                        ByteToPutNumber.Clear();

                        // Bytes 9 and 8 fill OldMultiMonitorIO_OFF, with byte 9 giving entries
                        // 0–7.
                        ByteToPutNumber.Add(GetData_N[9] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[9] >> 0x04) & 0x0F);
                        ByteToPutNumber.Add(GetData_N[8] & 0x0F);
                        ByteToPutNumber.Add((GetData_N[8] >> 0x04) & 0x0F);
                        for (int k = 0; k < ByteToPutNumber.Count; k++)
                        {
                            for (int l = 0; l < 4; l++)
                            {
                                int.TryParse(ByteToPutNumber[k].ToString(), System.Globalization.NumberStyles.HexNumber, null, out i);
                                if ((ByteToPutNumber[k] & (0x01 << (l % 4))) > 0)
                                {
                                    m_MonitorData_N[nSlaveNum - 1].OldMultiMonitorIO_OFF[l + (j * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum - 1].OldMultiMonitorIO_OFF[l + (j * 4)].IO_State = false;
                                }
                            }
                            j++;
                        }
                        j = 0;
                        ByteToPutNumber.Clear();

                        // The new-multi block starts at byte 10 and spans D_N1_NEW_BIT_NUM / 8
                        // bytes, read from its last byte back to byte 10. j keeps counting across
                        // bytes, so the last byte fills entries 0–7 and byte 10 the highest eight.
                        // If the constant were 16, byte 11 would fill entries 0–7 and byte 10
                        // entries 8–15.
                        for (int k = ((D_N1_NEW_BIT_NUM / 8) - 1); k >= 0; k--)
                        {
                            ByteToPutNumber.Add(GetData_N[10 + k] & 0x0F);
                            ByteToPutNumber.Add((GetData_N[10 + k] >> 0x04) & 0x0F);

                            for (int l = 0; l < ByteToPutNumber.Count; l++)
                            {
                                for (int c = 0; c < 4; c++)
                                {
                                    int.TryParse(ByteToPutNumber[l].ToString(), System.Globalization.NumberStyles.HexNumber, null, out i);
                                    if ((ByteToPutNumber[l] & (0x01 << (c % 4))) > 0)
                                    {
                                        m_MonitorData_N[nSlaveNum - 1].NewMultiMonitorIO[c + (j * 4)].IO_State = true;
                                    }
                                    else
                                    {
                                        m_MonitorData_N[nSlaveNum - 1].NewMultiMonitorIO[c + (j * 4)].IO_State = false;
                                    }
                                }
                                j++;
                            }
                            // Clearing after each byte keeps the inner loop at two nibbles.
                            // Otherwise earlier nibbles would be decoded again into higher
                            // entries.
                            ByteToPutNumber.Clear();
                        }
                        j = 0;

                        // The flag block starts at byte 18 and spans D_N1_FLG_NUM / 8 bytes. Its
                        // top byte is read first and fills FLAGMonitorIO[0..7], and byte 18 fills
                        // the highest entries. The new-multi block stays clear of byte 18 only
                        // while D_N1_NEW_BIT_NUM is at most 64.
                        for (int k = ((D_N1_FLG_NUM / 8) + 17); k >= 18; k--)
                        {
                            ByteToPutNumber.Add(GetData_N[k] & 0x0F);
                            ByteToPutNumber.Add((GetData_N[k] >> 0x04) & 0x0F);

                            for (int l = 0; l < ByteToPutNumber.Count; l++)
                            {
                                for (int c = 0; c < 4; c++)
                                {
                                    int.TryParse(ByteToPutNumber[l].ToString(), System.Globalization.NumberStyles.HexNumber, null, out i);
                                    if ((ByteToPutNumber[l] & (0x01 << (c % 4))) > 0)
                                    {
                                        m_MonitorData_N[nSlaveNum - 1].FLAGMonitorIO[c + (j * 4)].IO_State = true;
                                    }
                                    else
                                    {
                                        m_MonitorData_N[nSlaveNum - 1].FLAGMonitorIO[c + (j * 4)].IO_State = false;
                                    }
                                }
                                j++;
                            }
                            ByteToPutNumber.Clear();

                        }

                    }
            }

            // Reached only when every step succeeded, so bRet is still true here.
            return bRet;
        }



        //------------------------------------------------
        // 送信（TP　マスター）
        //------------------------------------------------
        public bool GetMonitorInfo_TP()
        {
            // Reads the master's TP and Ether bit blocks. The command and reply layout depend on
            // MainWindow.m_CommonData.selectData_G.nCTVer_Num. From 150 upward, "0Rz" returns four
            // bits per digit. Below that, "0RZ" returns two bits per digit and a shorter Ether
            // block.
            bool bRet = false;
            string[] Tmp = new string[D_GFLG_NUM];
            string[] Ether = new string[D_ETHER_NUM];
            string szRcvData = "";
            int i = 0;
            string szTmp = "";


            lock (Common.g_Comm)
            {

                    // The lowercase command and the wider layout apply to version numbers of 150
                    // and above, e.g. 150 or 160. A value of 149 takes the older path below.
                    if (MainWindow.m_CommonData.selectData_G.nCTVer_Num >= 150)
                    {
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_USB("0Rz\r\n", D_SEND_LENGTH, out szRcvData))
                        {
                            // The reply text holds the error message on failure; no TP or Ether
                            // entry has been changed yet.
                            mainWindow.Err_Message_Disp(szRcvData);
                            bRet = false;
                            return bRet;
                        }
                        bRet = true;
                        int j = 0;
                        // Characters 34 down to 3 (32 digits, up to 128 bits) fill TPMonitorIO
                        // with bit 0 first. The length check runs only after all four bits of a
                        // digit are stored, so TPMonitorIO's length must be a multiple of four, or
                        // at least 128, to stay in range.
                        for (int k = 34; k > 2; --k)
                        {
                            Tmp[j] = szRcvData.Substring(k, 1);
                            szTmp = Convert.ToString(Convert.ToInt32(Tmp[j], 16), 2).PadLeft(4, '0');

                            for (int l = szTmp.Length - 1; l >= 0; --l)
                            {
                                if (szTmp.Substring(l, 1) == "0")
                                    m_MonitorData_G.TPMonitorIO[i].IO_State = false;
                                else
                                    m_MonitorData_G.TPMonitorIO[i].IO_State = true;

                                ++i;
                            }
                            ++j;
                            //CheckDataの数を超えたら・・・
                            if (m_MonitorData_G.TPMonitorIO.Length <= i)
                            {
                                break;
                            }
                        }

                        // モニタ情報の解析
                        j = 0;
                        i = 0;
                        // Characters 50 down to 35 (16 digits, 64 bits) fill EtherMonitorIO, so
                        // this reply must be at least 51 characters long.
                        for (int k = 50; k > 34; --k)
                        {
                            Ether[j] = szRcvData.Substring(k, 1);
                            szTmp = Convert.ToString(Convert.ToInt32(Ether[j], 16), 2).PadLeft(4, '0');

                            for (int l = szTmp.Length - 1; l >= 0; --l)
                            {
                                if (szTmp.Substring(l, 1) == "0")
                                    m_MonitorData_G.EtherMonitorIO[i].IO_State = false;
                                else
                                    m_MonitorData_G.EtherMonitorIO[i].IO_State = true;

                                ++i;
                            }
                            ++j;
                        }
                        // Returning here keeps the older layout below from running for newer
                        // versions.
                        return bRet;
                    }
                        // 送信データの設定
                    if (!Common.ctrlUsbDevice.StartSend_USB("0RZ\r\n", D_SEND_LENGTH, out szRcvData))
                    {
                        mainWindow.Err_Message_Disp(szRcvData);
                        bRet = false;
                        return bRet;
                    }
                    bRet = true;
                    int j1 = 0;
                    // Older replies use the same positions 34 to 3 but only two bits per digit: l
                    // = 1 then 0 picks bit 2 and then bit 3. For "4" ("0100") the next two entries
                    // become true and false. Because the check follows each pair, TPMonitorIO's
                    // length must be even, or at least 64.
                    for (int k = 34; k > 2; --k)
                    {
                        Tmp[j1] = szRcvData.Substring(k, 1);
                        szTmp = Convert.ToString(Convert.ToInt32(Tmp[j1], 16), 2).PadLeft(4, '0');

                        for (int l = 1; l >= 0; --l)
                        {
                            if (szTmp.Substring(l, 1) == "0")
                                m_MonitorData_G.TPMonitorIO[i].IO_State = false;
                            else
                                m_MonitorData_G.TPMonitorIO[i].IO_State = true;

                            ++i;
                        }
                        ++j1;
                        //CheckDataの数を超えたら・・・
                        if (m_MonitorData_G.TPMonitorIO.Length <= i)
                        {
                            break;
                        }
                    }

                    // モニタ情報の解析
                    j1 = 0;
                    i = 0;
                    // In this layout only characters 36 and 35 carry Ether bits, eight entries in
                    // all, four per digit with bit 0 first.
                    for (int k = 36; k > 34; --k)
                    {
                        Ether[j1] = szRcvData.Substring(k, 1);
                        szTmp = Convert.ToString(Convert.ToInt32(Ether[j1], 16), 2).PadLeft(4, '0');

                        for (int l = szTmp.Length - 1; l >= 0; --l)
                        {
                            if (szTmp.Substring(l, 1) == "0")
                                m_MonitorData_G.EtherMonitorIO[i].IO_State = false;
                            else
                                m_MonitorData_G.EtherMonitorIO[i].IO_State = true;

                            ++i;
                        }
                        ++j1;
                    }

               
            }


            // Reached only on the older path after a successful exchange.
            return bRet;

        }


		//------------------------------------------------
		// スレーブの情報を取得する
		//------------------------------------------------
		public bool GetMonitorInfo_N(int nSlaveNum)
        {
            // One "0Ri" exchange refreshes two consecutive slave entries. The ASCII part of the
            // reply holds each entry's input, output, flag and run bits, and the byte part holds
            // each entry's old-multi ON and OFF words. Returns false only when the send fails.
            bool bRet = false;
            int Num = 0;
            string szRcvData = "";
            string[] InStr = new string[D_N1_IN_NUM];
            string[] OutStr = new string[D_N1_OUT_NUM];
            string[] FlgStr = new string[D_N1_FLG_NUM];
            string[] DAT = new string[D_BIT_NUM];
            
            byte[] szRcvData_N = new byte[63]; // 取得したフラグデータを格納

            // nSlaveNum is sent as uppercase hex with at least one digit: 3 gives "0Ri3\r\n" and
            // 16 gives "0Ri10\r\n".
            lock (Common.g_Comm)
            {
                
                    // 送信データの設定
                    if (!Common.ctrlUsbDevice.StartSend_USB_0Ri("0Ri" + nSlaveNum.ToString("X1") + "\r\n", D_SEND_LENGTH, out szRcvData, out szRcvData_N))
                    {
                        // No monitor entry has been written yet when this error path returns.
                        mainWindow.Err_Message_Disp(szRcvData);
                        bRet = false;
                        return bRet;
                    }
                    bRet = true;

                    // From here on nSlaveNum is an array index, not a request number. Request 1
                    // fills entries 0 and 1 and request 2 fills entries 2 and 3, because loop adds
                    // 0 or 1. (nSlaveNum - 1) * 2 + 1 must therefore lie inside m_MonitorData_N.
                    nSlaveNum = (nSlaveNum - 1) * 2;
                    int s = 0;
                    for (int loop = 0; loop < 2; loop++)//2回ループする
                    {
                        int i = 0;
                        if (loop == 1)
                        {
                            // The second entry's fields sit 26 characters later in the reply. Its
                            // inputs are characters 33–30, outputs 37–34, flags 49–38 and run
                            // state 51.
                            s = (74 - 48); //N2用に加算
                        }
                        else
                        {
                            s = 0;
                        }
                        // Inputs are characters 7 down to 4 plus s, 16 entries in all, and the
                        // character at 7 + s gives entries 0–3. A character TryParse cannot read
                        // leaves Num at 0, which clears those four entries instead of throwing.
                        for (int j = 7 + s; j > 3 + s; --j)
                        {
                            InStr[i] = szRcvData.Substring(j, 1);
                            int.TryParse(InStr[i], System.Globalization.NumberStyles.HexNumber, null, out Num);
                            for (int l = 0; l < 4; ++l)
                            {
                                // Formatting Num as hex and parsing it back gives Num again, so
                                // this simply tests bit l of the digit. For example "5" sets the
                                // first and third entries of its group of four.
                                if ((Convert.ToInt64(Num.ToString("X2"), 16) & (0x01L << l)) > 0)
                                {
                                    //  Int64 (符号付き 64 ビット) <- String (16進数)
                                    m_MonitorData_N[nSlaveNum + loop].INMonitorIO[l + (i * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum + loop].INMonitorIO[l + (i * 4)].IO_State = false;
                                }
                            }
                            ++i;
                        }
                        i = 0;
                        // Outputs are characters 11 down to 8 plus s, decoded the same way into
                        // OUTMonitorIO.
                        for (int j = 11 + s; j > 7 + s; --j)
                        {
                            OutStr[i] = szRcvData.Substring(j, 1);
                            int.TryParse(OutStr[i], System.Globalization.NumberStyles.HexNumber, null, out Num);
                            for (int l = 0; l < 4; ++l)
                            {
                                if ((Convert.ToInt64(Num.ToString("X2"), 16) & (0x01L << l)) > 0)
                                {
                                    m_MonitorData_N[nSlaveNum + loop].OUTMonitorIO[l + (i * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum + loop].OUTMonitorIO[l + (i * 4)].IO_State = false;
                                }
                            }
                            ++i;
                        }
                        i = 0;
                        // Flags are characters 23 down to 12 plus s: 12 digits giving 48
                        // FLAGMonitorIO entries.
                        for (int j = 23 + s; j > 11 + s; --j)
                        {
                            FlgStr[i] = szRcvData.Substring(j, 1);
                            int.TryParse(FlgStr[i], System.Globalization.NumberStyles.HexNumber, null, out Num);
                            for (int l = 0; l < 4; ++l)
                            {
                                if ((Convert.ToInt64(Num.ToString("X2"), 16) & (0x01L << l)) > 0)
                                {
                                    m_MonitorData_N[nSlaveNum + loop].FLAGMonitorIO[l + (i * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum + loop].FLAGMonitorIO[l + (i * 4)].IO_State = false;
                                }
                            }
                            ++i;
                        }
                        i = 0;
                        // Runs once, for character 25 + s, and any nonzero digit marks the entry
                        // running. This is the reverse mapping of the byte test in
                        // GetMonitorInfo_ALL's slave path, where zero means running.
                        for (int j = 25 + s; j > 24 + s; --j)
                        {
                            int.TryParse(szRcvData.Substring(j, 1), System.Globalization.NumberStyles.HexNumber, null, out Num);

                            if (Num == 0)
                                m_MonitorData_N[nSlaveNum + loop].UntenMonitorIO.IO_State = false;
                            else
                                m_MonitorData_N[nSlaveNum + loop].UntenMonitorIO.IO_State = true;

                            ++i;
                        }
                        int m = 0;
                        // m picks the byte group in szRcvData_N: bytes 0–3 for the first entry and
                        // bytes 4–7 for the second.
                        if (loop == 1)
                        {
                            m = 4;
                        }
                        else
                        {
                            m = 0;
                        }
                        i = 0;
                        List<int> ByteToPutNumber = new List<int>();
                        List<int> ByteToPutNumber2 = new List<int>();
                        // As in the 0Rl slave path, each word's second byte is the low-order one.
                        // Byte m + 1 gives OldMultiMonitorIO_ON entries 0–7 and byte m gives
                        // entries 8–15.
                        ByteToPutNumber.Add(szRcvData_N[m + 1] & 0x0F);
                        ByteToPutNumber.Add((szRcvData_N[m + 1] >> 0x04) & 0x0F);
                        ByteToPutNumber.Add(szRcvData_N[m + 0] & 0x0F);
                        ByteToPutNumber.Add((szRcvData_N[m + 0] >> 0x04) & 0x0F);
                        for (int k = 0; k < ByteToPutNumber.Count; k++)
                        {
                            for (int l = 0; l < 4; ++l)
                            {
                                Num = ByteToPutNumber[k];
                                if ((Convert.ToInt64(Num.ToString("X2"), 16) & (0x01L << l)) > 0)
                                {
                                    //  Int64 (符号付き 64 ビット) <- String (16進数)
                                    m_MonitorData_N[nSlaveNum + loop].OldMultiMonitorIO_ON[l + (i * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum + loop].OldMultiMonitorIO_ON[l + (i * 4)].IO_State = false;
                                }
                            }
                            i++;
                        }
                        i = 0;
                        // Bytes m + 3 and m + 2 fill OldMultiMonitorIO_OFF the same way, so the
                        // second entry reads bytes 7 and 6.
                        ByteToPutNumber2.Add(szRcvData_N[m + 3] & 0x0F);
                        ByteToPutNumber2.Add((szRcvData_N[m + 3] >> 0x04) & 0x0F);
                        ByteToPutNumber2.Add(szRcvData_N[m + 2] & 0x0F);
                        ByteToPutNumber2.Add((szRcvData_N[m + 2] >> 0x04) & 0x0F);
                        for (int k = 0; k < ByteToPutNumber2.Count; k++)
                        {
                            for (int l = 0; l < 4; ++l)
                            {
                                Num = ByteToPutNumber2[k];
                                if ((Convert.ToInt64(Num.ToString("X2"), 16) & (0x01L << l)) > 0)
                                {
                                    //  Int64 (符号付き 64 ビット) <- String (16進数)
                                    m_MonitorData_N[nSlaveNum + loop].OldMultiMonitorIO_OFF[l + (i * 4)].IO_State = true;
                                }
                                else
                                {
                                    m_MonitorData_N[nSlaveNum + loop].OldMultiMonitorIO_OFF[l + (i * 4)].IO_State = false;
                                }
                            }
                            i++;
                        }
                    }
            }
            
            // Reached after both entries are decoded, so bRet is true.
            return bRet;
        }

        //------------------------------------------------
        // タイマ・カウンタの情報を取得する
        //------------------------------------------------
        public bool GetMonitorInfo_TimCount()
        {
            // Polls each timer/counter selected in Counter_Timer_CalteVia and hands all readings
            // to StrIn at once. Indexes 0–3 send 0RC, 4–7 0RK, 8–11 0RJ and 12–15 0RQ, each ending
            // in a digit 0–3. Each row stores that digit as nNo and the group as nKind 0–3, so
            // index 6 sends "0RKFF2\r\n" and gives nNo 2, nKind 1.
            List<CounterClass> loopData = new List<CounterClass>();
            string    szRcvData = "";
            List<int> nRcvData;

            CounterClass dataRow = new CounterClass();

            lock (Common.g_Comm)
            {

                    // タイマカウンタ モニタ FFH ==> RC 

                    if (Counter_Timer_CalteVia[0] == 1)
                    {
                        // Only the value 1 selects an entry. A fresh CounterClass per request
                        // matters because loopData stores references, so reusing one object would
                        // leave every element showing the last reading.
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RCFF0\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            // Any failed request returns false at once. Rows already read are
                            // dropped and StrIn is not called for this poll.
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }

                        // Each row carries the list of values StartSend_0RC_USB returned, tagged
                        // with its number and kind so StrIn can tell rows apart.
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 0;
                        dataRow.nKind = 0;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[1] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RCFF1\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 1;
                        dataRow.nKind = 0;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[2] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RCFF2\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 2;
                        dataRow.nKind = 0;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[3] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RCFF3\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 3;
                        dataRow.nKind = 0;

                        loopData.Add(dataRow);
                    }

                    // タイマカウンタ モニタ FFH ==> RK 
                    if (Counter_Timer_CalteVia[4] == 1)
                    {
                        // All four groups go through StartSend_0RC_USB; only the command letters
                        // and nKind differ.
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RKFF0\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 0;
                        dataRow.nKind = 1;


                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[5] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RKFF1\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 1;
                        dataRow.nKind = 1;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[6] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RKFF2\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 2;
                        dataRow.nKind = 1;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[7] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RKFF3\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 3;
                        dataRow.nKind = 1;

                        loopData.Add(dataRow);
                    }

                    // タイマカウンタ モニタ FFH ==> RJ
                    if (Counter_Timer_CalteVia[8] == 1)
                    {
                        // The third group sends the 0RJ commands and stores nKind 2.
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RJFF0\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }

                        dataRow.nData = nRcvData;
                        dataRow.nNo = 0;
                        dataRow.nKind = 2;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[9] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RJFF1\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 1;
                        dataRow.nKind = 2;


                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[10] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RJFF2\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 2;
                        dataRow.nKind = 2;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[11] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RJFF3\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 3;
                        dataRow.nKind = 2;

                        loopData.Add(dataRow);
                    }
                    // タイマカウンタ モニタ FFH ==> RQ
                    if (Counter_Timer_CalteVia[12] == 1)
                    {
                        // The last group sends the 0RQ commands and stores nKind 3.
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RQFF0\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 0;
                        dataRow.nKind = 3;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[13] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RQFF1\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 1;
                        dataRow.nKind = 3;


                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[14] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RQFF2\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 2;
                        dataRow.nKind = 3;

                        loopData.Add(dataRow);
                    }
                    if (Counter_Timer_CalteVia[15] == 1)
                    {
                        dataRow = new CounterClass();
                        // 送信データの設定
                        if (!Common.ctrlUsbDevice.StartSend_0RC_USB("0RQFF3\r\n", D_SEND_LENGTH, out nRcvData))
                        {
                            mainWindow.Err_Message_Disp(szRcvData);
                            return false;
                        }
                        dataRow.nData = nRcvData;
                        dataRow.nNo = 3;
                        dataRow.nKind = 3;

                        loopData.Add(dataRow);
                    }
                // true means every selected request succeeded. loopData is in index order and is
                // empty when nothing is selected, and StrIn still runs in that case.
                bool bRet = true;
                StrIn(loopData);
                return bRet;
            }
        }


#endregion
    }
}
