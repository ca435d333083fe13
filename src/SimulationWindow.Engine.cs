/*
 * Turns written program strings into the G program tables and into per-unit N tables, then drives
 * the simulation from a 10 ms tick. USB_COM and TUUSIN_W each parse one row; SET_PRG then derives
 * the G tables, and Sel_G and Sel_N pick the selector numbers. SET_PARA0 and SET_PARA0_N load
 * blink and run-initial spans scaled by Para. cmt_cb advances counters and blink phases, while
 * CB_State, CB_ONOFF_State and their _N variants evaluate multi-set conditions with ONOFF_Judge
 * over words packed by ONOFF_Words. Debug_Allocation_G and Debug_Allocation_N map a signal item to
 * the shared SimulationIO that a debug row binds to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using static QuadeTec.CommonData;

namespace QuadeTec
{
    /// <summary>
    /// シミュレーション：書込み文字列の展開（USB_COM, SET_PRG, TUUSIN_W, SET_PARA0, SET_PARA0_N）と
    /// 10ms 周期処理、マルチセット判定、デバッグ行の割り付け
    /// </summary>
    public partial class SimulationWindow : System.Windows.Window
    {
        /// <summary>
        /// Static, so every SimulationWindow reads and writes the same G-side signal objects.
        /// Debug_Allocation_G returns references into it, so a debug row and the engine share one
        /// object per signal.
        /// </summary>
        public static SimulationData_G m_SimulationData_G;
        /// <summary>
        /// Holds one entry per N unit, indexed by zero-based ID. The allocation methods subtract 1
        /// from the displayed ID before indexing, so ID.1 is entry 0.
        /// </summary>
        public static List<SimulationData_N> m_SimulationData_N = new List<SimulationData_N>();

        private SimulationOperation_IO m_SimulationOperationData;
        private Common.CountSecInfoALL m_CountSecInfoALL_G = new Common.CountSecInfoALL();

        private Thread m_Thread;
        private Thread m_Thread2;

        public MainWindow MainWin
        {
            get { return this._MainWin; }
            set { this._MainWin = value; }
        }
        private MainWindow _MainWin;

        private SimOperation _SimOperation;

        /// <summary>
        /// UC_Sim_IO から渡される入力
        /// </summary>
        public Common.IOInfo_All InIn { get; set; }

        enum UNTEN_CHANGE_RELEASE { RELEASE = 10 }

        // G
        ulong Global_Flag, Global_Flag2, Global_Flag_memo, Global_Flag2_memo, OUTPUT_Flag_memo, OUT_Temp;
        ulong Cond1_Method, Cond2_Method, Span1_Method, Span2_Method;
        long INPUT_Flag, OUTPUT_Flag, Ether_Flag, TP_IN1, TP_IN2, TP_IN3, TP_IN4, SET_TP1_IN, SET_TP2_IN;
        long SET_CHECKBOX_ON, SET_CHECKBOX_OFF, temp_SET_CHECKBOX_ON, temp_SET_CHECKBOX_OFF;
        ulong SET_CHECKBOX_ONOFF, SET_CHECKBOX_ONOFF_Mismatch, temp_SET_CHECKBOX_ONOFF;
        /// <summary>
        /// RUN_INI_CNT counts down by one per tick in cmt_cb, and RUN_INI_flag is cleared on the
        /// tick after the count reaches zero; cmt_cb raises Timer_Flag on its first run.
        /// </summary>
        int Timer_Flag, RUN_INI_flag, RUN_INI_CNT, RUN_INI_Span, RUN_OFF_memo;
        /// <summary>
        /// These are three independent G blink generators: each Flash_flag toggles when its
        /// Flash_CNT reaches zero, and the counter is then reloaded with the ON or OFF span from
        /// SET_PARA0, counted in 10 ms ticks.
        /// </summary>
        int Flash_flag1, Flash_flag2, Flash_flag3, Flash_CNT1, Flash_CNT2, Flash_CNT3;
        int Flash_ON_Span1, Flash_ON_Span2, Flash_ON_Span3, Flash_OFF_Span1, Flash_OFF_Span2, Flash_OFF_Span3;

        // N
        ulong Cond1_Method_N, Cond2_Method_N, Span1_Method_N, OUT_Temp_N;
        ulong U_Cond1_Method, U_Cond2_Method, U_Span1_Method, U_Span2_Method;
        long U_OUT_Temp;
        long SET_N1_1_IN, SET_N1_2_IN, SET_N1_3_IN, SET_N1_4_IN;
        ulong SET_N1_1_OUT, SET_N1_2_OUT, SET_N1_3_OUT, SET_N1_4_OUT;
        long SET_CHECKBOX_ON_N, SET_CHECKBOX_OFF_N, temp_SET_CHECKBOX_ON_N, temp_SET_CHECKBOX_OFF_N;
        ulong SET_CHECKBOX_ONOFF_N, SET_CHECKBOX_ONOFF_Mismatch_N, temp_SET_CHECKBOX_ONOFF_N;
        /// <summary>
        /// Complement masks written by TUUSIN_W for the three 0WU rows: a 0 bit marks an output
        /// point listed in that row's release tail, and every other bit stays 1.
        /// </summary>
        ulong U_SET_OUT_PRG0, U_SET_OUT_PRG1, U_SET_OUT_PRG2;
        int RUN_INI_CNT_N;
        /// <summary>
        /// Serves as the loop index of CB_State_N, so its value after a call is 16.
        /// </summary>
        int aaa;

        #region 書込み文字列の展開
        /// <summary>
        /// "0WD"(GFLAG)/"0WM"(出力) の 1 行を charPRG に格納する
        /// </summary>
        private void USB_COM(string str)
        {
            // Two hex digits at positions 3 and 4 give the 1-based row; for example "0WD0A…" is
            // row 10 and is stored at index 9.
            int I = Convert.ToInt32(str.Substring(3, 2), 16) - 1;
            if (str.StartsWith("0WM"))
            {
                // Output rows ("0WM") go after all D_GFLG_NUM flag rows, so charPRG holds flags
                // first and outputs behind them, which is the same range SET_PRG walks.
                I += Common.D_GFLG_NUM;
            }
            // The twelve widths add up to 40 characters and always sit at the end of the line. p
            // is therefore where they start, and everything from index 5 up to p is the
            // variable-length enable field that goes into column 0.
            int p = str.Length - 40;
            charPRG[I, 0] = Convert.ToInt32(str.Substring(5, p - 5), 16);      // 有効
            // Fields are stored in columns 1 to 12 in order, and each is parsed as hex, so a
            // non-hex character throws FormatException. The 5-wide fields (columns 1, 4, 8, 11)
            // are signal codes that SET_PRG later splits into ID and number.
            int[] width = { 5, 1, 1, 5, 1, 4, 4, 5, 4, 1, 5, 4 };
            for (int n = 0; n < width.Length; n++)
            {
                charPRG[I, n + 1] = Convert.ToInt32(str.Substring(p, width[n]), 16);
                p += width[n];
            }
        }

        /// <summary>
        /// charPRG から G のプログラム表（PRG, PRG_ID, PRG_ENA, 各 Sel）を作る
        /// </summary>
        private void SET_PRG()
        {
            // Covers every row USB_COM can fill: D_GFLG_NUM flag rows followed by
            // D_CalteVia_OUT_NUM output rows.
            for (int I = 0; I < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; I++)
            {
                PRG_ENA[I] = charPRG[I, 0];
                // The four signal codes sit in charPRG columns 1, 4, 8 and 11 and land in PRG
                // columns 0, 3, 7 and 10. Every other field moves down one column (charPRG n goes
                // to PRG n-1), as the copies below show.
                int[] code = { charPRG[I, 1], charPRG[I, 4], charPRG[I, 8], charPRG[I, 11] };
                int[] col = { 0, 3, 7, 10 };
                for (int n = 0; n < 4; n++)
                {
                    PRG[I, col[n]] = code[n] & 0xFFF;
                    // The low 12 bits are the signal number and the bits from 12 upward are the
                    // unit ID; for example, code 0x01065 gives PRG 0x065 and ID 1, while 0xF0301
                    // gives ID 0.
                    PRG_ID[I, n] = (code[n] >> 16) == 0xF ? 0 : code[n] >> 12;   // CalteVia の信号（F…）は子機 ID なし
                }
                PRG[I, 1] = charPRG[I, 2];
                PRG[I, 2] = charPRG[I, 3];
                PRG[I, 4] = charPRG[I, 5];
                PRG[I, 5] = charPRG[I, 6];
                PRG[I, 6] = charPRG[I, 7];
                PRG[I, 8] = charPRG[I, 9];
                PRG[I, 9] = charPRG[I, 10];
                PRG[I, 11] = charPRG[I, 12];
                // Condition codes are resolved with span false and span codes with span true,
                // which changes the result for RUN and for the first ID flag range in Sel_G.
                Cond1_Sel[I] = Sel_G(code[0], false);
                Cond2_Sel[I] = Sel_G(code[1], false);
                Span1_Sel[I] = Sel_G(code[2], true);
                Span2_Sel[I] = Sel_G(code[3], true);
            }
        }

        /// <summary>
        /// G の信号コード（5桁）から PROGRAM_G の選択番号を求める
        /// </summary>
        private int Sel_G(int code, bool span)
        {
            int a = code & 0xFFF;
            // A zero code marks an empty slot and selects 0, which is also what any unrecognised
            // code selects.
            if (code == 0) return 0;
            // A top hex digit of F marks a signal of the CalteVia itself; any other code is read
            // as a signal of the unit whose ID sits above bit 12.
            if ((code >> 16) == 0xF)
            {
                if (a == 0x301) return span ? 5 : 16;     // RUN
                if (a == 0x300) return 17;                // INIT
                if (a == 0x302) return 3;                 // ONの条件
                if (a == 0x303) return 4;                 // 時間
                if (a >= 0x001 && a <= 0x010) return 14;  // CalteVia IN
                if (a >= 0x065 && a <= 0x074) return 15;  // CalteVia OUT
                if (a >= 0x401 && a <= 0x440) return 9;   // GFLAG 1～64
                if (a >= 0x441 && a <= 0x480) return 21;  // GFLAG 65～128
                // Each TP owns 32 codes: 0x501 gives 10, 0x521 gives 11, and 0x561 through 0x580
                // give 13.
                if (a >= 0x501 && a <= 0x580) return 10 + (a - 0x501) / 32;  // TP1～4
                if (a >= 0x601 && a <= 0x640) return 18;  // Ether
                if (a >= 0x701 && a <= 0x710) return 19;  // 旧複数選択
                if (a >= 0x711 && a <= 0x750) return 20;  // 新複数選択
                return 0;
            }
            if (a >= 0x001 && a <= 0x010) return 1;       // ID n IN
            if (a >= 0x065 && a <= 0x074) return 2;       // ID n OUT
            // Only this first flag range depends on span (6 versus 8); the four later ranges map
            // to 31–34 either way, and unit RUN and INIT are recognised only as conditions.
            if (a >= 0x101 && a <= 0x130) return span ? 6 : 8;  // ID n FLAG 1～48
            if (a >= 0x131 && a <= 0x170) return 31;
            if (a >= 0x171 && a <= 0x1B0) return 32;
            if (a >= 0x1B1 && a <= 0x1F0) return 33;
            if (a >= 0x1F1 && a <= 0x200) return 34;
            if (!span && a == 0x301) return 3;            // ID n RUN
            if (!span && a == 0x302) return 4;            // ID n INIT
            return 0;
        }

        /// <summary>
        /// N の信号コード（4桁）から PROGRAM_N / U_PROGRAM の選択番号を求める
        /// </summary>
        private int Sel_N(int code, bool span)
        {
            // Takes the code as a plain number, and the ranges are the same values as Sel_G's hex
            // ranges (257 is 0x101, 1025 is 0x401). Here, however, GFLAG 65–128 gives 49 rather
            // than 21, and new multi-select gives 30 rather than 20.
            if (code >= 1 && code <= 16) return 1;            // IN
            if (code >= 101 && code <= 116) return 2;         // OUT
            if (code >= 257 && code <= 304) return span ? 6 : 8;  // FLAG 1～48
            if (code >= 305 && code <= 368) return 31;        // FLAG 49～112
            if (code >= 369 && code <= 432) return 32;        // FLAG 113～176
            if (code >= 433 && code <= 496) return 33;        // FLAG 177～240
            if (code >= 497 && code <= 512) return 34;        // FLAG 241～256
            if (code >= 1025 && code <= 1088) return 9;       // GFLAG 1～64
            if (code >= 1089 && code <= 1152) return 49;      // GFLAG 65～128
            if (code >= 8193 && code <= 8208) return 20;      // 旧複数選択
            if (code >= 8209 && code <= 8272) return 30;      // 新複数選択
            // Ranges are tested first, and none of these single codes falls inside a range. The
            // ON-condition and time codes are accepted only in span positions, and RUN and INIT
            // only in condition positions.
            if (span && code == 0xC9) return 3;               // ONの条件
            if (span && (code == 0xD3 || code == 0xFE00 || code == 0xFE01)) return 4;  // 時間・T1・T2
            if (!span && code == 0x1001) return 3;            // RUN
            if (!span && code == 0x1002) return 4;            // INIT
            return 0;
        }

        /// <summary>
        /// "0Wd"(出力・フラグ)/"0WU"(運転準備) の 1 行を N のプログラム表に格納する
        /// </summary>
        private void TUUSIN_W(string str)
        {
            // A "0WU" row has a 2-digit index and a 10-character release tail after the fields.
            // Other rows have a 3-digit index and 4 characters after the fields that this method
            // does not read, which is why head and the trailing length differ.
            bool unten = str.StartsWith("0WU");
            int head = unten ? 5 : 6;
            int p = str.Length - (unten ? 50 : 44);
            // The widths total 40 characters, in the same field order as G but with 4-digit codes;
            // val[0], val[3], val[7] and val[10] are the signal codes.
            int[] width = { 4, 2, 2, 4, 2, 4, 4, 4, 4, 2, 4, 4 };
            int[] val = new int[12];
            for (int n = 0; n < width.Length; n++)
            {
                val[n] = Convert.ToInt32(str.Substring(p, width[n]), 16);
                p += width[n];
            }
            // The enable value is whatever lies between the index digits and the fields, so its
            // length can vary from line to line.
            int ena = Convert.ToInt32(str.Substring(head, str.Length - head - (unten ? 50 : 44)), 16);

            if (unten)
            {
                // k has to be 0, 1 or 2, because the start table below has only three entries.
                int k = Convert.ToInt32(str.Substring(3, 2), 16) - 1;
                for (int n = 0; n < 12; n++) U_PRG[k, n] = val[n];
                U_PRG_ENA[k] = ena;
                U_Cond1_Sel[k] = Sel_N(val[0], false);
                U_Cond2_Sel[k] = Sel_N(val[3], false);
                U_Span1_Sel[k] = Sel_N(val[7], true);
                U_Span2_Sel[k] = Sel_N(val[10], true);

                // 末尾：解除する接点（先頭の F の数×4 点、k=0:1～16, 1:17～48, 2:49～64）
                string tail = str.Substring(str.Length - 10);
                int start = new int[] { 0, 16, 48 }[k];
                // Counts the leading F characters and multiplies by 4. For k = 1 and a tail
                // beginning "FFFF" followed by a non-F, num is 16, so indexes 16–31 (points 17–32)
                // are marked for release.
                int num = (tail.Length - tail.TrimStart('F').Length) * 4;
                ulong mask = 0;
                // The c < 64 bound keeps a long run of F from reaching past the 64 output points.
                for (int c = start; c < start + num && c < 64; c++)
                {
                    mask |= OUT_table_N[c];
                    U_SET_OUT_PRG_flag[c] = 1;
                }
                // Stored inverted, so ANDing a value with this mask clears exactly the released
                // points and keeps all others.
                if (k == 0) U_SET_OUT_PRG0 = ~mask;
                else if (k == 1) U_SET_OUT_PRG1 = ~mask;
                else U_SET_OUT_PRG2 = ~mask;
            }
            else
            {
                // Three hex digits give the 1-based row here, compared with two digits in the 0WU
                // and G rows.
                int c = Convert.ToInt32(str.Substring(3, 3), 16) - 1;
                for (int n = 0; n < 12; n++) PRG_N[c, n] = val[n];
                PRG_ENA_N[c] = ena;
                Cond1_Sel_N[c] = Sel_N(val[0], false);
                Cond2_Sel_N[c] = Sel_N(val[3], false);
                Span1_Sel_N[c] = Sel_N(val[7], true);
                Span2_Sel_N[c] = Sel_N(val[10], true);
            }
        }

        /// <summary>
        /// G のパラメータ（T1, T2, 点滅1 間隔/ON, 2, 3, 運転初期時間；各 0.1 秒の X4）
        /// </summary>
        private void SET_PARA0(string str)
        {
            // v[0] and v[1] (T1, T2) are not read on the G side. The string has to hold at least
            // nine 4-digit groups, or reading v[8] goes out of range.
            int[] v = Para(str);
            Flash_OFF_Span1 = v[2]; Flash_ON_Span1 = v[3];
            Flash_OFF_Span2 = v[4]; Flash_ON_Span2 = v[5];
            Flash_OFF_Span3 = v[6]; Flash_ON_Span3 = v[7];
            RUN_INI_Span = v[8];
        }

        /// <summary>
        /// N のパラメータ（並びは SET_PARA0 と同じ）。nSlave の順に呼ばれ、各リストに 1 つずつ足す
        /// </summary>
        private void SET_PARA0_N(string str, int nSlave)
        {
            // The lists are appended to, not indexed, so calls have to come in unit order starting
            // from empty lists, and the i-th call supplies the entry i that cmt_cb reads.
            // SET_TIMER1 and SET_TIMER2 are indexed by nSlave directly.
            int[] v = Para(str);
            SET_TIMER1[nSlave] = v[0];
            SET_TIMER2[nSlave] = v[1];

            // Blink counters and flags start at 0, so on the first tick cmt_cb turns each blink ON
            // and loads its ON span.
            ListFlash_CNT1_N.Add(0); ListFlash_flag1_N.Add(0);
            ListFlash_OFF_Span1_N.Add(v[2]); ListFlash_ON_Span1_N.Add(v[3]);
            ListFlash_CNT2_N.Add(0); ListFlash_flag2_N.Add(0);
            ListFlash_OFF_Span2_N.Add(v[4]); ListFlash_ON_Span2_N.Add(v[5]);
            ListFlash_CNT3_N.Add(0); ListFlash_flag3_N.Add(0);
            ListFlash_OFF_Span3_N.Add(v[6]); ListFlash_ON_Span3_N.Add(v[7]);

            // The U_ lists receive the same spans as the normal blink lists, so both run with
            // identical periods but keep separate phase state.
            ListU_Flash_CNT1.Add(0); ListU_Flash_flag1.Add(0);
            ListU_Flash_OFF_Span1.Add(v[2]); ListU_Flash_ON_Span1.Add(v[3]);
            ListU_Flash_CNT2.Add(0); ListU_Flash_flag2.Add(0);
            ListU_Flash_OFF_Span2.Add(v[4]); ListU_Flash_ON_Span2.Add(v[5]);
            ListU_Flash_CNT3.Add(0); ListU_Flash_flag3.Add(0);
            ListU_Flash_OFF_Span3.Add(v[6]); ListU_Flash_ON_Span3.Add(v[7]);

            ListRUN_INI_flag_N.Add(0);
            ListRUN_INI_CNT_N.Add(0);
            ListRUN_INI_Span.Add(v[8]);
        }

        /// <summary>
        /// X4 の並びを 10ms 単位（×10）にする
        /// </summary>
        private int[] Para(string str)
        {
            // Integer division drops any trailing characters that do not fill a 4-digit group. For
            // example, "000A0005" yields 10 and 5, which become 100 and 50 ticks of 10 ms, that is
            // 1.0 s and 0.5 s.
            int[] v = new int[str.Length / 4];
            for (int n = 0; n < v.Length; n++)
            {
                v[n] = Convert.ToInt32(str.Substring(n * 4, 4), 16) * 10;
            }
            return v;
        }
        #endregion

        #region モニタ情報
        private void GetMonitorInfo_Get()
        {
            // A null InIn leaves Ininfo at its previous value instead of clearing it.
            if (InIn != null)
            {
                Ininfo = InIn;
            }
        }

        private void GetMonitorInfo()
        {
            for (int i = 0; i < m_info.nOutGN.Count; i++)
            {
                // Bits 0–63 come from Global_Flag and bits from 64 upward come from Global_Flag2;
                // for example, entry 70 is bit 6 of Global_Flag2.
                m_info.nOutGN[i] = (int)((i < 64 ? Global_Flag >> i : Global_Flag2 >> (i - 64)) & 1);
            }
            for (int i = 0; i < m_info.nOutCALTEVIA.Count; i++)
            {
                // Each CalteVia output entry is bit i of OUTPUT_Flag.
                m_info.nOutCALTEVIA[i] = (int)((OUTPUT_Flag >> i) & 1);
            }
        }

        private void GetMonitorInfo_N(int nSlave)
        {
            Common.IOInfo_N1 info = m_info_N1[nSlave];
            for (int i = 0; i < info.nIn.Count; i++)
            {
                // SET_IN and SET_OUT_N are read at nSlave + 1, one position above the m_info_N1
                // index.
                info.nIn[i] = (int)((SET_IN[nSlave + 1] >> i) & 1);
            }
            for (int i = 0; i < info.nOut.Count; i++)
            {
                info.nOut[i] = (int)((SET_OUT_N[nSlave + 1] >> i) & 1);
            }
        }
        #endregion
        private void cmt_cb()
        {
            // Both counters of every G program row advance by one per tick, so their values count
            // elapsed 10 ms ticks.
            for (int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++)
            {
                counter[i]++;
                counter1[i]++;
            }

            // The counter is decremented until it reaches zero; the flag then toggles and the
            // counter is reloaded with the span for the new state. With ON span 50 and OFF span
            // 30, the flag is 1 for 50 ticks and 0 for 30. A span of 0 toggles the flag every
            // tick. Blinks 2 and 3 and the per-unit copies below follow the same pattern.
            if (Flash_CNT1 != 0) Flash_CNT1--;
            if (Flash_CNT1 == 0)
            {
                if (Flash_flag1 == 0)
                {
                    Flash_flag1 = 1;
                    Flash_CNT1 = Flash_ON_Span1;
                }
                else
                {
                    Flash_flag1 = 0;
                    Flash_CNT1 = Flash_OFF_Span1;
                }
            }
            if (Flash_CNT2 != 0) Flash_CNT2--;
            if (Flash_CNT2 == 0)
            {
                if (Flash_flag2 == 0)
                {
                    Flash_flag2 = 1;
                    Flash_CNT2 = Flash_ON_Span2;
                }
                else
                {
                    Flash_flag2 = 0;
                    Flash_CNT2 = Flash_OFF_Span2;
                }
            }
            if (Flash_CNT3 != 0) Flash_CNT3--;
            if (Flash_CNT3 == 0)
            {
                if (Flash_flag3 == 0)
                {
                    Flash_flag3 = 1;
                    Flash_CNT3 = Flash_ON_Span3;
                }
                else
                {
                    Flash_flag3 = 0;
                    Flash_CNT3 = Flash_OFF_Span3;
                }
            }

            #region G/IOシミュレータ部分
            // The flag drops on the tick after the count reaches zero; starting from 3, for
            // example, it is cleared on the fourth tick.
            if (RUN_INI_CNT > 0)
            {
                RUN_INI_CNT--;
            }
            else
            {
                RUN_INI_flag = 0;
            }
            #endregion
            #region N1シミュレータ
            // Runs for all D_CONT_NUM units, so the per-unit lists filled by SET_PARA0_N and the
            // counter lists need at least that many entries.
            for (int i = 0; i < Common.D_CONT_NUM; i++)
            {
                // counter_N and counter1_N are pointed at this unit's entries, so after the loop
                // they refer to the last unit's entries.
                counter_N = Listcounter_N[i];
                counter1_N = Listcounter1_N[i];

                for (int j = 0; j < Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM; j++)
                {
                    counter_N[j]++;
                    counter1_N[j]++;
                }

                if (ListFlash_CNT1_N[i] != 0) ListFlash_CNT1_N[i]--;
                if (ListFlash_CNT1_N[i] == 0)
                {
                    if (ListFlash_flag1_N[i] == 0)
                    {
                        ListFlash_flag1_N[i] = 1;
                        ListFlash_CNT1_N[i] = ListFlash_ON_Span1_N[i];
                    }
                    else
                    {
                        ListFlash_flag1_N[i] = 0;
                        ListFlash_CNT1_N[i] = ListFlash_OFF_Span1_N[i];
                    }
                }
                if (ListFlash_CNT2_N[i] != 0) ListFlash_CNT2_N[i]--;
                if (ListFlash_CNT2_N[i] == 0)
                {
                    if (ListFlash_flag2_N[i] == 0)
                    {
                        ListFlash_flag2_N[i] = 1;
                        ListFlash_CNT2_N[i] = ListFlash_ON_Span2_N[i];
                    }
                    else
                    {
                        ListFlash_flag2_N[i] = 0;
                        ListFlash_CNT2_N[i] = ListFlash_OFF_Span2_N[i];
                    }
                }
                if (ListFlash_CNT3_N[i] != 0) ListFlash_CNT3_N[i]--;
                if (ListFlash_CNT3_N[i] == 0)
                {
                    if (ListFlash_flag3_N[i] == 0)
                    {
                        ListFlash_flag3_N[i] = 1;
                        ListFlash_CNT3_N[i] = ListFlash_ON_Span3_N[i];
                    }
                    else
                    {
                        ListFlash_flag3_N[i] = 0;
                        ListFlash_CNT3_N[i] = ListFlash_OFF_Span3_N[i];
                    }
                }

                // The U_ counters advance over the full length of this unit's entry, while the
                // normal counters above stop at D_N1_FLG_NUM + D_N1_OUT_NUM.
                U_counter = ListU_counter[i];
                U_counter1 = ListU_counter1[i];
                for (int j = 0; j < U_counter.Count(); j++)
                {
                    U_counter[j]++;
                    U_counter1[j]++;
                }
                if (ListU_Flash_CNT1[i] != 0) ListU_Flash_CNT1[i]--;
                if (ListU_Flash_CNT1[i] == 0)
                {
                    if (ListU_Flash_flag1[i] == 0)
                    {
                        ListU_Flash_flag1[i] = 1;
                        ListU_Flash_CNT1[i] = ListU_Flash_ON_Span1[i];
                    }
                    else
                    {
                        ListU_Flash_flag1[i] = 0;
                        ListU_Flash_CNT1[i] = ListU_Flash_OFF_Span1[i];
                    }
                }
                if (ListU_Flash_CNT2[i] != 0) ListU_Flash_CNT2[i]--;
                if (ListU_Flash_CNT2[i] == 0)
                {
                    if (ListU_Flash_flag2[i] == 0)
                    {
                        ListU_Flash_flag2[i] = 1;
                        ListU_Flash_CNT2[i] = ListU_Flash_ON_Span2[i];
                    }
                    else
                    {
                        ListU_Flash_flag2[i] = 0;
                        ListU_Flash_CNT2[i] = ListU_Flash_OFF_Span2[i];
                    }
                }
                if (ListU_Flash_CNT3[i] != 0) ListU_Flash_CNT3[i]--;
                if (ListU_Flash_CNT3[i] == 0)
                {
                    if (ListU_Flash_flag3[i] == 0)
                    {
                        ListU_Flash_flag3[i] = 1;
                        ListU_Flash_CNT3[i] = ListU_Flash_ON_Span3[i];
                    }
                    else
                    {
                        ListU_Flash_flag3[i] = 0;
                        ListU_Flash_CNT3[i] = ListU_Flash_OFF_Span3[i];
                    }
                }

                // Uses the same countdown rule as the G side: the unit's flag clears on the tick
                // after its count reaches zero.
                if (ListRUN_INI_CNT_N[i] > 0)
                {
                    ListRUN_INI_CNT_N[i] = ListRUN_INI_CNT_N[i]-1;
                }
                else
                {
                    ListRUN_INI_flag_N[i] = 0;
                }
            }
            #endregion

            // This method only moves Timer_Flag from 0 to 1; it never clears it.
            if (Timer_Flag == 0)
            {
                Timer_Flag = 1; //演算実行開始
            }
        }


        #region G/IOシミュレータ部分
        private void CB_State()
        {
            Int32 i, i1;
            ulong addend_cond1;
            ulong addend_cond2;

            // Starts from the previous result, so bits outside the 16 OUT_table masks carry over
            // unchanged.
            addend_cond1 = (ulong)temp_SET_CHECKBOX_ON;
            addend_cond2 = (ulong)temp_SET_CHECKBOX_OFF;

            // 各ユニットの 5 語（ONOFF_Words の並び）は 1 回だけ作る。0 は CalteVia の GFLAG
            ulong[][] words = new ulong[16][];
            // Unit 0 is the CalteVia GFLAG pair in the first two words, and units 1–15 come from
            // ONOFF_Words. All 16 word sets are built once here rather than once per output.
            words[0] = new ulong[] { Global_Flag, Global_Flag2, 0, 0, 0 };
            for (i1 = 1; i1 < 16; i1++) words[i1] = ONOFF_Words(i1);
            
            for (i = 0; i < 16; i++)
            {
                // Each output's bit is cleared first and then rebuilt from the units, so an output
                // with no selection in any unit ends up 0.
                long outtable = (long)OUT_table[i];
                addend_cond1 &= ~((ulong)outtable);
                addend_cond2 &= ~((ulong)outtable);
                Int32 async1 = 0;
                for (i1 = 0; i1 < 16; i1++)
                {
                    ulong[] w = words[i1];
                    ulong[] cond = new ulong[5];
                    for (int k = 0; k < 5; k++) cond[k] = CB_Flag[i, i1, k];

                    if (i1 == 0)    // 0 は CalteVia の GFLAG（MULTISET_G の CB_G_FLAG）
                    {
                        // For unit 0, the selection comes from the two words of CB_G_FLAG rather
                        // than from CB_Flag.
                        cond = new ulong[] { CB_G_FLAG[i, 0], CB_G_FLAG[i, 1], 0, 0, 0 };
                    }

                    // 5 語（ONOFF_Words の並び）で、選んだ信号がすべて ON / どれか ON（on_*）、すべて OFF / どれか OFF（off_*）
                    bool any = false, on_and = true, on_or = false, off_and = true, off_or = false;
                    for (int k = 0; k < 5; k++)
                    {
                        any |= cond[k] != 0;
                        // Passing cond as the required state means every selected bit has to be 1
                        // for the on_ results; passing 0 means every selected bit has to be 0 for
                        // the off_ results.
                        ONOFF_Judge(w[k], cond[k], cond[k], ref on_and, ref on_or);
                        ONOFF_Judge(w[k], cond[k], 0, ref off_and, ref off_or);
                    }

                    if (any)
                    {
                        // AND mode combines the units. The first unit with a selection sets the
                        // bit to its own on_and and off_and (async1 is still 0), and each later
                        // unit can only keep or clear it. For example, if unit 2 is all ON and
                        // unit 5 is not, the bit ends up 0.
                        if (CB_ANDOR[i] == 1)
                        {
                            if (on_and)
                            {
                                if (async1 == 1)
                                {
                                    if ((addend_cond1 & (ulong)outtable) == (ulong)outtable)
                                        addend_cond1 |= (ulong)outtable;
                                    else
                                        addend_cond1 &= ~((ulong)outtable);
                                }
                                else
                                {
                                    addend_cond1 |= (ulong)outtable;
                                }
                            }
                            else
                            {
                                addend_cond1 &= ~((ulong)outtable);
                            }

                            if (off_and)
                            {
                                if (async1 == 1)
                                {
                                    if ((addend_cond2 & (ulong)outtable) == (ulong)outtable)
                                        addend_cond2 |= (ulong)outtable;
                                    else
                                        addend_cond2 &= ~((ulong)outtable);
                                }
                                else
                                {
                                    addend_cond2 |= (ulong)outtable;
                                }
                            }
                            else
                            {
                                addend_cond2 &= ~((ulong)outtable);
                            }
                            async1 = 1;
                        }
                        else if (CB_ANDOR[i] == 2)
                        {
                            // OR mode only ever sets bits, so one unit with any matching selected
                            // signal is enough.
                            if (on_or)
                            {
                                addend_cond1 |= (ulong)outtable;
                            }

                            if (off_or)
                            {
                                addend_cond2 |= (ulong)outtable;
                            }
                        }
                    }
                }
            }

            temp_SET_CHECKBOX_ON = (Int64)addend_cond1;
            temp_SET_CHECKBOX_OFF = (Int64)addend_cond2;
        }
        #endregion

        private void CB_State_N(int nSlave)
        {
            // The shared fields are pointed at this unit's entries, so after the call they refer
            // to nSlave's entries.
            charPRG_checkbox_ANDOR = ListcharPRG_checkbox_ANDOR[nSlave];
            charPRG_checkbox = ListcharPRG_checkbox[nSlave];
            
            ulong addend_cond1;
            ulong addend_cond2;

            // Only one unit's words are tested, so unlike CB_State there is no combining across
            // units, and this unit alone decides AND mode.
            ulong[] w = ONOFF_Words(nSlave);

            // Bits outside the 16 OUT_table_N masks carry over from the previous value stored for
            // this unit.
            addend_cond1 = (ulong)Listtemp_SET_CHECKBOX_ON_N[nSlave];
            addend_cond2 = (ulong)Listtemp_SET_CHECKBOX_OFF_N[nSlave];

            for (aaa = 0; aaa < 16; aaa++)
            {
                ulong outtable = OUT_table_N[aaa];
                addend_cond1 &= ~(outtable);
                addend_cond2 &= ~(outtable);
                // 5 語（MULTISET_N の並び＝ONOFF_Words の並び）で CB_State と同じ判定
                bool any = false, on_and = true, on_or = false, off_and = true, off_or = false;
                for (int k = 0; k < 5; k++)
                {
                    ulong cond = (ulong)charPRG_checkbox[aaa, k];
                    any |= cond != 0;
                    ONOFF_Judge(w[k], cond, cond, ref on_and, ref on_or);
                    ONOFF_Judge(w[k], cond, 0, ref off_and, ref off_or);
                }

                if (any)
                {
                    if (charPRG_checkbox_ANDOR[aaa] == 1)
                    {
                        if (on_and)
                        {
                            addend_cond1 |= (outtable);
                        }

                        if (off_and)
                        {
                            addend_cond2 |= (outtable);
                        }
                    }
                    else if (charPRG_checkbox_ANDOR[aaa] == 2)
                    {
                        if (on_or)
                        {
                            addend_cond1 |= (outtable);
                        }

                        if (off_or)
                        {
                            addend_cond2 |= (outtable);
                        }
                    }
                }
            }

            Listtemp_SET_CHECKBOX_ON_N[nSlave] = (Int64)addend_cond1;
            Listtemp_SET_CHECKBOX_OFF_N[nSlave] = (Int64)addend_cond2;
        }


        #region 新複数選択
        /// <summary>
        /// 子機 nSlave の信号を NEWMULTISET・MULTISET の 5 語（0:IN/OUT（上位 32 ビット）+FLAG1～32, 1:33～96, 2:97～160, 3:161～224, 4:225～256）にする
        /// </summary>
        private ulong[] ONOFF_Words(int nSlave)
        {
            // The upper 32 bits of word 0 hold, from the top: the low byte and then the high byte
            // of SET_IN, followed by the low byte and then the high byte of SET_OUT_N. Its lower
            // 32 bits take flags 1–32.
            ulong[] w = new ulong[5];
            w[0] = (ulong)(SET_IN[nSlave] & 0xFF);
            w[0] = (w[0] << 8) | (ulong)((SET_IN[nSlave] >> 8) & 0xFF);
            w[0] = (w[0] << 8) | (SET_OUT_N[nSlave] & 0xFF);
            w[0] = (w[0] << 8) | ((SET_OUT_N[nSlave] >> 8) & 0xFF);
            w[0] = w[0] << 32;
            // Flag f is read from Relay_OUT (0–47), Relay_OUT2 (48–111), Relay_OUT3 (112–175),
            // Relay_OUT4 (176–239) or Relay_OUT5, shifted by that source's first flag number.
            for (int f = 0; f < Common.D_N1_FLG_NUM; f++)
            {
                ulong bit;
                if (f < 48) bit = Relay_OUT[nSlave] >> f;
                else if (f < 112) bit = Relay_OUT2[nSlave] >> (f - 48);
                else if (f < 176) bit = Relay_OUT3[nSlave] >> (f - 112);
                else if (f < 240) bit = Relay_OUT4[nSlave] >> (f - 176);
                else bit = Relay_OUT5[nSlave] >> (f - 240);
                if ((bit & 1) == 1)
                {
                    // From flag 33 on, each word holds 64 flags; for example, f = 50 comes from
                    // bit 2 of Relay_OUT2 and lands at bit 18 of word 1.
                    if (f < 32) w[0] |= 1UL << f;
                    else w[(f - 32) / 64 + 1] |= 1UL << ((f - 32) % 64);
                }
            }
            return w;
        }

        /// <summary>
        /// AND(1)：選んだ信号がすべて指定の ON/OFF、OR(2)：どれかが指定の ON/OFF
        /// </summary>
        private static void ONOFF_Judge(ulong word, ulong select, ulong onoff, ref bool and, ref bool or)
        {
            // A word with nothing selected leaves and/or as they were, so callers start with and =
            // true and or = false and track separately whether anything was selected.
            if (select == 0) return;
            // word ^ onoff marks the bits that differ from the required state. For example, with
            // word 1010b, select 0110b and onoff 0110b, bit 2 differs so and becomes false, and
            // bit 1 matches so or becomes true.
            if (((word ^ onoff) & select) != 0) and = false;
            if ((~(word ^ onoff) & select) != 0) or = true;
        }

        private void CB_ONOFF_State()
        {
            // Starts at 0, so every new-multi output not satisfied on this pass is cleared, unlike
            // CB_State, which carries bits over.
            ulong result = 0;
            for (int j = 0; j < Common.D_NEW_BIT_NUM; j++)
            {
                bool and = true, or = false, any = false;
                // Starts at unit 1, so index 0 of charPRG_checkbox_ONOFF is never consulted. Each
                // selected bit is compared with its own required state from CB_ONOFF_temp.
                for (int i = 1; i < Common.D_CONT_NUM; i++)
                {
                    ulong[] w = ONOFF_Words(i);
                    for (int k = 0; k < 5; k++)
                    {
                        any |= charPRG_checkbox_ONOFF[i, j, k] != 0;
                        ONOFF_Judge(w[k], charPRG_checkbox_ONOFF[i, j, k], CB_ONOFF_temp[i, j, k], ref and, ref or);
                    }
                }
                // The GFLAG words feed the same and/or, so in AND mode the CalteVia flags and the
                // unit signals all have to match.
                any |= charPRG_checkbox_ONOFF_GFLAG[j, 0] != 0 || charPRG_checkbox_ONOFF_GFLAG[j, 1] != 0;
                ONOFF_Judge(Global_Flag, charPRG_checkbox_ONOFF_GFLAG[j, 0], CB_ONOFF_temp_GFLAG[j, 0], ref and, ref or);
                ONOFF_Judge(Global_Flag2, charPRG_checkbox_ONOFF_GFLAG[j, 1], CB_ONOFF_temp_GFLAG[j, 1], ref and, ref or);
                // Without any selection the output stays off, even though and is still true.
                if (any && ((charPRG_checkbox_ONOFF_ANDOR[j] == 1 && and) || (charPRG_checkbox_ONOFF_ANDOR[j] == 2 && or)))
                {
                    result |= OUT_table[j];
                }
            }
            temp_SET_CHECKBOX_ONOFF = result;
        }

        private void CB_ONOFF_State_N(int nSlave)
        {
            // Rows are zero-based as unit minus one, clamped so that units 0 and 1 both use row 0
            // and unit 3 uses row 2; the words are still built from nSlave itself.
            int i = Math.Max(nSlave - 1, 0);
            ulong[] w = ONOFF_Words(nSlave);
            ulong result = 0;
            for (int j = 0; j < Common.D_N1_NEW_BIT_NUM; j++)
            {
                bool and = true, or = false, any = false;
                for (int k = 0; k < 5; k++)
                {
                    any |= charPRG_checkbox_ONOFF_N[i, j, k] != 0;
                    ONOFF_Judge(w[k], charPRG_checkbox_ONOFF_N[i, j, k], CB_ONOFF_temp_N[i, j, k], ref and, ref or);
                }
                if (any && ((charPRG_checkbox_ONOFF_ANDOR_N[i, j] == 1 && and) || (charPRG_checkbox_ONOFF_ANDOR_N[i, j] == 2 && or)))
                {
                    result |= OUT_table_N[j];
                }
            }
            // This is one field shared by all units, so each call replaces the previous unit's
            // result.
            temp_SET_CHECKBOX_ONOFF_N = result;
        }
        #endregion

        #region デバッグ行の割り付け
        private void Debug_Allocation_G(SignalItem signalItem, string strONOFF, out SimulationIO _simulationIO, out UC_Debug.IO_Type _Type, out string _strName, out string _strMemo, out Visibility _Lump_MemoGrid, out bool _enable)
        {
            int num = 0;
            int nnum = 0;
            // These are the values returned when no key matches: a new SimulationIO not held in
            // m_SimulationData_G, type Else, an empty name and a memo that becomes "----".
            _simulationIO = new SimulationIO();
            _Type = UC_Debug.IO_Type.Else;
            _strName = "";
            _strMemo = "";
            _Lump_MemoGrid = Visibility.Visible;
            _enable = false; ;

            // The first key of switchStrings_G contained in the upper-cased name wins, so the
            // order of keys decides between overlapping ones such as IN and INIT, or FLAG and
            // GFLAG.
            switch (SelItemWindow_G.switchStrings_G.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {

                case "ID":
                    // The ID number from list_ID_Search becomes a zero-based unit index, and the
                    // inner switch then matches the same name against switchStrings_N.
                    num = Convert.ToInt32(SelItemWindow_G.list_ID_Search(signalItem.strName_origin).Replace("ID", ""));
                    num -= 1;
                    switch (SelItemWindow_G.switchStrings_N.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                    {
                        case "RUN":
                            _simulationIO = m_SimulationData_N[num].RUNSimulationIO;
                            _strName = "ID." + (num + 1).ToString() + " RUN";
                            _Lump_MemoGrid = Visibility.Collapsed;
                            break;
                        case "INIT":
                            _simulationIO = m_SimulationData_N[num].INITSimulationIO;
                            _strName = "ID." + (num + 1).ToString() + " INIT";
                            _Lump_MemoGrid = Visibility.Collapsed;
                            break;
                        case "IN":
                            // strNo is 1-based, hence nnum - 1 is used for both the simulation
                            // array and the signal name table.
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _simulationIO = m_SimulationData_N[num].INSimulationIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalIN_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalIN_N[num][nnum - 1].strMemo;
                            break;
                        case "OUT":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _simulationIO = m_SimulationData_N[num].OUTSimulationIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalOUT_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalOUT_N[num][nnum - 1].strMemo;
                            break;
                        case "FLAG":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _simulationIO = m_SimulationData_N[num].FLAGSimulationIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalFLAG_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalFLAG_N[num][nnum - 1].strMemo;
                            break;
                        case "NEW_MULTI":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _simulationIO = m_SimulationData_N[num].NewMultiSimulationIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalNewMulti_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalNewMulti_N[num][nnum - 1].strMemo;
                            _Type = UC_Debug.IO_Type.NewMulti;
                            // _enable is set to true only for the two multi-select types.
                            _enable = true;
                            break;
                        case "OLD_MULTI":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            // On the N side, an old multi item binds the ON array when strONOFF is
                            // "01" or "FF00"; any other value binds the OFF array.
                            if (strONOFF == "01" || strONOFF == "FF00")
                            {
                                _simulationIO = m_SimulationData_N[num].OldMultiSimulationIO_ON[nnum - 1];
                            }
                            else
                            {
                                _simulationIO = m_SimulationData_N[num].OldMultiSimulationIO_OFF[nnum - 1];
                            }

                            _strName = MainWindow.m_CommonData.signalOldMulti_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalOldMulti_N[num][nnum - 1].strMemo;
                            _Type = UC_Debug.IO_Type.OldMulti;
                            _enable = true;
                            break;
                    }
                    break;

                case "RUN":
                    _simulationIO = m_SimulationData_G.RUNSimulationIO;
                    _strName = "CalteVia RUN";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "INIT":
                    _simulationIO = m_SimulationData_G.INITSimulationIO;
                    _strName = "CalteVia INIT";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "IN":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_G.INSimulationIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalIN_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalIN_G[nnum - 1].strMemo;
                    break;
                case "OUT":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_G.OUTSimulationIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalOUT_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOUT_G[nnum - 1].strMemo;
                    break;
                case "GFLAG":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_G.FLAGSimulationIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalGFLAG_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalGFLAG_G[nnum - 1].strMemo;
                    break;
                case "NEW_MULTI":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_G.NewMultiSimulationIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalNewMulti_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalNewMulti_G[nnum - 1].strMemo;
                    _Type = UC_Debug.IO_Type.NewMulti;
                    _enable = true;
                    break;
                case "OLD_MULTI":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    // On the G side, the ON values tested are "1" or "FF00".
                    if (strONOFF == "1" || strONOFF == "FF00")
                    {
                        _simulationIO = m_SimulationData_G.OldMultiSimulationIO_ON[nnum - 1];
                    }
                    else
                    {
                        _simulationIO = m_SimulationData_G.OldMultiSimulationIO_OFF[nnum - 1];
                    }

                    _strName = MainWindow.m_CommonData.signalOldMulti_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOldMulti_G[nnum - 1].strMemo;
                    _Type = UC_Debug.IO_Type.OldMulti;
                    _enable = true;
                    break;
                case "ETHER":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_G.EtherSimulationIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalEther_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalEther_G[nnum - 1].strMemo;
                    break;
                case "TP":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_G.TPSimulationIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalTP_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalTP_G[nnum - 1].strMemo;
                    break;
            }

            // An empty memo, which also covers the case where no key matched, is shown as "----".
            if (_strMemo == "")
            {
                _strMemo = "----";
            }
        }
        private void Debug_Allocation_N(int ID_num, SignalItem signalItem, string strONOFF, out SimulationIO _simulationIO, out UC_Debug.IO_Type _Type, out string _strName, out string _strMemo, out Visibility _Lump_MemoGrid, out bool _enable)
        {
            int num = 0;
            _simulationIO = new SimulationIO();
            _Type = UC_Debug.IO_Type.Else;
            _strName = "";
            _strMemo = "";
            _Lump_MemoGrid = Visibility.Visible;
            _enable = false;

            // The caller's ID_num is used only when the name has no "ID"; otherwise it is replaced
            // by the parsed number, made zero-based.
            if (signalItem.strName_origin.Contains("ID"))
            {
                ID_num = Convert.ToInt32(SelItemWindow_G.list_ID_Search(signalItem.strName_origin).Replace("ID", ""));
                ID_num -= 1;
            }

            // Keys are matched against switchStrings_N, using the same rule that the first
            // contained key wins.
            switch (SelItemWindow_N.switchStrings_N.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {
                case "RUN":
                    _simulationIO = m_SimulationData_N[ID_num].RUNSimulationIO;
                    _strName = "ID." + (ID_num + 1).ToString() + " RUN";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "INIT":
                    _simulationIO = m_SimulationData_N[ID_num].INITSimulationIO;
                    _strName = "ID." + (ID_num + 1).ToString() + " INIT";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "IN":
                    num = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_N[ID_num].INSimulationIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalIN_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalIN_N[ID_num][num - 1].strMemo;
                    break;
                case "OUT":
                    num = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_N[ID_num].OUTSimulationIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalOUT_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOUT_N[ID_num][num - 1].strMemo;
                    break;
                case "GFLAG":
                    num = Convert.ToInt32(signalItem.strNo);
                    // GFLAG binds to the flag array of m_SimulationData_G and to the G name table,
                    // not to this unit's data.
                    _simulationIO = m_SimulationData_G.FLAGSimulationIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalGFLAG_G[num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalGFLAG_G[num - 1].strMemo;
                    break;
                case "FLAG":
                    num = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_N[ID_num].FLAGSimulationIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalFLAG_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalFLAG_N[ID_num][num - 1].strMemo;
                    break;
                case "NEW_MULTI":
                    num = Convert.ToInt32(signalItem.strNo);
                    _simulationIO = m_SimulationData_N[ID_num].NewMultiSimulationIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalNewMulti_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalNewMulti_N[ID_num][num - 1].strMemo;
                    _Type = UC_Debug.IO_Type.NewMulti;
                    _enable = true;
                    break;
                case "OLD_MULTI":
                    num = Convert.ToInt32(signalItem.strNo);
                    if (strONOFF == "01" || strONOFF == "FF00")
                    {
                        _simulationIO = m_SimulationData_N[ID_num].OldMultiSimulationIO_ON[num - 1];
                    }
                    else
                    {
                        _simulationIO = m_SimulationData_N[ID_num].OldMultiSimulationIO_OFF[num - 1];
                    }

                    _strName = MainWindow.m_CommonData.signalOldMulti_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOldMulti_N[ID_num][num - 1].strMemo;
                    _Type = UC_Debug.IO_Type.OldMulti;
                    _enable = true;
                    break;
            }

            // As on the G side, an empty memo, including the case where no key matched, is shown
            // as "----".
            if (_strMemo == "")
            {
                _strMemo = "----";
            }
        }
        #endregion
    }
}
