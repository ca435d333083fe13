/*
 * Evaluates every global-flag slot and output slot once per call and turns each enabled slot's
 * settings into bits of Global_Flag, Global_Flag2 and OUTPUT_Flag. For each slot it looks up a
 * mask and a source word for four selectors. It combines two conditions into a start signal and
 * two span tests into an end signal, then steps the slot's PRG_flag state machine, which sets or
 * clears the slot's bit in a memo word. The memos are copied to the published flags only after all
 * slots are done, so within one call every slot reads the flags as they were left by the previous
 * call. A second pass then clears published bits of slots whose PRG_ENA ties them to a Flash flag
 * that is zero, leaving the memos untouched. Per-slot state carries from one call to the next, so
 * timers and edge counts only advance across repeated calls: PRG_flag, PRG_Time, Cond_memo,
 * Span2_flag and the counters.
 */
using System.Windows;
using Forms = System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// Interaction logic for SimulationWindow.xaml
    /// </summary>
    public partial class SimulationWindow : Window
    {
        /// <summary>
        /// For each enabled slot the steps run in a fixed order. It picks masks and sources for the
        /// four selectors, evaluates condition 1 and folds in condition 2, evaluates span 1 and
        /// folds in span 2, and only then advances PRG_flag. PRG_flag uses 0 for idle, 1 for a
        /// delayed start, 2 for a delayed start that is cancelled if the condition drops, and 3 for
        /// output on while waiting for the span. Because the span is computed before the state
        /// moves, a slot that reaches state 3 in this pass is checked against a span result taken
        /// while it was still in an earlier state.
        /// </summary>
        private void PROGRAM_G()
        {

            int I_wk;
            // Holds condition 1's result and, once condition 2 is folded in, the combined start
            // condition. It also feeds span selector 3 and is saved into Cond_memo for edge
            // detection.
            int Cond1_Satisfaction_flag;
            // Combined span 1 and span 2 result for the slot. In state 3 a value of 1 ends the
            // output; while idle with an edge-count code, it resets the count.
            int Span_satisfaction_flag;
            // These four masks are set to zero only once, before the loop, and are then
            // overwritten only by a matching selector case. A slot whose selector has no case
            // below keeps the mask left by the last slot that had one. The evaluation code for
            // those selectors, such as 16 and 17, never reads the mask.
            long Cond1_Mask_wk = 0;
            long Cond2_Mask_wk = 0;
            long Span1_Mask_wk = 0;
            long Span2_Mask_wk = 0;

            I_wk = 0;
            // Slots 0 to D_GFLG_NUM − 1 drive global flags, and the next D_CalteVia_OUT_NUM slots
            // drive output bits. The per-slot arrays (PRG, PRG_ID, PRG_flag, the selectors,
            // counters and Span2_flag) all share this one index.
            while (I_wk < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM)
            {

                // Slots with PRG_ENA below 10 are skipped entirely, and their state, counters and
                // memo bit stay as they were. The second loop acts only on PRG_ENA values 11 to
                // 13.
                if (PRG_ENA[I_wk] >= 10)
                {


                    if (I_wk < Common.D_GFLG_NUM)
                    {
                        // Global slots wrap every 64 entries, so slot 70 uses OUT_table[6]. The
                        // I_wk < 64 tests further down then send that mask to Global_Flag2_memo
                        // instead of Global_Flag_memo.
                        OUT_Temp = OUT_table[I_wk % 64];
                    }
                    else
                    {
                        // Output slots are renumbered from zero first, so slot D_GFLG_NUM + 3 uses
                        // OUT_table[3] and its bit is written to OUTPUT_Flag_memo.
                        OUT_Temp = OUT_table[(I_wk - Common.D_GFLG_NUM) % 64];
                    }

                    // Each selector picks a source and a mask. The mask index is the slot's
                    // condition 1 code in PRG[I_wk, 0] minus a base that depends on the source,
                    // and PRG_ID[I_wk, 0] chooses which element of an array source is read. The
                    // code must fall in the range that gives an index inside OUT_table, or the
                    // lookup throws.
                    switch (Cond1_Sel[I_wk])
                    {

                        case 1:     //条件1-1 SET信号
                            // Code 5 gives OUT_table[4] as the mask, which is tested against the
                            // SET_IN entry chosen by PRG_ID.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1];
                            Cond1_Method = (ulong)SET_IN[PRG_ID[I_wk, 0]];
                            break;

                        case 2:     //条件1-2 SET信号
                            // With base 101, code 101 maps to OUT_table[0] for the SET_OUT_N
                            // source.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 101];
                            Cond1_Method = SET_OUT_N[PRG_ID[I_wk, 0]];
                            break;

                        case 3:     //条件1-3 N1待機中
                            // Here the source is the PRG_ID value itself rather than an array
                            // entry. The condition 1 evaluation below treats selector 3 as met
                            // without looking at either this mask or this source.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 769];
                            Cond1_Method = (ulong)PRG_ID[I_wk, 0];
                            break;

                        case 4:     //条件1-4 N2待機中
                            // Bases 769 and 770 differ by one, so the same code maps to adjacent
                            // OUT_table entries for selectors 3 and 4. Selector 4's evaluation
                            // ignores both of them and reads ListRUN_INI_flag_N at the PRG_ID
                            // value instead.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 770];
                            Cond1_Method = (ulong)PRG_ID[I_wk, 0];
                            break;

                        case 8:     //条件1-5 ﾘﾚｰ＋信号
                            // Selectors 8 and 31 to 34 read five relay arrays, each with its own
                            // base. So code 257 gives OUT_table[0] for Relay_OUT, and code 305
                            // does the same for Relay_OUT2.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 257];
                            Cond1_Method = Relay_OUT[PRG_ID[I_wk, 0]];
                            break;

                        case 31:    //条件1-6 ﾘﾚｰ＋信号
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 305];
                            Cond1_Method = Relay_OUT2[PRG_ID[I_wk, 0]];
                            break;

                        case 32:    //条件1-7
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 369];
                            Cond1_Method = Relay_OUT3[PRG_ID[I_wk, 0]];
                            break;

                        case 33:    //条件1-8
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 433];
                            Cond1_Method = Relay_OUT4[PRG_ID[I_wk, 0]];
                            break;

                        case 34:    //条件1-9
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 497];
                            Cond1_Method = Relay_OUT5[PRG_ID[I_wk, 0]];
                            break;

                        case 9:     //条件1-10グローバルフラグ
                            // Global_Flag is assigned only after the slot loop. This reads the
                            // value left at the end of the previous call, including any
                            // second-pass clearing, not bits set by earlier slots in this call.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1025];
                            Cond1_Method = Global_Flag;
                            break;

                        case 21:    //条件1-11グローバルフラグ+64
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1089];
                            Cond1_Method = Global_Flag2;
                            break;

                        case 10:    //条件1-12 TP1待機中
                            // The bases for the four TP sources are 1281, 1313, 1345 and 1377,
                            // each 32 apart.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1281];
                            Cond1_Method = (ulong)TP_IN1;
                            break;

                        case 11:    //条件1-13 TP2待機中
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1313];
                            Cond1_Method = (ulong)TP_IN2;
                            break;

                        case 12:    //条件1-14 TP3待機中
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1345];
                            Cond1_Method = (ulong)TP_IN3;
                            break;

                        case 13:    //条件1-15 TP4待機中
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1377];
                            Cond1_Method = (ulong)TP_IN4;
                            break;

                        case 14:    //条件1-16 INPUT Flag
                            // INPUT_Flag and OUTPUT_Flag use the same bases as selectors 1 and 2.
                            // Only the selector, not the code, decides which source the mask is
                            // tested against.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1];
                            Cond1_Method = (ulong)INPUT_Flag;
                            break;

                        case 15:    //条件1-17 OUTPUT Flag
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 101];
                            Cond1_Method = (ulong)OUTPUT_Flag;
                            break;
                           
                        case 18:    //条件1-18 Ether Flag
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1537];
                            Cond1_Method = (ulong)Ether_Flag;
                            break;
                            
                        case 19:    //条件1-19 変数のBool。
                            // Selectors 19 and 20 set only the mask, and Cond1_Method keeps
                            // whatever it held before. Their evaluation tests the mask against the
                            // SET_CHECKBOX words instead.
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1793];
                            break;

                        case 20:    //条件1-20 変数の比較。
                            Cond1_Mask_wk = (long)OUT_table[PRG[I_wk, 0] - 1809];
                            break;
                    }


                    // Same mapping for condition 2, which takes its code from PRG[I_wk, 3] and its
                    // array index from PRG_ID[I_wk, 1]. The bases match condition 1's, so a given
                    // code selects the same mask in either condition.
                    switch (Cond2_Sel[I_wk])
                    {
                        case 1:     //条件2-1 SET信号
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1];
                            Cond2_Method = (ulong)SET_IN[PRG_ID[I_wk, 1]];
                            break;

                        case 2:     //条件2-2 SET信号
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 101];
                            Cond2_Method = SET_OUT_N[PRG_ID[I_wk, 1]];
                            break;

                        case 3:     //条件2-3 N1待機中
                            // Cond2_Method holds the PRG_ID value here. Only the branch for OR
                            // with a negated condition 2 reads it, and it tests whether the
                            // value's two lowest bits are zero.
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 769];
                            Cond2_Method = (ulong)PRG_ID[I_wk, 1];
                            break;

                        case 4:     //条件2-4 N2待機中
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 770];
                            Cond2_Method = (ulong)PRG_ID[I_wk, 1];
                            break;

                        case 8:     //条件2-5 ﾘﾚｰ＋信号
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 257];
                            Cond2_Method = Relay_OUT[PRG_ID[I_wk, 1]];
                            break;

                        case 31:    //条件2-6 ﾘﾚｰ＋信号
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 305];
                            Cond2_Method = Relay_OUT2[PRG_ID[I_wk, 1]];
                            break;

                        case 32:    //条件2-7
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 369];
                            Cond2_Method = Relay_OUT3[PRG_ID[I_wk, 1]];
                            break;

                        case 33:    //条件2-8
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 433];
                            Cond2_Method = Relay_OUT4[PRG_ID[I_wk, 1]];
                            break;

                        case 34:    //条件2-9
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 497];
                            Cond2_Method = Relay_OUT5[PRG_ID[I_wk, 1]];
                            break;

                        case 9:     //条件2-10グローバルフラグ
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1025];
                            Cond2_Method = Global_Flag;
                            break;

                        case 21:    //条件2-11グローバルフラグ+64
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1089];
                            Cond2_Method = Global_Flag2;
                            break;

                        case 10:    //条件2-12 TP1待機中
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1281];
                            Cond2_Method = (ulong)TP_IN1;
                            break;

                        case 11:    //条件2-13 TP2待機中
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1313];
                            Cond2_Method = (ulong)TP_IN2;
                            break;

                        case 12:    //条件2-14 TP3待機中
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1345];
                            Cond2_Method = (ulong)TP_IN3;
                            break;

                        case 13:    //条件2-15 TP4待機中
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1377];
                            Cond2_Method = (ulong)TP_IN4;
                            break;

                        case 14:    //条件2-16 INPUT Flag
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1];
                            Cond2_Method = (ulong)INPUT_Flag;
                            break;

                        case 15:    //条件2-17 OUTPUT Flag
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 101];
                            Cond2_Method = (ulong)OUTPUT_Flag;
                            break;

                        case 18:    //条件2-18 Ether Flag
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1537];
                            Cond2_Method = (ulong)Ether_Flag;
                            break;
                            
                        case 19:    //条件2-19 変数のBool。
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1793];
                            break;

                        case 20:    //条件2-20 変数の比較。
                            Cond2_Mask_wk = (long)OUT_table[PRG[I_wk, 3] - 1809];
                            break;
                    }

                    // Span 1 takes its code from PRG[I_wk, 7] and its array index from
                    // PRG_ID[I_wk, 2]. Its selector set differs from the conditions: 5 reads
                    // N1_RUN and 6 replaces 8 for Relay_OUT. Selectors 3, 4 and 16 have no case
                    // because their span tests use the start condition, the counters or a
                    // constant.
                    switch (Span1_Sel[I_wk])
                    {
                        case 1:     //スパン1-1 SET信号
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1];
                            Span1_Method = (ulong)SET_IN[PRG_ID[I_wk, 2]];
                            break;

                        case 2:     //スパン1-2 SET信号
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 101];
                            Span1_Method = SET_OUT_N[PRG_ID[I_wk, 2]];
                            break;

                        case 5:     //スパン1-3 N1実行中
                            // N1_RUN shares base 769 with condition selector 3, so code 769 maps
                            // to OUT_table[0].
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 769];
                            Span1_Method = N1_RUN[PRG_ID[I_wk, 2]];
                            break;

                        case 6:     //スパン1-4 ﾘﾚｰ＋信号
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 257];
                            Span1_Method = Relay_OUT[PRG_ID[I_wk, 2]];
                            break;

                        case 31:    //スパン1-5 ﾘﾚｰ＋信号
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 305];
                            Span1_Method = Relay_OUT2[PRG_ID[I_wk, 2]];
                            break;

                        case 32:    //スパン1-6 ﾘﾚｰ＋信号
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 369];
                            Span1_Method = Relay_OUT3[PRG_ID[I_wk, 2]];
                            break;

                        case 33:    //スパン1-7 ﾘﾚｰ＋信号
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 433];
                            Span1_Method = Relay_OUT4[PRG_ID[I_wk, 2]];
                            break;

                        case 34:    //スパン1-8 ﾘﾚｰ＋信号
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 497];
                            Span1_Method = Relay_OUT5[PRG_ID[I_wk, 2]];
                            break;

                        case 9:     //スパン1-9 グローバルフラグ
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1025];
                            Span1_Method = Global_Flag;
                            break;

                        case 21:    //スパン1-10 グローバルフラグ+64
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1089];
                            Span1_Method = Global_Flag2;
                            break;

                        case 10:    //スパン1-11 TP1待機中
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1281];
                            Span1_Method = (ulong)TP_IN1;
                            break;

                        case 11:    //スパン1-12 TP2待機中
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1313];
                            Span1_Method = (ulong)TP_IN2;
                            break;

                        case 12:    //スパン1-13 TP3待機中
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1345];
                            Span1_Method = (ulong)TP_IN3;
                            break;

                        case 13:    //スパン1-14 TP4待機中
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1377];
                            Span1_Method = (ulong)TP_IN4;
                            break;

                        case 14:    //スパン1-15 INPUT Flag
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1];
                            Span1_Method = (ulong)INPUT_Flag;
                            break;

                        case 15:    //スパン1-16 OUTPUT Flag
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 101];
                            Span1_Method = (ulong)OUTPUT_Flag;
                            break;

                        case 18:    //スパン1-17 Ether Flag
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1537];
                            Span1_Method = (ulong)Ether_Flag;
                            break;

                        case 19:    //スパン1-18 変数のBool。
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1793];
                            break;
                            
                        case 20:    //スパン1-19 変数の比較。
                            Span1_Mask_wk = (long)OUT_table[PRG[I_wk, 7] - 1809];
                            break;
                    }

                    // Span 2 uses code PRG[I_wk, 10] and index PRG_ID[I_wk, 3], with the same
                    // bases as span 1.
                    switch (Span2_Sel[I_wk])
                    {
                        case 1:     //スパン2-1 SET信号
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1];
                            Span2_Method = (ulong)SET_IN[PRG_ID[I_wk, 3]];
                            break;

                        case 2:     //スパン2-2 SET信号
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 101];
                            Span2_Method = SET_OUT_N[PRG_ID[I_wk, 3]];
                            break;

                        case 5:     //スパン2-3 N1実行中
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 769];
                            Span2_Method = N1_RUN[PRG_ID[I_wk, 3]];
                            break;

                        case 6:     //スパン2-4 ﾘﾚｰ＋信号
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 257];
                            Span2_Method = Relay_OUT[PRG_ID[I_wk, 3]];
                            break;

                        case 31:    //スパン2-5 ﾘﾚｰ＋信号
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 305];
                            Span2_Method = Relay_OUT2[PRG_ID[I_wk, 3]];
                            break;

                        case 32:    //スパン2-6 ﾘﾚｰ＋信号
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 369];
                            Span2_Method = Relay_OUT3[PRG_ID[I_wk, 3]];
                            break;

                        case 33:    //スパン2-7 ﾘﾚｰ＋信号
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 433];
                            Span2_Method = Relay_OUT4[PRG_ID[I_wk, 3]];
                            break;

                        case 34:    //スパン2-8 ﾘﾚｰ＋信号
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 497];
                            Span2_Method = Relay_OUT5[PRG_ID[I_wk, 3]];
                            break;

                        case 9:     //スパン2-9グローバルフラグ
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1025];
                            Span2_Method = Global_Flag;
                            break;

                        case 21:    //スパン2-10グローバルフラグ(+64)
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1089];
                            Span2_Method = Global_Flag2;
                            break;

                        case 10:    //スパン2-11 TP1待機中
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1281];
                            Span2_Method = (ulong)TP_IN1;
                            break;

                        case 11:    //スパン2-12 TP2待機中
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1313];
                            Span2_Method = (ulong)TP_IN2;
                            break;

                        case 12:    //スパン2-13 TP3待機中
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1345];
                            Span2_Method = (ulong)TP_IN3;
                            break;

                        case 13:    //スパン2-14 TP4待機中
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1377];
                            Span2_Method = (ulong)TP_IN4;
                            break;

                        case 14:    //スパン2-15 INPUT Flag
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1];
                            Span2_Method = (ulong)INPUT_Flag;
                            break;

                        case 15:    //スパン2-16 OUTPUT Flag
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 101];
                            Span2_Method = (ulong)OUTPUT_Flag;
                            break;
  
                        case 18:    //スパン2-18 Ether Flag
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1537];
                            Span2_Method = (ulong)Ether_Flag;
                            break;
                            
                        case 19:    //スパン2-19 変数のBool。
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1793];
                            break;

                        case 20:    //スパン2-20 変数の比較。
                            Span2_Mask_wk = (long)OUT_table[PRG[I_wk, 10] - 1809];
                            break;
                    }


                    // PRG[I_wk, 6] is the delay for states 1 and 2. A value up to 60000 is
                    // compared, times 10, against counter, so 150 needs counter to reach 1500.
                    // Values 65297 to 65312 take the delay from TP_Timer[value − 65297] × 10. Any
                    // other value leaves the slot waiting in state 1 or 2.
                    long Span_flag_wk = PRG[I_wk, 6]; //スパン継続時間フラグを一時的に保持

                    //条件1の評価
                    Cond1_Satisfaction_flag = 0;
                    // PRG[I_wk, 1] sets condition 1's polarity: 1 tests the condition as written
                    // and 2 tests its inverse. Any other value leaves the result at 0, so the slot
                    // can then start only if condition 2 is ORed in.
                    if (PRG[I_wk, 1] == 1)
                    {  //条件1 AND


                        switch (Cond1_Sel[I_wk])  //条件1の選択
                        {
                            case 1:
                            case 2:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 18:   //通常信号or N1実行中
                            case 21:  //グローバルフラグ+64
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                                // The condition is met only when every mask bit is set in the
                                // source. For example, mask 0x06 with source 0x07 gives 0x06 and
                                // passes, while source 0x05 gives 0x04 and fails. A zero mask
                                // always passes.
                                if (((long)Cond1_Method & Cond1_Mask_wk) == Cond1_Mask_wk)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;
                            case 16:   // 無条件1
                                // Selector 16 is an unconditional condition: it is always met in
                                // mode 1 and never met in mode 2.
                                Cond1_Satisfaction_flag = 1;
                                break;

                            case 17:   // static変数のBool。
                                // Selector 17 follows RUN_INI_flag. It is met here when that flag
                                // is 1, and in mode 2 when it is 0.
                                if (RUN_INI_flag == 1)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;

                            case 19:   // 変数のBool。
                                // This tests the mask against SET_CHECKBOX_ON. Mode 2 does not
                                // invert this result; it tests the same mask against
                                // SET_CHECKBOX_OFF, so a bit set in neither word fails in both
                                // modes.
                                if ((SET_CHECKBOX_ON & Cond1_Mask_wk) == Cond1_Mask_wk)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;

                            case 20:   // 変数の比較。
                                // Same pattern with SET_CHECKBOX_ONOFF, while mode 2 tests
                                // SET_CHECKBOX_ONOFF_Mismatch.
                                if (((long)SET_CHECKBOX_ONOFF & Cond1_Mask_wk) == Cond1_Mask_wk)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;

                            case 3:   // N1以降、起動されていれば、無条件で条件成立。
                                // Selector 3 is met in both modes, without looking at its mask or
                                // source.
                                Cond1_Satisfaction_flag = 1;
                                break;
                           
                            case 4:   // 起動フラグで判定。
                                // This reads ListRUN_INI_flag_N at the PRG_ID value cast to int.
                                // It is met when that entry is non-zero, and in mode 2 when it is
                                // zero.
                                if (ListRUN_INI_flag_N[(int)PRG_ID[I_wk, 0]] != 0)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;
                        }
                    }

                    // Mode 2 inverts the bit test and the flag-based selectors. Selector 3 stays
                    // met, and the checkbox selectors switch to their OFF and Mismatch words.
                    if (PRG[I_wk, 1] == 2)
                    {  //条件1 OR
                        switch (Cond1_Sel[I_wk])  //条件1の選択
                        {
                            case 1:
                            case 2:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 18:    //通常信号or N1実行中
                            case 21:  //グローバルフラグ+64
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                                // This is the inverse of the all-bits test: it passes when at
                                // least one mask bit is clear. So mask 0x06 with source 0x05
                                // passes, and a zero mask never passes.
                                if (((long)Cond1_Method & Cond1_Mask_wk) != Cond1_Mask_wk)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;

                            case 16:   // 無条件1
                                Cond1_Satisfaction_flag = 0;
                                break;

                            case 17:   // static変数のBool。
                                if (RUN_INI_flag == 0)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;


                            case 19:   // 変数のBool。
                                if ((SET_CHECKBOX_OFF & Cond1_Mask_wk) == Cond1_Mask_wk)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;

                            case 20:   // 変数の比較。
                                if (((long)SET_CHECKBOX_ONOFF_Mismatch & Cond1_Mask_wk) == Cond1_Mask_wk)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;

                            case 3:   // N1以降、起動されていれば、無条件で条件成立。
                                Cond1_Satisfaction_flag = 1;
                                break;
                            
                            case 4:   // 起動フラグで判定。
                                if (ListRUN_INI_flag_N[(int)PRG_ID[I_wk, 0]] == 0)
                                {
                                    Cond1_Satisfaction_flag = 1;
                                }
                                break;
                        }
                    }

                    //条件2の評価
                    if (PRG[I_wk, 2] == 1 && Cond1_Satisfaction_flag == 1)
                    { //条件1 AND 条件2あり

                        // This is reached only when PRG[I_wk, 2] is 1 and condition 1 already
                        // holds. Each case below assigns 0 or 1, so the result becomes condition 2
                        // alone, which gives condition 1 AND condition 2. PRG[I_wk, 4] is
                        // condition 2's polarity, coded like PRG[I_wk, 1]. A value other than 1 or
                        // 2, or a selector with no case here such as 5 or 6, keeps condition 1's
                        // result.
                        if (PRG[I_wk, 4] == 1)
                        {  //AND
                            switch (Cond2_Sel[I_wk])  //条件2の選択
                            {
                                case 1:
                                case 2:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 18:    //通常信号or N1実行中
                                case 21:  //グローバルフラグ＋64
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                    // Same all-bits test as condition 1, using condition 2's mask
                                    // and source.
                                    if (((long)Cond2_Method & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        // A failed condition 2 clears the result, even though
                                        // condition 1 held.
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;
                                case 16:   // 無条件2
                                    Cond1_Satisfaction_flag = 1;
                                    break;

                                case 17:   // static変数のBool。
                                    if (RUN_INI_flag == 1)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;

                                case 19:   // 変数のBool。
                                    if ((SET_CHECKBOX_ON & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;

                                case 20:   // 変数の比較。
                                    if (((long)SET_CHECKBOX_ONOFF & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;

                                case 3:   // N1以降、起動されていれば、無条件で条件成立。
                                    Cond1_Satisfaction_flag = 1;
                                    break;
                                   
                                case 4:   // 起動フラグで判定。
                                    // Condition 2 indexes ListRUN_INI_flag_N with PRG_ID[I_wk, 1],
                                    // not with condition 1's entry.
                                    if (ListRUN_INI_flag_N[(int)PRG_ID[I_wk, 1]] != 0)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;
                            }
                        }

                        // Negated condition 2 under AND: each case assigns the inverse test.
                        if (PRG[I_wk, 4] == 2)
                        {  //OR
                            switch (Cond2_Sel[I_wk])  //条件2の選択
                            {
                                case 1:
                                case 2:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 18:    //通常信号or N1実行中
                                case 21:  //グローバルフラグ
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                    if (((long)Cond2_Method & Cond2_Mask_wk) != Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;
                                case 16:   // 無条件2
                                    // An unconditional negated condition 2 forces 0, so under AND
                                    // the slot can never start through this path.
                                    Cond1_Satisfaction_flag = 0;
                                    break;

                                case 17:   // static変数のBool。
                                    if (RUN_INI_flag == 0)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;

                                case 19:   // 変数のBool。
                                    if ((SET_CHECKBOX_OFF & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;

                                case 20:   // 変数の比較。
                                    if (((long)SET_CHECKBOX_ONOFF_Mismatch & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;

                                case 3:   // N1以降、起動されていれば、無条件で条件成立。
                                    Cond1_Satisfaction_flag = 1;
                                    break;

                                case 4:   // 起動フラグで判定。
                                    if (ListRUN_INI_flag_N[(int)PRG_ID[I_wk, 1]] == 0)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Cond1_Satisfaction_flag = 0;
                                    }
                                    break;

                            }
                        }
                    }

                    // PRG[I_wk, 2] = 2 ORs condition 2 in. The cases here only ever set the result
                    // to 1, so a condition 1 that is already met stays met, and condition 2 is
                    // tested even when condition 1 failed.
                    if (PRG[I_wk, 2] == 2)
                    { //条件1 OR 条件2あり

                        if (PRG[I_wk, 4] == 1)
                        {  //AND
                            switch (Cond2_Sel[I_wk])  //条件2の選択
                            {
                                case 1:
                                case 2:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 18:    //通常信号or N1実行中
                                case 21:  //グローバルフラグ
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                    if (((long)Cond2_Method & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;
                                case 16:   // 無条件2
                                    Cond1_Satisfaction_flag = 1;
                                    break;

                                case 17:   // static変数のBool。
                                    if (RUN_INI_flag == 1)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                                case 19:   // 変数のBool。
                                    if ((SET_CHECKBOX_ON & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                                case 20:   // 変数の比較。
                                    if (((long)SET_CHECKBOX_ONOFF & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                                case 3:   // N1以降、起動されていれば、無条件で条件成立。
                                    Cond1_Satisfaction_flag = 1;
                                    break;
                                   
                                case 4:   // 起動フラグで判定。
                                    if (ListRUN_INI_flag_N[(int)PRG_ID[I_wk, 1]] != 0)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;
                            }
                        }
                        // Negated condition 2 under OR. Selector 16 has no case here, so it adds
                        // nothing, which matches its mode-2 meaning of never met.
                        if (PRG[I_wk, 4] == 2)
                        {  //OR
                            switch (Cond2_Sel[I_wk])  //条件2の選択
                            {
                                case 1:
                                case 2:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 18:    //通常信号or N1実行中
                                case 21:  //グローバルフラグ＋64
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                    if (((long)Cond2_Method & Cond2_Mask_wk) != Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                                case 17:   // static変数のBool。
                                    if (RUN_INI_flag == 0)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                                case 19:   // 変数のBool。
                                    if ((SET_CHECKBOX_OFF & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                                case 20:   // 変数の比較。
                                    if (((long)SET_CHECKBOX_ONOFF_Mismatch & Cond2_Mask_wk) == Cond2_Mask_wk)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                                case 3:
                                    // Unlike the other three condition 2 branches, selector 3 here
                                    // is not always met. It tests Cond2_Method, which the selector
                                    // switch set to PRG_ID[I_wk, 1], and passes when both low bits
                                    // are zero: 4 passes, while 5 or 6 fail.
                                    if ((Cond2_Method & 0x0003) == 0)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;
                                   
                                case 4:   // 起動フラグで判定。
                                    if (ListRUN_INI_flag_N[(int)PRG_ID[I_wk, 1]] == 0)
                                    {
                                        Cond1_Satisfaction_flag = 1;
                                    }
                                    break;

                            }
                        }
                    
                    }

                    //スパンの評価
                    Span_satisfaction_flag = 0;

                    // Span 1 is tested only while the slot is not latched in span 2 by mode 3.
                    // While latched, only the span 2 checks below can set the span result.
                    if (true == (Span2_flag[I_wk] == 0))  //!スパン2に突入していなければ！
                    {
                        switch (Span1_Sel[I_wk])
                        {           //スパン1の選択
                            case 1:
                            case 2:
                            case 6:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 18:    //SET,N2,ﾘﾚｰ,GF,GF+64
                            case 21:  //,TPのとき
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                                // PRG[I_wk, 8] is span 1's code: 65280 passes when every mask bit
                                // is set, and 65281 when at least one is clear. Any other code
                                // leaves the span unmet for these selectors.
                                if (PRG[I_wk, 8] == 65280 && ((long)Span1_Method & Span1_Mask_wk) == Span1_Mask_wk)
                                    Span_satisfaction_flag = 1;
                                if (PRG[I_wk, 8] == 65281 && ((long)Span1_Method & Span1_Mask_wk) != Span1_Mask_wk)
                                    Span_satisfaction_flag = 1;
                                break;
                            case 3:   //N1待機中のとき
                                // Selector 3 uses the combined start condition from above rather
                                // than a mask. With 65280 it passes while the condition holds, and
                                // with 65281 while it does not.
                                if (PRG[I_wk, 8] == 65280 && Cond1_Satisfaction_flag == 1)
                                {
                                    Span_satisfaction_flag = 1;
                                }

                                if (PRG[I_wk, 8] == 65281 && Cond1_Satisfaction_flag == 0)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                break;
                            case 4:   //N2待機中のとき
                                // Selector 4 is a timer that runs only in state 3, after the
                                // output has switched on. CNT_ENA is set to 2 while waiting and
                                // cleared when the time is reached. counter1 is zeroed on entering
                                // state 3 and on latching, and this method only compares it, never
                                // increments it.
                                if (PRG_flag[I_wk] == 3)
                                {
                                    CNT_ENA[I_wk] = 2;
                                    // Here PRG[I_wk, 8] is a time, not a polarity: 300 passes once
                                    // counter1 reaches 3000.
                                    if (PRG[I_wk, 8] < 60001)
                                    {
                                        if (counter1[I_wk] >= PRG[I_wk, 8] * 10)
                                        {
                                            Span_satisfaction_flag = 1;
                                            CNT_ENA[I_wk] = 0;
                                        }
                                    }
                                    else if (PRG[I_wk, 8] > 65296 && PRG[I_wk, 8] < 65313)
                                    {
                                        // Codes 65297 to 65312 pick TP_Timer[code − 65297], so
                                        // 65299 uses TP_Timer[2] × 10 as the threshold. Other
                                        // codes above 60000 never pass.
                                        if (counter1[I_wk] >= TP_Timer[PRG[I_wk, 8] - 65297] * 10)
                                        {
                                            Span_satisfaction_flag = 1;
                                            CNT_ENA[I_wk] = 0;
                                        }
                                    }
                                }
                                break;
                            case 16: //無条件のとき
                                // Selector 16 passes only with code 65280; with 65281 span 1 stays
                                // unmet.
                                if (PRG[I_wk, 8] == 65280)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                break;

                            case 19:   // 変数のBool。
                                // The polarity chooses which checkbox word is tested, as in the
                                // conditions: ON for 65280 and OFF for 65281.
                                if (PRG[I_wk, 8] == 65280)
                                {
                                    if ((SET_CHECKBOX_ON & Span1_Mask_wk) == Span1_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }

                                if (PRG[I_wk, 8] == 65281)
                                {
                                    if ((SET_CHECKBOX_OFF & Span1_Mask_wk) == Span1_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }
                                break;

                            case 20:   // 変数の比較。
                                if (PRG[I_wk, 8] == 65280)
                                {
                                    if (((long)SET_CHECKBOX_ONOFF & Span1_Mask_wk) == Span1_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }

                                if (PRG[I_wk, 8] == 65281)
                                {
                                    if (((long)SET_CHECKBOX_ONOFF_Mismatch & Span1_Mask_wk) == Span1_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }
                                break;

                            case 5:   //N2実行中のとき
                                // Selector 5 always passes with 65280. With 65281 it passes while
                                // m_SimulationData_G.RUNSimulationIO.IO_State is false. The N1_RUN
                                // source and mask chosen above are not used by this test.
                                if (PRG[I_wk, 8] == 65280) //常時実行
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                if (PRG[I_wk, 8] == 65281 && m_SimulationData_G.RUNSimulationIO.IO_State == false)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                break;
                        }
                    }

                    // PRG[I_wk, 9] sets the span 2 mode. Mode 1 (AND) is checked only if span 1
                    // passed and overwrites the result. Mode 2 (OR) can only raise the result.
                    // Mode 3 latches, so a span 1 pass starts a wait on span 2. Any other mode
                    // lets span 1 decide alone.
                    if (PRG[I_wk, 9] == 1 && Span_satisfaction_flag == 1)
                    { //スパン2　AND設定

                        switch (Span2_Sel[I_wk])
                        {           //スパン2の選択
                            case 1:
                            case 2:
                            case 6:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 18:    //SET,ﾘﾚｰ,GF,GF+64
                            case 21:  //,TP
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                                // Each tested polarity assigns 0 or 1 explicitly, so the result
                                // becomes span 2 alone. A code other than 65280 or 65281 leaves
                                // span 1's pass in place.
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    if (((long)Span2_Method & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }
                                if (PRG[I_wk, 11] == 65281)
                                {
                                    if (((long)Span2_Method & Span2_Mask_wk) != Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }
                                break;
                            case 3:   //N1待機中のとき
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    if (Cond1_Satisfaction_flag == 1)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }

                                if (PRG[I_wk, 11] == 65281)
                                {
                                    if (Cond1_Satisfaction_flag == 0)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }
                                break;

                            case 4:   //N2待機中のとき
                                // Outside state 3 the timer selector forces the AND result to 0.
                                // Inside state 3, CNT_ENA is 2 during the wait and cleared once
                                // counter1 reaches the time. A code above 60000 but outside
                                // 65297–65312 leaves span 1's pass unchanged.
                                if (PRG_flag[I_wk] == 3)
                                {
                                    CNT_ENA[I_wk] = 2;
                                    if (PRG[I_wk, 11] < 60001)
                                    {
                                        if (counter1[I_wk] >= PRG[I_wk, 11] * 10)
                                        {
                                            Span_satisfaction_flag = 1;
                                            CNT_ENA[I_wk] = 0;
                                        }
                                        else
                                        {
                                            Span_satisfaction_flag = 0;
                                        }
                                    }
                                    else if (PRG[I_wk, 11] > 65296 && PRG[I_wk, 11] < 65313)
                                    {
                                        if (counter1[I_wk] >= TP_Timer[PRG[I_wk, 11] - 65297] * 10)
                                        {
                                            Span_satisfaction_flag = 1;
                                            CNT_ENA[I_wk] = 0;
                                        }
                                        else
                                        {
                                            Span_satisfaction_flag = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    Span_satisfaction_flag = 0;
                                }
                                break;

                            case 16: //無条件のとき
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    Span_satisfaction_flag = 1;
                                }

                                if (PRG[I_wk, 11] == 65281)
                                {
                                    // Selector 16 with 65281 vetoes the span, so this AND can
                                    // never pass.
                                    Span_satisfaction_flag = 0;
                                }
                                break;

                            case 19:   // 変数のBool。
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    if ((SET_CHECKBOX_ON & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }

                                if (PRG[I_wk, 11] == 65281)
                                {
                                    if ((SET_CHECKBOX_OFF & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }
                                break;

                            case 20:   // 変数の比較。
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    if (((long)SET_CHECKBOX_ONOFF & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }

                                if (PRG[I_wk, 11] == 65281)
                                {
                                    if (((long)SET_CHECKBOX_ONOFF_Mismatch & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }
                                break;

                            case 5:   //N2実行中のとき
                                if (PRG[I_wk, 11] == 65280) //常時実行
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                if (PRG[I_wk, 11] == 65281)
                                {
                                    if (m_SimulationData_G.RUNSimulationIO.IO_State == false)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    else
                                    {
                                        Span_satisfaction_flag = 0;
                                    }
                                }
                                break;
                        }
                    }

                    // OR mode: each case can only set the result to 1, so span 2 is tested even
                    // when span 1 failed.
                    if (PRG[I_wk, 9] == 2)  //スパン2　OR設定
                    {
                        switch (Span2_Sel[I_wk])
                        {           //スパン2の選択
                            case 1:
                            case 2:
                            case 6:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 18:    //SET,ﾘﾚｰ、GF、GF＋64
                            case 21:  //,TPのとき
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                                if (PRG[I_wk, 11] == 65280 && ((long)Span2_Method & Span2_Mask_wk) == Span2_Mask_wk)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                if (PRG[I_wk, 11] == 65281 && ((long)Span2_Method & Span2_Mask_wk) != Span2_Mask_wk)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                break;
                            case 3:   //N1待機中のとき
                                // Selector 3 again follows the combined start condition computed
                                // above.
                                if (PRG[I_wk, 11] == 65280 && Cond1_Satisfaction_flag == 1)
                                {
                                    Span_satisfaction_flag = 1;
                                }

                                if (PRG[I_wk, 11] == 65281 && Cond1_Satisfaction_flag == 0)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                break;

                            case 4:   //N2待機中のとき
                                if (PRG_flag[I_wk] == 3)
                                {
                                    // Same timer as span 1, sharing counter1 and CNT_ENA, but the
                                    // threshold is span 2's code PRG[I_wk, 11].
                                    CNT_ENA[I_wk] = 2;
                                    if (PRG[I_wk, 11] < 60001)
                                    {
                                        if (counter1[I_wk] >= PRG[I_wk, 11] * 10)
                                        {
                                            Span_satisfaction_flag = 1;
                                            CNT_ENA[I_wk] = 0;
                                        }
                                    }
                                    else if (PRG[I_wk, 11] > 65296 && PRG[I_wk, 11] < 65313)
                                    {
                                        if (counter1[I_wk] >= TP_Timer[PRG[I_wk, 11] - 65297] * 10)
                                        {
                                            Span_satisfaction_flag = 1;
                                            CNT_ENA[I_wk] = 0;
                                        }
                                    }
                                }
                                break;

                            case 16: //無条件のとき
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                break;

                            case 19:   // 変数のBool。
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    if ((SET_CHECKBOX_ON & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }

                                if (PRG[I_wk, 11] == 65281)
                                {
                                    if ((SET_CHECKBOX_OFF & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }
                                break;

                            case 20:   // 変数の比較。
                                if (PRG[I_wk, 11] == 65280)
                                {
                                    if (((long)SET_CHECKBOX_ONOFF & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }

                                if (PRG[I_wk, 11] == 65281)
                                {
                                    if (((long)SET_CHECKBOX_ONOFF_Mismatch & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                }
                                break;

                            case 5:   //N2実行中のとき
                                if (PRG[I_wk, 11] == 65280) //常時実行
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                if (PRG[I_wk, 11] == 65281 && m_SimulationData_G.RUNSimulationIO.IO_State == false)
                                {
                                    Span_satisfaction_flag = 1;
                                }
                                break;
                        }
                        // A passing OR span also clears any span 2 latch and CNT_ENA for the slot.
                        if (Span_satisfaction_flag == 1)
                        {
                            Span2_flag[I_wk] = 0;   //1プロ処理して、条件成立してたら、スパン２に進まさない
                            CNT_ENA[I_wk] = 0;
                        }
                    }

                    // Latch mode does not use a span 1 pass directly. It latches the slot into
                    // span 2, resets the result to 0 and zeroes counter1, and span 2 is then
                    // tested in the same pass. While latched, span 1 is skipped, so later passes
                    // test only span 2 until it passes.
                    if (PRG[I_wk, 9] == 3)
                    {  //スパン2　ラッチ設定
                        if (Span_satisfaction_flag == 1)
                        {
                            Span2_flag[I_wk] = 1;      //スパン1の条件成立でスパン２で待機
                            Span_satisfaction_flag = 0;
                            // Zeroing counter1 here restarts any span 2 timer from the moment of
                            // latching, even when span 1 was a timer that has just reached its own
                            // time.
                            counter1[I_wk] = 0;//スパン2-1に入ったら必ずカウンタリセット
                        }

                        if (Span2_flag[I_wk] == 1)
                        {
                            switch (Span2_Sel[I_wk])
                            {           //スパン2の選択
                                case 1:
                                case 2:
                                case 6:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 18:    //SET,ﾘﾚｰ、GF、GF＋64
                                case 21:  //,TPのとき
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                    // The latched span 2 tests are the same as the OR-mode tests:
                                    // they only raise the result.
                                    if (PRG[I_wk, 11] == 65280 && ((long)Span2_Method & Span2_Mask_wk) == Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    if (PRG[I_wk, 11] == 65281 && ((long)Span2_Method & Span2_Mask_wk) != Span2_Mask_wk)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    break;

                                case 3:   //N1待機中のとき
                                    if (PRG[I_wk, 11] == 65280 && Cond1_Satisfaction_flag == 1)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }

                                    if (PRG[I_wk, 11] == 65281 && Cond1_Satisfaction_flag == 0)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    break;
                                case 4:   //N2待機中のとき
                                    if (PRG_flag[I_wk] == 3)
                                    {
                                        // While latched, the timer wait sets CNT_ENA to 3 rather
                                        // than 2. Once the time is reached, the block after this
                                        // switch clears it.
                                        CNT_ENA[I_wk] = 3;
                                        if (PRG[I_wk, 11] < 60001)
                                        {
                                            if (counter1[I_wk] >= PRG[I_wk, 11] * 10)
                                            {
                                                Span_satisfaction_flag = 1;
                                            }
                                        }
                                        else if (PRG[I_wk, 11] > 65296 && PRG[I_wk, 11] < 65313)
                                        {
                                            if (counter1[I_wk] >= TP_Timer[PRG[I_wk, 11] - 65297] * 10)
                                            {
                                                Span_satisfaction_flag = 1;
                                                CNT_ENA[I_wk] = 0;
                                            }
                                        }
                                    }
                                    break;

                                case 16: //無条件のとき
                                    if (PRG[I_wk, 11] == 65280)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    break;

                                case 19:   // 変数のBool。
                                    if (PRG[I_wk, 11] == 65280)
                                    {
                                        if ((SET_CHECKBOX_ON & Span2_Mask_wk) == Span2_Mask_wk)
                                        {
                                            Span_satisfaction_flag = 1;
                                        }
                                    }

                                    if (PRG[I_wk, 11] == 65281)
                                    {
                                        if ((SET_CHECKBOX_OFF & Span2_Mask_wk) == Span2_Mask_wk)
                                        {
                                            Span_satisfaction_flag = 1;
                                        }
                                    }
                                    break;

                                case 20:   // 変数の比較。
                                    if (PRG[I_wk, 11] == 65280)
                                    {
                                        if (((long)SET_CHECKBOX_ONOFF & Span2_Mask_wk) == Span2_Mask_wk)
                                        {
                                            Span_satisfaction_flag = 1;
                                        }
                                    }

                                    if (PRG[I_wk, 11] == 65281)
                                    {
                                        if (((long)SET_CHECKBOX_ONOFF_Mismatch & Span2_Mask_wk) == Span2_Mask_wk)
                                        {
                                            Span_satisfaction_flag = 1;
                                        }
                                    }
                                    break;

                                case 5:   //N2実行中のとき
                                    if (PRG[I_wk, 11] == 65280) //常時実行
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    if (PRG[I_wk, 11] == 65281 && m_SimulationData_G.RUNSimulationIO.IO_State == false)
                                    {
                                        Span_satisfaction_flag = 1;
                                    }
                                    break;
                            }
                            // A passing span 2 ends the latch: Span2_flag and CNT_ENA are cleared,
                            // so the next pass tests span 1 again.
                            if (Span_satisfaction_flag == 1)
                            {
                                Span2_flag[I_wk] = 0;   //1プロ処理して、条件成立してたら、スパン２に進まさない
                                CNT_ENA[I_wk] = 0;
                            }
                        }
                    }
                    //プログラムの実行

                    if (PRG_flag[I_wk] == 0)
                    {            //初期状態
                        // State 0 (idle) clears the slot's bit in its memo on every pass. Slots
                        // 0–63 use Global_Flag_memo, slots 64 to D_GFLG_NUM − 1 use
                        // Global_Flag2_memo, and output slots use OUTPUT_Flag_memo.
                        if (I_wk < 64)
                        {
                            Global_Flag_memo &= ~OUT_Temp;
                        }
                        else if (64 <= I_wk && I_wk < Common.D_GFLG_NUM)
                        {
                            Global_Flag2_memo &= ~OUT_Temp;
                        }
                        else
                        {
                            OUTPUT_Flag_memo &= ~OUT_Temp;
                        }

                        // The slot starts only on a rising edge: the condition must hold now, and
                        // Cond_memo must show it did not hold on the previous pass. A condition
                        // that stays true therefore does not restart the slot after it returns to
                        // idle.
                        if (Cond1_Satisfaction_flag == 1 && Cond_memo[I_wk] == 0)
                        { //条件成立開始時
                            // Codes 0, 1 and 2 become the new state directly: 0 stays idle, 1
                            // starts a delay, and 2 starts a delay that is cancelled if the
                            // condition drops. Resetting counter restarts the delay count.
                            if (PRG[I_wk, 5] < 3)
                            {
                                PRG_flag[I_wk] = PRG[I_wk, 5];
                                counter[I_wk] = 0;  //flag0→2orｶｳﾝﾀｾｯﾄ
                            }
                            else
                            {
                                // Codes 3 and above count rising edges in PRG_Time instead. They
                                // start the delay, in state 1, only when the count equals a
                                // target.
                                PRG_Time[I_wk] = PRG_Time[I_wk] + 1;
                                if (PRG[I_wk, 5] < 65280)
                                {
                                    // For codes below 65280 the target is code − 10, so code 13
                                    // starts the delay on the third rising edge.
                                    if ((PRG_Time[I_wk]) == (PRG[I_wk, 5] - 10))
                                    {
                                        PRG_flag[I_wk] = 1;
                                        counter[I_wk] = 0;  //①→②に移すときにｶｳﾝﾀｾｯﾄ
                                    }
                                }
                                else if (PRG[I_wk, 5] > 65296 && PRG[I_wk, 5] < 65313)
                                {
                                    // Codes 65297 to 65312 take the target from TP_CNT[code −
                                    // 65297]. A target of 0 starts on the first edge, and so does
                                    // a target of 1 through the equality test.
                                    if (TP_CNT[PRG[I_wk, 5] - 65297] == 0)
                                    {
                                        PRG_flag[I_wk] = 1;
                                        counter[I_wk] = 0;  //①→②に移すときにｶｳﾝﾀｾｯﾄ
                                    }
                                    else if (PRG_Time[I_wk] == TP_CNT[PRG[I_wk, 5] - 65297])
                                    {
                                        PRG_flag[I_wk] = 1;
                                        counter[I_wk] = 0;  //①→②に移すときにｶｳﾝﾀｾｯﾄ
                                    }
                                }
                                else
                                {
                                    // The remaining codes from 65280 up take the target from
                                    // CNT_Hensu[code − 65281], so 65283 reads CNT_Hensu[2]. A
                                    // target of 0 again means the first edge.
                                    if (CNT_Hensu[PRG[I_wk, 5] - 65281] == 0)
                                    {
                                        PRG_flag[I_wk] = 1;
                                        counter[I_wk] = 0;  //①→②に移すときにｶｳﾝﾀｾｯﾄ
                                    }
                                    else if (PRG_Time[I_wk] == CNT_Hensu[PRG[I_wk, 5] - 65281])
                                    {
                                        PRG_flag[I_wk] = 1;
                                        counter[I_wk] = 0;  //①→②に移すときにｶｳﾝﾀｾｯﾄ
                                    }
                                }
                            }
                        }

                        // With an edge-count code, a passing span while idle resets the edge count
                        // to zero. Because this runs after the edge test, it also cancels a move
                        // to state 1 made above in the same pass.
                        if (PRG[I_wk, 5] > 2 && Span_satisfaction_flag == 1)
                        {
                            PRG_flag[I_wk] = 0;   //②で条件成立　1プロ完了した次は①に戻る
                            PRG_Time[I_wk] = 0;
                        }
                    }

                    // State 1 (delay) sets CNT_ENA to 1 while waiting; this method resets and
                    // compares counter but never increments it. This block also runs in the pass
                    // where state 0 has just switched to 1, so a zero delay sets the output at
                    // once.
                    if (PRG_flag[I_wk] == 1)
                    {     //遅延起動
                        CNT_ENA[I_wk] = 1;
                        if (Span_flag_wk < 60001)
                        {
                            // Once the delay is reached (delay 20 needs counter at least 200), the
                            // bit is set in the memo and the slot moves to state 3. counter1 and
                            // the span 2 latch are reset, so the end-of-span timer starts from
                            // zero.
                            if (counter[I_wk] >= Span_flag_wk * 10)
                            {
                                if (I_wk < 64)
                                {
                                    Global_Flag_memo |= OUT_Temp;
                                }
                                else if (64 <= I_wk && I_wk < Common.D_GFLG_NUM)
                                {
                                    Global_Flag2_memo |= OUT_Temp;
                                }
                                else
                                {
                                    OUTPUT_Flag_memo |= OUT_Temp;
                                }
                                PRG_flag[I_wk] = 3; //スパン①終了
                                counter1[I_wk] = 0; //カウンタリセット
                                Span2_flag[I_wk] = 0;//スパン２の待機状態に移行
                                CNT_ENA[I_wk] = 0;
                            }
                        }
                        else if (Span_flag_wk > 65296 && Span_flag_wk < 65313)
                        {
                            // TP_Timer-based delay, with the same effects once reached.
                            if (counter[I_wk] >= TP_Timer[Span_flag_wk - 65297] * 10)
                            {
                                if (I_wk < 64)
                                {
                                    Global_Flag_memo |= OUT_Temp;
                                }
                                else if (I_wk < Common.D_GFLG_NUM)
                                {
                                    Global_Flag2_memo |= OUT_Temp;
                                }
                                else
                                {
                                    OUTPUT_Flag_memo |= OUT_Temp;
                                }
                                PRG_flag[I_wk] = 3; //スパン①終了
                                counter1[I_wk] = 0; //カウンタリセット
                                Span2_flag[I_wk] = 0;//スパン２の待機状態に移行
                                CNT_ENA[I_wk] = 0;
                            }
                        }
                    }

                    // State 2 works like state 1, but the condition must keep holding for the
                    // whole delay.
                    if (PRG_flag[I_wk] == 2)
                    {     //Pull Up機能あり
                        CNT_ENA[I_wk] = 1;
                        if (Cond1_Satisfaction_flag == 0)
                        {
                            // Dropping out resets counter and CNT_ENA. Cond_memo becomes 0 in this
                            // pass, so a new rising edge can restart the slot on a later pass.
                            PRG_flag[I_wk] = 0;
                            counter[I_wk] = 0;
                            CNT_ENA[I_wk] = 0;
                        }
                        else if (Span_flag_wk < 60001)
                        {
                            // Completion is the same as in state 1 and is reached only while the
                            // condition still holds.
                            if (counter[I_wk] >= Span_flag_wk * 10)
                            {
                                if (I_wk < 64)
                                {
                                    Global_Flag_memo |= OUT_Temp;
                                }
                                else if (64 <= I_wk && I_wk < Common.D_GFLG_NUM)
                                {
                                    Global_Flag2_memo |= OUT_Temp;
                                }
                                else
                                {
                                    OUTPUT_Flag_memo |= OUT_Temp;
                                }
                                PRG_flag[I_wk] = 3; //スパン②に移行
                                counter1[I_wk] = 0;
                                Span2_flag[I_wk] = 0;//スパン２の待機状態に移行
                                CNT_ENA[I_wk] = 0;
                            }
                        }
                        else if (Span_flag_wk > 65296 && Span_flag_wk < 65313)
                        {
                            if (counter[I_wk] >= TP_Timer[Span_flag_wk - 65297] * 10)
                            {
                                if (I_wk < 64)
                                {
                                    Global_Flag_memo |= OUT_Temp;
                                }
                                else if (I_wk < Common.D_GFLG_NUM)
                                {
                                    Global_Flag2_memo |= OUT_Temp;
                                }
                                else
                                {
                                    OUTPUT_Flag_memo |= OUT_Temp;
                                }
                                PRG_flag[I_wk] = 3; //スパン②に移行
                                counter1[I_wk] = 0;
                                Span2_flag[I_wk] = 0;//スパン２の待機状態に移行
                                CNT_ENA[I_wk] = 0;
                            }
                        }
                    }

                    // This is stored after the state machine, so the next pass's rising-edge test
                    // compares against this pass's result.
                    Cond_memo[I_wk] = (ushort)Cond1_Satisfaction_flag;

                    // State 3 ends when the span passes: the slot returns to idle, the edge count
                    // is reset, and the bit is cleared in the memo. Until then the bit stays set,
                    // because only state 0 and this exit clear it.
                    if (PRG_flag[I_wk] == 3 && Span_satisfaction_flag == 1)
                    {     //条件成立で待機中　②完了
                        PRG_flag[I_wk] = 0;
                        PRG_Time[I_wk] = 0;

                        if (I_wk < 64)
                        {
                            Global_Flag_memo &= ~OUT_Temp;
                        }
                        else if (64 <= I_wk && I_wk < Common.D_GFLG_NUM)
                        {
                            Global_Flag2_memo &= ~OUT_Temp;
                        }
                        else
                        {
                            OUTPUT_Flag_memo &= ~OUT_Temp;
                        }
                    }

                }
                I_wk++;
            }



            // The memos are published only here, after all slots, so every slot in one call saw
            // the same flag values from the previous call. OUTPUT_Flag_memo is cast to long for
            // OUTPUT_Flag.
            Global_Flag = Global_Flag_memo;
            Global_Flag2 = Global_Flag2_memo;
            OUTPUT_Flag = (long)OUTPUT_Flag_memo;

            I_wk = 0;
            // This second pass covers every slot, whatever the enable test above decided, and acts
            // only on PRG_ENA values 11, 12 and 13.
            while (I_wk < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM)
            {


                //GFLG，OUT出力の判定

                if (I_wk < Common.D_GFLG_NUM)
                {
                    // Same slot-to-mask mapping as in the first loop.
                    OUT_Temp = OUT_table[I_wk % 64];
                }
                else
                {
                    OUT_Temp = OUT_table[(I_wk - Common.D_GFLG_NUM) % 64];
                }

                // PRG_ENA values 11, 12 and 13 tie the slot to Flash_flag1, Flash_flag2 and
                // Flash_flag3, and the slot's published bit is cleared while that flag is 0.
                // PRG_ENA 10 and other values leave the published bit as the memo set it.
                switch (PRG_ENA[I_wk])
                {
                    case 11:   // シミュレーション動作が実行中のときに、出力フラグ１を積極的に切る。
                        // Only the published word is cleared and the memo keeps the bit, so the
                        // slot's own state is unaffected. Other slots reading these flags on the
                        // next call do see the cleared value. The bit is published again from the
                        // memo on any later call where the Flash flag is non-zero.
                        if (Flash_flag1 == 0)
                        {
                            if (I_wk < 64)
                            {
                                Global_Flag &= ~OUT_Temp;
                            }
                            else if (64 <= I_wk && I_wk < Common.D_GFLG_NUM)
                            {
                                Global_Flag2 &= ~OUT_Temp;
                            }
                            else
                            {
                                // OUT_Temp is cast to long before inversion to match the type of
                                // OUTPUT_Flag.
                                OUTPUT_Flag &= ~(long)OUT_Temp;
                            }
                        }
                        break;

                    case 12:   // シミュレーション動作が実行中のときに、出力フラグ２を積極的に切る。
                        if (Flash_flag2 == 0)
                        {
                            if (I_wk < 64)
                            {
                                Global_Flag &= ~OUT_Temp;
                            }
                            else if (64 <= I_wk && I_wk < Common.D_GFLG_NUM)
                            {
                                Global_Flag2 &= ~OUT_Temp;
                            }
                            else
                            {
                                OUTPUT_Flag &= ~(long)OUT_Temp;
                            }
                        }
                        break;

                    case 13:   // シミュレーション動作が実行中のときに、出力フラグ１+２を積極的に切る。
                        if (Flash_flag3 == 0)
                        {
                            if (I_wk < 64)
                            {
                                Global_Flag &= ~OUT_Temp;
                            }
                            else if (64 <= I_wk && I_wk < Common.D_GFLG_NUM)
                            {
                                Global_Flag2 &= ~OUT_Temp;
                            }
                            else
                            {
                                OUTPUT_Flag &= ~(long)OUT_Temp;
                            }
                        }
                        break;
                }
                I_wk++;
            }
        }
    }
}
