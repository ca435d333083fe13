/*
 * Decodes multi-set records into 64-bit bit masks for a simulation window, and starts and stops
 * the window's worker threads over its lifetime. A record string has ten header characters:
 * characters 5–6 and 7–8 are two-digit hex numbers giving a 1-based address and flag point, and
 * character 9 is a hex mode digit. Hex byte pairs follow the header. NEWMULTISET_N and
 * NEWMULTISET_G each rebuild one 60-byte buffer from the record and one from its companion ON/OFF
 * string, then pack fixed byte ranges into five 64-bit slots of a (flag point, address) cell in
 * class-level arrays; NEWMULTISET_G fills two-slot flag arrays instead when the flag point decodes
 * to 254. When the window finishes rendering, a thread running TaskStart is started; when it
 * closes, the threads are stopped, every simulation IO state is cleared, the panels are emptied
 * and the shared references are released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace QuadeTec
{
    /// <summary>
    /// SimuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : System.Windows.Window
    {
        //-----------------------------------------------------------
        //  ﾌﾟﾛｸﾞﾗﾑ名           :  NEWMULTISET_N
        //  機能                :  ﾏﾙﾁｾｯﾄﾃﾞｰﾀ展開
        //  入力                :  p_m_0WHdata     ﾏﾙﾁｾｯﾄﾃﾞｰﾀ
        //                         p_m_0WHdata_ONOFF     ﾏﾙﾁｾｯﾄ CBﾃﾞｰﾀ
        //-----------------------------------------------------------
        private void NEWMULTISET_N(String p_m_0WHdata, String p_m_0WHdata_ONOFF)
        {
            // Fills one cell of charPRG_checkbox_ONOFF_N from p_m_0WHdata, and the same cell of
            // CB_ONOFF_temp_N from p_m_0WHdata_ONOFF, at the decoded flag point i and address j.
            // It also stores the mode digit in charPRG_checkbox_ONOFF_ANDOR_N. Both strings need
            // at least ten characters, and both digit pairs must decode to at least 1, or the
            // indexing goes out of range. Slot 0 ends up with its first four bytes swapped in
            // pairs by the packing region at the end.
            int i, j, k, l;
            // Byte offset used only by the packing regions at the end; it is set to 4 there, so
            // index 7 + w_val means buffer byte 11.
            int w_val;
            int num ,num_os;
            // 60-byte buffer rebuilt from p_m_0WHdata: bytes 0–9 are the header characters as
            // ASCII, and byte 10 + n is the n-th hex pair after the header.
            byte[] bs_0WHdata;
            byte[] id_0WHdata;
            // First holds the decoded hex pairs of the record; the packing regions later point it
            // at whichever 60-byte buffer they read.
            byte[] cb_0WHdata_pools;
            byte[] onoff_0WHdata_pools;

            // Same 60-byte layout as bs_0WHdata, rebuilt from p_m_0WHdata_ONOFF, so the same
            // offsets can be read from both buffers.
            byte[] cb_0WHdata_pools2;
            // Accumulator for the packing regions: each step shifts it left one byte and adds the
            // next byte, so the first byte added ends up most significant.
            UInt64 temp_0WHdata_pools;

            //送信先アドレスを算出する。
            //上位
            num = Convert.ToInt32(p_m_0WHdata[5].ToString(), 16);
            // Character 5 is the high hex digit and character 6 the low one; "0A" gives 0 << 4 =
            // 0, plus 10, so 10 before the decrement.
            num = num << 4;
            //下位
            num = num + Convert.ToInt32(p_m_0WHdata[6].ToString(), 16);
            // Makes the address 0-based: "0A" becomes 9, while "00" would become -1, which no
            // array index accepts.
            num--;

            //フラグポイントを算出する。
            //上位
            num_os = Convert.ToInt32(p_m_0WHdata[7].ToString(), 16);
            // Characters 7 and 8 give the flag point the same way; for example "1F" is 1 << 4 =
            // 16, plus 15, so 31.
            num_os = num_os << 4;
            //下位
            num_os = num_os + Convert.ToInt32(p_m_0WHdata[8].ToString(), 16);
            // After the decrement "1F" gives 30; this value is the first index of the per-cell
            // arrays.
            num_os--;

            // i and j are copied from num_os and num here, but the lines below compute them again.
            i = num_os;
            j = num;

            //送信先アドレスを算出する。
            j = CNV_HEX(p_m_0WHdata[5]) << 4;
            // For digits 0–9 and A–F, CNV_HEX yields the same digit values as Convert.ToInt32, so
            // j equals num; see CNV_HEX for how it handles other characters.
            j = j + CNV_HEX(p_m_0WHdata[6]);
            j--;

            i = num_os;
            // The flag point is computed again from characters 7 and 8 in the same way, so for 0–9
            // and A–F digits i equals num_os.
            i = CNV_HEX(p_m_0WHdata[7]) << 4;
            i = i + CNV_HEX(p_m_0WHdata[8]);
            i--;

            //p_m_0WHdataを配列に変換
            bs_0WHdata = new byte[60];
            // ASCII encoding turns each of the ten header characters into one byte, so the header
            // fills exactly buffer bytes 0–9.
            var enc2 = new System.Text.ASCIIEncoding();
            // Substring(0, 10) throws ArgumentOutOfRangeException if the record is shorter than
            // ten characters.
            id_0WHdata = enc2.GetBytes(p_m_0WHdata.Substring(0, 10));
            var list2 = new List<byte>();
            var rest = p_m_0WHdata.Substring(10, p_m_0WHdata.Length - 10);
            // Each pass parses two characters as one hex byte; with an odd count the last
            // character is skipped, so 7 characters give 3 bytes.
            for (int s = 0; s < rest.Length / 2; s++)
            {
                // Convert.ToByte with base 16 throws FormatException on a pair that is not valid
                // hex.
                list2.Add(Convert.ToByte(rest.Substring(s * 2, 2), 16));
            }
            cb_0WHdata_pools = list2.ToArray();

            // The header goes first and the decoded bytes start at index 10. More than 50 decoded
            // bytes do not fit the 60-byte buffer, and Array.Copy throws; fewer bytes leave the
            // tail at zero, so missing slots pack as zero.
            Array.Copy(id_0WHdata, 0, bs_0WHdata, 0, id_0WHdata.Length);
            Array.Copy(cb_0WHdata_pools, 0, bs_0WHdata, id_0WHdata.Length,
                cb_0WHdata_pools.Length);


            //p_m_0WHdata_ONOFFを配列に変換
            cb_0WHdata_pools2 = new byte[60];
            // The ON/OFF string is decoded the same way, with the same length limits; its header
            // fills bytes 0–9 of cb_0WHdata_pools2.
            id_0WHdata = enc2.GetBytes(p_m_0WHdata_ONOFF.Substring(0, 10));
            list2 = new List<byte>();
            rest = p_m_0WHdata_ONOFF.Substring(10, p_m_0WHdata_ONOFF.Length - 10);
            for (int s = 0; s < rest.Length / 2; s++)
            {
                list2.Add(Convert.ToByte(rest.Substring(s * 2, 2), 16));
            }
            onoff_0WHdata_pools = list2.ToArray();

            // After these copies, cb_0WHdata_pools2 mirrors the record buffer's layout byte for
            // byte.
            Array.Copy(id_0WHdata, 0, cb_0WHdata_pools2, 0, id_0WHdata.Length);
            Array.Copy(onoff_0WHdata_pools, 0, cb_0WHdata_pools2, id_0WHdata.Length,
                onoff_0WHdata_pools.Length);

            // The single hex digit at character 9 is stored per (flag point, address) cell, so 'A'
            // stores 10 and '3' stores 3.
            charPRG_checkbox_ONOFF_ANDOR_N[num_os, num] =
            Convert.ToInt32(p_m_0WHdata[9].ToString(), 16);
            // Slot 0 packs bytes 10–13 and then 42–45 big-endian: 12 34 56 78 at bytes 10–13 and
            // 9A BC DE F0 at bytes 42–45 give 0x123456789ABCDEF0.
            k = 0;

            l = 0;
            charPRG_checkbox_ONOFF_N[i, j, k] = bs_0WHdata[l + 10];
            // Each pass shifts the value left one byte and adds the next byte, so bytes read
            // earlier end up higher.
            for (l = 1; l < 4; l++)
            {
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] << 8;
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] +
                    (UInt64)bs_0WHdata[l + 10];
            }
            // Continues the same value with bytes 42–45, which fill its low four bytes.
            for (l = 0; l < 4; l++)
            {
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] << 8;
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] +
                    (UInt64)bs_0WHdata[l + 42];
            }

            // Slot 1 takes bytes 34–41 in order; eight bytes fill all 64 bits.
            k = 1;

            l = 0;
            charPRG_checkbox_ONOFF_N[i, j, k] = bs_0WHdata[l + 34];
            for (l = 1; l < 8; l++)
            {
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] << 8;
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] +
                    (UInt64)bs_0WHdata[l + 34];
            }

            // Slot 2 takes bytes 26–33 in order.
            k = 2;

            l = 0;
            charPRG_checkbox_ONOFF_N[i, j, k] = bs_0WHdata[l + 26];
            for (l = 1; l < 8; l++)
            {
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] << 8;
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] +
                    (UInt64)bs_0WHdata[l + 26];
            }

            // Slot 3 takes bytes 18–25 in order.
            k = 3;

            l = 0;
            charPRG_checkbox_ONOFF_N[i, j, k] = bs_0WHdata[l + 18];
            for (l = 1; l < 8; l++)
            {
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] << 8;
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] +
                    (UInt64)bs_0WHdata[l + 18];
            }

            // Slot 4 takes only bytes 14–17, so its top 32 bits stay zero: 01 02 03 04 gives
            // 0x01020304. Slots 0–4 together use bytes 10 to 45 once each, 36 bytes, which is the
            // first 72 hex characters after the header.
            k = 4;

            l = 0;
            charPRG_checkbox_ONOFF_N[i, j, k] = bs_0WHdata[l + 14];
            for (l = 1; l < 4; l++)
            {
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] << 8;
                charPRG_checkbox_ONOFF_N[i, j, k] = charPRG_checkbox_ONOFF_N[i, j, k] +
                    (UInt64)bs_0WHdata[l + 14];
            }

            // The ON/OFF buffer is packed into CB_ONOFF_temp_N with exactly the same byte range
            // per slot as the record buffer above.
            k = 0;
            l = 0;
            CB_ONOFF_temp_N[i, j, k] = cb_0WHdata_pools2[l + 10];
            for (l = 1; l < 4; l++)
            {
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] << 8;
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] +
                    (UInt64)cb_0WHdata_pools2[l + 10];
            }
            for (l = 0; l < 4; l++)
            {
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] << 8;
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] +
                    (UInt64)cb_0WHdata_pools2[l + 42];
            }

            k = 1;
            l = 0;
            CB_ONOFF_temp_N[i, j, k] = cb_0WHdata_pools2[l + 34];
            for (l = 1; l < 8; l++)
            {
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] << 8;
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] +
                    (UInt64)cb_0WHdata_pools2[l + 34];
            }

            k = 2;
            l = 0;
            CB_ONOFF_temp_N[i, j, k] = cb_0WHdata_pools2[l + 26];
            for (l = 1; l < 8; l++)
            {
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] << 8;
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] +
                    (UInt64)cb_0WHdata_pools2[l + 26];
            }

            k = 3;
            l = 0;
            CB_ONOFF_temp_N[i, j, k] = cb_0WHdata_pools2[l + 18];
            for (l = 1; l < 8; l++)
            {
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] << 8;
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] +
                    (UInt64)cb_0WHdata_pools2[l + 18];
            }

            k = 4;
            l = 0;
            // As in the record slot 4, only bytes 14–17 are used, so the upper half stays zero.
            CB_ONOFF_temp_N[i, j, k] = cb_0WHdata_pools2[l + 14];
            for (l = 1; l < 4; l++)
            {
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] << 8;
                CB_ONOFF_temp_N[i, j, k] = CB_ONOFF_temp_N[i, j, k] +
                    (UInt64)cb_0WHdata_pools2[l + 14];
            }

            #region ビットオン マルチリスト
            // Writes all five charPRG_checkbox_ONOFF_N slots of the cell again from bs_0WHdata,
            // with w_val = 4, replacing the values packed above. Slots 1 to 4 read the same bytes
            // in the same order, so they come out unchanged. Only slot 0 differs, because it reads
            // bytes 11, 10, 13, 12 before bytes 42–45.
            temp_0WHdata_pools = new UInt64();
            // cb_0WHdata_pools now refers to the bs_0WHdata array itself, so the reads below go to
            // the record buffer.
            cb_0WHdata_pools = bs_0WHdata;
            temp_0WHdata_pools = 0;
            w_val = 4;
            // Slot 0 starts with byte 11, then 10, 13, 12, so each pair is swapped: 12 34 56 78 at
            // bytes 10–13 and 9A BC DE F0 at bytes 42–45 give 0x341278569ABCDEF0.
            temp_0WHdata_pools = cb_0WHdata_pools[7 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[6 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[9 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[8 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[38 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[39 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[40 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[41 + w_val];
            // This replaces the slot-0 value packed at the start of the method; the cell keeps the
            // pair-swapped form.
            charPRG_checkbox_ONOFF_N[i, j, 0] = temp_0WHdata_pools;

            // Offsets 30 to 37 plus w_val are bytes 34–41, the same range and order as slot 1
            // above.
            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[30 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[31 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[32 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[33 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[34 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[35 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[36 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[37 + w_val];
            charPRG_checkbox_ONOFF_N[i, j, 1] = temp_0WHdata_pools;

            // Offsets 22 to 29 plus w_val are bytes 26–33, as in slot 2 above.
            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[22 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[23 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[24 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[25 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[26 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[27 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[28 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[29 + w_val];
            charPRG_checkbox_ONOFF_N[i, j, 2] = temp_0WHdata_pools;

            // Offsets 14 to 21 plus w_val are bytes 18–25, as in slot 3 above.
            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[14 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[15 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[16 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[17 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[18 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[19 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[20 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[21 + w_val];
            charPRG_checkbox_ONOFF_N[i, j, 3] = temp_0WHdata_pools;

            // Shifting zero leaves zero, so these eight shifts change nothing; only bytes 14–17
            // land in the low 32 bits, as in slot 4 above.
            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[10 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[11 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[12 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[13 + w_val];
            charPRG_checkbox_ONOFF_N[i, j, 4] = temp_0WHdata_pools;
            #endregion ビットオン マルチリスト

            #region ビットオフ マルチリスト
            // The same rewrite is done for the ON/OFF values. cb_0WHdata_pools now refers to
            // cb_0WHdata_pools2, and each CB_ONOFF_temp_N slot gets the same byte order as the
            // matching charPRG_checkbox_ONOFF_N slot, with slot 0 again reading bytes 11, 10, 13,
            // 12.
            temp_0WHdata_pools = new UInt64();
            cb_0WHdata_pools = cb_0WHdata_pools2;
            temp_0WHdata_pools = 0;
            w_val = 4;
            temp_0WHdata_pools = cb_0WHdata_pools[7 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[6 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[9 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[8 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[38 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[39 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[40 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[41 + w_val];
            // After this line both arrays hold slot 0 in the same byte order that NEWMULTISET_G
            // produces directly with its l ^ 1 index.
            CB_ONOFF_temp_N[i, j, 0] = temp_0WHdata_pools;

            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[30 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[31 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[32 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[33 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[34 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[35 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[36 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[37 + w_val];
            CB_ONOFF_temp_N[i, j, 1] = temp_0WHdata_pools;

            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[22 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[23 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[24 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[25 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[26 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[27 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[28 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[29 + w_val];
            CB_ONOFF_temp_N[i, j, 2] = temp_0WHdata_pools;

            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[14 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[15 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[16 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[17 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[18 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[19 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[20 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[21 + w_val];
            CB_ONOFF_temp_N[i, j, 3] = temp_0WHdata_pools;

            // Again the leading shifts of zero do nothing, and slot 4 holds bytes 14–17 in its low
            // half.
            temp_0WHdata_pools = 0;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[10 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[11 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[12 + w_val];
            temp_0WHdata_pools = temp_0WHdata_pools << 8;
            temp_0WHdata_pools = temp_0WHdata_pools + cb_0WHdata_pools[13 + w_val];
            CB_ONOFF_temp_N[i, j, 4] = temp_0WHdata_pools;
            #endregion ビットオフ マルチリスト
        }

        //-----------------------------------------------------------
        //  ﾌﾟﾛｸﾞﾗﾑ名           :  NEWMULTISET_G
        //  機能                :  ﾏﾙﾁｾｯﾄﾃﾞｰﾀ展開
        //  入力                :  p_m_0WHdata     ﾏﾙﾁｾｯﾄﾃﾞｰﾀ
        //                         p_m_0WHdata_ONOFF     ﾏﾙﾁｾｯﾄ CBﾃﾞｰﾀ
        //-----------------------------------------------------------
        private void NEWMULTISET_G(String p_m_0WHdata, String p_m_0WHdata_ONOFF)
        {
            // Decodes the record and ON/OFF strings the same way as NEWMULTISET_N, into the same
            // 60-byte layout, but stores the results in the arrays without the _N suffix. A flag
            // point that decodes to 254 (digits "FF", 255 minus 1) selects the flag arrays,
            // indexed by address only; any other value fills five slots of the (flag point,
            // address) cell. Here slot 0's pair swap comes from the l ^ 1 index, and each slot is
            // written once.
            int i, j, k, l;
            int num;
            int num_os;
            byte[] bs_0WHdata;
            byte[] id_0WHdata;
            byte[] cb_0WHdata_pools;
            byte[] onoff_0WHdata_pools;

            byte[] cb_0WHdata_pools2;

            //送信先アドレスを算出する。
            //上位
            num = Convert.ToInt32(p_m_0WHdata[5].ToString(), 16);
            num = num << 4;
            //下位
            num = num + Convert.ToInt32(p_m_0WHdata[6].ToString(), 16);
            num--;

            //フラグポイントを算出する。
            //上位
            num_os = Convert.ToInt32(p_m_0WHdata[7].ToString(), 16);
            num_os = num_os << 4;
            //下位
            num_os = num_os + Convert.ToInt32(p_m_0WHdata[8].ToString(), 16);
            num_os--;

            // i and j are copied here and then computed again with CNV_HEX, giving the same values
            // for 0–9 and A–F digits.
            i = num_os;
            j = num;

            //送信先アドレスを算出する。
            j = CNV_HEX(p_m_0WHdata[5]) << 4;
            j = j + CNV_HEX(p_m_0WHdata[6]);
            j--;

            i = num_os;
            i = CNV_HEX(p_m_0WHdata[7]) << 4;
            i = i + CNV_HEX(p_m_0WHdata[8]);
            i--;

            //p_m_0WHdataを配列に変換
            bs_0WHdata = new byte[60];
            // The header becomes bytes 0–9 as ASCII, followed by the hex pairs from byte 10. The
            // limits of NEWMULTISET_N apply: at least ten characters and at most 50 decoded bytes.
            var enc2 = new System.Text.ASCIIEncoding();
            id_0WHdata = enc2.GetBytes(p_m_0WHdata.Substring(0, 10));
            var list2 = new List<byte>();
            var rest = p_m_0WHdata.Substring(10, p_m_0WHdata.Length - 10);
            for (int s = 0; s < rest.Length / 2; s++)
            {
                list2.Add(Convert.ToByte(rest.Substring(s * 2, 2), 16));
            }
            cb_0WHdata_pools = list2.ToArray();

            Array.Copy(id_0WHdata, 0, bs_0WHdata, 0, id_0WHdata.Length);
            Array.Copy(cb_0WHdata_pools, 0, bs_0WHdata, id_0WHdata.Length,
                cb_0WHdata_pools.Length);


            //p_m_0WHdata_ONOFFを配列に変換
            cb_0WHdata_pools2 = new byte[60];
            // The ON/OFF string is decoded into cb_0WHdata_pools2 with the same layout and limits.
            id_0WHdata = enc2.GetBytes(p_m_0WHdata_ONOFF.Substring(0, 10));
            list2 = new List<byte>();
            rest = p_m_0WHdata_ONOFF.Substring(10, p_m_0WHdata_ONOFF.Length - 10);
            for (int s = 0; s < rest.Length / 2; s++)
            {
                list2.Add(Convert.ToByte(rest.Substring(s * 2, 2), 16));
            }
            onoff_0WHdata_pools = list2.ToArray();

            Array.Copy(id_0WHdata, 0, cb_0WHdata_pools2, 0, id_0WHdata.Length);
            Array.Copy(onoff_0WHdata_pools, 0, cb_0WHdata_pools2, id_0WHdata.Length,
                onoff_0WHdata_pools.Length);


            // 254 is "FF" after the decrement; the test uses num_os, the value from
            // Convert.ToInt32, while the array writes use i and j.
            if (num_os != 254)
            {
                // The mode digit is stored per address only, so records for different flag points
                // at the same address overwrite each other's digit here.
                charPRG_checkbox_ONOFF_ANDOR[num] =
                Convert.ToInt32(p_m_0WHdata[9].ToString(), 16);
                //IN・OUT は NEWMULTISET_N・CB_State_N と同じく下位バイトを上に（ONOFF も同じ）
                k = 0;

                l = 0;
                // l ^ 1 flips the lowest bit of l, so l = 0, 1, 2, 3 reads bytes 11, 10, 13, 12.
                // For example, 12 34 56 78 at bytes 10–13 give 0x34127856 in the top four bytes.
                charPRG_checkbox_ONOFF[i, j, k] = bs_0WHdata[(l ^ 1) + 10];
                for (l = 1; l < 4; l++)
                {
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] << 8;
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] +
                        (UInt64)bs_0WHdata[(l ^ 1) + 10];
                }
                // Bytes 42–45 are read in their normal order and fill the low four bytes.
                for (l = 0; l < 4; l++)
                {
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] << 8;
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] +
                        (UInt64)bs_0WHdata[l + 42];
                }

                // Slots 1 to 4 take bytes 34–41, 26–33, 18–25 and 14–17 in order, the same ranges
                // NEWMULTISET_N uses.
                k = 1;

                l = 0;
                charPRG_checkbox_ONOFF[i, j, k] = bs_0WHdata[l + 34];
                for (l = 1; l < 8; l++)
                {
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] << 8;
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] +
                        (UInt64)bs_0WHdata[l + 34];
                }

                k = 2;

                l = 0;
                charPRG_checkbox_ONOFF[i, j, k] = bs_0WHdata[l + 26];
                for (l = 1; l < 8; l++)
                {
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] << 8;
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] +
                        (UInt64)bs_0WHdata[l + 26];
                }

                k = 3;

                l = 0;
                charPRG_checkbox_ONOFF[i, j, k] = bs_0WHdata[l + 18];
                for (l = 1; l < 8; l++)
                {
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] << 8;
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] +
                        (UInt64)bs_0WHdata[l + 18];
                }

                // Slot 4 has only four bytes, so its upper 32 bits stay zero.
                k = 4;

                l = 0;
                charPRG_checkbox_ONOFF[i, j, k] = bs_0WHdata[l + 14];
                for (l = 1; l < 4; l++)
                {
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] << 8;
                    charPRG_checkbox_ONOFF[i, j, k] = charPRG_checkbox_ONOFF[i, j, k] +
                        (UInt64)bs_0WHdata[l + 14];
                }

                // The ON/OFF buffer goes into CB_ONOFF_temp with the same ranges, including the
                // pair swap in slot 0.
                k = 0;
                l = 0;
                CB_ONOFF_temp[i, j, k] = cb_0WHdata_pools2[(l ^ 1) + 10];
                for (l = 1; l < 4; l++)
                {
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] << 8;
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] +
                        (UInt64)cb_0WHdata_pools2[(l ^ 1) + 10];
                }
                for (l = 0; l < 4; l++)
                {
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] << 8;
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] +
                        (UInt64)cb_0WHdata_pools2[l + 42];
                }

                k = 1;
                l = 0;
                CB_ONOFF_temp[i, j, k] = cb_0WHdata_pools2[l + 34];
                for (l = 1; l < 8; l++)
                {
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] << 8;
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] +
                        (UInt64)cb_0WHdata_pools2[l + 34];
                }

                k = 2;
                l = 0;
                CB_ONOFF_temp[i, j, k] = cb_0WHdata_pools2[l + 26];
                for (l = 1; l < 8; l++)
                {
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] << 8;
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] +
                        (UInt64)cb_0WHdata_pools2[l + 26];
                }

                k = 3;
                l = 0;
                CB_ONOFF_temp[i, j, k] = cb_0WHdata_pools2[l + 18];
                for (l = 1; l < 8; l++)
                {
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] << 8;
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] +
                        (UInt64)cb_0WHdata_pools2[l + 18];
                }

                k = 4;
                l = 0;
                CB_ONOFF_temp[i, j, k] = cb_0WHdata_pools2[l + 14];
                for (l = 1; l < 4; l++)
                {
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] << 8;
                    CB_ONOFF_temp[i, j, k] = CB_ONOFF_temp[i, j, k] +
                        (UInt64)cb_0WHdata_pools2[l + 14];
                }
            }
            else
            {
                // Flag branch: i is not used, and the cell is chosen by the address j alone. Slot
                // 1 packs bytes 10–17 in order and slot 0 packs bytes 18–25, so the earlier bytes
                // go to index 1. With 01 to 08 at bytes 10–17, slot 1 becomes 0x0102030405060708.
                // Bytes after 25 are not read on this path.
                l = 0;
                charPRG_checkbox_ONOFF_GFLAG[j, 1] = bs_0WHdata[l + 10];
                for (l = 1; l < 8; l++)
                {
                    charPRG_checkbox_ONOFF_GFLAG[j, 1] = charPRG_checkbox_ONOFF_GFLAG[j, 1] << 8;
                    charPRG_checkbox_ONOFF_GFLAG[j, 1] = charPRG_checkbox_ONOFF_GFLAG[j, 1] +
                        (UInt64)bs_0WHdata[l + 10];
                }

                l = 0;
                charPRG_checkbox_ONOFF_GFLAG[j, 0] = bs_0WHdata[l + 18];
                for (l = 1; l < 8; l++)
                {
                    charPRG_checkbox_ONOFF_GFLAG[j, 0] = charPRG_checkbox_ONOFF_GFLAG[j, 0] << 8;
                    charPRG_checkbox_ONOFF_GFLAG[j, 0] = charPRG_checkbox_ONOFF_GFLAG[j, 0] +
                        (UInt64)bs_0WHdata[l + 18];
                }

                // The ON/OFF flag values use the same two byte ranges and the same slot order.
                l = 0;
                CB_ONOFF_temp_GFLAG[j, 1] = cb_0WHdata_pools2[l + 10];
                for (l = 1; l < 8; l++)
                {
                    CB_ONOFF_temp_GFLAG[j, 1] = CB_ONOFF_temp_GFLAG[j, 1] << 8;
                    CB_ONOFF_temp_GFLAG[j, 1] = CB_ONOFF_temp_GFLAG[j, 1] +
                        (UInt64)cb_0WHdata_pools2[l + 10];
                }
                l = 0;
                CB_ONOFF_temp_GFLAG[j, 0] = cb_0WHdata_pools2[l + 18];
                for (l = 1; l < 8; l++)
                {
                    CB_ONOFF_temp_GFLAG[j, 0] = CB_ONOFF_temp_GFLAG[j, 0] << 8;
                    CB_ONOFF_temp_GFLAG[j, 0] = CB_ONOFF_temp_GFLAG[j, 0] +
                        (UInt64)cb_0WHdata_pools2[l + 18];
                }
            }

        }

        // 起動時に、ﾀｽｸを開始する
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // ContentRendered is raised after the window's content has been rendered, so TaskStart
            // begins on a new thread once the UI is showing. The thread is kept in m_Thread so
            // that Window_Closed can wait for it.
            m_Thread = new Thread(new ThreadStart(TaskStart));
            m_Thread.Start();
        }

        /// <summary>
        /// ウィンドウが閉じられた
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Teardown order: bStart is cleared first, then each worker thread gets up to 500 ms
            // to end and is aborted if still alive. Only after that are the shared simulation
            // objects reset and set to null.
            bStart = false;
            if( m_Thread != null)
            {
                // Join(500) returns after at most 500 ms whether or not the thread has ended, so
                // IsAlive is checked afterwards.
                m_Thread.Join(500);
                if (m_Thread.IsAlive)
                {
                    m_Thread.Abort();
                }
            }
            // m_Thread2 is handled only if it exists; it gets its own 500 ms wait, so closing can
            // block the UI for about one second.
            if (m_Thread2 != null)
            {
                m_Thread2.Join(500);
                if (m_Thread2.IsAlive)
                {
                    m_Thread2.Abort();
                }
            }

            // The main window is enabled again here, before MainWin is set to null further down;
            // moving this line below that assignment would dereference null.
            MainWin.IsEnabled = true;

            // Every IO_State flag of the shared G simulation data is set to false. The loop bounds
            // are the Common count constants, so each array must hold at least that many entries.
            m_SimulationData_G.RUNSimulationIO.IO_State = false;
            m_SimulationData_G.INITSimulationIO.IO_State = false;
            for (int j = 0; j < (int)QuadeTec.Common.D_CalteVia_IN_NUM; j++)
            {
                m_SimulationData_G.INSimulationIO[j].IO_State = false;
            }
            for (int j = 0; j < (int)QuadeTec.Common.D_CalteVia_OUT_NUM; j++)
            {
                m_SimulationData_G.OUTSimulationIO[j].IO_State = false;
            }
            for (int j = 0; j < (int)QuadeTec.Common.D_GFLG_NUM; j++)
            {
                m_SimulationData_G.FLAGSimulationIO[j].IO_State = false;
            }
            for (int j = 0; j < (int)QuadeTec.Common.D_BIT_NUM; j++)
            {
                m_SimulationData_G.OldMultiSimulationIO_ON[j].IO_State = false;
                m_SimulationData_G.OldMultiSimulationIO_OFF[j].IO_State = false;
            }
            for (int j = 0; j < (int)QuadeTec.Common.D_NEW_BIT_NUM; j++)
            {
                m_SimulationData_G.NewMultiSimulationIO[j].IO_State = false;
            }
            for (int j = 0; j < (int)QuadeTec.Common.D_ETHER_NUM; j++)
            {
                m_SimulationData_G.EtherSimulationIO[j].IO_State = false;
            }
            for (int j = 0; j < (int)QuadeTec.Common.D_TP_NUM; j++)
            {
                m_SimulationData_G.TPSimulationIO[j].IO_State = false;
            }
            // Each of the first D_N1_NUM entries of m_SimulationData_N gets the same reset, using
            // the N1 count constants for its arrays.
            for (int k = 0; k < QuadeTec.Common.D_N1_NUM; k++)
            {
                m_SimulationData_N[k].UntenSimuIO.IO_State = false;
                m_SimulationData_N[k].INITSimulationIO.IO_State = false;
                for (int j = 0; j < (int)QuadeTec.Common.D_N1_IN_NUM; j++)
                {
                    m_SimulationData_N[k].INSimulationIO[j].IO_State = false;
                }
                for (int j = 0; j < (int)QuadeTec.Common.D_N1_OUT_NUM; j++)
                {
                    m_SimulationData_N[k].OUTSimulationIO[j].IO_State = false;
                }
                for (int j = 0; j < (int)QuadeTec.Common.D_N1_FLG_NUM; j++)
                {
                    m_SimulationData_N[k].FLAGSimulationIO[j].IO_State = false;
                }
                for (int j = 0; j < (int)QuadeTec.Common.D_N1_BIT_NUM; j++)
                {
                    m_SimulationData_N[k].OldMultiSimulationIO_ON[j].IO_State = false;
                    m_SimulationData_N[k].OldMultiSimulationIO_OFF[j].IO_State = false;
                }
                for (int j = 0; j < (int)QuadeTec.Common.D_N1_NEW_BIT_NUM; j++)
                {
                    m_SimulationData_N[k].NewMultiSimulationIO[j].IO_State = false;
                }
            }

            // Items are cleared from the main output panel and from the eight per-ID panels.
            SimOutPanel.Items.Clear();
            SimOutPanel_ID1.Items.Clear();
            SimOutPanel_ID2.Items.Clear();
            SimOutPanel_ID3.Items.Clear();
            SimOutPanel_ID4.Items.Clear();
            SimOutPanel_ID5.Items.Clear();
            SimOutPanel_ID6.Items.Clear();
            SimOutPanel_ID7.Items.Clear();
            SimOutPanel_ID8.Items.Clear();

            // References are dropped only after all the resets above have used them.
            m_SimulationData_G = null;
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                m_SimulationData_N[i] = null;
            }
            m_SimulationOperationData = null;
            // The loop above indexes m_SimulationData_N up to D_N1_NUM, so it must hold at least
            // that many entries; each is set to null before the collection itself is cleared.
            m_SimulationData_N.Clear();

            _SimOperation = null;
            SimOperation = null;
            _MainWin = null;
            MainWin = null;
            // A full garbage collection is forced right after all the references above have been
            // released.
            System.GC.Collect();
            QuadeTec.GC_Class log2 = new QuadeTec.GC_Class();
            log2.Dispose();
        }

        /// <summary>
        /// 0～9、A～Fを：0～15に変更する。
        /// </summary>
        private int CNV_HEX(int CNV)
        {
            // Works on the character code. '0'–'9' (0x30–0x39) minus 0x30 give 0–9, and 'A'–'F'
            // (0x41–0x46) minus 0x37 give 10–15, so 'C' is 0x43 - 0x37 = 12. Codes 0x3A–0x41 and
            // above 0x46 are returned unchanged, so lowercase 'a' stays 0x61 = 97; codes below '0'
            // come back negative.
            if (CNV <= 0x39)
            {
                CNV =CNV -  0x30;
            }
            else if ((0x40 < CNV) && (CNV <= 0x46))
            {
                CNV = (CNV -  0x37);
            }
            return CNV;
        }
    }
}
