/*
 * Keeps one modeless search-and-replace window per main window, packs the multi-select signal data
 * in m_CommonData into hex strings and unpacks it again, and looks up signal items in the model
 * lists from their command text. Multi_CommandChange writes the main-unit and per-unit strings
 * through Multi_Hex, and Multi_CommandChange_Reverse reads the same strings back through
 * Multi_Hex_Reverse at fixed character offsets. Both helpers place bits with Multi_Bit, so a
 * signal written to a given character and bit is read back from that same place. The two lookups
 * search their lists in a fixed order and return the first matching item, falling back to the
 * first run row.
 */
using System;
using System.Globalization;
using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// 検索と置換、複数選択のデータとビット文字列の変換、コマンドから信号への変換
    /// </summary>
    public partial class MainWindow : Window
    {
        // 検索と置換の画面（閉じると null）
        public FormSearch formSearch;

        private void MenuSearch_Click(object sender, RoutedEventArgs e)
        {
            // If the window is already open, it is brought to the front instead of a second one
            // being opened.
            if (formSearch != null)
            {
                formSearch.Activate();
                return;
            }
            formSearch = new FormSearch { frmMain = this };
            formSearch.Closed += (s, a) => formSearch = null;   // Alt+F4 で閉じても開き直せる
            // Setting Owner keeps the search window above the main window and closes it together
            // with the main window.
            formSearch.Owner = this;
            formSearch.Show();
        }

        /// <summary>
        /// 複数選択のデータ（oldMultiData/newMultiData）→ ビット文字列（OldBitObject/NewBitObject/NewBitObject_ONOFF）
        /// 文字列: [0] AND/OR、続いて IN(4文字) OUT(4文字) FLAG(64文字)。CalteVia の [0] は GFLAG(32文字)
        /// 旧: 8信号ずつ1バイト（2文字）、番号の小さいバイトから。新・ONOFF: 全体を1つの16進数として上位の文字から
        /// </summary>
        public void Multi_CommandChange()
        {
            CommonData.SelectData_G g = m_CommonData.selectData_G;
            // Slot 0 of each main-unit string array holds the AndOr digit plus the global flags.
            // Slots 1 to D_N1_NUM each hold one AndOr, IN, OUT, FLAG string per expansion unit.
            for (int i = 0; i < Common.D_BIT_NUM; i++)
            {
                CommonData.MultiData_G d = g.oldMultiData[i];
                // Padding gives slot 0 the length of D_BIT_DEFAULT. The reverse reads only
                // data.Length / 4 characters after the AndOr digit, so the padding zeros are never
                // parsed.
                g.OldBitObject[i][0] = (d.AndOr.ToString("X1") + Multi_Hex(d.GFLAG_Data, false, false)).PadRight(Common.D_BIT_DEFAULT.Length, '0');
                for (int n = 0; n < Common.D_N1_NUM; n++)
                {
                    // AndOr must be 0 to 15 to stay one character. A two-digit value would shift
                    // IN, OUT and FLAG away from offsets 1, 5 and 9, which is where the reverse
                    // reads them.
                    g.OldBitObject[i][n + 1] = d.AndOr.ToString("X1") + Multi_Hex(d.IN_Data[n], false, false) + Multi_Hex(d.OUT_Data[n], false, false) + Multi_Hex(d.FLAG_Data[n], false, false);
                }
            }
            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
            {
                CommonData.MultiData_G d = g.newMultiData[i];
                g.NewBitObject[i][0] = (d.AndOr.ToString("X1") + Multi_Hex(d.GFLAG_Data, true, false)).PadRight(Common.D_BIT_DEFAULT.Length, '0');
                // The ON/OFF strings carry no AndOr digit, so they pad to one character less and
                // the reverse reads them from offset 0.
                g.NewBitObject_ONOFF[i][0] = Multi_Hex(d.GFLAG_Data, true, true).PadRight(Common.D_BIT_DEFAULT.Length - 1, '0');
                for (int n = 0; n < Common.D_N1_NUM; n++)
                {
                    g.NewBitObject[i][n + 1] = d.AndOr.ToString("X1") + Multi_Hex(d.IN_Data[n], true, false) + Multi_Hex(d.OUT_Data[n], true, false) + Multi_Hex(d.FLAG_Data[n], true, false);
                    g.NewBitObject_ONOFF[i][n + 1] = Multi_Hex(d.IN_Data[n], true, true) + Multi_Hex(d.OUT_Data[n], true, true) + Multi_Hex(d.FLAG_Data[n], true, true);
                }
            }
            // Each expansion unit keeps its own old and new strings, in the same AndOr, IN, OUT,
            // FLAG order but with no global-flag slot.
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                CommonData.SelectData_N s = m_CommonData.selectData_N[n];
                for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                {
                    CommonData.MultiData_N d = s.oldMultiData[i];
                    s.OldBitObject[i] = d.AndOr.ToString("X1") + Multi_Hex(d.IN_Data, false, false) + Multi_Hex(d.OUT_Data, false, false) + Multi_Hex(d.FLAG_Data, false, false);
                }
                for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++)
                {
                    CommonData.MultiData_N d = s.newMultiData[i];
                    s.NewBitObject[i] = d.AndOr.ToString("X1") + Multi_Hex(d.IN_Data, true, false) + Multi_Hex(d.OUT_Data, true, false) + Multi_Hex(d.FLAG_Data, true, false);
                    s.NewBitObject_ONOFF[i] = Multi_Hex(d.IN_Data, true, true) + Multi_Hex(d.OUT_Data, true, true) + Multi_Hex(d.FLAG_Data, true, true);
                }
            }
        }

        /// <summary>
        /// ビット文字列 → 複数選択のデータ（Multi_CommandChange の逆）
        /// </summary>
        public void Multi_CommandChange_Reverse()
        {
            CommonData.SelectData_G g = m_CommonData.selectData_G;
            for (int i = 0; i < Common.D_BIT_NUM; i++)
            {
                CommonData.MultiData_G d = g.oldMultiData[i];
                // Only the first character is parsed for AndOr. Convert.ToInt32 with base 16
                // throws FormatException if that character is not a hex digit.
                d.AndOr = Convert.ToInt32(g.OldBitObject[i][0].Substring(0, 1), 16);
                Multi_Hex_Reverse(g.OldBitObject[i][0], 1, d.GFLAG_Data, false, false);
                for (int n = 0; n < Common.D_N1_NUM; n++)
                {
                    Multi_Hex_Reverse(g.OldBitObject[i][n + 1], 1, d.IN_Data[n], false, false);
                    // Offsets 5 and 9 assume that the IN and OUT arrays each hold 16 signals,
                    // which gives 4 characters apiece.
                    Multi_Hex_Reverse(g.OldBitObject[i][n + 1], 5, d.OUT_Data[n], false, false);
                    Multi_Hex_Reverse(g.OldBitObject[i][n + 1], 9, d.FLAG_Data[n], false, false);
                }
            }
            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
            {
                CommonData.MultiData_G d = g.newMultiData[i];
                d.AndOr = Convert.ToInt32(g.NewBitObject[i][0].Substring(0, 1), 16);
                Multi_Hex_Reverse(g.NewBitObject[i][0], 1, d.GFLAG_Data, true, false);
                // check and onoff are separate fields, so reading the selection string and then
                // the ON/OFF string into the same array leaves both values intact.
                Multi_Hex_Reverse(g.NewBitObject_ONOFF[i][0], 0, d.GFLAG_Data, true, true);
                for (int n = 0; n < Common.D_N1_NUM; n++)
                {
                    Multi_Hex_Reverse(g.NewBitObject[i][n + 1], 1, d.IN_Data[n], true, false);
                    Multi_Hex_Reverse(g.NewBitObject[i][n + 1], 5, d.OUT_Data[n], true, false);
                    Multi_Hex_Reverse(g.NewBitObject[i][n + 1], 9, d.FLAG_Data[n], true, false);
                    Multi_Hex_Reverse(g.NewBitObject_ONOFF[i][n + 1], 0, d.IN_Data[n], true, true);
                    Multi_Hex_Reverse(g.NewBitObject_ONOFF[i][n + 1], 4, d.OUT_Data[n], true, true);
                    Multi_Hex_Reverse(g.NewBitObject_ONOFF[i][n + 1], 8, d.FLAG_Data[n], true, true);
                }
            }
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                CommonData.SelectData_N s = m_CommonData.selectData_N[n];
                for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                {
                    CommonData.MultiData_N d = s.oldMultiData[i];
                    d.AndOr = Convert.ToInt32(s.OldBitObject[i].Substring(0, 1), 16);
                    Multi_Hex_Reverse(s.OldBitObject[i], 1, d.IN_Data, false, false);
                    Multi_Hex_Reverse(s.OldBitObject[i], 5, d.OUT_Data, false, false);
                    Multi_Hex_Reverse(s.OldBitObject[i], 9, d.FLAG_Data, false, false);
                }
                for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++)
                {
                    CommonData.MultiData_N d = s.newMultiData[i];
                    d.AndOr = Convert.ToInt32(s.NewBitObject[i].Substring(0, 1), 16);
                    Multi_Hex_Reverse(s.NewBitObject[i], 1, d.IN_Data, true, false);
                    Multi_Hex_Reverse(s.NewBitObject[i], 5, d.OUT_Data, true, false);
                    Multi_Hex_Reverse(s.NewBitObject[i], 9, d.FLAG_Data, true, false);
                    Multi_Hex_Reverse(s.NewBitObject_ONOFF[i], 0, d.IN_Data, true, true);
                    Multi_Hex_Reverse(s.NewBitObject_ONOFF[i], 4, d.OUT_Data, true, true);
                    Multi_Hex_Reverse(s.NewBitObject_ONOFF[i], 8, d.FLAG_Data, true, true);
                }
            }
        }

        // 信号の何番目のビットが文字 c のビット b か（旧: 2文字で1バイト、小さい番号のバイトから / 新: 上位の文字から）
        private static int Multi_Bit(int chars, int c, int b, bool isNew)
        {
            // In the new layout, character 0 is the highest nibble, so with chars 4, c 0 and b 0
            // give signal 12. In the old layout, each pair of characters is one byte with the
            // first character as the high nibble, so c 0 b 0 gives 4, c 1 b 0 gives 0 and c 2 b 1
            // gives 13.
            return isNew ? (chars - 1 - c) * 4 + b : (c / 2) * 8 + (c % 2 == 0 ? 4 : 0) + b;
        }

        // 選択（check "1"）または ON（onoff 1）の信号 → 16進（4信号で1文字）
        private static string Multi_Hex(CommonData.Multi_Data[] data, bool isNew, bool onoff)
        {
            // Integer division drops any signals beyond the last multiple of 4, and an empty array
            // yields an empty string.
            int chars = data.Length / 4;
            string hex = "";
            for (int c = 0; c < chars; c++)
            {
                int value = 0;
                for (int b = 0; b < 4; b++)
                {
                    CommonData.Multi_Data m = data[Multi_Bit(chars, c, b, isNew)];
                    // Signal b of the group sets bit b, so the four signals add up to a value from
                    // 0 to 15, which formats as one hex digit.
                    if (onoff ? m.onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON : m.check == "1")
                    {
                        value += 1 << b;
                    }
                }
                hex = hex + value.ToString("X1");
            }
            return hex;
        }

        // 16進（start 文字目から）→ 選択または ON
        private static void Multi_Hex_Reverse(string bits, int start, CommonData.Multi_Data[] data, bool isNew, bool onoff)
        {
            int chars = data.Length / 4;
            for (int c = 0; c < chars; c++)
            {
                // Substring throws ArgumentOutOfRangeException when bits is shorter than start +
                // chars, and a non-hex character throws FormatException.
                int value = Convert.ToInt32(bits.Substring(start + c, 1), 16);
                for (int b = 0; b < 4; b++)
                {
                    CommonData.Multi_Data m = data[Multi_Bit(chars, c, b, isNew)];
                    if (onoff)
                    {
                        // Each of the chars * 4 signals is overwritten with either ON or OFF, so
                        // no earlier state survives.
                        m.onoff = (value & (1 << b)) != 0 ? (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON : (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_OFF;
                    }
                    else
                    {
                        m.check = (value & (1 << b)) != 0 ? "1" : "0";
                    }
                }
            }
        }

        /// <summary>
        /// CalteVia の行の信号をコマンドから引く（モデルの信号をそのまま返す）。
        /// 時間と TPタイマ は同じコマンドなので、OFF 条件（off）では周期（FF11～FF20）で TPタイマ を選ぶ
        /// </summary>
        public CommonData.SignalItem SignalItem_Command_Change_G(string command, bool off, string period)
        {
            int tp;
            // The timer branch applies only when off is true, command equals run row 4, and period
            // parses as hex from FF11 to FF11 + D_TP_Timer_NUM - 1. For example, "FF13" selects
            // run row 7. A null or non-hex period fails TryParse and falls through to the normal
            // search.
            if (off && command == m_CommonData.viewItems_selitem_lst_RUN_G[4].signalitem.strCommand
                && int.TryParse(period, NumberStyles.HexNumber, null, out tp) && tp >= 0xFF11 && tp < 0xFF11 + Common.D_TP_Timer_NUM)
            {
                return m_CommonData.viewItems_selitem_lst_RUN_G[5 + tp - 0xFF11].signalitem;
            }
            // Lists are searched in a fixed order and the first command match wins, so a command
            // that appears in several lists resolves to the earliest one.
            foreach (CommonData.SelItemListClass item in m_CommonData.viewItems_selitem_lst_RUN_G)
            {
                if (item.signalitem.strCommand == command) return item.signalitem;
            }
            foreach (CommonData.SignalItem[] list in new[] { m_CommonData.signalIN_G, m_CommonData.signalOUT_G, m_CommonData.signalGFLAG_G, m_CommonData.signalTP_G,
                m_CommonData.signalEther_G, m_CommonData.signalNewMulti_G, m_CommonData.signalOldMulti_G })
            {
                foreach (CommonData.SignalItem item in list)
                {
                    if (item.strCommand == command) return item;
                }
            }
            // Expansion-unit lists are reached only when no main-unit list matched, and here too
            // the match is on strCommand, not strCommand_SiO.
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                foreach (CommonData.SelItemListClass item in m_CommonData.viewItems_selitem_lst_RUN_SiO_N[n])
                {
                    if (item.signalitem.strCommand == command) return item.signalitem;
                }
                foreach (CommonData.SignalItem[] list in new[] { m_CommonData.signalIN_N[n], m_CommonData.signalOUT_N[n], m_CommonData.signalFLAG_N[n] })
                {
                    foreach (CommonData.SignalItem item in list)
                    {
                        if (item.strCommand == command) return item;
                    }
                }
            }
            // An unknown command returns run row 0 rather than null.
            return m_CommonData.viewItems_selitem_lst_RUN_G[0].signalitem;
        }

        /// <summary>
        /// ID（0～）の行の信号を出力実行種類のコマンドから引く（モデルの信号をそのまま返す）
        /// </summary>
        public CommonData.SignalItem SignalItem_Command_Change_N(string command, int id)
        {
            // id must be a valid index into every per-unit array used here. The main-unit global
            // flags are searched after the unit's own flags and before its multi lists.
            foreach (CommonData.SelItemListClass item in m_CommonData.viewItems_selitem_lst_RUN_SiO_N[id])
            {
                if (item.signalitem.strCommand_SiO == command) return item.signalitem;
            }
            foreach (CommonData.SignalItem[] list in new[] { m_CommonData.signalIN_N[id], m_CommonData.signalOUT_N[id], m_CommonData.signalFLAG_N[id],
                m_CommonData.signalGFLAG_G, m_CommonData.signalNewMulti_N[id], m_CommonData.signalOldMulti_N[id] })
            {
                foreach (CommonData.SignalItem item in list)
                {
                    if (item.strCommand_SiO == command) return item;
                }
            }
            // When nothing matches, row 0 of the unit's run list is returned.
            return m_CommonData.viewItems_selitem_lst_RUN_SiO_N[id][0].signalitem;
        }
    }
}
