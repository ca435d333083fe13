/*
 * Runs one scan of a slave's N-side output program. Each of the MNOP steps that is enabled and not
 * excluded by the scan-mode flags has two start conditions and up to two reset conditions, each
 * tested as a bit mask against an input, output, relay, flag or checkbox word. The combined
 * results move the step through PRG_flag_N (0 idle, 1 or 2 waiting out an on-delay, 3 on). A step
 * in state 3 holds its bit in ListSET_OUT_memo[nSlave]. Afterwards that word is copied to
 * SET_OUT_N[nSlave], and flash steps are blanked while their flash flag is 0.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Drawing2D;


namespace QuadeTec
{
    public partial class FrmSimEx : Form
    {
        /// <summary>
        /// Reads nSlave's program table through PRG_N, with one row per step. Columns 0 and 3 hold
        /// the operand numbers of the first and second start condition, and columns 1 and 4 their
        /// polarity (1 plain, 2 negated). Column 2 joins them (1 AND, 2 OR). Column 5 picks the
        /// start mode and column 6 the on-delay. Columns 7 and 10 hold the two reset operands,
        /// columns 8 and 11 their settings, and column 9 how the two are joined. Every per-step
        /// array is indexed by the step number aaa.
        /// </summary>
        private void PROGRAM_N(int nSlave)
        {
            // These are declared outside the step loop. Some selectors have no lookup case: 3 to 7
            // for conditions, and 3 to 5 for reset operands. For those, the *_Value_N masks keep
            // the previous step's value, but those selectors never read the mask. The *_No_N
            // values are used only as indices inside the case that sets them.
            int Cond1_No_N, Cond2_No_N, Out_No_N;
            int Cond_Result_N = 0, Out_Result_N = 0;
            long Cond1_Value_N = 0, Cond2_Value_N = 0, Span1_Value_N = 0, Span2_Value_N = 0;

            int no;

            // Pulls nSlave's program and its working state out of the per-slave lists into shared
            // form fields, so everything below works on one slave. A call with a different nSlave
            // replaces all of these fields. The loop changes step state only through PRG_flag_N,
            // counter_N, counter1_N, CNT_ENA_N, Cond_memo_N, Span2_flag_N and PRG_Time_N.
            PRG_N = PRGList_N[nSlave];
            Cond1_Sel_N = List_Cond1_Sel_N[nSlave];
            Cond2_Sel_N = List_Cond2_Sel_N[nSlave];
            Span1_Sel_N = List_Span1_Sel_N[nSlave];
            Span2_Sel_N = List_Span2_Sel_N[nSlave];
            charPRG_N = CharPRGList_N[nSlave];
            PRG_ENA_N = ListPRG_ENA_N[nSlave];
            PRG_flag_N = ListPRG_flag_N[nSlave];
            CNT_ENA_N = ListCNT_ENA_N[nSlave];
            Cond_memo_N = ListCond_memo_N[nSlave];
            Span2_flag_N = ListSpan2_flag_N[nSlave];
            PRG_Time_N = ListPRG_Time_N[nSlave];
            U_SET_OUT_PRG_flag = ListU_SET_OUT_PRG_flag[nSlave];
            counter_N = Listcounter_N[nSlave];
            counter1_N = Listcounter1_N[nSlave];

            // aaa is a form field, not a local, so after this method returns it equals MNOP from
            // the second loop. Each loop sets it to 0 first. Steps run in ascending order. Each
            // step reads SET_OUT_N[nSlave] as it stood before this call, because that word is
            // rewritten only after the loop.
            aaa = 0;
            while (aaa < MNOP)
            {
                // 基本1扫描模式のとき、1から16のチェックが入っていない場合は除外
                if ((aaa <= 15) && (U_PRG0_flag[nSlave] == 1))
                {
                    // A step is skipped (no = 1) only when its U_SET_OUT_PRG_flag entry is 1 and
                    // it falls under a scan mode that is on for this slave. With U_PRG0_flag on,
                    // steps 0 to 15 are tested here. With it off, the else-if chain below still
                    // reaches them. For example, step 5 with U_PRG0_flag off but U_PRG1_flag on is
                    // tested by the second branch, since 5 is also at most 47.
                    if (U_SET_OUT_PRG_flag[aaa] == 1)
                    {
                        no = 1;
                    }
                    else
                    {
                        no = 0;
                    }
                }
                // 基本2扫描模式のとき、17から48のチェックが入っていない場合は除外
                else if ((aaa <= 47) && (U_PRG1_flag[nSlave] == 1))
                {
                    // Reached for steps 16 to 47, and for lower steps when U_PRG0_flag is not 1.
                    // The ranges act as upper bounds only.
                    if (U_SET_OUT_PRG_flag[aaa] == 1)
                    {
                        no = 1;
                    }
                    else
                    {
                        no = 0;
                    }
                }
                // 延長扫描模式のとき、49から64のチェックが入っていない場合は除外
                else if ((aaa <= 63) && (U_PRG2_flag[nSlave] == 1))
                {
                    // The last range check covers steps up to 63 when U_PRG2_flag is 1. Lower
                    // steps fall through to it when the earlier flags are off.
                    if (U_SET_OUT_PRG_flag[aaa] == 1)
                    {
                        no = 1;
                    }
                    else
                    {
                        no = 0;
                    }
                }
                else
                {
                    // Steps above 63 are never excluded, and neither are steps for which none of
                    // the range checks above applies. For those, only PRG_ENA_N decides below.
                    no = 0;
                }

                // A step is evaluated only when it is not excluded and PRG_ENA_N is at least 10.
                // Below 10, its state arrays and output bit are left exactly as they were. The
                // values 11, 12 and 13 also tie the step to a flash flag in the pass after the
                // loop.
                if ((no == 0) && (PRG_ENA_N[aaa] >= 10))
                {
                    // OUT_Temp_N is this step's own output bit, taken from OUT_table_N. The same
                    // table also turns operand numbers into masks in the switches below, so
                    // OUT_table_N[k] is the mask for index k in any group.
                    OUT_Temp_N = OUT_table_N[aaa];

                    // 1つ目の条件
                    switch (Cond1_Sel_N[aaa])
                    {
                        // Each selector has its own base number, and the operand number in column
                        // 0 minus that base indexes OUT_table_N for the mask. For instance,
                        // selector 2 with 105 in column 0 gives index 105 - 101 = 4, so the mask
                        // OUT_table_N[4] is later tested against SET_OUT_N[nSlave]. A number below
                        // its group's base gives a negative index. Cond1_Method_N receives the
                        // word the mask is tested against.
                        case 1:  // IN
                            Cond1_No_N = PRG_N[aaa, 0] - 1;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)SET_IN[nSlave];
                            break;
                        case 2:  // SET.OUT
                            Cond1_No_N = PRG_N[aaa, 0] - 101;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = SET_OUT_N[nSlave];
                            break;
                        case 8:  // RELAY
                            Cond1_No_N = PRG_N[aaa, 0] - 257;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = Relay_OUT[nSlave];
                            break;
                        case 9:  // 共通接点
                            Cond1_No_N = PRG_N[aaa, 0] - 1025;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)Global_Flag;
                            break;
                        case 10:  // TP1.IN
                            Cond1_No_N = PRG_N[aaa, 0] - 1281;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)SET_TP1_IN;
                            break;
                        case 11:  // TP2.IN
                            Cond1_No_N = PRG_N[aaa, 0] - 1345;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)SET_TP2_IN;
                            break;
                        case 12:  // N1-1.IN
                            Cond1_No_N = PRG_N[aaa, 0] - 1793;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)SET_N1_1_IN;
                            break;
                        case 13:  // N1-2.IN
                            Cond1_No_N = PRG_N[aaa, 0] - 1857;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)SET_N1_2_IN;
                            break;
                        case 14:  // N1-3.IN
                            Cond1_No_N = PRG_N[aaa, 0] - 1921;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)SET_N1_3_IN;
                            break;
                        case 15:  // N1-4.IN
                            Cond1_No_N = PRG_N[aaa, 0] - 1985;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = (ulong)SET_N1_4_IN;
                            break;
                        case 16:  // N1-1.SET.OUT
                            Cond1_No_N = PRG_N[aaa, 0] - 2049;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = SET_N1_1_OUT;
                            break;
                        case 17:  // N1-2.SET.OUT
                            Cond1_No_N = PRG_N[aaa, 0] - 2113;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = SET_N1_2_OUT;
                            break;
                        case 18:  // N1-3.SET.OUT
                            Cond1_No_N = PRG_N[aaa, 0] - 2177;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = SET_N1_3_OUT;
                            break;
                        case 19:  // N1-4.SET.OUT
                            Cond1_No_N = PRG_N[aaa, 0] - 2241;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            Cond1_Method_N = SET_N1_4_OUT;
                            break;
                        // Selector 20 sets only the mask and leaves Cond1_Method_N as it was,
                        // because its test compares the mask with SET_CHECKBOX_ON_N or
                        // SET_CHECKBOX_OFF_N instead. Selectors 3 to 7, and any selector without a
                        // case, leave both the mask and the method word untouched.
                        case 20:  // MNG
                            Cond1_No_N = PRG_N[aaa, 0] - 8193;
                            Cond1_Value_N = (long)OUT_table_N[Cond1_No_N];
                            break;
                    }

                    // 2つ目の条件
                    switch (Cond2_Sel_N[aaa])
                    {
                        // The second start condition is decoded the same way from column 3, with
                        // the same selector numbers and bases, into Cond2_Value_N and
                        // Cond2_Method_N.
                        case 1:  // IN
                            Cond2_No_N = PRG_N[aaa, 3] - 1;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)SET_IN[nSlave];
                            break;
                        case 2:  // SET.OUT
                            Cond2_No_N = PRG_N[aaa, 3] - 101;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = SET_OUT_N[nSlave];
                            break;
                        case 8:  // RELAY
                            Cond2_No_N = PRG_N[aaa, 3] - 257;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = Relay_OUT[nSlave];
                            break;
                        case 9:  // 共通接点
                            Cond2_No_N = PRG_N[aaa, 3] - 1025;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)Global_Flag;
                            break;
                        case 10:  // TP1.IN
                            Cond2_No_N = PRG_N[aaa, 3] - 1281;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)SET_TP1_IN;
                            break;
                        case 11:  // TP2.IN
                            Cond2_No_N = PRG_N[aaa, 3] - 1345;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)SET_TP2_IN;
                            break;
                        case 12:  // N1-1.IN
                            Cond2_No_N = PRG_N[aaa, 3] - 1793;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)SET_N1_1_IN;
                            break;
                        case 13:  // N1-2.IN
                            Cond2_No_N = PRG_N[aaa, 3] - 1857;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)SET_N1_2_IN;
                            break;
                        case 14:  // N1-3.IN
                            Cond2_No_N = PRG_N[aaa, 3] - 1921;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)SET_N1_3_IN;
                            break;
                        case 15:  // N1-4.IN
                            Cond2_No_N = PRG_N[aaa, 3] - 1985;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = (ulong)SET_N1_4_IN;
                            break;
                        case 16:  // N1-1.SET.OUT
                            Cond2_No_N = PRG_N[aaa, 3] - 2049;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = SET_N1_1_OUT;
                            break;
                        case 17:  // N1-2.SET.OUT
                            Cond2_No_N = PRG_N[aaa, 3] - 2113;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = SET_N1_2_OUT;
                            break;
                        case 18:  // N1-3.SET.OUT
                            Cond2_No_N = PRG_N[aaa, 3] - 2177;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = SET_N1_3_OUT;
                            break;
                        case 19:  // N1-4.SET.OUT
                            Cond2_No_N = PRG_N[aaa, 3] - 2241;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            Cond2_Method_N = SET_N1_4_OUT;
                            break;
                        case 20:  // MNG
                            Cond2_No_N = PRG_N[aaa, 3] - 8193;
                            Cond2_Value_N = (long)OUT_table_N[Cond2_No_N];
                            break;
                    }

                    // ON/OFF動作
                    switch (Span1_Sel_N[aaa])
                    {
                        // The first reset operand comes from column 7. Unlike the condition
                        // switches, relay here is selector 6 with base 257. Selectors 3, 4 and 5
                        // are a follow-the-conditions test, a timer and an unconditional result in
                        // the evaluation below, so they need no mask.
                        case 1:  // IN
                            Out_No_N = PRG_N[aaa, 7] - 1;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)SET_IN[nSlave];
                            break;
                        case 2:  // SET.OUT
                            Out_No_N = PRG_N[aaa, 7] - 101;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = SET_OUT_N[nSlave];
                            break;
                        case 6:  // RELAY
                            Out_No_N = PRG_N[aaa, 7] - 257;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = Relay_OUT[nSlave];
                            break;
                        case 9:  // 共通接点
                            Out_No_N = PRG_N[aaa, 7] - 1025;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)Global_Flag;
                            break;
                        case 10:  // TP1.IN
                            Out_No_N = PRG_N[aaa, 7] - 1281;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)SET_TP1_IN;
                            break;
                        case 11:  // TP2.IN
                            Out_No_N = PRG_N[aaa, 7] - 1345;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)SET_TP2_IN;
                            break;
                        case 12:  // N1-1.IN
                            Out_No_N = PRG_N[aaa, 7] - 1793;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)SET_N1_1_IN;
                            break;
                        case 13:  // N1-2.IN
                            Out_No_N = PRG_N[aaa, 7] - 1857;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)SET_N1_2_IN;
                            break;
                        case 14:  // N1-3.IN
                            Out_No_N = PRG_N[aaa, 7] - 1921;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)SET_N1_3_IN;
                            break;
                        case 15:  // N1-4.IN
                            Out_No_N = PRG_N[aaa, 7] - 1985;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = (ulong)SET_N1_4_IN;
                            break;
                        case 16:  // N1-1.SET.OUT
                            Out_No_N = PRG_N[aaa, 7] - 2049;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = SET_N1_1_OUT;
                            break;
                        case 17:  // N1-2.SET.OUT
                            Out_No_N = PRG_N[aaa, 7] - 2113;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = SET_N1_2_OUT;
                            break;
                        case 18:  // N1-3.SET.OUT
                            Out_No_N = PRG_N[aaa, 7] - 2177;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = SET_N1_3_OUT;
                            break;
                        case 19:  // N1-4.SET.OUT
                            Out_No_N = PRG_N[aaa, 7] - 2241;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            Span1_Method_N = SET_N1_4_OUT;
                            break;
                        case 20:  // MNG
                            Out_No_N = PRG_N[aaa, 7] - 8193;
                            Span1_Value_N = (long)OUT_table_N[Out_No_N];
                            break;
                    }

                    // 使用回数制限で使う出力
                    switch (Span2_Sel_N[aaa])
                    {
                        // The second reset operand comes from column 10, with the same selector
                        // numbering as the first, into Span2_Value_N and the field Span2_Method.
                        case 1:  // IN
                            Out_No_N = PRG_N[aaa, 10] - 1;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)SET_IN[nSlave];
                            break;
                        case 2:  // SET.OUT
                            Out_No_N = PRG_N[aaa, 10] - 101;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = SET_OUT_N[nSlave];
                            break;
                        case 6:  // RELAY
                            Out_No_N = PRG_N[aaa, 10] - 257;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = Relay_OUT[nSlave];
                            break;
                        case 9:  // 共通接点
                            Out_No_N = PRG_N[aaa, 10] - 1025;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)Global_Flag;
                            break;
                        case 10:  // TP1.IN
                            Out_No_N = PRG_N[aaa, 10] - 1281;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)SET_TP1_IN;
                            break;
                        case 11:  // TP2.IN
                            Out_No_N = PRG_N[aaa, 10] - 1345;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)SET_TP2_IN;
                            break;
                        case 12:  // N1-1.IN
                            Out_No_N = PRG_N[aaa, 10] - 1793;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)SET_N1_1_IN;
                            break;
                        case 13:  // N1-2.IN
                            Out_No_N = PRG_N[aaa, 10] - 1857;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)SET_N1_2_IN;
                            break;
                        case 14:  // N1-3.IN
                            Out_No_N = PRG_N[aaa, 10] - 1921;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)SET_N1_3_IN;
                            break;
                        case 15:  // N1-4.IN
                            Out_No_N = PRG_N[aaa, 10] - 1985;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = (ulong)SET_N1_4_IN;
                            break;
                        case 16:  // N1-1.SET.OUT
                            Out_No_N = PRG_N[aaa, 10] - 2049;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = SET_N1_1_OUT;
                            break;
                        case 17:  // N1-2.SET.OUT
                            Out_No_N = PRG_N[aaa, 10] - 2113;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = SET_N1_2_OUT;
                            break;
                        case 18:  // N1-3.SET.OUT
                            Out_No_N = PRG_N[aaa, 10] - 2177;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = SET_N1_3_OUT;
                            break;
                        case 19:  // N1-4.SET.OUT
                            Out_No_N = PRG_N[aaa, 10] - 2241;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            Span2_Method = SET_N1_4_OUT;
                            break;
                        case 20:  // MNG
                            Out_No_N = PRG_N[aaa, 10] - 8193;
                            Span2_Value_N = (long)OUT_table_N[Out_No_N];
                            break;
                    }


                    // 出力タイマーを変数に保存
                    no = PRG_N[aaa, 6];

                    // ON1 条件チェック
                    Cond_Result_N = 0;
                    // Column 1 gives the first condition's polarity: 1 sets Cond_Result_N when the
                    // source matches, and 2 sets it when it does not. Any other value, or a
                    // selector without a case, leaves the result at the 0 it was just reset to.
                    // From here on, no holds the step's on-delay from column 6, reusing the
                    // variable after the exclusion test.
                    switch (PRG_N[aaa, 1])
                    {
                        case 1:
                            switch (Cond1_Sel_N[aaa])
                            {
                                case 1:  // IN
                                case 2:  // SET.OUT
                                case 8:  // RELAY
                                case 9:  // 共通接点
                                case 10:  // TP1.IN
                                case 11:  // TP2.IN
                                case 12:  // N1-1.IN
                                case 13:  // N1-2.IN
                                case 14:  // N1-3.IN
                                case 15:  // N1-4.IN
                                case 16:  // N1-1.SET.OUT
                                case 17:  // N1-2.SET.OUT
                                case 18:  // N1-3.SET.OUT
                                case 19:  // N1-4.SET.OUT
                                    // Matches only when every bit of the mask is set in the source
                                    // word. With mask 0b0110 and source 0b0111, the AND gives
                                    // 0b0110, which equals the mask, so the result is 1. With
                                    // source 0b0101 it gives 0b0100 and the result stays 0. A mask
                                    // of 0 matches any source.
                                    if (((long)Cond1_Method_N & Cond1_Value_N) == Cond1_Value_N)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;

                                // Selector 3 is a constant true. Selectors 4 to 7 copy the slave's
                                // RUN_INI or Flash flags and are true only when the flag is
                                // exactly 1.
                                case 3:  // ON
                                    Cond_Result_N = 1;
                                    break;
                                case 4:  // RUN_INIのとき
                                    if (ListRUN_INI_flag_N[nSlave] == 1)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 5:  // Flash1のとき
                                    if (ListFlash_flag1_N[nSlave] == 1)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 6:  // Flash2のとき
                                    if (ListFlash_flag2_N[nSlave] == 1)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 7:  // Flash3のとき
                                    if (ListFlash_flag3_N[nSlave] == 1)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 20:  // MNG
                                    // Selector 20 checks the mask against SET_CHECKBOX_ON_N, again
                                    // requiring every mask bit to be set.
                                    if ((SET_CHECKBOX_ON_N & Cond1_Value_N) == Cond1_Value_N)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                            }
                            break;

                        // Negated polarity. For mask selectors the result is 1 as soon as any mask
                        // bit is missing from the source, so mask 0b0110 against source 0b0100
                        // gives 1. Selector 3 yields 0. Selectors 4 to 7 are true when their flag
                        // is exactly 0.
                        case 2:
                            switch (Cond1_Sel_N[aaa])
                            {
                                case 1:  // IN
                                case 2:  // SET.OUT
                                case 8:  // RELAY
                                case 9:  // 共通接点
                                case 10:  // TP1.IN
                                case 11:  // TP2.IN
                                case 12:  // N1-1.IN
                                case 13:  // N1-2.IN
                                case 14:  // N1-3.IN
                                case 15:  // N1-4.IN
                                case 16:  // N1-1.SET.OUT
                                case 17:  // N1-2.SET.OUT
                                case 18:  // N1-3.SET.OUT
                                case 19:  // N1-4.SET.OUT
                                    if (((long)Cond1_Method_N & Cond1_Value_N) != Cond1_Value_N)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 3:  // OFF
                                    Cond_Result_N = 0;
                                    break;
                                case 4:  // RUN_INIのとき
                                    if (ListRUN_INI_flag_N[nSlave] == 0)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 5:  // Flash1のとき
                                    if (ListFlash_flag1_N[nSlave] == 0)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 6:  // Flash2のとき
                                    if (ListFlash_flag2_N[nSlave] == 0)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 7:  // Flash3のとき
                                    if (ListFlash_flag3_N[nSlave] == 0)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                                case 20:  // MNG
                                    // The negated checkbox case does not invert the ON test. It
                                    // applies the same every-bit test to the separate word
                                    // SET_CHECKBOX_OFF_N, so a mask that is clear in both words
                                    // fails both polarities.
                                    if ((SET_CHECKBOX_OFF_N & Cond1_Value_N) == Cond1_Value_N)
                                    {
                                        Cond_Result_N = 1;
                                    }
                                    break;
                            }
                            break;
                    }


                    // ON2 条件チェック
                    switch (PRG_N[aaa, 2])
                    {
                        // Column 2 equal to 1 joins the conditions with AND. The second condition
                        // is checked only when the first gave 1, and its outcome then overwrites
                        // Cond_Result_N. For example, first true and second false gives 0, and
                        // first false gives 0 without looking at the second. Column 2 values other
                        // than 1 and 2 leave the first condition's result alone.
                        case 1:
                            if (Cond_Result_N == 1)
                            {
                                // Column 4 is the second condition's polarity. When it is neither
                                // 1 nor 2, or the selector has no case, the 1 from the first
                                // condition stands, so the step acts on the first condition alone.
                                switch (PRG_N[aaa, 4])
                                {
                                    case 1:
                                        switch (Cond2_Sel_N[aaa])
                                        {
                                            case 1:  // IN
                                            case 2:  // SET.OUT
                                            case 8:  // RELAY
                                            case 9:  // 共通接点
                                            case 10:  // TP1.IN
                                            case 11:  // TP2.IN
                                            case 12:  // N1-1.IN
                                            case 13:  // N1-2.IN
                                            case 14:  // N1-3.IN
                                            case 15:  // N1-4.IN
                                            case 16:  // N1-1.SET.OUT
                                            case 17:  // N1-2.SET.OUT
                                            case 18:  // N1-3.SET.OUT
                                            case 19:  // N1-4.SET.OUT
                                                if (((long)Cond2_Method_N & Cond2_Value_N) == Cond2_Value_N)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;

                                            case 3:  // ON
                                                Cond_Result_N = 1;
                                                break;
                                            case 4:  // RUN_INIのとき
                                                if (ListRUN_INI_flag_N[nSlave] == 1)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 5:  // Flash1のとき
                                                if (ListFlash_flag1_N[nSlave] == 1)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 6:  // Flash2のとき
                                                if (ListFlash_flag2_N[nSlave] == 1)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 7:  // Flash3のとき
                                                if (ListFlash_flag3_N[nSlave] == 1)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 20:  // MNG
                                                if ((SET_CHECKBOX_ON_N & Cond2_Value_N) == Cond2_Value_N)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                        }
                                        break;
                                    case 2:
                                        switch (Cond2_Sel_N[aaa])
                                        {
                                            case 1:  // IN
                                            case 2:  // SET.OUT
                                            case 8:  // RELAY
                                            case 9:  // 共通接点
                                            case 10:  // TP1.IN
                                            case 11:  // TP2.IN
                                            case 12:  // N1-1.IN
                                            case 13:  // N1-2.IN
                                            case 14:  // N1-3.IN
                                            case 15:  // N1-4.IN
                                            case 16:  // N1-1.SET.OUT
                                            case 17:  // N1-2.SET.OUT
                                            case 18:  // N1-3.SET.OUT
                                            case 19:  // N1-4.SET.OUT
                                                if (((long)Cond2_Method_N & Cond2_Value_N) != Cond2_Value_N)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;

                                            // Under AND with negated polarity, selector 3 forces
                                            // the combined result to 0.
                                            case 3:  // OFF
                                                Cond_Result_N = 0;
                                                break;
                                            case 4:  // RUN_INIのとき
                                                if (ListRUN_INI_flag_N[nSlave] == 0)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 5:  // Flash1のとき
                                                if (ListFlash_flag1_N[nSlave] == 0)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 6:  // Flash2のとき
                                                if (ListFlash_flag2_N[nSlave] == 0)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 7:  // Flash3のとき
                                                if (ListFlash_flag3_N[nSlave] == 0)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                            case 20:  // MNG
                                                if ((SET_CHECKBOX_OFF_N & Cond2_Value_N) == Cond2_Value_N)
                                                {
                                                    Cond_Result_N = 1;
                                                }
                                                else
                                                {
                                                    Cond_Result_N = 0;
                                                }
                                                break;
                                        }
                                        break;
                                }
                            }
                            break;

                        // Column 2 equal to 2 joins with OR. The second condition is evaluated
                        // whatever the first gave, but it can only raise Cond_Result_N to 1 and
                        // never clears a 1 left by the first. First false and second true gives 1.
                        case 2:
                            switch (PRG_N[aaa, 4])
                            {
                                case 1:
                                    switch (Cond2_Sel_N[aaa])
                                    {
                                        case 1:  // IN
                                        case 2:  // SET.OUT
                                        case 8:  // RELAY
                                        case 9:  // 共通接点
                                        case 10:  // TP1.IN
                                        case 11:  // TP2.IN
                                        case 12:  // N1-1.IN
                                        case 13:  // N1-2.IN
                                        case 14:  // N1-3.IN
                                        case 15:  // N1-4.IN
                                        case 16:  // N1-1.SET.OUT
                                        case 17:  // N1-2.SET.OUT
                                        case 18:  // N1-3.SET.OUT
                                        case 19:  // N1-4.SET.OUT
                                            if (((long)Cond2_Method_N & Cond2_Value_N) == Cond2_Value_N)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;

                                        case 3:  // ON
                                            Cond_Result_N = 1;
                                            break;
                                        case 4:  // RUN_INIのとき
                                            if (ListRUN_INI_flag_N[nSlave] == 1)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 5:  // Flash1のとき
                                            if (ListFlash_flag1_N[nSlave] == 1)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 6:  // Flash2のとき
                                            if (ListFlash_flag2_N[nSlave] == 1)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 7:  // Flash3のとき
                                            if (ListFlash_flag3_N[nSlave] == 1)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 20:  // MNG
                                            if ((SET_CHECKBOX_ON_N & Cond2_Value_N) == Cond2_Value_N)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                    }
                                    break;
                                case 2:
                                    // This negated OR branch has no selector 3 case, so selector 3
                                    // adds nothing and the first condition alone decides.
                                    switch (Cond2_Sel_N[aaa])
                                    {
                                        case 1:  // IN
                                        case 2:  // SET.OUT
                                        case 8:  // RELAY
                                        case 9:  // 共通接点
                                        case 10:  // TP1.IN
                                        case 11:  // TP2.IN
                                        case 12:  // N1-1.IN
                                        case 13:  // N1-2.IN
                                        case 14:  // N1-3.IN
                                        case 15:  // N1-4.IN
                                        case 16:  // N1-1.SET.OUT
                                        case 17:  // N1-2.SET.OUT
                                        case 18:  // N1-3.SET.OUT
                                        case 19:  // N1-4.SET.OUT
                                            if (((long)Cond2_Method_N & Cond2_Value_N) != Cond2_Value_N)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;

                                        case 4:  // RUN_INIのとき
                                            if (ListRUN_INI_flag_N[nSlave] == 0)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 5:  // Flash1のとき
                                            if (ListFlash_flag1_N[nSlave] == 0)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 6:  // Flash2のとき
                                            if (ListFlash_flag2_N[nSlave] == 0)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 7:  // Flash3のとき
                                            if (ListFlash_flag3_N[nSlave] == 0)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                        case 20:  // MNG
                                            if ((SET_CHECKBOX_OFF_N & Cond2_Value_N) == Cond2_Value_N)
                                            {
                                                Cond_Result_N = 1;
                                            }
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }

                    // 使用回数 使わないとき
                    Out_Result_N = 0;

                    // The first reset operand is examined only while Span2_flag_N is 0. In mode 3
                    // below, a match of this operand sets that flag, so this block is skipped
                    // until the flag is cleared again. Out_Result_N starts each step at 0 and is
                    // raised here only by a match.
                    if (Span2_flag_N[aaa] == 0)
                    {
                        switch (Span1_Sel_N[aaa])
                        {
                            case 1:  // IN
                            case 2:  // SET.OUT
                            case 6:  // RELAY
                            case 9:  // 共通接点
                            case 10:  // TP1.IN
                            case 11:  // TP2.IN
                            case 12:  // N1-1.IN
                            case 13:  // N1-2.IN
                            case 14:  // N1-3.IN
                            case 15:  // N1-4.IN
                            case 16:  // N1-1.SET.OUT
                            case 17:  // N1-2.SET.OUT
                            case 18:  // N1-3.SET.OUT
                            case 19:  // N1-4.SET.OUT
                                // Column 8 sets the test. 65280 requires every mask bit to be set
                                // in the source word, and 65281 requires at least one to be
                                // missing. Any other value gives no result for these selectors.
                                if ((PRG_N[aaa, 8] == 65280) && (((long)Span1_Method_N & Span1_Value_N) == Span1_Value_N)) Out_Result_N = 1;
                                if ((PRG_N[aaa, 8] == 65281) && (((long)Span1_Method_N & Span1_Value_N) != Span1_Value_N)) Out_Result_N = 1;
                                break;

                            case 3:  // ON
                                // Selector 3 makes the reset follow this step's combined start
                                // result: 65280 fires with Cond_Result_N at 1, and 65281 with
                                // Cond_Result_N at 0.
                                if (PRG_N[aaa, 8] == 65280) if (Cond_Result_N == 1) Out_Result_N = 1;
                                if (PRG_N[aaa, 8] == 65281) if (Cond_Result_N == 0) Out_Result_N = 1;
                                break;
                            case 4:  // タイマー
                                // Selector 4 is a timer that runs only while the step is in state
                                // 3. CNT_ENA_N is set to 2 on each waiting pass and back to 0 when
                                // the time is reached. Settings up to 60000 are multiplied by 10,
                                // so a setting of 30 fires once counter1_N reaches 300. 65024 and
                                // 65025 compare counter1_N directly with SET_TIMER1 or SET_TIMER2,
                                // and any other setting never fires. counter1_N is zeroed when the
                                // step turns on.
                                if (PRG_flag_N[aaa] == 3)
                                {
                                    CNT_ENA_N[aaa] = 2;
                                    if (PRG_N[aaa, 8] <= 60000)
                                    {
                                        if (counter1_N[aaa] >= PRG_N[aaa, 8] * 10)
                                        {
                                            Out_Result_N = 1;
                                            CNT_ENA_N[aaa] = 0;
                                        }
                                    }
                                    else if (PRG_N[aaa, 8] == 65024)
                                    {
                                        if (counter1_N[aaa] >= SET_TIMER1)
                                        {
                                            Out_Result_N = 1;
                                            CNT_ENA_N[aaa] = 0;
                                        }
                                    }
                                    else if (PRG_N[aaa, 8] == 65025)
                                    {
                                        if (counter1_N[aaa] >= SET_TIMER2)
                                        {
                                            Out_Result_N = 1;
                                            CNT_ENA_N[aaa] = 0;
                                        }
                                    }
                                }
                                break;
                            case 5:
                                // Selector 5 with setting 65280 raises the reset on every pass.
                                // 65281 or any other value leaves it at 0.
                                if (PRG_N[aaa, 8] == 65280) Out_Result_N = 1;
                                break;
                            case 20:  // MNG
                                if (PRG_N[aaa, 8] == 65280)
                                {
                                    // Selector 20 checks the mask against SET_CHECKBOX_ON_N for
                                    // 65280 and against SET_CHECKBOX_OFF_N for 65281, each needing
                                    // every mask bit set.
                                    if ((SET_CHECKBOX_ON_N & Span1_Value_N) == Span1_Value_N) Out_Result_N = 1;
                                }
                                else if (PRG_N[aaa, 8] == 65281)
                                {
                                    if ((SET_CHECKBOX_OFF_N & Span1_Value_N) == Span1_Value_N) Out_Result_N = 1;
                                }
                                break;
                        }
                    }

                    // Column 9 equal to 1 requires both reset operands. The second is checked only
                    // when the first already gave 1, and its outcome replaces Out_Result_N. With
                    // the first operand matched and the second not, the step gets no reset. While
                    // Span2_flag_N is 1 the first operand is skipped, so this mode then yields 0.
                    if (PRG_N[aaa, 9] == 1)
                    {
                        if (Out_Result_N == 1)
                        {
                            switch (Span2_Sel_N[aaa])
                            {
                                case 1:  // IN
                                case 2:  // SET.OUT
                                case 6:  // RELAY
                                case 9:  // 共通接点
                                case 10:  // TP1.IN
                                case 11:  // TP2.IN
                                case 12:  // N1-1.IN
                                case 13:  // N1-2.IN
                                case 14:  // N1-3.IN
                                case 15:  // N1-4.IN
                                case 16:  // N1-1.SET.OUT
                                case 17:  // N1-2.SET.OUT
                                case 18:  // N1-3.SET.OUT
                                case 19:  // N1-4.SET.OUT
                                    if (PRG_N[aaa, 11] == 65280)
                                    {
                                        if (((long)Span2_Method & Span2_Value_N) == Span2_Value_N)
                                        {
                                            Out_Result_N = 1;
                                        }
                                        else
                                        {
                                            Out_Result_N = 0;
                                        }
                                    }
                                    if (PRG_N[aaa, 11] == 65281)
                                    {
                                        if (((long)Span2_Method & Span2_Value_N) != Span2_Value_N)
                                        {
                                            Out_Result_N = 1;
                                        }
                                        else
                                        {
                                            Out_Result_N = 0;
                                        }
                                    }
                                    break;

                                case 3:  // ON
                                    if (PRG_N[aaa, 11] == 65280)
                                    {
                                        if (Cond_Result_N == 1)
                                        {
                                            Out_Result_N = 1;
                                        }
                                        else
                                        {
                                            Out_Result_N = 0;
                                        }
                                    }
                                    if (PRG_N[aaa, 11] == 65281)
                                    {
                                        if (Cond_Result_N == 0)
                                        {
                                            Out_Result_N = 1;
                                        }
                                        else
                                        {
                                            Out_Result_N = 0;
                                        }
                                    }
                                    break;
                                case 4:  // タイマー
                                    // In this mode the timer also clears the result when the step
                                    // is not in state 3 or the count is short, so the reset needs
                                    // both the first operand and the elapsed time. A setting
                                    // outside the three timer forms leaves the first operand's 1
                                    // in place.
                                    if (PRG_flag_N[aaa] == 3)
                                    {
                                        CNT_ENA_N[aaa] = 2;
                                        if (PRG_N[aaa, 11] <= 60000)
                                        {
                                            if (counter1_N[aaa] >= PRG_N[aaa, 11] * 10)
                                            {
                                                Out_Result_N = 1;
                                                CNT_ENA_N[aaa] = 0;
                                            }
                                            else
                                            {
                                                Out_Result_N = 0;
                                            }
                                        }
                                        else if (PRG_N[aaa, 11] == 65024)
                                        {
                                            if (counter1_N[aaa] >= SET_TIMER1)
                                            {
                                                Out_Result_N = 1;
                                                CNT_ENA_N[aaa] = 0;
                                            }
                                            else
                                            {
                                                Out_Result_N = 0;
                                            }
                                        }
                                        else if (PRG_N[aaa, 11] == 65025)
                                        {
                                            if (counter1_N[aaa] >= SET_TIMER2)
                                            {
                                                Out_Result_N = 1;
                                                CNT_ENA_N[aaa] = 0;
                                            }
                                            else
                                            {
                                                Out_Result_N = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Out_Result_N = 0;
                                    }
                                    break;
                                case 5:
                                    // Selector 5 decides outright here: 65280 keeps the reset,
                                    // 65281 cancels it, and any other value keeps the first
                                    // operand's 1.
                                    if (PRG_N[aaa, 11] == 65280)
                                    {
                                        Out_Result_N = 1;
                                    }
                                    if (PRG_N[aaa, 11] == 65281)
                                    {
                                        Out_Result_N = 0;
                                    }
                                    break;
                                case 20:  // MNG
                                    if (PRG_N[aaa, 11] == 65280)
                                    {
                                        if ((SET_CHECKBOX_ON_N & Span2_Value_N) == Span2_Value_N)
                                        {
                                            Out_Result_N = 1;
                                        }
                                        else
                                        {
                                            Out_Result_N = 0;
                                        }
                                    }
                                    else if (PRG_N[aaa, 11] == 65281)
                                    {
                                        if ((SET_CHECKBOX_OFF_N & Span2_Value_N) == Span2_Value_N)
                                        {
                                            Out_Result_N = 1;
                                        }
                                        else
                                        {
                                            Out_Result_N = 0;
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // Column 9 equal to 2 joins the reset operands with OR. The second is checked
                    // regardless of the first and can only raise Out_Result_N. Its timer and
                    // checkbox cases behave like the first operand's but read column 11.
                    if (PRG_N[aaa, 9] == 2)
                    {
                        switch (Span2_Sel_N[aaa])
                        {
                            case 1:  // IN
                            case 2:  // SET.OUT
                            case 6:  // RELAY
                            case 9:  // 共通接点
                            case 10:  // TP1.IN
                            case 11:  // TP2.IN
                            case 12:  // N1-1.IN
                            case 13:  // N1-2.IN
                            case 14:  // N1-3.IN
                            case 15:  // N1-4.IN
                            case 16:  // N1-1.SET.OUT
                            case 17:  // N1-2.SET.OUT
                            case 18:  // N1-3.SET.OUT
                            case 19:  // N1-4.SET.OUT
                                if ((PRG_N[aaa, 11] == 65280) && (((long)Span2_Method & Span2_Value_N) == Span2_Value_N)) Out_Result_N = 1;
                                if ((PRG_N[aaa, 11] == 65281) && (((long)Span2_Method & Span2_Value_N) != Span2_Value_N)) Out_Result_N = 1;
                                break;

                            case 3:  // ON
                                if (PRG_N[aaa, 11] == 65280) if (Cond_Result_N == 1) Out_Result_N = 1;
                                if (PRG_N[aaa, 11] == 65281) if (Cond_Result_N == 0) Out_Result_N = 1;
                                break;
                            case 4:  // タイマー
                                if (PRG_flag_N[aaa] == 3)
                                {
                                    CNT_ENA_N[aaa] = 2;
                                    if (PRG_N[aaa, 11] <= 60000)
                                    {
                                        if (counter1_N[aaa] >= PRG_N[aaa, 11] * 10)
                                        {
                                            Out_Result_N = 1;
                                            CNT_ENA_N[aaa] = 0;
                                        }
                                    }
                                    else if (PRG_N[aaa, 11] == 65024)
                                    {
                                        if (counter1_N[aaa] >= SET_TIMER1)
                                        {
                                            Out_Result_N = 1;
                                            CNT_ENA_N[aaa] = 0;
                                        }
                                    }
                                    else if (PRG_N[aaa, 11] == 65025)
                                    {
                                        if (counter1_N[aaa] >= SET_TIMER2)
                                        {
                                            Out_Result_N = 1;
                                            CNT_ENA_N[aaa] = 0;
                                        }
                                    }
                                }
                                break;
                            case 5:
                                if (PRG_N[aaa, 11] == 65280) Out_Result_N = 1;
                                break;
                            case 20:  // MNG
                                if (PRG_N[aaa, 11] == 65280)
                                {
                                    if ((SET_CHECKBOX_ON_N & Span2_Value_N) == Span2_Value_N) Out_Result_N = 1;
                                }
                                else if (PRG_N[aaa, 11] == 65281)
                                {
                                    if ((SET_CHECKBOX_OFF_N & Span2_Value_N) == Span2_Value_N) Out_Result_N = 1;
                                }
                                break;
                        }

                        // Whenever a reset results in this mode, from either operand, the step's
                        // Span2_flag_N and CNT_ENA_N are cleared.
                        if (Out_Result_N == 1)
                        {
                            Span2_flag_N[aaa] = 0;
                            CNT_ENA_N[aaa] = 0;
                        }

                    }

                    // Column 9 equal to 3 runs the operands in sequence. A match of the first
                    // operand does not reset the step. Instead it sets Span2_flag_N, drops
                    // Out_Result_N back to 0 and zeroes counter1_N, so a second-operand timer
                    // counts from that moment. The second operand is then checked in the same
                    // pass, and its match is the reset. For example, with a second-operand timer
                    // setting of 5, the step resets once counter1_N reaches 50 after the arming
                    // pass.
                    if (PRG_N[aaa, 9] == 3)
                    {
                        if (Out_Result_N == 1)
                        {
                            Span2_flag_N[aaa] = 1;
                            Out_Result_N = 0;
                            counter1_N[aaa] = 0;
                        }

                        // Checked on every pass while the sequence is armed. Because the first
                        // operand is skipped while Span2_flag_N is 1, it cannot re-arm the
                        // sequence or restart counter1_N until the flag is cleared.
                        if (Span2_flag_N[aaa] == 1)
                        {
                            switch (Span2_Sel_N[aaa])
                            {
                                case 1:  // IN
                                case 2:  // SET.OUT
                                case 6:  // RELAY
                                case 9:  // 共通接点
                                case 10:  // TP1.IN
                                case 11:  // TP2.IN
                                case 12:  // N1-1.IN
                                case 13:  // N1-2.IN
                                case 14:  // N1-3.IN
                                case 15:  // N1-4.IN
                                case 16:  // N1-1.SET.OUT
                                case 17:  // N1-2.SET.OUT
                                case 18:  // N1-3.SET.OUT
                                case 19:  // N1-4.SET.OUT
                                    if ((PRG_N[aaa, 11] == 65280) && (((long)Span2_Method & Span2_Value_N) == Span2_Value_N)) Out_Result_N = 1;
                                    if ((PRG_N[aaa, 11] == 65281) && (((long)Span2_Method & Span2_Value_N) != Span2_Value_N)) Out_Result_N = 1;
                                    break;

                                case 3:  // ON
                                    if (PRG_N[aaa, 11] == 65280) if (Cond_Result_N == 1) Out_Result_N = 1;
                                    if (PRG_N[aaa, 11] == 65281) if (Cond_Result_N == 0) Out_Result_N = 1;
                                    break;
                                case 4:  // タイマー
                                    if (PRG_flag_N[aaa] == 3)
                                    {
                                        // The armed timer marks CNT_ENA_N with 3 instead of 2 and
                                        // does not clear it itself. The check after this switch
                                        // clears Span2_flag_N and CNT_ENA_N once Out_Result_N is
                                        // 1. The timer still runs only in state 3.
                                        CNT_ENA_N[aaa] = 3;
                                        if (PRG_N[aaa, 11] <= 60000)
                                        {
                                            if (counter1_N[aaa] >= PRG_N[aaa, 11] * 10)
                                            {
                                                Out_Result_N = 1;
                                            }
                                        }
                                        else if (PRG_N[aaa, 11] == 65024)
                                        {
                                            if (counter1_N[aaa] >= SET_TIMER1)
                                            {
                                                Out_Result_N = 1;
                                            }
                                        }
                                        else if (PRG_N[aaa, 11] == 65025)
                                        {
                                            if (counter1_N[aaa] >= SET_TIMER2)
                                            {
                                                Out_Result_N = 1;
                                            }
                                        }
                                    }
                                    break;
                                case 5:
                                    if (PRG_N[aaa, 11] == 65280) Out_Result_N = 1;
                                    break;
                                case 20:  // MNG
                                    if (PRG_N[aaa, 11] == 65280)
                                    {
                                        if ((SET_CHECKBOX_ON_N & Span2_Value_N) == Span2_Value_N) Out_Result_N = 1;
                                    }
                                    else if (PRG_N[aaa, 11] == 65281)
                                    {
                                        if ((SET_CHECKBOX_OFF_N & Span2_Value_N) == Span2_Value_N) Out_Result_N = 1;
                                    }
                                    break;
                            }

                            // Completing the second operand disarms the sequence, so the next
                            // first-operand match can start it again.
                            if (Out_Result_N == 1)
                            {
                                Span2_flag_N[aaa] = 0;
                                CNT_ENA_N[aaa] = 0;
                            }
                        }
                    }

                    // ON1
                    if (PRG_flag_N[aaa] == 0)
                    {
                        // State 0 is idle. On every idle pass the step clears its bit from the
                        // memo word before looking for a start.
                        ListSET_OUT_memo[nSlave] &= ~OUT_Temp_N;

                        if (Cond_Result_N == 1)
                        {
                            // A step starts only on a rising edge: Cond_Result_N is 1 now and
                            // Cond_memo_N holds 0 from the previous pass. A condition that stays
                            // true does not start the step again after it returns to idle. It must
                            // first drop to 0 for one pass.
                            if (Cond_memo_N[aaa] == 0)
                            {
                                // Start modes below 3 copy column 5 straight into PRG_flag_N. 1
                                // enters the wait that no longer needs the condition, 2 enters the
                                // wait that needs it to stay true, and 0 keeps the step idle.
                                // counter_N is zeroed so the on-delay counts from this pass.
                                if (PRG_N[aaa, 5] < 3)
                                {
                                    PRG_flag_N[aaa] = PRG_N[aaa, 5];
                                    counter_N[aaa] = 0;
                                }
                                else
                                {
                                    // Larger column 5 values count rising edges in PRG_Time_N and
                                    // start the wait when the count equals column 5 minus 10. With
                                    // column 5 at 13, the third rising edge makes PRG_Time_N 3 and
                                    // moves the step to state 1. The first two edges only add to
                                    // the count.
                                    PRG_Time_N[aaa] += 1;
                                    if (PRG_Time_N[aaa] == (PRG_N[aaa, 5] - 10))
                                    {
                                        PRG_flag_N[aaa] = 1;
                                        counter_N[aaa] = 0;
                                    }
                                }
                            }
                        }
                        // In counting mode, any reset clears the edge count and keeps the step
                        // idle, even on a pass where the count has just started the wait.
                        if ((PRG_N[aaa, 5] > 2) && (Out_Result_N == 1))
                        {
                            PRG_flag_N[aaa] = 0;
                            PRG_Time_N[aaa] = 0;
                        }
                    }

                    // ON2
                    if (PRG_flag_N[aaa] == 1)
                    {
                        // State 1. The state checks run as separate ifs, so a step that just left
                        // state 0 is handled here in the same pass. CNT_ENA_N is 1 while counter_N
                        // measures the on-delay. Unlike state 2, this wait ignores the start
                        // condition once it has begun.
                        CNT_ENA_N[aaa] = 1;
                        // ON2未満
                        if (Out_Result_N == 1)
                        {
                            // A reset returns the step to idle and zeroes counter_N and CNT_ENA_N.
                            // The delay check below still runs in this pass against the zeroed
                            // counter.
                            PRG_flag_N[aaa] = 0;
                            counter_N[aaa] = 0;
                            CNT_ENA_N[aaa] = 0;
                        }
                        // The on-delay comes from column 6. Values up to 60000 are multiplied by
                        // 10, so a delay of 5 needs counter_N to reach 50, and a delay of 0 turns
                        // the output on in the same pass as the start. 65024 and 65025 use
                        // SET_TIMER1 and SET_TIMER2 unscaled. Any other value never completes the
                        // wait.
                        if (no < 60001)
                        {
                            if (counter_N[aaa] >= (no * 10))
                            {
                                // Turning on sets the step's bit in the memo word and moves it to
                                // state 3. It also zeroes counter1_N for the reset timers, drops
                                // any armed mode-3 sequence through Span2_flag_N, and returns
                                // CNT_ENA_N to 0. counter_N is left as it was.
                                ListSET_OUT_memo[nSlave] |= OUT_Temp_N;
                                PRG_flag_N[aaa] = 3;
                                counter1_N[aaa] = 0;
                                Span2_flag_N[aaa] = 0;
                                CNT_ENA_N[aaa] = 0;

                            }
                        }
                        else if (no == 65024)
                        {
                            // SET_TIMER1 is compared with counter_N without the factor of 10
                            // applied to column 6 values.
                            if (counter_N[aaa] >= SET_TIMER1)
                            {
                                ListSET_OUT_memo[nSlave] |= OUT_Temp_N;
                                PRG_flag_N[aaa] = 3;
                                counter1_N[aaa] = 0;
                                Span2_flag_N[aaa] = 0;
                                CNT_ENA_N[aaa] = 0;

                            }
                        }
                        else if (no == 65025)
                        {
                            if (counter_N[aaa] >= SET_TIMER2)
                            {
                                ListSET_OUT_memo[nSlave] |= OUT_Temp_N;
                                PRG_flag_N[aaa] = 3;
                                counter1_N[aaa] = 0;
                                Span2_flag_N[aaa] = 0;
                                CNT_ENA_N[aaa] = 0;

                            }
                        }
                    }

                    // ON2
                    if (PRG_flag_N[aaa] == 2)
                    {
                        // State 2 is the same wait as state 1, except that the start condition
                        // must stay true. A pass with Cond_Result_N at 0 returns the step to idle
                        // before the delay is checked.
                        CNT_ENA_N[aaa] = 1;
                        // ON2未満
                        if (Cond_Result_N == 0)
                        {
                            PRG_flag_N[aaa] = 0;
                            counter_N[aaa] = 0;
                            CNT_ENA_N[aaa] = 0;
                        }
                        else
                        {
                            // With the condition still true, a reset returns the step to idle, and
                            // the delay check still follows in this pass.
                            if (Out_Result_N == 1)
                            {
                                PRG_flag_N[aaa] = 0;
                                counter_N[aaa] = 0;
                                CNT_ENA_N[aaa] = 0;
                            }
                            if (no < 60001)
                            {
                                if (counter_N[aaa] >= (no * 10))
                                {
                                    ListSET_OUT_memo[nSlave] |= OUT_Temp_N;
                                    PRG_flag_N[aaa] = 3;
                                    counter1_N[aaa] = 0;
                                    // Leaving state 2 also zeroes counter_N, which leaving state 1
                                    // does not.
                                    counter_N[aaa] = 0;
                                    Span2_flag_N[aaa] = 0;
                                    CNT_ENA_N[aaa] = 0;

                                }
                            }
                            else if (no == 65024)
                            {
                                if (counter_N[aaa] >= SET_TIMER1)
                                {
                                    ListSET_OUT_memo[nSlave] |= OUT_Temp_N;
                                    PRG_flag_N[aaa] = 3;
                                    counter1_N[aaa] = 0;
                                    counter_N[aaa] = 0;
                                    Span2_flag_N[aaa] = 0;
                                    CNT_ENA_N[aaa] = 0;

                                }
                            }
                            else if (no == 65025)
                            {
                                if (counter_N[aaa] >= SET_TIMER2)
                                {
                                    ListSET_OUT_memo[nSlave] |= OUT_Temp_N;
                                    PRG_flag_N[aaa] = 3;
                                    counter1_N[aaa] = 0;
                                    counter_N[aaa] = 0;
                                    Span2_flag_N[aaa] = 0;
                                    CNT_ENA_N[aaa] = 0;

                                }
                            }
                        }
                    }

                    // Stores this pass's start result for the next pass's edge test. It must come
                    // after the state 0 block, which reads the previous value. Storing it earlier
                    // would make Cond_memo_N equal Cond_Result_N there, and no edge would ever
                    // start the step. Skipped or disabled steps keep their old value.
                    Cond_memo_N[aaa] = Cond_Result_N;

                    // State 3 ends when a reset is present: the step goes idle, the edge count is
                    // cleared and its bit is removed from the memo word. Out_Result_N was computed
                    // earlier in this pass, so a reset that is already true on the pass the output
                    // turns on switches it back off in that same pass.
                    if ((PRG_flag_N[aaa] == 3) && (Out_Result_N == 1))
                    {
                        PRG_flag_N[aaa] = 0;
                        PRG_Time_N[aaa] = 0;
                        ListSET_OUT_memo[nSlave] &= ~OUT_Temp_N;
                    }

                }
                aaa++;
            }

            // With all steps done, the latched memo word becomes the slave's output word. Only
            // SET_OUT_N is masked by the flash pass below, while the memo keeps the latched
            // states. So a flashing step's bit comes back on the next call once its flag is 1
            // again. The SET.OUT conditions above read this word on the next call.
            SET_OUT_N[nSlave] = ListSET_OUT_memo[nSlave];
            aaa = 0;
            while (aaa < MNOP)
            {
                OUT_Temp_N = OUT_table_N[aaa];
                // This second pass covers every step, with no exclusion or enable test beyond
                // these cases. PRG_ENA_N values 11, 12 and 13 link a step to Flash1, Flash2 and
                // Flash3, and while that flag is 0 the step's bit is cleared from
                // SET_OUT_N[nSlave]. Other PRG_ENA_N values leave the bit as copied from the memo.
                switch (PRG_ENA_N[aaa])
                {
                    case 11:  // Flash1のとき
                        if (ListFlash_flag1_N[nSlave] == 0) SET_OUT_N[nSlave] &= ~OUT_Temp_N;
                        break;
                    case 12:  // Flash2のとき
                        if (ListFlash_flag2_N[nSlave] == 0) SET_OUT_N[nSlave] &= ~OUT_Temp_N;
                        break;
                    case 13:  // Flash3のとき
                        if (ListFlash_flag3_N[nSlave] == 0) SET_OUT_N[nSlave] &= ~OUT_Temp_N;
                        break;
                }
                aaa++;
            }
        }
    }
}
