/*
 * Runs one scan of up to three user-defined logic programs for one slave and produces that slave's
 * user output word. U_PROGRAM loads the slave's program table and state arrays from the per-slave
 * lists. For each enabled program it resolves up to four bit masks, evaluates a start condition
 * (two items joined by AND or OR) into c and a stop condition (two span items joined by AND, OR or
 * in sequence) into x, and steps a small state machine held in U_PRG_flag. Delays compare
 * U_counter and U_counter1 with set times; this method only resets those counters and sets
 * U_CNT_ENA, it never increments them. Results collect in U_SET_OUT_memo, are copied to U_SET_OUT,
 * and then blinking programs are masked by the flash flags.
 */
using System.Windows.Forms;

namespace QuadeTec
{
    public partial class FrmSimEx : Form
    {
        #region 経過時間進行ステップ
        /* 経過時間進行ステップ */
        void U_PROGRAM(int nSlave)
        {
            // c holds the start-condition result and x the stop (span) result for the program
            // being scanned, and both are rebuilt from 0 on every pass. Calc1 to Calc4 are
            // declared once, outside the program loop, so a selector that matches no case in the
            // lookup switches keeps the mask left by the previous program.
            int c, x;
            long Calc1 = 0, Calc2 = 0, Calc3 = 0, Calc4 = 0;
            // U_PRG is a per-program parameter table indexed [program, column]. Columns 0 and 3
            // hold the item numbers of conditions 1 and 2, and columns 1 and 4 their ON (1) or OFF
            // (2) mode. Column 2 is the combine mode (1 AND, 2 OR), column 5 the start mode and
            // column 6 the delay. Columns 7 and 10 hold the item numbers of spans 1 and 2, columns
            // 8 and 11 their state or time, and column 9 how span 2 joins span 1.
            U_PRG = ListU_PRG[nSlave];

            // The slave's entries are loaded into the shared U_ fields so that the rest of the
            // method works on one slave. Later steps write some values through ListU_...[nSlave]
            // and read them back through these fields in the same pass, for example U_PRG_flag and
            // U_CNT_ENA, so both names are expected to reach the same per-slave state.
            U_Cond1_Sel = List_U_Cond1_Sel[nSlave];
            U_Cond2_Sel = List_U_Cond2_Sel[nSlave];
            U_Span1_Sel = List_U_Span1_Sel[nSlave];
            U_Span2_Sel = List_U_Span2_Sel[nSlave];
            U_charPRG = ListU_charPRG[nSlave];
            U_PRG_ENA = ListU_PRG_ENA[nSlave];
            U_PRG_flag = ListU_PRG_flag[nSlave];
            U_CNT_ENA = ListU_CNT_ENA[nSlave];
            U_Cond_memo = ListU_Cond_memo[nSlave];
            U_Span2_flag = ListU_Span2_flag[nSlave];
            U_PRG_Time = ListU_PRG_Time[nSlave];
            U_counter = ListU_counter[nSlave];
            U_counter1 = ListU_counter1[nSlave];

            // aaa is a field, not a local, so it is shared with the rest of the form and is left
            // at 3 after each loop. Each slave has three program slots in this method.
            for (aaa = 0; aaa < 3; aaa++)//ユーザプログラム　最大３プログラム情報
            {
                // Only programs whose enable code is 10 or more run. The same code later decides
                // blinking: 11, 12 and 13 are tied to flash flags 1, 2 and 3, so 10 gives a steady
                // output. A program below 10 is skipped entirely, and none of its state entries
                // are touched.
                if (U_PRG_ENA[aaa] >= 10) //処理する
                {
                    // U_OUT_Temp is the bit this program drives, taken from OUT_table_N at the
                    // program's own index. Every set and clear of U_SET_OUT_memo below uses this
                    // mask.
                    U_OUT_Temp = (long)OUT_table_N[aaa];
                    // Each lookup switch turns an item number into a bit mask and picks the word
                    // it will be tested against. Item numbers fall in ranges, and subtracting the
                    // first number of the range gives the table index. For example, with selector
                    // 2 and item 105, Calc1 is OUT_table_N[4], tested against SET_OUT_N[nSlave].
                    // Selectors 3 to 7 need no mask, so nothing is loaded for them.
                    switch (U_Cond1_Sel[aaa])
                    {
                        case 1: //DI_SET
                            // Selector 1 items start at 1, so item 1 reads OUT_table_N[0]. The
                            // input word is widened to ulong so that every source can be held in
                            // the same method field.
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1]; U_Cond1_Method = (ulong)SET_IN[nSlave]; break;
                        case 2: //DO
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 101]; U_Cond1_Method = SET_OUT_N[nSlave]; break;
                        case 8: //koumoku
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 257]; U_Cond1_Method = Relay_OUT[nSlave]; break;
                        case 9: //kokkyu
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1025]; U_Cond1_Method = (ulong)Global_Flag; break;
                        case 10: //TP1
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1281]; U_Cond1_Method = (ulong)SET_TP1_IN; break;
                        case 11: //TP2
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1345]; U_Cond1_Method = (ulong)SET_TP2_IN; break;
                        case 12: //N1_IN1
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1793]; U_Cond1_Method = (ulong)SET_N1_1_IN; break;
                        case 13: //N1_IN2
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1857]; U_Cond1_Method = (ulong)SET_N1_2_IN; break;
                        case 14: //N1_IN3
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1921]; U_Cond1_Method = (ulong)SET_N1_3_IN; break;
                        case 15: //N1_IN4
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 1985]; U_Cond1_Method = (ulong)SET_N1_4_IN; break;
                        case 16: //N1_OUT1
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 2049]; U_Cond1_Method = SET_N1_1_OUT; break;
                        case 17: //N1_OUT2
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 2113]; U_Cond1_Method = SET_N1_2_OUT; break;
                        case 18: //N1_OUT3
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 2177]; U_Cond1_Method = SET_N1_3_OUT; break;
                        case 19: //N1_OUT4
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 2241]; U_Cond1_Method = SET_N1_4_OUT; break;
                        case 20://portdatall
                            // Selector 20 sets only the mask and leaves U_Cond1_Method as it was.
                            // Its tests below use SET_CHECKBOX_ON_N or SET_CHECKBOX_OFF_N directly
                            // instead of a method word.
                            Calc1 = (long)OUT_table_N[U_PRG[aaa, 0] - 8193]; break;
                        default: break;
                    }
                    // Condition 2 uses the same selector numbers and the same range offsets as
                    // condition 1, with its item number taken from column 3.
                    switch (U_Cond2_Sel[aaa])
                    {
                        case 1:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1];
                            U_Cond2_Method = (ulong)SET_IN[nSlave]; break;
                        case 2:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 101];
                            U_Cond2_Method = SET_OUT_N[nSlave]; break;
                        case 8:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 257];
                            U_Cond2_Method = Relay_OUT[nSlave]; break;
                        case 9:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1025];
                            U_Cond2_Method = (ulong)Global_Flag; break;
                        case 10:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1281];
                            U_Cond2_Method = (ulong)SET_TP1_IN; break;
                        case 11:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1345];
                            U_Cond2_Method = (ulong)SET_TP2_IN; break;
                        case 12:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1793];
                            U_Cond2_Method = (ulong)SET_N1_1_IN; break;
                        case 13:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1857];
                            U_Cond2_Method = (ulong)SET_N1_2_IN; break;
                        case 14:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1921];
                            U_Cond2_Method = (ulong)SET_N1_3_IN; break;
                        case 15:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 1985];
                            U_Cond2_Method = (ulong)SET_N1_4_IN; break;
                        case 16:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 2049];
                            U_Cond2_Method = SET_N1_1_OUT; break;
                        case 17:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 2113];
                            U_Cond2_Method = SET_N1_2_OUT; break;
                        case 18:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 2177];
                            U_Cond2_Method = SET_N1_3_OUT; break;
                        case 19:
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 2241];
                            U_Cond2_Method = SET_N1_4_OUT; break;
                        case 20://portdatall
                            Calc2 = (long)OUT_table_N[U_PRG[aaa, 3] - 8193]; break;
                        default: break;
                    }
                    // Span 1 takes its item number from column 7. The relay-output range is
                    // selector 6 here rather than 8 as in the conditions, and the span checks
                    // below give selectors 3, 4 and 5 their own meanings.
                    switch (U_Span1_Sel[aaa])
                    {
                        case 1:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1];
                            U_Span1_Method = (ulong)SET_IN[nSlave]; break;
                        case 2:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 101];
                            U_Span1_Method = SET_OUT_N[nSlave]; break;
                        case 6:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 257];
                            U_Span1_Method = Relay_OUT[nSlave]; break;
                        case 9:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1025];
                            U_Span1_Method = (ulong)Global_Flag; break;
                        case 10:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1281];
                            U_Span1_Method = (ulong)SET_TP1_IN; break;
                        case 11:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1345];
                            U_Span1_Method = (ulong)SET_TP2_IN; break;
                        case 12:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1793];
                            U_Span1_Method = (ulong)SET_N1_1_IN; break;
                        case 13:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1857];
                            U_Span1_Method = (ulong)SET_N1_2_IN; break;
                        case 14:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1921];
                            U_Span1_Method = (ulong)SET_N1_3_IN; break;
                        case 15:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 1985];
                            U_Span1_Method = (ulong)SET_N1_4_IN; break;
                        case 16:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 2049];
                            U_Span1_Method = SET_N1_1_OUT; break;
                        case 17:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 2113];
                            U_Span1_Method = SET_N1_2_OUT; break;
                        case 18:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 2177];
                            U_Span1_Method = SET_N1_3_OUT; break;
                        case 19:
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 2241];
                            U_Span1_Method = SET_N1_4_OUT; break;
                        case 20://portdatall
                            Calc3 = (long)OUT_table_N[U_PRG[aaa, 7] - 8193]; break;
                        default: break;
                    }
                    // Span 2 mirrors span 1 exactly, with its item number taken from column 10.
                    switch (U_Span2_Sel[aaa])
                    {
                        case 1:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1];
                            U_Span2_Method = (ulong)SET_IN[nSlave]; break;
                        case 2:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 101];
                            U_Span2_Method = SET_OUT_N[nSlave]; break;
                        case 6:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 257];
                            U_Span2_Method = Relay_OUT[nSlave]; break;
                        case 9:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1025];
                            U_Span2_Method = (ulong)Global_Flag; break;
                        case 10:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1281];
                            U_Span2_Method = (ulong)SET_TP1_IN; break;
                        case 11:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1345];
                            U_Span2_Method = (ulong)SET_TP2_IN; break;
                        case 12:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1793];
                            U_Span2_Method = (ulong)SET_N1_1_IN; break;
                        case 13:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1857];
                            U_Span2_Method = (ulong)SET_N1_2_IN; break;
                        case 14:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1921];
                            U_Span2_Method = (ulong)SET_N1_3_IN; break;
                        case 15:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 1985];
                            U_Span2_Method = (ulong)SET_N1_4_IN; break;
                        case 16:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 2049];
                            U_Span2_Method = SET_N1_1_OUT; break;
                        case 17:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 2113];
                            U_Span2_Method = SET_N1_2_OUT; break;
                        case 18:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 2177];
                            U_Span2_Method = SET_N1_3_OUT; break;
                        case 19:
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 2241];
                            U_Span2_Method = SET_N1_4_OUT; break;
                        case 20://portdatall
                            Calc4 = (long)OUT_table_N[U_PRG[aaa, 10] - 8193]; break;
                        default: break;
                    }
                    // Column 6 is the delay before the output turns on. Values below 60001 are
                    // multiplied by 10 and compared with U_counter. Values from 60001 up are
                    // matched against the USREtime codes that select SET_TIMER1 or SET_TIMER2, and
                    // any other value of that size never completes the delay.
                    int _charTime = U_PRG[aaa, 6];
                    // c starts at 0, so a column 1 mode other than 1 or 2, or a selector with no
                    // case, leaves condition 1 false.
                    c = 0;
                    // In ON mode a bit item is true only when every bit of the mask is set in the
                    // source word. Mask 0x05 against word 0x07 gives 0x05, so it is true; against
                    // 0x04 it gives 0x04, so it is false. Selector 3 is always true, 4 follows the
                    // run-init flag, 5 to 7 follow the three flash flags, and 20 follows the
                    // checkbox-on word.
                    if (U_PRG[aaa, 1] == 1) //1=Comb1_ON
                    {
                        switch (U_Cond1_Sel[aaa])
                        {
                            case 1: //in
                            case 2: //out
                            case 8: //keisen
                            case 9: //kodou
                            case 10: //TP1
                            case 11: //TP2
                            case 12: case 13: case 14: case 15:
                            case 16: case 17: case 18: case 19:
                                // The ulong method word is cast to long only for the AND, so it
                                // can be combined with the long mask. The comparison with Calc1
                                // then works on the bit pattern.
                                if (((long)U_Cond1_Method & Calc1) != Calc1) { c = 0; } else { c = 1; } break;
                            case 3:  c = 1; break;
                            // The run-init flag and the flash flags are read straight from the
                            // per-slave lists. They are not loaded into fields at the top of the
                            // method.
                            case 4: if (ListRUN_INI_flag_N[nSlave] == 1) { c = 1; } break;
                            case 5: if (ListU_Flash_flag1[nSlave] == 1) { c = 1; } break;
                            case 6: if (ListU_Flash_flag2[nSlave] == 1) { c = 1; } break;
                            case 7: if (ListU_Flash_flag3[nSlave] == 1) { c = 1; } break;
                            case 20:
                                if ((SET_CHECKBOX_ON_N & Calc1) == Calc1) { c = 1; } break;
                        }
                    }
                    // OFF mode is the exact negation of the ON test for bit items. It is therefore
                    // true when any bit of the mask is clear, not only when all of them are: mask
                    // 0x05 against word 0x04 is true. Selector 3 is always false, and selectors 4
                    // to 7 are true when their flag is 0.
                    if (U_PRG[aaa, 1] == 2)//2=Comb1_OFF
                    {
                        switch (U_Cond1_Sel[aaa])
                        {
                            case 1:
                            case 2:
                            case 8:
                            case 9:
                            case 10: //TP1
                            case 11: //TP2
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                                if (((long)U_Cond1_Method & Calc1) == Calc1) { c = 0; } else { c = 1; } break;
                            case 3:
                                c = 0;
                                break;
                            case 4:
                                if (ListRUN_INI_flag_N[nSlave] == 0) { c = 1; } break;
                            case 5:
                                if (ListU_Flash_flag1[nSlave] == 0) { c = 1; } break;
                            case 6:
                                if (ListU_Flash_flag2[nSlave] == 0) { c = 1; } break;
                            case 7:
                                if (ListU_Flash_flag3[nSlave] == 0) { c = 1; } break;
                            // Selector 20 does not negate the on word. It tests a separate
                            // checkbox-off word with the same all-bits rule.
                            case 20:
                                if ((SET_CHECKBOX_OFF_N & Calc1) == Calc1) { c = 1; } break;
                        }
                    }

                    // In AND mode condition 2 is evaluated only when condition 1 already holds,
                    // and its result replaces c. If column 4 is neither 1 nor 2, or the selector
                    // has no case, c keeps condition 1's value.
                    if (U_PRG[aaa, 2] == 1)//and条件
                    {
                        if (c == 1)
                        {
                            if (U_PRG[aaa, 4] == 1)//条件2　ＯＮ
                            {
                                switch (U_Cond2_Sel[aaa])
                                {
                                    case 1: //in
                                    case 2: //out
                                    case 8: //内部出力
                                    case 9: //kokkyu
                                    case 10: //TP1
                                    case 11: //TP2
                                    case 12:
                                    case 13:
                                    case 14:
                                    case 15:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 19:
                                        if (((long)U_Cond2_Method & Calc2) == Calc2) { c = 1; } else { c = 0; } break;
                                    case 3:
                                        c = 1;//出力OFF　充足する時一定時間でｏｆｆする　ＡＮＤの時
                                        break;
                                    case 4:
                                        if (ListRUN_INI_flag_N[nSlave] == 1) { c = 1; } else { c = 0; } break;//定周
                                    case 5:
                                        if (ListU_Flash_flag1[nSlave] == 1) { c = 1; } else { c = 0; } break;//点滅
                                    case 6:
                                        if (ListU_Flash_flag2[nSlave] == 1) { c = 1; } else { c = 0; } break;
                                    case 7:
                                        if (ListU_Flash_flag3[nSlave] == 1) { c = 1; } else { c = 0; } break;
                                    case 20://portdatall
                                        if ((SET_CHECKBOX_ON_N & Calc2) == Calc2) { c = 1; } else { c = 0; } break;
                                }
                            }
                            // Condition 2 in OFF mode uses the same tests, inverted. Selector 3
                            // forces c to 0 here, so an AND with that item never starts the
                            // program.
                            if (U_PRG[aaa, 4] == 2)//条件2　ＯＦＦ
                            {
                                switch (U_Cond2_Sel[aaa])
                                {
                                    case 1: //in
                                    case 2: //out
                                    case 8: //内部出力
                                    case 9: //kokkyu
                                    case 10: //TP1
                                    case 11: //TP2
                                    case 12:
                                    case 13:
                                    case 14:
                                    case 15:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 19:
                                        if (((long)U_Cond2_Method & Calc2) != Calc2) { c = 1; } else { c = 0; } break;
                                    case 3:
                                        c = 0;
                                        break;
                                    case 4:
                                        if (ListRUN_INI_flag_N[nSlave] == 0) { c = 1; } else { c = 0; } break;//定周
                                    case 5:
                                        if (ListU_Flash_flag1[nSlave] == 0) { c = 1; } else { c = 0; } break;//点滅
                                    case 6:
                                        if (ListU_Flash_flag2[nSlave] == 0) { c = 1; } else { c = 0; } break;
                                    case 7:
                                        if (ListU_Flash_flag3[nSlave] == 0) { c = 1; } else { c = 0; } break;
                                    case 20://portdatall
                                        if ((SET_CHECKBOX_OFF_N & Calc2) == Calc2) { c = 1; } else { c = 0; } break;
                                }
                            }
                        }
                    }
                    // In OR mode condition 2 can only raise c to 1 and never clears it, so
                    // condition 1 alone is enough to start. In OFF mode selector 3 has no case,
                    // and the default case adds nothing.
                    if (U_PRG[aaa, 2] == 2)
                    {
                        if (U_PRG[aaa, 4] == 1)
                        {
                            switch (U_Cond2_Sel[aaa])
                            {
                                case 1: //in
                                case 2: //out
                                case 8:
                                case 9:
                                case 10: //TP1
                                case 11: //TP2
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                    // Unlike the AND branch, a false test here leaves c unchanged
                                    // instead of writing 0.
                                    if (((long)U_Cond2_Method & Calc2) == Calc2) { c = 1; } break;
                                case 3:
                                    c = 1;//どちらかがon
                                    break;
                                case 4:
                                    if (ListRUN_INI_flag_N[nSlave] == 1) { c = 1; } break;//定周
                                case 5:
                                    if (ListU_Flash_flag1[nSlave] == 1) { c = 1; } break;
                                case 6:
                                    if (ListU_Flash_flag2[nSlave] == 1) { c = 1; } break;
                                case 7:
                                    if (ListU_Flash_flag3[nSlave] == 1) { c = 1; } break;
                                case 20://portdatall
                                    if ((SET_CHECKBOX_ON_N & Calc2) == Calc2) { c = 1; } break;
                            }
                        }
                        if (U_PRG[aaa, 4] == 2)
                        {
                            switch (U_Cond2_Sel[aaa])
                            {
                                case 1: //in
                                case 2: //out
                                case 8:
                                case 9: //kokkyu
                                case 10: //TP1
                                case 11: //TP2
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                    if (((long)U_Cond2_Method & Calc2) != Calc2) { c = 1; } break;
                                case 4:
                                    if (ListRUN_INI_flag_N[nSlave] == 0) { c = 1; } break;//定周
                                case 5:
                                    if (ListU_Flash_flag1[nSlave] == 0) { c = 1; } break;
                                case 6:
                                    if (ListU_Flash_flag2[nSlave] == 0) { c = 1; } break;
                                case 7:
                                    if (ListU_Flash_flag3[nSlave] == 0) { c = 1; } break;
                                case 20://portdatall
                                    if ((SET_CHECKBOX_OFF_N & Calc2) == Calc2) { c = 1; } break;
                                default: break;
                            }
                        }
                    }
                    //--------
                    x = 0;
                    // Span 1 is evaluated only while the sequential second stage is inactive. Once
                    // column 9 mode 3 has moved on to span 2, span 1 is ignored until U_Span2_flag
                    // is cleared again.
                    if (U_Span2_flag[aaa] == 0)
                    {
                        switch (U_Span1_Sel[aaa])
                        {
                            case 1: //in
                            case 2: //out
                            case 6: //keisen
                            case 9: //kokkyu
                            case 10: //TP1
                            case 11: //TP2
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                                // For bit items, column 8 holds a UTimerState value. ON is true
                                // when all mask bits are set, and OFF is true when any mask bit is
                                // clear, as in the conditions.
                                if (U_PRG[aaa, 8] == (int)UTimerState.ON)
                                {
                                    if (((long)U_Span1_Method & Calc3) == Calc3) { x = 1; }
                                } //ON
                                    if (U_PRG[aaa, 8] == (int)UTimerState.OFF)
                                    {
                                        if (((long)U_Span1_Method & Calc3) != Calc3) { x = 1; }
                                    }
                                break;// LS1 = "入力", LS2 = "出力", LS6 = "基線", LS9 = "鼓動",　LS10=”TP1”, LS11=”TP2”, "N1IN1", "N1IN2", "N1IN3", "N1IN4", "N1OUT1", "N1OUT2", "N1OUT3", "N1OUT4"
                            // Selector 3 ties span 1 to the start condition computed above. ON
                            // ends the period when c is 1, and OFF ends it when c is 0, so an OFF
                            // setting releases the output as soon as the start condition drops.
                            case 3:
                                if (U_PRG[aaa, 8] == (int)UTimerState.ON)
                                {
                                    if (c == 1) { x = 1; }
                                }
                                if (U_PRG[aaa, 8] == (int)UTimerState.OFF)
                                {
                                    if (c == 0) { x = 1; }
                                }
                                break;//LS3 = "LS1かつLS2"
                            // Selector 4 is a time measured from when the output turned on. It is
                            // checked only in state 3, where U_counter1 was reset to 0. U_CNT_ENA
                            // is set to 2 on each pass while waiting and to 0 once the time is
                            // reached. For example, column 8 = 5 needs U_counter1 to reach 50. A
                            // code of 60001 or more is compared with SET_TIMER1 or SET_TIMER2
                            // without the factor 10.
                            case 4:
                                if (U_PRG_flag[aaa] == 3)
                                {
                                    ListU_CNT_ENA[nSlave][aaa] = 2;
                                    if (U_PRG[aaa, 8] < 60001)
                                    {
                                        if (U_counter1[aaa] >= U_PRG[aaa, 8] * 10) { x = 1; ListU_CNT_ENA[nSlave][aaa] = 0; }
                                    }// LS4 = "指定時間１経過"
                                    else if (U_PRG[aaa, 8] == (int)USREtime.Timer1)
                                    {
                                        if (U_counter1[aaa] >= SET_TIMER1) { x = 1; ListU_CNT_ENA[nSlave][aaa] = 0; }
                                    }
                                    else if (U_PRG[aaa, 8] == (int)USREtime.Timer2)
                                    {
                                        if (U_counter1[aaa] >= SET_TIMER2) { x = 1; ListU_CNT_ENA[nSlave][aaa] = 0; }
                                    }
                                }
                                break;
                            // Selector 5 is fixed: an ON setting makes span 1 true on every pass,
                            // and any other setting leaves it false.
                            case 5://IN=ON/OFF
                                if (U_PRG[aaa, 8] == (int)UTimerState.ON)
                                {
                                    x = 1;
                                }
                                break;
                            // Selector 20 checks the checkbox words, with ON and OFF each using
                            // their own word, as in the conditions.
                            case 20:
                                if (U_PRG[aaa, 8] == (int)UTimerState.ON)
                                {
                                    if ((SET_CHECKBOX_ON_N & Calc3) == Calc3) { x = 1; }
                                }
                                else if (U_PRG[aaa, 8] == (int)UTimerState.OFF)
                                {
                                    if ((SET_CHECKBOX_OFF_N & Calc3) == Calc3) { x = 1; }
                                }
                                break;
                        }
                    }
                    // Column 9 mode 1 is AND: span 2 is evaluated only when span 1 held, and its
                    // result replaces x. Each case here also writes x = 0 when its test fails. A
                    // selector with no case leaves x at 1.
                    if (U_PRG[aaa, 9] == 1)
                    {
                        if (x == 1)
                        {
                            switch (U_Span2_Sel[aaa])
                            {
                                case 1: //in
                                case 2: //out
                                case 6: //keisen
                                case 9: //kokkyu
                                case 10: //TP1
                                case 11: //TP2
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        if (((long)U_Span2_Method & Calc4) == Calc4) { x = 1; } else { x = 0; }
                                    }
                                    if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                    {
                                        if (((long)U_Span2_Method & Calc4) != Calc4) { x = 1; } else { x = 0; }
                                    }
                                    break;
                                case 3:
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        if (c == 1) { x = 1; } else { x = 0; }
                                    }
                                    if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                    {
                                        if (c == 0) { x = 1; } else { x = 0; }
                                    }
                                    break;
                                // A timed span 2 in AND mode forces x to 0 outside state 3, so the
                                // stop cannot happen before the output is on. The threshold works
                                // as for span 1, using column 11.
                                case 4:
                                    if (U_PRG_flag[aaa] == 3)
                                    {
                                        ListU_CNT_ENA[nSlave][aaa] = 2;
                                        if (U_PRG[aaa, 11] < 60001)
                                        {
                                            if (U_counter1[aaa] >= U_PRG[aaa, 11] * 10) { x = 1; ListU_CNT_ENA[nSlave][aaa] = 0; }
                                            else { x = 0; }
                                        }
                                        else if (U_PRG[aaa, 11] == (int)USREtime.Timer1)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER1) { x = 1; ListU_CNT_ENA[nSlave][aaa] = 0; }
                                            else { x = 0; }
                                        }
                                        else if (U_PRG[aaa, 11] == (int)USREtime.Timer2)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER2) { x = 1; ListU_CNT_ENA[nSlave][aaa] = 0; }
                                            else { x = 0; }
                                        }
                                    }
                                    else { x = 0; }
                                    break;
                                // In AND mode selector 5 with OFF clears x, so span 1 alone can
                                // never end the period.
                                case 5://IN=ON/OFF
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        x = 1;
                                    }
                                    if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                    {
                                        x = 0;
                                    }

                                    break;
                                case 20:
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        if ((SET_CHECKBOX_ON_N & Calc4) == Calc4) { x = 1; }
                                        else { x = 0; }
                                    }
                                    else if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                    {
                                        if ((SET_CHECKBOX_OFF_N & Calc4) == Calc4) { x = 1; }
                                        else { x = 0; }
                                    }
                                    break;
                            }
                        }
                    }
                    //--------
                    if (U_PRG[aaa, 9] == 2)
                    {
                        // Column 9 mode 2 is OR: span 2 can only raise x, and it is evaluated
                        // whether or not span 1 held. Its timed case writes U_CNT_ENA through the
                        // loaded field rather than the list entry.
                        switch (U_Span2_Sel[aaa])
                        {
                            case 1: //in
                            case 2: //out
                            case 6: //keisen
                            case 9: //kokkyu
                            case 10: //TP1
                            case 11: //TP2
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                                if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                {
                                    if (((long)U_Span2_Method & Calc4) == Calc4) { x = 1; }
                                }
                                if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                {
                                    if (((long)U_Span2_Method & Calc4) != Calc4) { x = 1; }
                                }
                                break;
                            case 3:
                                if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                {
                                    if (c == 1) { x = 1; }
                                }
                                else if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                {
                                    if (c == 0) { x = 1; }
                                }
                                break;
                            case 4:
                                if (U_PRG_flag[aaa] == 3)
                                {
                                    U_CNT_ENA[aaa] = 2;
                                    if (U_PRG[aaa, 11] < 60001)
                                    {
                                        if (U_counter1[aaa] >= U_PRG[aaa, 11] * 10) { x = 1; U_CNT_ENA[aaa] = 0; }
                                    }
                                    else if (U_PRG[aaa, 11] == (int)USREtime.Timer1)
                                    {
                                        if (U_counter1[aaa] >= SET_TIMER1) { x = 1; U_CNT_ENA[aaa] = 0; }
                                    }
                                    else if (U_PRG[aaa, 11] == (int)USREtime.Timer2)
                                    {
                                        if (U_counter1[aaa] >= SET_TIMER2) { x = 1; U_CNT_ENA[aaa] = 0; }
                                    }
                                }
                                break;
                            case 5://IN=ON/OFF
                                if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                {
                                    x = 1;
                                }
                                break;
                            case 20:
                                if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                {
                                    if ((SET_CHECKBOX_ON_N & Calc4) == Calc4) { x = 1; }
                                }
                                else if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                {
                                    if ((SET_CHECKBOX_OFF_N & Calc4) == Calc4) { x = 1; }
                                }
                                break;
                        }
                        // When either span ends the period, the sequential flag and the counter
                        // enable are cleared, so a later pass starts again from span 1.
                        if (x == 1)
                        {
                            U_Span2_flag[aaa] = 0;
                            U_CNT_ENA[aaa] = 0;
                        }
                    }
                    // Column 9 mode 3 runs the spans in sequence. Span 1 becoming true does not
                    // stop the program; instead it sets U_Span2_flag, clears x and restarts
                    // U_counter1, so span 2 is timed from that moment. For example, span 1 time 3
                    // and span 2 time 2 stop the program after U_counter1 reaches 30, is reset,
                    // and then reaches 20.
                    if (U_PRG[aaa, 9] == 3)
                    {
                        if (x == 1) //LS経過②
                        {
                            U_Span2_flag[aaa] = 1;
                            x = 0;
                            U_counter1[aaa] = 0;
                        }
                        // Span 2 is checked in the same pass that started the stage, so a timed
                        // span 2 with time 0 finishes at once. While the flag stays 1, span 1 is
                        // skipped on later passes.
                        if (U_Span2_flag[aaa] == 1)
                        {
                            switch (U_Span2_Sel[aaa])
                            {
                                case 1: //in
                                case 2: //out
                                case 6: //keisen
                                case 9: //kokkyu
                                case 10: //TP1
                                case 11: //TP2
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        if (((long)U_Span2_Method & Calc4) == Calc4) { x = 1; }
                                    }
                                    if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                    {
                                        if (((long)U_Span2_Method & Calc4) != Calc4) { x = 1; }
                                    }
                                    break;
                                case 3:
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        if (c == 1) { x = 1; }
                                    }
                                    if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                    {
                                        if (c == 0) { x = 1; }
                                    }
                                    break;
                                case 4:
                                    if (U_PRG_flag[aaa] == 3)
                                    {
                                        // In the second stage the timer enable is 3, and it is not
                                        // cleared when the time is reached here; the common reset
                                        // just below clears it together with the flag.
                                        ListU_CNT_ENA[nSlave][aaa] = 3;
                                        if (U_PRG[aaa, 11] < 60001)
                                        {
                                            if (U_counter1[aaa] >= U_PRG[aaa, 11] * 10) { x = 1; }
                                        }
                                        else if (U_PRG[aaa, 11] == (int)USREtime.Timer1)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER1) { x = 1; }
                                        }
                                        else if (U_PRG[aaa, 11] == (int)USREtime.Timer2)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER2) { x = 1; }
                                        }
                                    }
                                    break;
                                case 5://IN=ON/OFF
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        x = 1;
                                    }
                                    break;
                                case 20:
                                    if (U_PRG[aaa, 11] == (int)UTimerState.ON)
                                    {
                                        if ((SET_CHECKBOX_ON_N & Calc4) == Calc4) { x = 1; }
                                    }
                                    else if (U_PRG[aaa, 11] == (int)UTimerState.OFF)
                                    {
                                        if ((SET_CHECKBOX_OFF_N & Calc4) == Calc4) { x = 1; }
                                    }
                                    break;
                            }
                            if (x == 1)
                            {
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }
                    }
                    //---------
                    if (U_PRG_flag[aaa] == 0)
                    {
                        // State 0 is idle. The program's bit is cleared from the memo on every
                        // idle pass, so an idle program never drives its output.
                        U_SET_OUT_memo[nSlave] &= ~U_OUT_Temp;                                          //サブメモへ出力
                        // Starting acts on a rising edge only: c must be 1 now and U_Cond_memo,
                        // the c saved at the end of the previous pass, must be 0. Holding the
                        // condition on does not start the program again.
                        if ((c == 1) && (U_Cond_memo[aaa] == 0))
                        {
                            // A column 5 value below 3 is used directly as the next state. 1
                            // latches the start and times the delay, 2 times the delay only while
                            // c stays 1, and 0 leaves the program idle.
                            if (U_PRG[aaa, 5] < 3)
                            {
                                U_PRG_flag[aaa] = U_PRG[aaa, 5];
                                // U_counter is reset so the delay is timed from this edge.
                                U_counter[aaa] = 0;
                            }
                            else
                            {
                                // A column 5 value of 3 or more counts rising edges in U_PRG_Time.
                                // The delay (state 1) starts when the count equals column 5 minus
                                // 10; for example, column 5 = 13 starts on the third edge.
                                ListU_PRG_Time[nSlave][aaa]++;
                                if (U_PRG_Time[aaa] == U_PRG[aaa, 5] - 10)
                                {
                                    U_PRG_flag[aaa] = 1;
                                    U_counter[aaa] = 0;
                                }
                            }
                        }
                        // In counting mode a true span result clears the edge count and returns
                        // the program to idle, so the edges must arrive before the stop condition
                        // occurs.
                        if (U_PRG[aaa, 5] > 2)
                        {
                            if (x == 1)
                            {
                                ListU_PRG_flag[nSlave][aaa] = 0;
                                ListU_PRG_Time[nSlave][aaa] = 0;
                            }
                        }
                    }
                    // State 1 times the delay from the start edge regardless of c, and sets
                    // U_CNT_ENA to 1 on each pass. A state set to 1 by the idle block is handled
                    // in this same pass.
                    if (U_PRG_flag[aaa] == 1)
                    {
                        ListU_CNT_ENA[nSlave][aaa] = 1;
                        if (x == 1)
                        {
                            // A true span result cancels back to idle and clears the counter and
                            // its enable, so a later start times the full delay again.
                            ListU_PRG_flag[nSlave][aaa] = 0;
                            U_counter[aaa] = 0;
                            ListU_CNT_ENA[nSlave][aaa] = 0;
                        }
                        // When the delay is reached, the bit is set in the memo and the program
                        // moves to state 3. U_counter1 and the sequential span flag are reset so
                        // that stop timing starts when the output turns on. For example, column 6
                        // = 20 needs U_counter to reach 200.
                        if (_charTime < 60001)
                        {
                            if (U_counter[aaa] >= _charTime * 10)
                            {
                                // The output bit is set only in the memo; U_SET_OUT picks it up
                                // after the program loop.
                                U_SET_OUT_memo[nSlave] |= U_OUT_Temp;                                          //サブメモへ出力
                                U_PRG_flag[aaa] = 3;
                                U_counter1[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }
                        else if (_charTime == (int)USREtime.Timer1)
                        {
                            // The Timer1 code uses SET_TIMER1 directly as the threshold, without
                            // the factor 10 that literal times get.
                            if (U_counter[aaa] >= SET_TIMER1)
                            {
                                U_SET_OUT_memo[nSlave] |= U_OUT_Temp;                                          //サブメモへ出力
                                U_PRG_flag[aaa] = 3;
                                U_counter1[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }
                        else if (_charTime == (int)USREtime.Timer2)
                        {
                            // The Timer2 code uses SET_TIMER2 the same way.
                            if (U_counter[aaa] >= SET_TIMER2)
                            {
                                U_SET_OUT_memo[nSlave] |= U_OUT_Temp;                                          //サブメモへ出力
                                U_PRG_flag[aaa] = 3;
                                U_counter1[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }
                    }
                    //持続
                    if (U_PRG_flag[aaa] == 2)
                    {
                        // State 2 times the same delay, but only while c stays 1. Losing the start
                        // condition returns the program to idle and clears the counter, and so
                        // does a true span result.
                        ListU_CNT_ENA[nSlave][aaa] = 1;
                        if (c == 0)
                        {
                            ListU_PRG_flag[nSlave][aaa] = 0;
                            U_counter[aaa] = 0;
                            ListU_CNT_ENA[nSlave][aaa] = 0;
                        }
                        else
                        {
                            if (x == 1)
                            {
                                ListU_PRG_flag[nSlave][aaa] = 0;
                                U_counter[aaa] = 0;
                                ListU_CNT_ENA[nSlave][aaa] = 0;
                            }
                            // The delay check and its effects are the same as in state 1, so both
                            // start modes end in state 3 with the same resets.
                            if (_charTime < 60001)
                            {
                                if (U_counter[aaa] >= _charTime * 10)
                                {
                                    U_SET_OUT_memo[nSlave] |= U_OUT_Temp;                                          //サブメモへ出力
                                    U_PRG_flag[aaa] = 3;
                                    U_counter1[aaa] = 0;
                                    U_Span2_flag[aaa] = 0;
                                    U_CNT_ENA[aaa] = 0;
                                }
                            }
                            else if (_charTime == (int)USREtime.Timer1)
                            {
                                if (U_counter[aaa] >= SET_TIMER1)
                                {
                                    U_SET_OUT_memo[nSlave] |= U_OUT_Temp;                                          //サブメモへ出力
                                    U_PRG_flag[aaa] = 3;
                                    U_counter1[aaa] = 0;
                                    U_Span2_flag[aaa] = 0;
                                    U_CNT_ENA[aaa] = 0;
                                }

                            }
                            else if (_charTime == (int)USREtime.Timer2)
                            {
                                if (U_counter[aaa] >= SET_TIMER2)
                                {
                                    U_SET_OUT_memo[nSlave] |= U_OUT_Temp;                                          //サブメモへ出力
                                    U_PRG_flag[aaa] = 3;
                                    U_counter1[aaa] = 0;
                                    U_Span2_flag[aaa] = 0;
                                    U_CNT_ENA[aaa] = 0;
                                }

                            }
                        }
                    }
                    // c is saved after the state checks so that the idle block on the next pass
                    // compares against this pass. Saving it earlier would hide every rising edge.
                    U_Cond_memo[aaa] = c;
                    //-------条件２成立でリセット
                    if (U_PRG_flag[aaa] == 3)
                    {
                        // State 3 is output on, and it lasts until the span result x becomes true.
                        // With spans whose selectors have no case, x stays 0 and the output stays
                        // on.
                        if (x == 1)
                        {
                            // Returning to idle also clears the edge count and removes the bit
                            // from the memo, so counting-mode programs restart from zero edges
                            // after each on period.
                            ListU_PRG_flag[nSlave][aaa] = 0;
                            ListU_PRG_Time[nSlave][aaa] = 0;
                            U_SET_OUT_memo[nSlave] &= ~U_OUT_Temp;                                          //サブメモへ出力
                        }
                    }
                }
            }
            //----------
            U_SET_OUT[nSlave] = U_SET_OUT_memo[nSlave];
            // After all programs have run, U_SET_OUT holds a copy of the memo, and this loop then
            // masks the blinking programs. It covers all three slots, enabled or not, but only
            // enable codes 11, 12 and 13 act. The memo keeps the steady value, so the masking
            // never feeds back into the state logic.
            for (aaa = 0; aaa < 3; aaa++)
            {
                U_OUT_Temp = (long)OUT_table_N[aaa];
                // Codes 11 to 13 clear the program's bit while flash flag 1, 2 or 3 is 0, so the
                // output follows that flag while the program holds it on. Code 10 and all other
                // codes leave the bit as computed.
                switch (U_PRG_ENA[aaa])
                {
                    case 11:
                        if (ListU_Flash_flag1[nSlave] == 0)
                            U_SET_OUT[nSlave] &= ~U_OUT_Temp;
                        break;                                          //ＵＳＥＲTP消灯
                    case 12:
                        if (ListU_Flash_flag2[nSlave] == 0)
                            U_SET_OUT[nSlave] &= ~U_OUT_Temp;
                        break;                                          //ＵＳＥＲTP消灯
                    case 13:
                        if (ListU_Flash_flag3[nSlave] == 0)
                            U_SET_OUT[nSlave] &= ~U_OUT_Temp;
                        break;                                          //ＵＳＥＲTP消灯

                    default: break;
                }
            }
        }
        #endregion
    }
}
