/*
 * Assembles a Common.ShowData_Monitor that describes one monitor screen, choosing the layout by
 * nKindNum and filling it from the global program, memo and text tables in Common. Each kind fills
 * parallel lists that must stay index-aligned: section start indices and titles, then one box
 * colour and one memo text per signal, plus an address command per signal for the N and G kinds.
 * The N and G kinds also add one row per program step, each with a label from FrmProgramN or
 * FrmProgramG, two small arrays of decoded bit conditions, a ShowData whose texts and widths are
 * rearranged here, and debug colours. The two bit kinds instead decode hexadecimal mask strings
 * into BitMonitorClass entries that become the boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.IO.Ports;
using Microsoft.VisualBasic;
namespace QuadeTec
{
    public partial class FrmSimEx : Form
    {
        #region 表示用データの合成(0:G回路 1:H回路 2:N回路 5:B回路 6:B回路(定周期))

        /// <summary>
        /// Returns a new monitor description on each call. Only cases 0, 1, 2, 5 and 6 fill it, so
        /// any other nKindNum returns the object as its constructor leaves it. n1Nym picks the N
        /// slave for cases 2 and 6, and nBitNum picks the bit for cases 5 and 6. bPrint is
        /// forwarded to the program-row helpers in cases 0 and 2; cColor reaches them only in case
        /// 2, because case 0 passes Color.Pink instead.
        /// </summary>
        public static Common.ShowData_Monitor showDatamade(int nKindNum, int n1Nym, int nBitNum ,bool bPrint, Color cColor)
        {
            Common.ShowData_Monitor dataMonitoing = new Common.ShowData_Monitor();
            // This is read before the switch for every kind, so n1Nym must be a valid index into
            // SelectDataAll_N even for the G, H and bit cases, which never use temp.
            Common.MemoData_N temp = Common.SelectDataAll_N[n1Nym].MemoObject;
 
            switch (nKindNum)
            {

                case 2://N伝送中(N選択時)

                    //データ数の獲得
                    dataMonitoing.CtrlNumKatamari = 6;
                    // Sixteen columns per row. Each program row below also sets sixteen CtrlWidth
                    // slots, 0 to 15.
                    dataMonitoing.CtrlNum_Col = 16;
                    // One slot for RUN plus every IN, OUT, flag, UNTEN and bit signal. This equals
                    // the number of boxes the memo loops below append: one for RUN plus each
                    // loop's bound.
                    dataMonitoing.CtrlNumAll = 1 +Common.D_N1_IN_NUM+Common.D_N1_OUT_NUM +Common.D_N1_FLG_NUM +Common.D_N1_UNTEN_NUM+Common.D_BIT_NUM;
                    dataMonitoing.CtrlWidth_One =50;
                    dataMonitoing.m_nMargin_One =15;

                    // Program rows are the UNTEN rows built first plus one per OUT and flag entry,
                    // matching the two row-building loops further down.
                    dataMonitoing.DebugNumAll = Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM;

                    //表示位置の獲得
                    dataMonitoing.sStringNums.Add(0);
                    // Each entry is the index of the first box of a section, in the order the memo
                    // loops append them: RUN at 0, IN at 1, OUT after all IN boxes, and so on.
                    // With 16 inputs, for example, the OUT section starts at box 17. The six
                    // entries match the six titles and CtrlNumKatamari = 6.
                    dataMonitoing.sStringNums.Add(1);
                    dataMonitoing.sStringNums.Add(1 + Common.D_N1_IN_NUM);
                    dataMonitoing.sStringNums.Add(1 + Common.D_N1_IN_NUM + Common.D_N1_OUT_NUM);
                    dataMonitoing.sStringNums.Add(1 + Common.D_N1_IN_NUM + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM);
                    dataMonitoing.sStringNums.Add(1 + Common.D_N1_IN_NUM + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM);


                    // a is the bit weight (1, 2, 4, 8) and b is the row number written into each
                    // address command. b is set at the start of each section, but a is never reset
                    // between the OUT and flag loops.
                    int a = 1;
                    int b = 0;

                    //RUNメモ
                    dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                    // The RUN box has no address command, so an empty string is added to keep
                    // stringCommand aligned with stringMemo and m_BoxColor.
                    dataMonitoing.stringCommand.Add("");
                    dataMonitoing.stringMemoTitle.Add("RUN");
                    dataMonitoing.stringMemo.Add("RUN");

                    //N・IN信号メモ
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[1001].ToString());
                    // IN boxes get no address command. An IN memo left empty is replaced by
                    // localised text 913 followed by the 1-based index, so input 0 shows that text
                    // plus 1.
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringCommand.Add("");
                        if (temp.MemoIn[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[913].ToString()+(i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(temp.MemoIn[i]);
                        }
                    }

                    //N・OUT信号メモ

                    b = 4;
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[1002].ToString());
                    // Each OUT box gets a command of the form "row,weight". Starting from b = 4
                    // and a = 1, outputs 0 to 3 get 4,1 then 4,2 then 4,4 then 4,8; b then drops
                    // to 3 and output 4 gets 3,1. Four signals therefore share one row, each with
                    // its own weight.
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringCommand.Add(b + "," + a);
                        //次ブロックヘ
                        if (8 > a)
                        {
                            a *= 2;
                        }
                        else
                        {
                            a = 1;
                        }
                        //次の行へ
                        if ((i + 1) % 4 == 0 && i != 0)
                        {
                            // (i + 1) % 4 == 0 is true after every fourth signal (i = 3, 7, 11
                            // ...). The row moves down at the same point where a wraps from 8 back
                            // to 1.
                            b--;
                        }
                        // Empty OUT memos fall back to text 914 plus the 1-based output number.
                        if (temp.MemoOut[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[914].ToString()+(i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(temp.MemoOut[i]);
                        }
                    }

                    //N・フラグメモ
                    b = 16;
                    // Flags use the same row and weight scheme, starting from row 16. Because a
                    // carries over from the OUT loop, it is back at 1 only when the OUT count is a
                    // multiple of four; after n outputs it equals 2 to the power n % 4.
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[1007].ToString());
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringCommand.Add(b + "," + a);
                        //次ブロックヘ
                        if (8 > a)
                        {
                            a *= 2;
                        }
                        else
                        {
                            a = 1;
                        }
                        //次の行へ
                        if ((i + 1) % 4 == 0 && i != 0)
                        {
                            b--;
                        }
                        if (temp.MemoFlg[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[915].ToString()+(i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(temp.MemoFlg[i]);
                        }
                    }

                    //未定義メモ
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[49].ToString());
                    // UNTEN slots get neither a command nor a stored memo. Each box shows the same
                    // text 49 that titles the section.
                    for (int i = 0; i < Common.D_N1_UNTEN_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringCommand.Add("");
                        dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[49].ToString());
                    }
                    
                    //N・ビットメモ
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[1015].ToString());
                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        // Bit commands put text 38 before the bit index written as one hex digit,
                        // so bit 10 gives that text followed by ",A". The memo fallback uses the
                        // 1-based decimal number instead, giving 11 for the same bit.
                        dataMonitoing.stringCommand.Add(Common.g_SelectGengoData[38].ToString() + "," + i.ToString("X1"));
                        if (temp.MemoBit[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[38].ToString() + (i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(temp.MemoBit[i]);
                        }
                    }

                    //表示データの作成
                    for (int i = 0; i < Common.D_N1_UNTEN_NUM; i++)
                    {
                        // Each UNTEN row is built from the slave's SelectStartObject.
                        // DisplayLabel_N receives it, together with the slave number, through a
                        // DisplayData.
                        Common.DisplayData DD = new Common.DisplayData();
                        DD.SelectedData_N = Common.SelectDataAll_N[n1Nym].SelectStartObject;
                        DD.nSlaveNum = n1Nym;

                        // Per condition slot 0 to 3, nnpush holds a 1-based bit number, or 0 when
                        // that slot does not refer to a bit; nnpush2 holds the matching second
                        // value. Both arrays start with every element zero, so slots that match
                        // nothing stay 0.
                        int[] nnpush=new int[4];
                        int[] nnpush2 = new int[4];

                        dataMonitoing.SelectedData.Add(Common.SelectDataAll_N[n1Nym].SelectStartObject);

                        dataMonitoing.sStringData.Add(FrmProgramN.DisplayLabel_N(DD));

                        //条件1の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition1_1, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition1_1, 16) <= 8208)
                        {
                            // A first operand that parses from hexadecimal to a value between 8193
                            // and 8208 inclusive maps to bit 1 to 16. For example, text "2003"
                            // parses to 8195, giving 8195 - 8193 + 1 = 3. The second operand is
                            // stored exactly as parsed. Text that is not hexadecimal makes
                            // Convert.ToInt32 throw.
                            nnpush[0] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition1_1, 16) - 8193 + 1;
                            nnpush2[0] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition1_2, 16);
                        }

                        //条件2の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition2_1, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition2_1, 16) <= 8208)
                        {
                            // This applies the same mapping to the second condition pair and fills
                            // slot 1.
                            nnpush[1] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition2_1, 16) - 8193 + 1;
                            nnpush2[1] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strCondition2_2, 16);
                        }

                        //条件3の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod1, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod1, 16) <= 8208)
                        {
                            //ビット
                            nnpush[2] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod1, 16) - 8193 + 1;

                            // For the period slots, the second value is reduced to a flag: 1 when
                            // the companion field parses to 65280, and 2 for any other value.
                            int suji = 0;
                            if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod2.ToString(), 16) == 65280)
                            {
                                suji = 1;
                            }
                            else
                            {
                                suji = 2;
                            }
                            nnpush2[2] = suji;
                        }

                        //条件4の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod3, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod3, 16) <= 8208)
                        {
                            // Slot 3 uses strPeriod3 and strPeriod4 in the same way that slot 2
                            // uses strPeriod1 and strPeriod2.
                            nnpush[3] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod3, 16) - 8193 + 1;

                            int suji = 0;
                            if (65280 == Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectStartObject.strPeriod4.ToString(), 16))
                            {   
                                suji = 1;
                            }
                            else
                            {
                                suji = 2;
                            }
                            nnpush2[3] = suji;
                        }
                        // One array pair is added per program row, in the same order as
                        // SelectedData and sStringData, so index r refers to the same row in every
                        // per-row list.
                        dataMonitoing.sMultiList.Add(nnpush);
                        dataMonitoing.sMultiList2.Add(nnpush2);

                        // UNTEN rows always get LightBlue, whereas the colour of the OUT and flag
                        // rows below alternates.
                        dataMonitoing.DebugColor.Add(Color.LightBlue);
                        // intChange_N turns the step into a ShowData. It receives an empty
                        // CompairData list, so no comparison data is supplied.
                        Common.ShowData show = FrmProgramN.intChange_N(Common.SelectDataAll_N[n1Nym].SelectStartObject, dataMonitoing.sStringData[0], bPrint, new List<Common.CompairData>() , cColor);
                        dataMonitoing.DebugPink.Add(FrmProgramN.DebugRec(Common.SelectDataAll_N[n1Nym].SelectStartObject));
                        // The record returned by DebugRec is extended with five zero numbers and
                        // five transparent colours. DebugPink[i] is the record just added only
                        // because DebugPink is empty when this loop starts, so nothing may be
                        // appended to it earlier.
                        for (int p = 0; p < 5; p++)
                        {
                            dataMonitoing.DebugPink[i].nNum.Add(0);
                            dataMonitoing.DebugPink[i].colors.Add(Color.Transparent);
                        }
                        //描画データの反転
                        for (int p = show.m_strText.Length - 1; p > 0; p--)
                        {
                            // Each text moves one slot later, going from the end down to slot 1,
                            // and the original last text is dropped. The loop must run from high
                            // to low indices, or every slot would end up holding the first text.
                            show.m_strText[p] = show.m_strText[p - 1];
                        }
                        // Slot 0 then takes the text now at Length - 2, which was originally at
                        // Length - 3, with text 1004 removed. For [A, B, C, D] the result is [B',
                        // A, B, C], where B' is B without that text. This needs at least two
                        // entries; with one, the index is -1 and the access throws.
                        show.m_strText[0] = show.m_strText[show.m_strText.Length - 2].Replace(Common.g_SelectGengoData[1004].ToString(), "");
                        //間隔
                        show.CtrlWidth[0] = 95;
                        // Together with slot 0 set just above, these fixed widths replace whatever
                        // intChange_N set, giving every program row the same sixteen-column
                        // layout. Slots 5 and 7 have zero width.
                        show.CtrlWidth[1] = 25;
                        show.CtrlWidth[2] = 30;
                        show.CtrlWidth[3] = 95;
                        show.CtrlWidth[4] = 25;
                        show.CtrlWidth[5] = 0;
                        show.CtrlWidth[6] = 90;
                        show.CtrlWidth[7] = 0;
                        show.CtrlWidth[8] = 70;
                        show.CtrlWidth[9] = 95;
                        show.CtrlWidth[10] = 90;
                        show.CtrlWidth[11] = 40;
                        show.CtrlWidth[12] = 95;
                        show.CtrlWidth[13] = 90;
                        show.CtrlWidth[14] = 80;
                        show.CtrlWidth[15] = 70;
                        // Adding show last keeps sshowData aligned with the other per-row lists.
                        dataMonitoing.sshowData.Add(show);
                    }
                    #region N・OUTフラグデータ挿入
                    // num counts rows whose strEnable parses, as hexadecimal, to 10 or more. Its
                    // parity chooses the row colour below.
                    int num = 0;
                    for (int k = 0; k < Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM; k++)
                    {
                        Common.DisplayData DD = new Common.DisplayData();
                        // OUT and flag steps come from SelectOutObject in one run of D_N1_OUT_NUM
                        // + D_N1_FLG_NUM entries, so that array must hold at least that many
                        // entries.
                        DD.SelectedData_N = Common.SelectDataAll_N[n1Nym].SelectOutObject[k];
                        DD.nSlaveNum = n1Nym;

                        int[] nnpush = new int[4];
                        int[] nnpush2 = new int[4];

                        dataMonitoing.SelectedData.Add(Common.SelectDataAll_N[n1Nym].SelectOutObject[k]);
                        dataMonitoing.sStringData.Add(FrmProgramN.DisplayLabel_N(DD));
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strEnable, 16) >= 10)
                        {
                            // Counting happens before the colour is chosen, so a row that meets
                            // the threshold changes the parity for itself.
                            num++;
                        }

                        //条件1の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition1_1, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition1_1, 16) <= 8208)
                        {
                            nnpush[0] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition1_1, 16) - 8193 + 1;
                            nnpush2[0] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition1_2, 16);
                        }

                        //条件2の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition2_1, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition2_1, 16) <= 8208)
                        {
                            nnpush[1] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition2_1, 16) - 8193 + 1;
                            nnpush2[1] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strCondition2_2, 16);
                        }

                        //条件3の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod1, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod1, 16) <= 8208)
                        {
                            //ビット
                            nnpush[2] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod1, 16) - 8193 + 1;

                            int suji = 0;
                            if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod2.ToString(), 16) == 65280)
                            {
                                suji = 1;
                            }
                            else
                            {
                                suji = 2;
                            }
                            nnpush2[2] = suji;
                        }

                        //条件4の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod3, 16) >= 8193 && Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod3, 16) <= 8208)
                        {
                            nnpush[3] = Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod3, 16) - 8193 + 1;

                            int suji = 0;
                            if (Convert.ToInt32(Common.SelectDataAll_N[n1Nym].SelectOutObject[k].strPeriod4.ToString(), 16) == 65280)
                            {
                                suji = 1;
                            }
                            else
                            {
                                suji = 2;
                            }
                            nnpush2[3] = suji;
                        }
                        dataMonitoing.sMultiList.Add(nnpush);
                        dataMonitoing.sMultiList2.Add(nnpush2);

                        // An odd count gives White and an even count gives LightGray. With
                        // strEnable values 10, 5 and 12 the counts are 1, 1 and 2, so the colours
                        // are White, White and LightGray: a row below the threshold keeps the
                        // colour of the row before it.
                        if (num % 2 > 0)
                        {
                            //プログラム設定
                            dataMonitoing.DebugColor.Add(Color.White);
                        }
                        else
                        {
                            dataMonitoing.DebugColor.Add(Color.LightGray);
                        }
                        // This row's label sits after the UNTEN rows, hence the index k +
                        // D_N1_UNTEN_NUM: with one UNTEN row, OUT step 0 uses sStringData[1]. The
                        // same offset reaches its DebugPink record just below.
                        Common.ShowData show = FrmProgramN.intChange_N(Common.SelectDataAll_N[n1Nym].SelectOutObject[k],dataMonitoing.sStringData[k + Common.D_N1_UNTEN_NUM], bPrint, new List<Common.CompairData>() , cColor);
                        dataMonitoing.DebugPink.Add(FrmProgramN.DebugRec(Common.SelectDataAll_N[n1Nym].SelectOutObject[k]));
                        for (int p = 0; p < 5; p++)
                        {
                            dataMonitoing.DebugPink[k + Common.D_N1_UNTEN_NUM].nNum.Add(0);
                            dataMonitoing.DebugPink[k + Common.D_N1_UNTEN_NUM].colors.Add(Color.Transparent);
                        }
                        //描画データの反転
                        for (int p = show.m_strText.Length - 1; p > 0; p--)
                        {
                            show.m_strText[p] = show.m_strText[p - 1];
                        }
                        // This uses the same shift and slot-0 rebuild as the UNTEN rows, with the
                        // same requirement of at least two texts.
                        show.m_strText[0] = show.m_strText[show.m_strText.Length - 2].Replace(Common.g_SelectGengoData[1004].ToString(), "");

                        //間隔
                        show.CtrlWidth[0] = 95;
                        show.CtrlWidth[1] = 25;
                        show.CtrlWidth[2] = 30;
                        show.CtrlWidth[3] = 95;
                        show.CtrlWidth[4] = 25;
                        show.CtrlWidth[5] = 0;
                        show.CtrlWidth[6] = 90;
                        show.CtrlWidth[7] = 0;
                        show.CtrlWidth[8] = 70;
                        show.CtrlWidth[9] = 95;
                        show.CtrlWidth[10] = 90;
                        show.CtrlWidth[11] = 40;
                        show.CtrlWidth[12] = 95;
                        show.CtrlWidth[13] = 90;
                        show.CtrlWidth[14] = 80;
                        show.CtrlWidth[15] = 70;
                        dataMonitoing.sshowData.Add(show);
                    }
                    #endregion
                    break;

                case 0:

                    #region G回路

                    //データ数の獲得
                    dataMonitoing.CtrlNumKatamari = 4;
                    dataMonitoing.CtrlWidth_One = 50;
                    dataMonitoing.m_nMargin_One = 15;
                    dataMonitoing.CtrlNum_Col = 16;
                    // RUN plus the G flags, CalteVia inputs, CalteVia outputs and bits, matching
                    // the boxes appended by the memo loops below.
                    dataMonitoing.CtrlNumAll = 1+Common.D_GFLG_NUM + Common.D_CalteVia_IN_NUM + Common.D_CalteVia_OUT_NUM+Common.D_BIT_NUM;
                    // Program rows are one per G flag followed by one per CalteVia output.
                    dataMonitoing.DebugNumAll = Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM;

                    // G memos come from the single global G data set, not from the N slave chosen
                    // by n1Nym.
                    Common.MemoData_G memoG = Common.SelectDataAll_G.MemoObject;

                    //表示位置の獲得
                    dataMonitoing.sStringNums.Add(0);
                    dataMonitoing.sStringNums.Add(1);
                    dataMonitoing.sStringNums.Add(1 + Common.D_GFLG_NUM);
                    // There are only four sections. CalteVia outputs have no title or start index
                    // of their own, so they follow the inputs inside the section titled with text
                    // 36, and the bit section starts after both groups.
                    dataMonitoing.sStringNums.Add(1 + Common.D_GFLG_NUM+Common.D_CalteVia_IN_NUM + Common.D_CalteVia_OUT_NUM);

                    // The switch body is one scope, so a and b declared under case 2 are reused
                    // here. They must be assigned again because case 2's assignments do not run on
                    // this path.
                    a = 1;
                    b = 0;

                    //RUNメモ
                    dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                    dataMonitoing.stringCommand.Add("");
                    dataMonitoing.stringMemoTitle.Add("RUN");
                    dataMonitoing.stringMemo.Add("RUN");

                    //G・G信号メモ
                    b = 24;
                    // G flag commands start at row 24 and use the same weight cycle of four per
                    // row: flags 0 to 3 get 24,1 then 24,2 then 24,4 then 24,8, and flag 4 gets
                    // 23,1.
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[1014].ToString());
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);

                        dataMonitoing.stringCommand.Add(b + "," + a);
                        //次ブロックヘ
                        if (8 > a)
                        {
                            a *= 2;
                        }
                        else
                        {
                            a = 1;
                        }
                        //次の行へ
                        if ((i + 1) % 4 == 0 && i != 0)
                        {
                            b--;
                        }
                        if (memoG.MemoGflg[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[34].ToString()+(i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(memoG.MemoGflg[i]);
                        }
                    }
                    //G・MIN信号メモ
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[36].ToString());
                    // CalteVia inputs have no command. Empty memos fall back to text 36 plus the
                    // 1-based index, which is the same text that titles the section.
                    for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringCommand.Add("");
                        if (memoG.MemoCALTEVIA_In[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[36].ToString()+(i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(memoG.MemoCALTEVIA_In[i]);
                        }
                    }
                    //G・MOUT信号メモ
                    b = 4;
                    // Outputs restart at row 4. Because a carries over from the flag loop, it is 1
                    // again only if the G flag count is a multiple of four.
                    for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringCommand.Add(b + "," + a);
                        //次ブロックヘ
                        if (8 > a)
                        {
                            a *= 2;
                        }
                        else
                        {
                            a = 1;
                        }
                        //次の行へ
                        if ((i + 1) % 4 == 0 && i != 0)
                        {
                            b--;
                        }
                        if (memoG.MemoCALTEVIA_Out[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[37].ToString()+(i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(memoG.MemoCALTEVIA_Out[i]);
                        }
                    }
                    //G・ビットメモ
                    dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[1015].ToString());
                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        // Bit commands and memo fallbacks follow the same pattern as in case 2,
                        // but use the G memo set.
                        dataMonitoing.stringCommand.Add(Common.g_SelectGengoData[38].ToString() + "," + i.ToString("X1"));
                        if (memoG.MemoBit[i] == "")
                        {
                            dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[38].ToString()+(i + 1));
                        }
                        else
                        {
                            dataMonitoing.stringMemo.Add(memoG.MemoBit[i]);
                        }
                    }

                    //表示データの作成
                    num=0;
                    // num is restarted so that the colour parity counts G flag rows only.
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        // Each G flag step supplies the selected data and a label from
                        // DisplayLabel called with 0 as its second argument; the CalteVia outputs
                        // below pass 1.
                        dataMonitoing.SelectedData.Add(Common.SelectDataAll_G.SelectFlgObject[i]);
                        dataMonitoing.sStringData.Add(FrmProgramG.DisplayLabel(Common.SelectDataAll_G.SelectFlgObject[i], 0));

                        int[] nnpush = new int[4];
                        int[] nnpush2 = new int[4];

                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strEnable, 16) >= 10)
                        {
                            num++;
                        }

                        if (num % 2 > 0)
                        {
                            //プログラム設定
                            dataMonitoing.DebugColor.Add(Color.White);
                        }
                        else
                        {
                            dataMonitoing.DebugColor.Add(Color.LightGray);
                        }


                        // This case always passes Color.Pink to intChange, whatever cColor the
                        // caller gave.
                        Common.ShowData show = FrmProgramG.intChange(Common.SelectDataAll_G.SelectFlgObject[i],dataMonitoing.sStringData[i], bPrint, new List<Common.CompairData>() , Color.Pink);
                        show.CtrlWidth[8] = 100;
                        dataMonitoing.DebugPink.Add(FrmProgramG.DebugRec(Common.SelectDataAll_G.SelectFlgObject[i]));

                        // strStatus, parsed as hexadecimal, adjusts the margins: 1 sets margin 6
                        // to 5, 2 sets margin 5 to 5, and any value from 11 to 50010 clears margin
                        // 6 and sets margin 7 to 5. The bounds apply to the parsed value, so the
                        // text "11" parses to 17 and falls in the last range.
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strStatus, 16) == 1)
                        {
                            show.m_nMargin[6] = 5;
                            
                        }
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strStatus, 16) == 2)
                        {
                            show.m_nMargin[5] = 5;
                        }
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strStatus, 16) >= 11 && Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strStatus, 16) <= 50010)
                        {
                            show.m_nMargin[6] = 0;
                            show.m_nMargin[7] = 5;
                        }

                        // G conditions use a different window: parsed values from 988929 to 988944
                        // map to bits 1 to 16, so a field that parses to 988930 gives bit 2. The
                        // second operand is again stored as parsed.
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition1_1, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition1_1, 16) <= 988944)
                        {
                            nnpush[0] = Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition1_1, 16) - 988929 + 1;
                            nnpush2[0] = Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition1_2, 16);
                        }

                        //条件2の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition2_1, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition2_1, 16) <= 988944)
                        {
                            nnpush[1] = Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition2_1, 16) - 988929 + 1;
                            nnpush2[1] = Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strCondition2_2, 16);
                        }

                        //条件3の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod1, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod1, 16) <= 988944)
                        {
                            //ビット
                            nnpush[2] = Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod1, 16) - 988929 + 1;

                            // In slot 2 of a G flag row, the flag is 1 for 65280 and 2 only for
                            // 65281; any other value leaves it 0. In slot 3, and in the N rows,
                            // every value other than 65280 gives 2.
                            int suji = 0;
                            if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod2.ToString(), 16) == 65280)
                            {
                                suji = 1;
                            }
                            else if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod2.ToString(), 16) == 65281)
                            {
                                suji = 2;
                            }

                            nnpush2[2] = suji;
                        }

                        //条件4の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod3, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod3, 16) <= 988944)
                        {
                            nnpush[3] = Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod3, 16) - 988929 + 1;

                            int suji = 0;
                            if (Convert.ToInt32(Common.SelectDataAll_G.SelectFlgObject[i].strPeriod4.ToString(), 16) == 65280)
                            {
                                suji = 1;
                            }
                            else
                            {
                                suji = 2;
                            }
                            nnpush2[3] = suji;
                        }
                        dataMonitoing.sMultiList.Add(nnpush);
                        dataMonitoing.sMultiList2.Add(nnpush2);

                        for (int p = 0; p < 5; p++)
                        {
                            // DebugPink[i] is this row's record because the G flag rows are the
                            // first rows this case adds.
                            dataMonitoing.DebugPink[i].nNum.Add(0);
                            dataMonitoing.DebugPink[i].colors.Add(Color.Transparent);
                        }
                        //描画データの反転
                        for (int p = show.m_strText.Length - 1; p > 0; p--)
                        {
                            show.m_strText[p] = show.m_strText[p - 1];
                        }
                        // This uses the same shift-and-rebuild of the texts as the N rows.
                        show.m_strText[0] = show.m_strText[show.m_strText.Length - 2].Replace(Common.g_SelectGengoData[1004].ToString(), "");

                        show.CtrlWidth[0] = 95;
                        show.CtrlWidth[1] = 25;
                        show.CtrlWidth[2] = 30;
                        show.CtrlWidth[3] = 95;
                        show.CtrlWidth[4] = 25;
                        show.CtrlWidth[5] = 0;
                        show.CtrlWidth[6] = 90;
                        show.CtrlWidth[7] = 0;
                        show.CtrlWidth[8] = 70;
                        show.CtrlWidth[9] = 95;
                        show.CtrlWidth[10] = 90;
                        show.CtrlWidth[11] = 40;
                        show.CtrlWidth[12] = 95;
                        show.CtrlWidth[13] = 90;
                        show.CtrlWidth[14] = 80;
                        show.CtrlWidth[15] = 70;
                        dataMonitoing.sshowData.Add(show);
                    }

                    //表示データの作成(CalteVia.OUT)
                    for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                    {
                        // CalteVia output rows always get AliceBlue and are appended after all the
                        // G flag rows.
                        dataMonitoing.SelectedData.Add(Common.SelectDataAll_G.SelectMiOIOObject[i]);
                        dataMonitoing.DebugColor.Add(Color.AliceBlue);

                        dataMonitoing.sStringData.Add(FrmProgramG.DisplayLabel(Common.SelectDataAll_G.SelectMiOIOObject[i], 1));
                        int[] nnpush = new int[4];
                        int[] nnpush2 = new int[4];



                        // The record is added first, and only then is it indexed as DebugPink[i +
                        // D_GFLG_NUM], its position after the D_GFLG_NUM flag records.
                        dataMonitoing.DebugPink.Add(FrmProgramG.DebugRec(Common.SelectDataAll_G.SelectMiOIOObject[i]));
                        for (int p = 0; p < 5; p++)
                        {
                            dataMonitoing.DebugPink[i + Common.D_GFLG_NUM].nNum.Add(0);
                            dataMonitoing.DebugPink[i + Common.D_GFLG_NUM].colors.Add(Color.Transparent);
                        }

                        // The label is read at D_GFLG_NUM + i, which is the entry appended above
                        // for this output.
                        Common.ShowData show = FrmProgramG.intChange(Common.SelectDataAll_G.SelectMiOIOObject[i], dataMonitoing.sStringData[Common.D_GFLG_NUM+i], bPrint, new List<Common.CompairData>() , Color.Pink);
                        show.CtrlWidth[8] = 100;
                        // The strStatus margin rules are the same as for the flag rows.
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strStatus, 16) == 1)
                        {
                            show.m_nMargin[6] = 5;
                        }
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strStatus, 16) == 2)
                        {
                            show.m_nMargin[5] = 5;
                        }
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strStatus, 16) >= 11 && Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strStatus, 16) <= 50010)
                        {
                            show.m_nMargin[6] = 0;
                            show.m_nMargin[7] = 5;
                        }

                        // The condition window 988929 to 988944 is the same as for the flag rows.
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition1_1, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition1_1, 16) <= 988944)
                        {
                            nnpush[0] = Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition1_1, 16) - 988929 + 1;
                            nnpush2[0] = Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition1_2, 16);
                        }

                        //条件2の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition2_1, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition2_1, 16) <= 988944)
                        {
                            nnpush[1] = Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition2_1, 16) - 988929 + 1;
                            nnpush2[1] = Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strCondition2_2, 16);
                        }

                        //条件3の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod1, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod1, 16) <= 988944)
                        {
                            //ビット
                            nnpush[2] = Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod1, 16) - 988929 + 1;

                            int suji = 0;
                            // Here every value other than 65280 gives 2.
                            if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod2.ToString(), 16) == 65280)
                            {
                                suji = 1;
                            }
                            else
                            {
                                suji = 2;
                            }
                            nnpush2[2] = suji;
                        }

                        //条件4の獲得
                        if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod3, 16) >= 988929 && Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod3, 16) <= 988944)
                        {
                            nnpush[3] = Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod3, 16) - 988929 + 1;

                            int suji = 0;
                            if (Convert.ToInt32(Common.SelectDataAll_G.SelectMiOIOObject[i].strPeriod4.ToString(), 16) == 65280)
                            {
                                suji = 1;
                            }
                            else
                            {
                                suji = 2;
                            }
                            nnpush2[3] = suji;
                        }
                        dataMonitoing.sMultiList.Add(nnpush);
                        dataMonitoing.sMultiList2.Add(nnpush2);


                        //描画データの反転
                        for (int p = show.m_strText.Length - 1; p > 0; p--)
                        {
                            show.m_strText[p] = show.m_strText[p - 1];
                        }
                        show.m_strText[0] = show.m_strText[show.m_strText.Length - 2].Replace(Common.g_SelectGengoData[1004].ToString(), "");
                        show.CtrlWidth[0] = 95;
                        show.CtrlWidth[1] = 25;
                        show.CtrlWidth[2] = 30;
                        show.CtrlWidth[3] = 95;
                        show.CtrlWidth[4] = 25;
                        show.CtrlWidth[5] = 0;
                        show.CtrlWidth[6] = 90;
                        show.CtrlWidth[7] = 0;
                        show.CtrlWidth[8] = 70;
                        show.CtrlWidth[9] = 95;
                        show.CtrlWidth[10] = 90;
                        show.CtrlWidth[11] = 40;
                        show.CtrlWidth[12] = 95;
                        show.CtrlWidth[13] = 90;
                        show.CtrlWidth[14] = 80;
                        show.CtrlWidth[15] = 70;
                        dataMonitoing.sshowData.Add(show);
                    }

                    #endregion

                    break;

                case 1:

                    #region H回路

                    //データ数の獲得
                    memoG = Common.SelectDataAll_G.MemoObject;
                    // H has no program rows, only TP and Ether memo boxes, and CtrlNumAll is their
                    // combined count.
                    dataMonitoing.CtrlNum_Col = 16;
                    dataMonitoing.CtrlNumAll = Common.D_TP_NUM + Common.D_Ether_NUM;
                    dataMonitoing.CtrlWidth_One = 50;
                    dataMonitoing.m_nMargin_One = 15;

                    //表示位置の獲得
                    dataMonitoing.sStringNums.Add(0);
                    // A single empty command is added, and no per-signal commands follow it.
                    dataMonitoing.stringCommand.Add("");
                    // Ether boxes start right after the TP boxes. This index is added even when
                    // one of the groups is empty.
                    dataMonitoing.sStringNums.Add(Common.D_TP_NUM);

                    //TP信号メモ
                    if (Common.D_TP_NUM > 0)
                    {
                        // A section is counted only for a non-empty group. With no TP signals
                        // there is no TP title, and CtrlNumKatamari grows by one only for Ether.
                        dataMonitoing.CtrlNumKatamari++;
                        dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[912].ToString());
                        for (int i = 0; i < Common.D_TP_NUM; i++)
                        {
                            dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                            // Empty TP memos show text 912 plus the 1-based number.
                            if (memoG.MemoTp[i] == "")
                            {
                                dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[912].ToString()+(i + 1));
                            }
                            else
                            {
                                dataMonitoing.stringMemo.Add(memoG.MemoTp[i]);
                            }
                        }
                    }

                    //Ether信号メモ
                    if (Common.D_Ether_NUM > 0)
                    {
                        dataMonitoing.CtrlNumKatamari++;
                        dataMonitoing.stringMemoTitle.Add(Common.g_SelectGengoData[35].ToString());
                        for (int i = 0; i < Common.D_Ether_NUM; i++)
                        {
                            dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                            // Empty Ether memos show text 35 plus the 1-based number.
                            if (memoG.MemoEther[i] == "")
                            {
                                dataMonitoing.stringMemo.Add(Common.g_SelectGengoData[35].ToString()+(i + 1));
                            }
                            else
                            {
                                dataMonitoing.stringMemo.Add(memoG.MemoEther[i]);
                            }
                        }
                    }

                    #endregion

                    break;
                #region B回路(N選択時)

                case 5:
                    //表示位置の獲得
                    dataMonitoing.sStringNums.Add(0);

                    // This collects one entry per set bit across every slave string stored for bit
                    // nBitNum.
                    List<Common.BitMonitorClass> BitListAll = new List<Common.BitMonitorClass>();

                    string nn = "";
                    string strKnj = "";

                    // Each string in BitObject[nBitNum] belongs to the slave with the same index
                    // i, and i also indexes SelectDataAll_N for that slave's memos.
                    for (int i = 0; i < Common.SelectDataAll_G.BitObject[nBitNum].Count; i++)
                    {
                        for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                        {
                            // Character 0 is a marker, and the input mask bytes start at character
                            // 1, two hex digits per byte. For input j the byte starts at 1 + (j /
                            // 8) * 2 and the bit is j % 8. Input 10, for example, reads characters
                            // 3 and 4 and tests 1 << 2 = 4.
                            if ((Convert.ToInt64(Common.SelectDataAll_G.BitObject[nBitNum][i].Substring(1 + j / 8 * 2, 2), 16) & (1 << j % 8)) > 0)
                            {
                                Common.BitMonitorClass temp_BitListAll = new Common.BitMonitorClass();
                                temp_BitListAll.nSlaveNum = i;
                                temp_BitListAll.nNo = j;
                                temp_BitListAll.nLindofIO = 0;
                                // The box memo joins text 911, the slave number as one hex digit,
                                // a dot, text 913, the 1-based input number in two digits, a line
                                // break and the input memo. Slave 10, input 3 gives text 911, A, a
                                // dot, text 913 and 04.
                                temp_BitListAll.Memo = Common.g_SelectGengoData[911].ToString() + i.ToString("X1") + "." + Common.g_SelectGengoData[913].ToString() + (j + 1).ToString("D2") + "\r\n" + Common.SelectDataAll_N[i].MemoObject.MemoIn[j];
                                BitListAll.Add(temp_BitListAll);

                                string knj = "";
                                if (Common.SelectDataAll_G.MemoObject.MemoBit[nBitNum] != "")
                                {
                                    knj = "[" + Common.SelectDataAll_G.MemoObject.MemoBit[nBitNum] + "]";
                                }
                                // nn depends only on nBitNum, so every hit sets the same title:
                                // ten spaces, text 38, the two-digit bit number, and the bit memo
                                // in brackets when that memo is not empty. nn stays empty when no
                                // bit is set in any string.
                                nn = "          " + Common.g_SelectGengoData[38].ToString() + (nBitNum + 1).ToString("D2")+ knj;

                            }
                        }

                        for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                        {
                            // Output bytes start at character 5, four characters after the inputs,
                            // so inputs 0 to 15 fit in characters 1 to 4.
                            if ((Convert.ToInt64(Common.SelectDataAll_G.BitObject[nBitNum][i].Substring(5 + j / 8 * 2, 2), 16) & (1 << j % 8)) > 0)
                            {
                                Common.BitMonitorClass temp_BitListAll = new Common.BitMonitorClass();
                                temp_BitListAll.nSlaveNum = i;
                                temp_BitListAll.nNo = j;
                                temp_BitListAll.nLindofIO = 1;
                                // Unlike the input memo, the output and flag memos put no line
                                // break before the memo text.
                                temp_BitListAll.Memo = Common.g_SelectGengoData[911].ToString() + i.ToString("X1") + "." + Common.g_SelectGengoData[914].ToString() + (j + 1).ToString("D2") + Common.SelectDataAll_N[i].MemoObject.MemoOut[j];
                                BitListAll.Add(temp_BitListAll);

                                string knj = "";
                                if (Common.SelectDataAll_G.MemoObject.MemoBit[nBitNum] != "")
                                {
                                    knj = "[" + Common.SelectDataAll_G.MemoObject.MemoBit[nBitNum] + "]";
                                }
                                nn = "          " + Common.g_SelectGengoData[38].ToString() + (nBitNum + 1).ToString("D2")+ knj;
                            }
                        }

                        for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                        {
                            // Flag bytes start at character 9. Flags are labelled with a literal
                            // FLG instead of a localised text.
                            if ((Convert.ToInt64(Common.SelectDataAll_G.BitObject[nBitNum][i].Substring(9 + j / 8 * 2, 2), 16) & (1 << j % 8)) > 0)
                            {
                                Common.BitMonitorClass temp_BitListAll = new Common.BitMonitorClass();
                                temp_BitListAll.nSlaveNum = i;
                                temp_BitListAll.nNo = j;
                                temp_BitListAll.nLindofIO = 2;
                                temp_BitListAll.Memo = Common.g_SelectGengoData[911].ToString() + i.ToString("X1") + ".FLG" + (j + 1).ToString("D2") + Common.SelectDataAll_N[i].MemoObject.MemoFlg[j];
                                BitListAll.Add(temp_BitListAll);

                                string knj = "";
                                if (Common.SelectDataAll_G.MemoObject.MemoBit[nBitNum] != "")
                                {
                                    knj = "[" + Common.SelectDataAll_G.MemoObject.MemoBit[nBitNum] + "]";
                                }
                                nn = "          " + Common.g_SelectGengoData[38].ToString() + (nBitNum + 1).ToString("D2")+ knj;
                            }
                        }
                    }
                    dataMonitoing.stringMemoTitle.Add(nn);
                    // The second start index is the number of boxes. When nothing is set it is 0,
                    // and Distinct below merges it with the first entry.
                    dataMonitoing.sStringNums.Add(BitListAll.Count);


                    // The marker character of the entry at index 1 selects title text 4201 when it
                    // is "1" and 4202 otherwise. The list must hold at least two entries, or this
                    // access throws.
                    if (Common.SelectDataAll_G.BitObject[nBitNum][1].Substring(0,1)=="1")
                    {
                        strKnj = "<" + Common.g_SelectGengoData[4201].ToString() + ">";
                    }
                    else
                    {
                        strKnj = "<" + Common.g_SelectGengoData[4202].ToString() + ">";
                    }

                    dataMonitoing.stringMemoTitle2 = strKnj;

                    dataMonitoing.sStringNums = dataMonitoing.sStringNums.Distinct().ToList();
                    // Empty titles are dropped, so CtrlNumKatamari is 1 when any bit is set and 0
                    // when none is.
                    dataMonitoing.stringMemoTitle = dataMonitoing.stringMemoTitle.Where(t => t != "").Distinct().ToList();
                    dataMonitoing.CtrlNumKatamari = dataMonitoing.stringMemoTitle.Count;

                    dataMonitoing.CtrlNum_Col = 16;
                    dataMonitoing.CtrlNumAll = BitListAll.Count;
                    dataMonitoing.CtrlWidth_One = 45;
                    dataMonitoing.m_nMargin_One = 15;
                    // BitData keeps the decoded entries so that each box still carries its slave,
                    // number and nLindofIO, which is 0, 1 or 2 for entries from the input, output
                    // and flag loops.
                    dataMonitoing.BitData = BitListAll;

                    // One AliceBlue box and one memo are added per decoded bit, ordered by slave
                    // and, within each slave, inputs, then outputs, then flags.
                    for (int i = 0; i < BitListAll.Count; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringMemo.Add(BitListAll[i].Memo);
                    }
                    break;
                #endregion

                //定周期
                case 6:
                    #region (B回路(定周期))

                    dataMonitoing.sStringNums.Add(0);
                    dataMonitoing.CtrlNumAll = 1 + Common.D_N1_IN_NUM + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM + Common.D_BIT_NUM;
                    // This uses the same decoding as case 5, but only for slave n1Nym and its own
                    // BitObject string for bit nBitNum, with the bit memo also taken from that
                    // slave.
                    List<Common.BitMonitorClass> BitList = new List<Common.BitMonitorClass>();

                    string str = "";
                    string strKnj_2 = "";

                    if (Common.SelectDataAll_N[n1Nym].MemoObject.MemoBit[nBitNum] != "")
                    {
                        strKnj_2 = "[" + Common.SelectDataAll_N[n1Nym].MemoObject.MemoBit[nBitNum] + "]";
                    }
                    // The title is built once, up front, so unlike case 5 it is not empty even
                    // when no bit is set, and CtrlNumKatamari then stays 1.
                    str = "          " + Common.g_SelectGengoData[38].ToString() + (nBitNum + 1).ToString("D2") + strKnj_2;

                    for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                    {
                        // The byte layout is the same: inputs from character 1, outputs from 5 and
                        // flags from 9, each byte as two hex digits, tested with bit j % 8.
                        if ((Convert.ToInt64(Common.SelectDataAll_N[n1Nym].BitObject[nBitNum].Substring(1 + j / 8 * 2, 2), 16) & (1 << j % 8)) > 0)
                        {
                            Common.BitMonitorClass temp_BitList = new Common.BitMonitorClass();
                            temp_BitList.nSlaveNum = n1Nym;
                            temp_BitList.nNo = j;
                            temp_BitList.nLindofIO = 0;
                            // Every memo carries the slave number n1Nym, and no line break is
                            // inserted before the memo text.
                            temp_BitList.Memo = Common.g_SelectGengoData[911].ToString() + n1Nym.ToString("X1") + "." + Common.g_SelectGengoData[913].ToString() + (j + 1).ToString("D2") + Common.SelectDataAll_N[n1Nym].MemoObject.MemoIn[j];
                            BitList.Add(temp_BitList);
                        }
                    }

                    for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                    {
                        if ((Convert.ToInt64(Common.SelectDataAll_N[n1Nym].BitObject[nBitNum].Substring(5 + j / 8 * 2, 2), 16) & (1 << j % 8)) > 0)
                        {
                            Common.BitMonitorClass temp_BitList = new Common.BitMonitorClass();
                            temp_BitList.nSlaveNum = n1Nym;
                            temp_BitList.nNo = j;
                            temp_BitList.nLindofIO = 1;
                            temp_BitList.Memo = Common.g_SelectGengoData[911].ToString() + n1Nym.ToString("X1") + "." + Common.g_SelectGengoData[914].ToString() + (j + 1).ToString("D2") + Common.SelectDataAll_N[n1Nym].MemoObject.MemoOut[j];
                            BitList.Add(temp_BitList);
                        }
                    }

                    for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                    {
                        if ((Convert.ToInt64(Common.SelectDataAll_N[n1Nym].BitObject[nBitNum].Substring(9 + j / 8 * 2, 2), 16) & (1 << j % 8)) > 0)
                        {
                            Common.BitMonitorClass temp_BitList = new Common.BitMonitorClass();
                            temp_BitList.nSlaveNum = n1Nym;
                            temp_BitList.nNo = j;
                            temp_BitList.nLindofIO = 2;
                            // Flags use localised text 915 here, whereas case 5 uses the literal
                            // FLG.
                            temp_BitList.Memo = Common.g_SelectGengoData[911].ToString() + n1Nym.ToString("X1") + "." + Common.g_SelectGengoData[915].ToString() + (j + 1).ToString("D2") + Common.SelectDataAll_N[n1Nym].MemoObject.MemoFlg[j];
                            BitList.Add(temp_BitList);
                        }
                    }
                    dataMonitoing.stringMemoTitle.Add(str);
                    dataMonitoing.sStringNums.Add(BitList.Count);
                    // The marker is read from character 0 of this slave's own string.
                    if (Common.SelectDataAll_N[n1Nym].BitObject[nBitNum].Substring(0,1) =="1")
                    {
                        strKnj_2 = "<" + Common.g_SelectGengoData[4201].ToString() + ">";
                    }
                    else
                    {
                        strKnj_2 = "<" + Common.g_SelectGengoData[4202].ToString() + ">";
                    }
                    dataMonitoing.stringMemoTitle2 = strKnj_2;

                    // With no set bits, the start indices 0 and 0 collapse into one entry.
                    dataMonitoing.sStringNums = dataMonitoing.sStringNums.Distinct().ToList();
                    dataMonitoing.stringMemoTitle = dataMonitoing.stringMemoTitle.Where(t => t != "").Distinct().ToList();
                    dataMonitoing.CtrlNumKatamari = dataMonitoing.stringMemoTitle.Count;

                    dataMonitoing.CtrlNum_Col = 16;
                    // The box count is the number of decoded bits.
                    dataMonitoing.CtrlNumAll = BitList.Count;
                    dataMonitoing.CtrlWidth_One = 45;
                    dataMonitoing.m_nMargin_One = 15;
                    dataMonitoing.BitData = BitList;


                    for (int i = 0; i < BitList.Count; i++)
                    {
                        dataMonitoing.m_BoxColor.Add(Color.AliceBlue);
                        dataMonitoing.stringMemo.Add(BitList[i].Memo);
                    }
                    #endregion
                    break;
            }
            // Cases 5 and 6 add no stringCommand entries; their boxes carry slave and signal
            // numbers in BitData instead.
            return dataMonitoing;
        }
        #endregion

    }
}
