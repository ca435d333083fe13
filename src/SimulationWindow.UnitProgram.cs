/*
 * Evaluates the three programmed outputs of one simulated slave on each call and produces that
 * slave's output word. U_PROGRAM first points a set of working fields at the slave's entries in
 * the per-slave lists. For each enabled output it then decodes up to four operand codes into a
 * mask and a source word, computes a start condition from two tests and a reset condition from one
 * or two span tests, and steps a per-output state machine. That state machine arms on a rising
 * start edge, waits out an on- or off-delay, and latches the output bit in U_SET_OUT_memo.
 * Afterwards the latched word is copied to U_SET_OUT and flashing outputs whose flash flag is 0
 * are blanked. U_counter, U_counter1 and the flash flags are only read or reset here, never
 * advanced, so delays finish only if those values grow between calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QuadeTec
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : Window
    {
        /// <summary>
        /// nSlave indexes every per-slave collection used below, such as SET_IN, SET_OUT_N,
        /// Relay_OUT, SET_TIMER1, SET_TIMER2, U_SET_OUT_memo and U_SET_OUT, so it must be in range
        /// for all of them at once.
        /// </summary>
        private void U_PROGRAM(Int32 nSlave)
        {
            // U_Cond1 holds the combined start condition and U_Span1 the combined reset condition
            // of the output being evaluated. Both are only ever set to 0 or 1 and are cleared at
            // the start of their own sections for each output.
            Int32 U_Cond1, U_Span1;

            // Rows of U_PRG are outputs 0 to 2. The columns used below are: 0 and 3, the two start
            // operand codes; 1 and 4, their polarity; 2, how the second start test combines; 5,
            // the start mode; 6, the delay; 7 and 10, the reset operand codes; 8 and 11, their
            // settings; and 9, how the second reset test combines.
            U_PRG = ListU_PRG[nSlave];
            // The four selector arrays decide, per output, which source word the operand codes in
            // columns 0, 3, 7 and 10 refer to. The same selector value also picks the evaluation
            // rule further down, so a selector that decodes but has no evaluation case never
            // changes the result.
            U_Cond1_Sel = List_U_Cond1_Sel[nSlave];
            U_Cond2_Sel = List_U_Cond2_Sel[nSlave];
            U_Span1_Sel = List_U_Span1_Sel[nSlave];
            U_Span2_Sel = List_U_Span2_Sel[nSlave];
            U_charPRG = ListU_charPRG[nSlave];
            // U_PRG_ENA gates evaluation of an output: 10 or more runs it. The values 11, 12 and
            // 13 additionally tie the output to a flash flag in the loop at the end of the method.
            U_PRG_ENA = ListU_PRG_ENA[nSlave];
            // Later steps update U_PRG_flag, U_CNT_ENA, U_Cond_memo, U_Span2_flag, U_PRG_Time,
            // U_counter and U_counter1 in place through these fields. This method never writes
            // them back into the lists.
            U_PRG_flag = ListU_PRG_flag[nSlave];
            U_CNT_ENA = ListU_CNT_ENA[nSlave];
            // U_Cond_memo keeps each output's U_Cond1 from the previous pass. Comparing against it
            // turns the level of the start condition into a rising-edge trigger.
            U_Cond_memo = ListU_Cond_memo[nSlave];
            U_Span2_flag = ListU_Span2_flag[nSlave];
            // U_PRG_Time counts start edges for outputs whose start mode in column 5 is 3 or more,
            // and is cleared on reset.
            U_PRG_Time = ListU_PRG_Time[nSlave];
            // U_counter times the on- and off-delay, and U_counter1 times the timed reset. Here
            // they are only zeroed and compared, never incremented.
            U_counter = ListU_counter[nSlave];
            U_counter1 = ListU_counter1[nSlave];

            Int32 I;

            // These are the decoded masks for the four operands: iPRG0 for the first start test,
            // iPRG9 for the second, sPRG3 for the first reset test and iPRG10 for the second. They
            // are not cleared per output, so selectors that decode nothing keep an earlier
            // output's mask. The rules for those selectors never read it.
            UInt64 iPRG0 = 0, sPRG3 = 0, iPRG9 = 0, iPRG10 = 0;
            // For selectors 41 to 48, iPRG_hosei is the operand code minus the case's base, and
            // iPRG_no is the position left after subtracting the start of the band it falls in.
            Int64 iPRG_hosei = 0;
            Int64 iPRG_no = 0;

            // aaa is not declared in this method, so its final value remains visible after the
            // call. The loop handles outputs 0, 1 and 2 in order. Because all three share
            // U_SET_OUT_memo[nSlave], each output sets or clears only its own bit.
            aaa = 0;
            while (aaa < 3)
            {
                // Outputs with an enable value below 10 are skipped whole: their state, counters,
                // edge memo and output bit stay as they were. A bit left set in U_SET_OUT_memo by
                // an earlier enabled run therefore stays set.
                if (U_PRG_ENA[aaa] >= 10)
                {

                    //出力STEP特定
                    U_OUT_Temp = (Int64)OUT_table_N[aaa];

                    //---COND1_SEL

                    switch (U_Cond1_Sel[aaa])
                    {
                        // Each case turns the operand code into an OUT_table_N index by
                        // subtracting the selector's base and records the word to test in
                        // U_Cond1_Method. For selector 1 the base is 1, so code 3 gives
                        // OUT_table_N[2] tested against this slave's SET_IN, widened to UInt64 for
                        // the mask test.
                        case 1:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1];
                            U_Cond1_Method = (UInt64)SET_IN[nSlave];
                            break;
                        // Selector 2 reads this slave's SET_OUT_N with codes starting at 101. For
                        // example, code 101 maps to OUT_table_N[0] and code 108 to OUT_table_N[7].
                        case 2:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 101];
                            U_Cond1_Method = SET_OUT_N[nSlave];
                            break;
                        // Selector 8 reads Relay_OUT of this same slave with codes from 257. The
                        // reset switches reach this source through selector 6 instead.
                        case 8:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 257];
                            U_Cond1_Method = Relay_OUT[nSlave];
                            break;
                        // Selectors 31 to 34 read this slave's flag words SET_OUT2_N to SET_OUT5_N
                        // (FLAG49-256) with bases 305, 369, 433 and 497, 64 apart. For example,
                        // FLAG60 is code 316 under selector 31, so OUT_table_N[11] on SET_OUT2_N.
                        case 31:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 305];
                            U_Cond1_Method = SET_OUT2_N[nSlave];
                            break;
                        case 32:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 369];
                            U_Cond1_Method = SET_OUT3_N[nSlave];
                            break;
                        case 33:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 433];
                            U_Cond1_Method = SET_OUT4_N[nSlave];
                            break;
                        case 34:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 497];
                            U_Cond1_Method = SET_OUT5_N[nSlave];
                            break;
                        // Selectors 9 and 49 read the two global flag words. These are not indexed
                        // by nSlave, so every slave tests the same bits. Their bases 1025 and 1089
                        // are 64 apart.
                        case 9:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1025];
                            U_Cond1_Method = Global_Flag;
                            break;
                        // For example, selector 49 with code 1090 gives OUT_table_N[1] tested
                        // against Global_Flag2.
                        case 49:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1089];
                            U_Cond1_Method = Global_Flag2;
                            break;
                        // Selectors 10 and 11 read the two TP input words with bases 1281 and
                        // 1345. Code 1281 is position 0 of SET_TP1_IN and code 1345 is position 0
                        // of SET_TP2_IN.
                        case 10:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1281];
                            U_Cond1_Method = (UInt64)SET_TP1_IN;
                            break;
                        case 11:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1345];
                            U_Cond1_Method = (UInt64)SET_TP2_IN;
                            break;
                        // Selectors 12 to 19 each pair one N1 word with its own base, spaced 64
                        // apart from 1793 to 2241. For example, selector 12 with code 1800 gives
                        // 1800 - 1793 = 7, so mask OUT_table_N[7] is tested against SET_N1_1_IN.
                        case 12:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1793];
                            U_Cond1_Method = (UInt64)SET_N1_1_IN;
                            break;
                        case 13:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1857];
                            U_Cond1_Method = (UInt64)SET_N1_2_IN;
                            break;
                        case 14:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1921];
                            U_Cond1_Method = (UInt64)SET_N1_3_IN;
                            break;
                        case 15:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 1985];
                            U_Cond1_Method = (UInt64)SET_N1_4_IN;
                            break;
                        // Selectors 16 to 19 use the N1 output words, which are assigned without
                        // the cast that the input words in 12 to 15 receive.
                        case 16:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 2049];
                            U_Cond1_Method = SET_N1_1_OUT;
                            break;
                        case 17:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 2113];
                            U_Cond1_Method = SET_N1_2_OUT;
                            break;
                        case 18:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 2177];
                            U_Cond1_Method = SET_N1_3_OUT;
                            break;
                        case 19:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 2241];
                            U_Cond1_Method = SET_N1_4_OUT;
                            break;
                        // Selectors 20 and 30 only compute the mask, with bases 8193 and 8209,
                        // which are 16 apart. U_Cond1_Method keeps whatever was last stored in it,
                        // because the evaluation for these selectors tests the checkbox words
                        // instead.
                        case 20:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 8193];
                            break;
                        case 30:
                            iPRG0 = OUT_table_N[U_PRG[aaa, 0] - 8209];
                            break;
                        // Selectors 41 to 48 pick a fixed Relay index from 1 to 8, regardless of
                        // nSlave, and split the remaining code into five bands. Offsets 0-47 map
                        // to Relay_OUT, 48-111 to Relay_OUT2, 112-175 to Relay_OUT3, 176-239 to
                        // Relay_OUT4 and 240-255 to Relay_OUT5.
                        case 41:
                            // For example, code 12289 + 130 = 12419 gives iPRG_hosei 130. That
                            // falls in the third band, so the source is Relay_OUT3[1] and the mask
                            // is OUT_table_N[130 - 112] = OUT_table_N[18].
                            iPRG_hosei = U_PRG[aaa, 0] - 12289;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[1];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[1];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[1];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[1];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[1];
                            }
                            // Within the bands iPRG_no runs from 0 to 63, since the widest bands
                            // cover 64 codes. The first band uses only positions 0 to 47 and the
                            // last only 0 to 15.
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 42 repeats the banding with base 12545, which is 256 above
                        // selector 41, and uses Relay index 2. Each later case adds another 256
                        // and moves to the next index.
                        case 42:
                            iPRG_hosei = U_PRG[aaa, 0] - 12545;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[2];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[2];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[2];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[2];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[2];
                            }
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 43 uses base 12801 and Relay index 3. For example, offset 60
                        // lands in the second band at position 12, giving Relay_OUT2[3] with mask
                        // OUT_table_N[12].
                        case 43:
                            iPRG_hosei = U_PRG[aaa, 0] - 12801;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[3];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[3];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[3];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[3];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[3];
                            }
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 44 uses base 13057 and Relay index 4. Offset 245 lands in the
                        // last band at position 5, giving Relay_OUT5[4] with mask OUT_table_N[5].
                        case 44:
                            iPRG_hosei = U_PRG[aaa, 0] - 13057;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[4];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[4];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[4];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[4];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[4];
                            }
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 45 uses base 13313 and Relay index 5. Code 13313 itself is
                        // position 0 of Relay_OUT[5].
                        case 45:
                            iPRG_hosei = U_PRG[aaa, 0] - 13313;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[5];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[5];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[5];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[5];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[5];
                            }
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 46 uses base 13569 and Relay index 6. The band limits 48, 112,
                        // 176, 240 and 256 are identical in every one of these cases.
                        case 46:
                            iPRG_hosei = U_PRG[aaa, 0] - 13569;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[6];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[6];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[6];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[6];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[6];
                            }
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 47 uses base 13825 and Relay index 7. Offset 200 gives 200 -
                        // 176 = 24 in Relay_OUT4[7], mask OUT_table_N[24].
                        case 47:
                            iPRG_hosei = U_PRG[aaa, 0] - 13825;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[7];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[7];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[7];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[7];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[7];
                            }
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 48 uses base 14081 and Relay index 8. Offset 47 is the last
                        // position of the first band, mask OUT_table_N[47] on Relay_OUT[8], while
                        // offset 48 moves to position 0 of Relay_OUT2[8].
                        case 48:
                            iPRG_hosei = U_PRG[aaa, 0] - 14081;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond1_Method = Relay_OUT[8];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond1_Method = Relay_OUT2[8];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond1_Method = Relay_OUT3[8];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond1_Method = Relay_OUT4[8];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond1_Method = Relay_OUT5[8];
                            }
                            iPRG0 = OUT_table_N[iPRG_no];
                            break;

                    }//switch




                    //---COND2_SEL

                    switch (U_Cond2_Sel[aaa])
                    {
                        // The second start operand, from column 3, is decoded with exactly the
                        // same bases into iPRG9 and U_Cond2_Method. Both start switches must stay
                        // in step, because the evaluation treats their selector values alike.
                        case 1:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1];
                            U_Cond2_Method = (UInt64)SET_IN[nSlave];
                            break;
                        // For example, selector 2 with code 108 gives OUT_table_N[7] tested
                        // against SET_OUT_N[nSlave].
                        case 2:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 101];
                            U_Cond2_Method = SET_OUT_N[nSlave];
                            break;
                        // Selector 8 again means this slave's Relay_OUT with base 257. Code 300
                        // gives OUT_table_N[43].
                        case 8:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 257];
                            U_Cond2_Method = Relay_OUT[nSlave];
                            break;
                        // Selectors 31 to 34 read this slave's SET_OUT2_N to SET_OUT5_N (FLAG49-256).
                        case 31:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 305];
                            U_Cond2_Method = SET_OUT2_N[nSlave];
                            break;
                        case 32:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 369];
                            U_Cond2_Method = SET_OUT3_N[nSlave];
                            break;
                        case 33:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 433];
                            U_Cond2_Method = SET_OUT4_N[nSlave];
                            break;
                        case 34:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 497];
                            U_Cond2_Method = SET_OUT5_N[nSlave];
                            break;
                        // The global flag words do not depend on nSlave. Code 1030 under selector
                        // 9 gives OUT_table_N[5] on Global_Flag.
                        case 9:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1025];
                            U_Cond2_Method = Global_Flag;
                            break;
                        case 49:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1089];
                            U_Cond2_Method = Global_Flag2;
                            break;
                        // The TP input words use bases 1281 and 1345, as in the first start
                        // switch.
                        case 10:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1281];
                            U_Cond2_Method = (UInt64)SET_TP1_IN;
                            break;
                        case 11:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1345];
                            U_Cond2_Method = (UInt64)SET_TP2_IN;
                            break;
                        // For example, selector 13 with code 1860 gives 1860 - 1857 = 3, so
                        // OUT_table_N[3] is tested against SET_N1_2_IN.
                        case 12:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1793];
                            U_Cond2_Method = (UInt64)SET_N1_1_IN;
                            break;
                        case 13:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1857];
                            U_Cond2_Method = (UInt64)SET_N1_2_IN;
                            break;
                        case 14:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1921];
                            U_Cond2_Method = (UInt64)SET_N1_3_IN;
                            break;
                        case 15:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 1985];
                            U_Cond2_Method = (UInt64)SET_N1_4_IN;
                            break;
                        // The N1 output words for selectors 16 to 19 are stored without a cast.
                        case 16:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 2049];
                            U_Cond2_Method = SET_N1_1_OUT;
                            break;
                        case 17:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 2113];
                            U_Cond2_Method = SET_N1_2_OUT;
                            break;
                        case 18:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 2177];
                            U_Cond2_Method = SET_N1_3_OUT;
                            break;
                        case 19:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 2241];
                            U_Cond2_Method = SET_N1_4_OUT;
                            break;
                        // Only the mask is set for the checkbox selectors. U_Cond2_Method keeps
                        // its previous content, which the checkbox evaluation does not read.
                        case 20:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 8193];
                            break;
                        case 30:
                            iPRG9 = OUT_table_N[U_PRG[aaa, 3] - 8209];
                            break;
                        // The banding works as in the first start switch. For example, code 12289
                        // + 100 gives offset 100 in the second band, so the source is
                        // Relay_OUT2[1] and the mask is OUT_table_N[52].
                        case 41:
                            iPRG_hosei = U_PRG[aaa, 3] - 12289;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[1];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[1];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[1];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[1];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[1];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 42 uses base 12545. Offset 180 lands in the fourth band at
                        // position 4, giving Relay_OUT4[2].
                        case 42:
                            iPRG_hosei = U_PRG[aaa, 3] - 12545;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[2];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[2];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[2];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[2];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[2];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 43 uses base 12801. Offset 10 stays in the first band, giving
                        // Relay_OUT[3] with OUT_table_N[10].
                        case 43:
                            iPRG_hosei = U_PRG[aaa, 3] - 12801;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[3];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[3];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[3];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[3];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[3];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 44 uses base 13057. Offset 111 is the last position of the
                        // second band, Relay_OUT2[4] with OUT_table_N[63].
                        case 44:
                            iPRG_hosei = U_PRG[aaa, 3] - 13057;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[4];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[4];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[4];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[4];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[4];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 45 uses base 13313. Offset 112 is position 0 of the third band,
                        // Relay_OUT3[5].
                        case 45:
                            iPRG_hosei = U_PRG[aaa, 3] - 13313;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[5];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[5];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[5];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[5];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[5];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 46 uses base 13569. Offset 239 is the last position of the
                        // fourth band, Relay_OUT4[6] with OUT_table_N[63].
                        case 46:
                            iPRG_hosei = U_PRG[aaa, 3] - 13569;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[6];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[6];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[6];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[6];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[6];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 47 uses base 13825. Offset 255, the highest code accepted,
                        // gives position 15 of Relay_OUT5[7].
                        case 47:
                            iPRG_hosei = U_PRG[aaa, 3] - 13825;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[7];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[7];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[7];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[7];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[7];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 48 uses base 14081. Offset 176 starts the fourth band, giving
                        // Relay_OUT4[8] with OUT_table_N[0].
                        case 48:
                            iPRG_hosei = U_PRG[aaa, 3] - 14081;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Cond2_Method = Relay_OUT[8];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Cond2_Method = Relay_OUT2[8];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Cond2_Method = Relay_OUT3[8];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Cond2_Method = Relay_OUT4[8];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Cond2_Method = Relay_OUT5[8];
                            }
                            iPRG9 = OUT_table_N[iPRG_no];
                            break;

                    }//	switch




                    //---SPAN1_SEL

                    switch (U_Span1_Sel[aaa])
                    {
                        // The first reset operand, from column 7, is decoded into sPRG3 and
                        // U_Span1_Method. The bases match the start switches, but here Relay_OUT
                        // of this slave is selector 6 rather than 8.
                        case 1:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1];
                            U_Span1_Method = (UInt64)SET_IN[nSlave];
                            break;
                        // For example, selector 2 with code 110 gives OUT_table_N[9] tested
                        // against SET_OUT_N[nSlave].
                        case 2:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 101];
                            U_Span1_Method = SET_OUT_N[nSlave];
                            break;
                        // Selector 6 with base 257 reads this slave's Relay_OUT. In the reset
                        // evaluation, 6 is a bit test, unlike in the start evaluation where it
                        // follows a flash flag.
                        case 6:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 257];
                            U_Span1_Method = Relay_OUT[nSlave];
                            break;
                        // Selectors 31 to 34 read this slave's SET_OUT2_N to SET_OUT5_N (FLAG49-256).
                        case 31:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 305];
                            U_Span1_Method = SET_OUT2_N[nSlave];
                            break;
                        case 32:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 369];
                            U_Span1_Method = SET_OUT3_N[nSlave];
                            break;
                        case 33:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 433];
                            U_Span1_Method = SET_OUT4_N[nSlave];
                            break;
                        case 34:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 497];
                            U_Span1_Method = SET_OUT5_N[nSlave];
                            break;
                        // The global words are shared by all slaves, so a reset on them can clear
                        // outputs on every slave that tests the same position.
                        case 9:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1025];
                            U_Span1_Method = Global_Flag;
                            break;
                        case 49:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1089];
                            U_Span1_Method = Global_Flag2;
                            break;
                        // For example, selector 10 with code 1290 gives OUT_table_N[9] on
                        // SET_TP1_IN.
                        case 10:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1281];
                            U_Span1_Method = (UInt64)SET_TP1_IN;
                            break;
                        case 11:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1345];
                            U_Span1_Method = (UInt64)SET_TP2_IN;
                            break;
                        // Selectors 12 to 19 keep bases 1793 to 2241 in steps of 64. Code 2000
                        // under selector 15 gives OUT_table_N[15] on SET_N1_4_IN.
                        case 12:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1793];
                            U_Span1_Method = (UInt64)SET_N1_1_IN;
                            break;
                        case 13:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1857];
                            U_Span1_Method = (UInt64)SET_N1_2_IN;
                            break;
                        case 14:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1921];
                            U_Span1_Method = (UInt64)SET_N1_3_IN;
                            break;
                        case 15:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 1985];
                            U_Span1_Method = (UInt64)SET_N1_4_IN;
                            break;
                        // The N1 output words for selectors 16 to 19 are assigned without a cast.
                        case 16:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 2049];
                            U_Span1_Method = SET_N1_1_OUT;
                            break;
                        case 17:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 2113];
                            U_Span1_Method = SET_N1_2_OUT;
                            break;
                        case 18:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 2177];
                            U_Span1_Method = SET_N1_3_OUT;
                            break;
                        case 19:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 2241];
                            U_Span1_Method = SET_N1_4_OUT;
                            break;
                        // The checkbox selectors set only sPRG3. The reset evaluation for 20 and
                        // 30 tests it against the checkbox words.
                        case 20:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 8193];
                            break;
                        case 30:
                            sPRG3 = OUT_table_N[U_PRG[aaa, 7] - 8209];
                            break;
                        // The banding is the same as in the start switches. Code 12289 + 20 gives
                        // Relay_OUT[1] with mask OUT_table_N[20].
                        case 41:
                            iPRG_hosei = U_PRG[aaa, 7] - 12289;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[1];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[1];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[1];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[1];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[1];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 42 uses base 12545. Offset 70 gives position 22 of
                        // Relay_OUT2[2].
                        case 42:
                            iPRG_hosei = U_PRG[aaa, 7] - 12545;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[2];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[2];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[2];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[2];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[2];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 43 uses base 12801. Offset 150 gives position 38 of
                        // Relay_OUT3[3].
                        case 43:
                            iPRG_hosei = U_PRG[aaa, 7] - 12801;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[3];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[3];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[3];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[3];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[3];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 44 uses base 13057. Offset 200 gives position 24 of
                        // Relay_OUT4[4].
                        case 44:
                            iPRG_hosei = U_PRG[aaa, 7] - 13057;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[4];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[4];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[4];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[4];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[4];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 45 uses base 13313. Offset 250 gives position 10 of
                        // Relay_OUT5[5].
                        case 45:
                            iPRG_hosei = U_PRG[aaa, 7] - 13313;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[5];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[5];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[5];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[5];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[5];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 46 uses base 13569. Offset 47 is still the first band, position
                        // 47 of Relay_OUT[6].
                        case 46:
                            iPRG_hosei = U_PRG[aaa, 7] - 13569;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[6];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[6];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[6];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[6];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[6];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 47 uses base 13825. Offset 48 moves to position 0 of
                        // Relay_OUT2[7].
                        case 47:
                            iPRG_hosei = U_PRG[aaa, 7] - 13825;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[7];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[7];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[7];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[7];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[7];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 48 uses base 14081. Offset 175 is position 63 of Relay_OUT3[8].
                        case 48:
                            iPRG_hosei = U_PRG[aaa, 7] - 14081;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span1_Method = Relay_OUT[8];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span1_Method = Relay_OUT2[8];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span1_Method = Relay_OUT3[8];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span1_Method = Relay_OUT4[8];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span1_Method = Relay_OUT5[8];
                            }
                            sPRG3 = OUT_table_N[iPRG_no];
                            break;

                    }//	switch




                    //---SPAN2_SEL

                    switch (U_Span2_Sel[aaa])
                    {
                        // The second reset operand, from column 10, is decoded into iPRG10 and
                        // U_Span2_Method. It uses the same selector numbering as the first reset
                        // switch, with 6 for this slave's Relay_OUT.
                        case 1:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1];
                            U_Span2_Method = (UInt64)SET_IN[nSlave];
                            break;
                        // For example, selector 2 with code 102 gives OUT_table_N[1] against
                        // SET_OUT_N[nSlave].
                        case 2:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 101];
                            U_Span2_Method = SET_OUT_N[nSlave];
                            break;
                        // Code 257 under selector 6 is position 0 of this slave's Relay_OUT.
                        case 6:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 257];
                            U_Span2_Method = Relay_OUT[nSlave];
                            break;
                        // Selectors 31 to 34 read this slave's SET_OUT2_N to SET_OUT5_N (FLAG49-256).
                        case 31:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 305];
                            U_Span2_Method = SET_OUT2_N[nSlave];
                            break;
                        case 32:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 369];
                            U_Span2_Method = SET_OUT3_N[nSlave];
                            break;
                        case 33:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 433];
                            U_Span2_Method = SET_OUT4_N[nSlave];
                            break;
                        case 34:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 497];
                            U_Span2_Method = SET_OUT5_N[nSlave];
                            break;
                        case 9:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1025];
                            U_Span2_Method = Global_Flag;
                            break;
                        // Global_Flag2 uses base 1089, so code 1152 gives OUT_table_N[63].
                        case 49:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1089];
                            U_Span2_Method = Global_Flag2;
                            break;
                        case 10:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1281];
                            U_Span2_Method = (UInt64)SET_TP1_IN;
                            break;
                        case 11:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1345];
                            U_Span2_Method = (UInt64)SET_TP2_IN;
                            break;
                        // For example, selector 14 with code 1925 gives OUT_table_N[4] against
                        // SET_N1_3_IN.
                        case 12:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1793];
                            U_Span2_Method = (UInt64)SET_N1_1_IN;
                            break;
                        case 13:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1857];
                            U_Span2_Method = (UInt64)SET_N1_2_IN;
                            break;
                        case 14:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1921];
                            U_Span2_Method = (UInt64)SET_N1_3_IN;
                            break;
                        case 15:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 1985];
                            U_Span2_Method = (UInt64)SET_N1_4_IN;
                            break;
                        // The N1 output words are taken as they are, without a cast.
                        case 16:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 2049];
                            U_Span2_Method = SET_N1_1_OUT;
                            break;
                        case 17:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 2113];
                            U_Span2_Method = SET_N1_2_OUT;
                            break;
                        case 18:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 2177];
                            U_Span2_Method = SET_N1_3_OUT;
                            break;
                        case 19:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 2241];
                            U_Span2_Method = SET_N1_4_OUT;
                            break;
                        // For selectors 20 and 30 only the mask is decoded. The second reset test
                        // compares it with the checkbox words.
                        case 20:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 8193];
                            break;
                        case 30:
                            iPRG10 = OUT_table_N[U_PRG[aaa, 10] - 8209];
                            break;
                        // The banding matches the other switches. Code 12289 + 5 gives position 5
                        // of Relay_OUT[1].
                        case 41:
                            iPRG_hosei = U_PRG[aaa, 10] - 12289;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[1];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[1];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[1];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[1];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[1];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 42 uses base 12545. Offset 64 gives position 16 of
                        // Relay_OUT2[2].
                        case 42:
                            iPRG_hosei = U_PRG[aaa, 10] - 12545;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[2];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[2];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[2];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[2];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[2];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 43 uses base 12801. Offset 120 gives position 8 of
                        // Relay_OUT3[3].
                        case 43:
                            iPRG_hosei = U_PRG[aaa, 10] - 12801;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[3];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[3];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[3];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[3];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[3];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 44 uses base 13057. Offset 190 gives position 14 of
                        // Relay_OUT4[4].
                        case 44:
                            iPRG_hosei = U_PRG[aaa, 10] - 13057;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[4];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[4];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[4];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[4];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[4];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 45 uses base 13313. Offset 241 gives position 1 of
                        // Relay_OUT5[5].
                        case 45:
                            iPRG_hosei = U_PRG[aaa, 10] - 13313;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[5];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[5];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[5];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[5];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[5];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 46 uses base 13569. Offset 100 gives position 52 of
                        // Relay_OUT2[6].
                        case 46:
                            iPRG_hosei = U_PRG[aaa, 10] - 13569;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[6];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[6];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[6];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[6];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[6];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 47 uses base 13825. Offset 176 gives position 0 of
                        // Relay_OUT4[7].
                        case 47:
                            iPRG_hosei = U_PRG[aaa, 10] - 13825;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[7];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[7];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[7];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[7];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[7];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;
                        // Selector 48 uses base 14081. Offset 30 gives position 30 of
                        // Relay_OUT[8].
                        case 48:
                            iPRG_hosei = U_PRG[aaa, 10] - 14081;
                            if (iPRG_hosei < 48)
                            {
                                iPRG_no = iPRG_hosei;
                                U_Span2_Method = Relay_OUT[8];
                            }
                            else if (iPRG_hosei < 112)
                            {
                                iPRG_no = iPRG_hosei - 48;
                                U_Span2_Method = Relay_OUT2[8];
                            }
                            else if (iPRG_hosei < 176)
                            {
                                iPRG_no = iPRG_hosei - 112;
                                U_Span2_Method = Relay_OUT3[8];
                            }
                            else if (iPRG_hosei < 240)
                            {
                                iPRG_no = iPRG_hosei - 176;
                                U_Span2_Method = Relay_OUT4[8];
                            }
                            else if (iPRG_hosei < 256)
                            {
                                iPRG_no = iPRG_hosei - 240;
                                U_Span2_Method = Relay_OUT5[8];
                            }
                            iPRG10 = OUT_table_N[iPRG_no];
                            break;

                    }//	switch



                    // The delay is read here so that state 1 and state 2 below compare U_counter
                    // against the current output's column 6.
                    I = U_PRG[aaa, 6];

                    //---COND_CAL



                    U_Cond1 = 0;

                    // Column 1 sets the polarity of the first start test: 1 requires the condition
                    // and 2 requires its absence. Any other value leaves U_Cond1 at 0, so the
                    // output can then start only through a second test combined by OR.
                    if (U_PRG[aaa, 1] == 1)
                    {
                        switch (U_Cond1_Sel[aaa])
                        {
                            // For bit sources the positive test passes only when every mask bit is
                            // set in the source word. For example, mask 0x4 against word 0x6 gives
                            // 0x4, a match, while against 0x3 it gives 0, no match.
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
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:
                            case 47:
                            case 48:
                            case 49:
                                //最上位OFF以外　入力or出力
                                if ((U_Cond1_Method & iPRG0) == iPRG0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            // In positive polarity selector 3 is a test that always passes.
                            case 3:
                                //最上位OFF
                                U_Cond1 = 1;
                                break;
                            // Selector 4 follows this slave's ListRUN_INI_flag_N entry and passes
                            // only when it equals exactly 1.
                            case 4:
                                //RUN
                                if (ListRUN_INI_flag_N[nSlave] == 1)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            // Selectors 5, 6 and 7 follow this slave's three flash flags, so a
                            // start tied to one of them rises each time that flag turns to 1.
                            case 5:
                                //T1
                                if (ListU_Flash_flag1[nSlave] == 1)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            case 6:
                                //T2
                                if (ListU_Flash_flag2[nSlave] == 1)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            case 7:
                                //T3
                                if (ListU_Flash_flag3[nSlave] == 1)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            // Selector 20 tests SET_CHECKBOX_ON_N, with the mask widened to Int64
                            // for the comparison.
                            case 20:
                                //CHECKBOX_ON
                                if ((SET_CHECKBOX_ON_N & (Int64)iPRG0) == (Int64)iPRG0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            // Selector 30 tests SET_CHECKBOX_ONOFF_N. Its negative form reads a
                            // separate word, SET_CHECKBOX_ONOFF_Mismatch_N, instead of inverting
                            // this one, so both words must be current.
                            case 30:
                                //CHECKBOX
                                if ((SET_CHECKBOX_ONOFF_N & iPRG0) == iPRG0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                        }
                    }

                    // In negative polarity a bit test passes when at least one mask bit is clear.
                    // With a multi-bit mask this is not the same as all bits being clear: mask 0x6
                    // against word 0x2 still passes.
                    if (U_PRG[aaa, 1] == 2)
                    {
                        switch (U_Cond1_Sel[aaa])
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
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:
                            case 47:
                            case 48:
                            case 49:
                                //最上位OFF以外　入力or出力
                                if ((U_Cond1_Method & iPRG0) != iPRG0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            // Negative selector 3 always fails, so a first test set up this way
                            // never starts the output on its own.
                            case 3:
                                //最上位OFF
                                U_Cond1 = 0;
                                break;
                            // The flags are tested for exactly 0 here and exactly 1 in the
                            // positive form. A flag holding any other value fails both polarities.
                            case 4:
                                //RUN
                                if (ListRUN_INI_flag_N[nSlave] == 0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            case 5:
                                //T1
                                if (ListU_Flash_flag1[nSlave] == 0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            case 6:
                                //T2
                                if (ListU_Flash_flag2[nSlave] == 0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            case 7:
                                //T3
                                if (ListU_Flash_flag3[nSlave] == 0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            // For selector 20 the negative form reads SET_CHECKBOX_OFF_N, a word
                            // of its own, rather than the complement of SET_CHECKBOX_ON_N.
                            case 20:
                                //CHECKBOX_ON
                                if ((SET_CHECKBOX_OFF_N & (Int64)iPRG0) == (Int64)iPRG0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                            // The negative form of selector 30 passes when all mask bits are set
                            // in SET_CHECKBOX_ONOFF_Mismatch_N.
                            case 30:
                                //CHECKBOX
                                if ((SET_CHECKBOX_ONOFF_Mismatch_N & iPRG0) == iPRG0)
                                {
                                    U_Cond1 = 1;
                                }
                                break;
                        }
                    }


                    // Column 2 set to 1 combines the second test by AND. The test runs only after
                    // the first test passed and overwrites U_Cond1 with its own result. If the
                    // first test failed, U_Cond1 stays 0 whatever the second operand shows.
                    if (U_PRG[aaa, 2] == 1 && U_Cond1 == 1)
                    {
                        // Column 4 sets the second test's polarity the same way column 1 does. If
                        // it is neither 1 nor 2, no second test runs and U_Cond1 keeps the 1 from
                        // the first test.
                        if (U_PRG[aaa, 4] == 1)
                        {
                            switch (U_Cond2_Sel[aaa])
                            {
                                // Every branch here writes U_Cond1 both ways, which makes this an
                                // AND: a failing second test clears the start condition.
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
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 41:
                                case 42:
                                case 43:
                                case 44:
                                case 45:
                                case 46:
                                case 47:
                                case 48:
                                case 49:
                                    //最上位OFF以外　入力or出力
                                    if ((U_Cond2_Method & iPRG9) == iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                // Positive selector 3 passes unconditionally, so AND with it
                                // leaves the first result unchanged.
                                case 3:
                                    //最上位OFF
                                    U_Cond1 = 1;
                                    break;
                                // A RUN flag of exactly 1 passes. Any other value clears the start
                                // condition.
                                case 4:
                                    //RUN
                                    if (ListRUN_INI_flag_N[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                // Tying the AND to a flash flag makes U_Cond1 follow the flag
                                // while the first test holds, so each return of the flag to 1 is a
                                // new rising edge.
                                case 5:
                                    //T1
                                    if (ListU_Flash_flag1[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                case 6:
                                    //T2
                                    if (ListU_Flash_flag2[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                case 7:
                                    //T3
                                    if (ListU_Flash_flag3[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                // The checkbox-on word is compared with the Int64 mask. A single
                                // bit clear in it clears U_Cond1.
                                case 20:
                                    //CHECKBOX_ON
                                    if ((SET_CHECKBOX_ON_N & (Int64)iPRG9) == (Int64)iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                // Selector 30 compares SET_CHECKBOX_ONOFF_N against the mask and
                                // clears U_Cond1 on any missing bit.
                                case 30:
                                    //CHECKBOX
                                    if ((SET_CHECKBOX_ONOFF_N & iPRG9) == iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                            }
                        }


                        // With negative polarity the AND requires the second operand to be absent,
                        // or its flags to be 0.
                        if (U_PRG[aaa, 4] == 2)
                        {
                            switch (U_Cond2_Sel[aaa])
                            {
                                // The test passes when at least one mask bit is clear. If the
                                // whole mask is set, the start condition is cleared.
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
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 41:
                                case 42:
                                case 43:
                                case 44:
                                case 45:
                                case 46:
                                case 47:
                                case 48:
                                case 49:
                                    //最上位OFF以外　入力or出力
                                    if ((U_Cond2_Method & iPRG9) != iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                // Negative selector 3 always fails, so AND with it disables the
                                // start for this output.
                                case 3:
                                    //最上位OFF
                                    U_Cond1 = 0;
                                    break;
                                // The start holds only while the RUN flag is exactly 0.
                                case 4:
                                    //RUN
                                    if (ListRUN_INI_flag_N[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                case 5:
                                    //T1
                                    if (ListU_Flash_flag1[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                case 6:
                                    //T2
                                    if (ListU_Flash_flag2[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                case 7:
                                    //T3
                                    if (ListU_Flash_flag3[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                // The second test reads SET_CHECKBOX_OFF_N, like the negative
                                // first test.
                                case 20:
                                    //CHECKBOX_ON
                                    if ((SET_CHECKBOX_OFF_N & (Int64)iPRG9) == (Int64)iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                                // This passes when the mask is fully present in
                                // SET_CHECKBOX_ONOFF_Mismatch_N.
                                case 30:
                                    //CHECKBOX
                                    if ((SET_CHECKBOX_ONOFF_Mismatch_N & iPRG9) == iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    else
                                    {
                                        U_Cond1 = 0;
                                    }
                                    break;
                            }
                        }


                    }




                    // Column 2 set to 2 combines by OR. The second test can only raise U_Cond1 to
                    // 1 and never clears it, so a passing first test survives a failing second
                    // test. Any column 2 value other than 1 or 2 ignores the second operand.
                    if (U_PRG[aaa, 2] == 2)
                    {


                        if (U_PRG[aaa, 4] == 1)
                        {
                            switch (U_Cond2_Sel[aaa])
                            {
                                // With positive polarity the OR adds the case of all mask bits
                                // being set in the second source word.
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
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 41:
                                case 42:
                                case 43:
                                case 44:
                                case 45:
                                case 46:
                                case 47:
                                case 48:
                                case 49:
                                    //最上位OFF以外　入力or出力
                                    if ((U_Cond2_Method & iPRG9) == iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                // Positive selector 3 always passes, so the OR makes the start
                                // condition permanently 1 and, through the edge check, allows only
                                // one start until it drops.
                                case 3:
                                    //最上位OFF
                                    U_Cond1 = 1;
                                    break;
                                // The OR raises the condition while the RUN flag is exactly 1.
                                case 4:
                                    //RUN
                                    if (ListRUN_INI_flag_N[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 5:
                                    //T1
                                    if (ListU_Flash_flag1[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 6:
                                    //T2
                                    if (ListU_Flash_flag2[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 7:
                                    //T3
                                    if (ListU_Flash_flag3[nSlave] == 1)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                // The OR raises the condition when every mask bit is set in
                                // SET_CHECKBOX_ON_N.
                                case 20:
                                    //CHECKBOX_ON
                                    if ((SET_CHECKBOX_ON_N & (Int64)iPRG9) == (Int64)iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 30:
                                    //CHECKBOX
                                    if ((SET_CHECKBOX_ONOFF_N & iPRG9) == iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                            }
                        }



                        // Negative selector 3 has no case here, so it leaves U_Cond1 unchanged.
                        // That gives the same result as OR with a test that always fails.
                        if (U_PRG[aaa, 4] == 2)
                        {
                            switch (U_Cond2_Sel[aaa])
                            {
                                // The OR raises the condition when at least one mask bit is clear
                                // in the second source word.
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
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 41:
                                case 42:
                                case 43:
                                case 44:
                                case 45:
                                case 46:
                                case 47:
                                case 48:
                                case 49:
                                    //最上位OFF以外　入力or出力
                                    if ((U_Cond2_Method & iPRG9) != iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                // The OR raises the condition while the RUN flag is exactly 0.
                                case 4:
                                    //RUN
                                    if (ListRUN_INI_flag_N[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 5:
                                    //T1
                                    if (ListU_Flash_flag1[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 6:
                                    //T2
                                    if (ListU_Flash_flag2[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 7:
                                    //T3
                                    if (ListU_Flash_flag3[nSlave] == 0)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                // The negative OR tests SET_CHECKBOX_OFF_N with the all-bits rule.
                                case 20:
                                    //CHECKBOX_ON
                                    if ((SET_CHECKBOX_OFF_N & (Int64)iPRG9) == (Int64)iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                                case 30:
                                    //CHECKBOX
                                    if ((SET_CHECKBOX_ONOFF_Mismatch_N & iPRG9) == iPRG9)
                                    {
                                        U_Cond1 = 1;
                                    }
                                    break;
                            }
                        }

                    }



                    //---SPAN1_CAL

                    U_Span1 = 0;


                    // The first reset test runs only while no chained second stage is armed. Once
                    // column 9 mode 3 has set U_Span2_flag, U_Span1 starts each pass at 0 and only
                    // the second stage can raise it.
                    if (U_Span2_flag[aaa] == 0)
                    {
                        switch (U_Span1_Sel[aaa])
                        {
                            // Column 8 chooses the match mode for bit sources. 0xFF00 resets when
                            // all mask bits are set, and 0xFF01 when at least one is clear. Any
                            // other value never resets through these selectors.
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
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:
                            case 47:
                            case 48:
                            case 49:
                                if (U_PRG[aaa, 8] == 0xFF00 && (U_Span1_Method & sPRG3) == sPRG3)
                                {
                                    U_Span1 = 1;
                                }

                                if (U_PRG[aaa, 8] == 0xFF01 && (U_Span1_Method & sPRG3) != sPRG3)
                                {
                                    U_Span1 = 1;
                                }
                                break;
                            // Selector 3 resets on the start condition computed above this pass.
                            // 0xFF00 resets while U_Cond1 is 1 and 0xFF01 while it is 0, so with
                            // 0xFF01 a latched output drops as soon as its start condition falls.
                            case 3:
                                if (U_PRG[aaa, 8] == 0xFF00 && U_Cond1 == 1)
                                {
                                    U_Span1 = 1;
                                }
                                if (U_PRG[aaa, 8] == 0xFF01 && U_Cond1 == 0)
                                {
                                    U_Span1 = 1;
                                }
                                break;

                            // Selector 4 is a timed reset that runs only while the output is
                            // latched, in state 3. It sets U_CNT_ENA to 2 while waiting, and when
                            // U_counter1 reaches the limit it raises U_Span1 and sets U_CNT_ENA
                            // back to 0.
                            case 4:
                                if (U_PRG_flag[aaa] == 3)
                                {
                                    U_CNT_ENA[aaa] = 2;

                                    // Settings up to 0xEA60 are a count multiplied by 10. For
                                    // example, a setting of 30 resets once U_counter1 reaches 300.
                                    // A setting of 0 resets on the first pass in state 3, because
                                    // U_counter1 is zeroed when the output latches.
                                    if (U_PRG[aaa, 8] <= 0xEA60)
                                    {
                                        if (U_counter1[aaa] >= U_PRG[aaa, 8] * 10)
                                        {
                                            U_Span1 = 1;
                                            U_CNT_ENA[aaa] = 0;
                                        }
                                    }
                                    else if (U_PRG[aaa, 8] == 0xFE00)
                                    {
                                        // 0xFE00 takes the limit from this slave's SET_TIMER1, and
                                        // 0xFE01 below takes it from SET_TIMER2, both unscaled.
                                        // Any other value above 0xEA60 never ends the timed reset,
                                        // and U_CNT_ENA stays at 2.
                                        if (U_counter1[aaa] >= SET_TIMER1[nSlave])
                                        {
                                            U_Span1 = 1;
                                            U_CNT_ENA[aaa] = 0;
                                        }
                                    }
                                    else if (U_PRG[aaa, 8] == 0xFE01)
                                    {
                                        if (U_counter1[aaa] >= SET_TIMER2[nSlave])
                                        {
                                            U_Span1 = 1;
                                            U_CNT_ENA[aaa] = 0;
                                        }
                                    }

                                }
                                break;

                            // Selector 5 resets on every pass when column 8 is 0xFF00 and never
                            // otherwise. With 0xFF00 a latched output is cleared again at the end
                            // of the same pass, so it never stays on.
                            case 5:
                                if (U_PRG[aaa, 8] == 0xFF00)
                                {
                                    U_Span1 = 1;
                                }
                                break;
                            // Selector 20 resets on SET_CHECKBOX_ON_N with 0xFF00 or on
                            // SET_CHECKBOX_OFF_N with 0xFF01, using the all-bits rule.
                            case 20:
                                if (U_PRG[aaa, 8] == 0xFF00)
                                {
                                    if ((SET_CHECKBOX_ON_N & (Int64)sPRG3) == (Int64)sPRG3)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                if (U_PRG[aaa, 8] == 0xFF01)
                                {
                                    if ((SET_CHECKBOX_OFF_N & (Int64)sPRG3) == (Int64)sPRG3)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                break;
                            // Selector 30 resets on SET_CHECKBOX_ONOFF_N with 0xFF00 or on
                            // SET_CHECKBOX_ONOFF_Mismatch_N with 0xFF01.
                            case 30:
                                if (U_PRG[aaa, 8] == 0xFF00)
                                {
                                    if ((SET_CHECKBOX_ONOFF_N & sPRG3) == sPRG3)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                if (U_PRG[aaa, 8] == 0xFF01)
                                {
                                    if ((SET_CHECKBOX_ONOFF_Mismatch_N & sPRG3) == sPRG3)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                break;
                        }


                    }//if (U_Span2_flag[aaa] == 0)




                    //---SPAN2_CAL

                    if (U_PRG[aaa, 9] == 1)
                    {
                        // Column 9 set to 1 combines the second reset test by AND. The test runs
                        // only when the first test fired and then replaces U_Span1 with its own
                        // result, so both must hold for a reset.
                        if (U_Span1 == 1)
                        {
                            switch (U_Span2_Sel[aaa])
                            {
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
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 41:
                                case 42:
                                case 43:
                                case 44:
                                case 45:
                                case 46:
                                case 47:
                                case 48:
                                case 49:



                                    // Column 11 does for the second test what column 8 does for
                                    // the first: 0xFF00 needs a full match and 0xFF01 a mismatch.
                                    // Any other value leaves U_Span1 at 1 from the first test.
                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        if ((U_Span2_Method & iPRG10) == iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }

                                    if (U_PRG[aaa, 11] == 0xFF01)
                                    {
                                        if ((U_Span2_Method & iPRG10) != iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }

                                    break;

                                // Selector 3 again compares against U_Cond1. For example, with
                                // 0xFF01 the reset fires only while the start condition is 0.
                                case 3:

                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        if (U_Cond1 == 1)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }

                                    if (U_PRG[aaa, 11] == 0xFF01)
                                    {
                                        if (U_Cond1 == 0)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }

                                    break;


                                // In AND mode the timed second test forces U_Span1 to 0 outside
                                // state 3 and while the limit is not yet reached. A reset from the
                                // first test is therefore held back until the time has passed.
                                case 4:

                                    if (U_PRG_flag[aaa] == 3)
                                    {
                                        U_CNT_ENA[aaa] = 2;

                                        // The count is multiplied by 10, as for the first test. A
                                        // setting of 5 needs U_counter1 to reach 50, and until
                                        // then the first test's reset is vetoed.
                                        if (U_PRG[aaa, 11] <= 0xEA60)
                                        {
                                            if (U_counter1[aaa] >= U_PRG[aaa, 11] * 10)
                                            {
                                                U_Span1 = 1;
                                                U_CNT_ENA[aaa] = 0;
                                            }
                                            else
                                            {
                                                U_Span1 = 0;
                                            }
                                        }
                                        else if (U_PRG[aaa, 11] == 0xFE00)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER1[nSlave])
                                            {
                                                U_Span1 = 1;
                                                U_CNT_ENA[aaa] = 0;
                                            }
                                            else
                                            {
                                                U_Span1 = 0;
                                            }
                                        }
                                        else if (U_PRG[aaa, 11] == 0xFE01)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER2[nSlave])
                                            {
                                                U_Span1 = 1;
                                                U_CNT_ENA[aaa] = 0;
                                            }
                                            else
                                            {
                                                U_Span1 = 0;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        U_Span1 = 0;
                                    }

                                    break;

                                // With 0xFF00, selector 5 passes the first test's reset through.
                                // With 0xFF01 it vetoes it.
                                case 5:

                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        U_Span1 = 1;
                                    }

                                    if (U_PRG[aaa, 11] == 0xFF01)
                                    {
                                        U_Span1 = 0;
                                    }
                                    break;

                                // Checkbox selector 20 with 0xFF00 tests SET_CHECKBOX_ON_N. Any
                                // missing bit cancels the reset.
                                case 20:
                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        if ((SET_CHECKBOX_ON_N & (Int64)iPRG10) == (Int64)iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }

                                    // With 0xFF01 this test reads SET_CHECKBOX_OFF_N with the
                                    // all-bits rule.
                                    if (U_PRG[aaa, 11] == 0xFF01)
                                    {
                                        if ((SET_CHECKBOX_OFF_N & (Int64)iPRG10) == (Int64)iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }

                                    break;
                                // Selector 30 uses SET_CHECKBOX_ONOFF_N with 0xFF00 and
                                // SET_CHECKBOX_ONOFF_Mismatch_N with 0xFF01.
                                case 30:
                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        if ((SET_CHECKBOX_ONOFF_N & iPRG10) == iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }

                                    if (U_PRG[aaa, 11] == 0xFF01)
                                    {
                                        if ((SET_CHECKBOX_ONOFF_Mismatch_N & iPRG10) == iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                        else
                                        {
                                            U_Span1 = 0;
                                        }
                                    }
                                    break;
                            }
                        }//if (U_Span1 == 1)
                    }//if(U_PRG[aaa,9] == 1 )




                    // Column 9 set to 2 combines by OR. The second test may raise U_Span1 but
                    // never lowers a reset already found by the first test.
                    if (U_PRG[aaa, 9] == 2)
                    {
                        switch (U_Span2_Sel[aaa])
                        {

                            // With 0xFF00 the OR adds a full match of the mask, and with 0xFF01 it
                            // adds a partial or complete mismatch.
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
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                            case 31:
                            case 32:
                            case 33:
                            case 34:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:
                            case 47:
                            case 48:
                            case 49:

                                if (U_PRG[aaa, 11] == 0xFF00 && (U_Span2_Method & iPRG10) == iPRG10)
                                {
                                    U_Span1 = 1;
                                }
                                if (U_PRG[aaa, 11] == 0xFF01 && (U_Span2_Method & iPRG10) != iPRG10)
                                {
                                    U_Span1 = 1;

                                }
                                break;

                            // Selector 3 can add a reset tied to U_Cond1 being 1 (0xFF00) or 0
                            // (0xFF01).
                            case 3:

                                if (U_PRG[aaa, 11] == 0xFF00 && U_Cond1 == 1)
                                {
                                    U_Span1 = 1;
                                }
                                if (U_PRG[aaa, 11] == 0xFF01 && U_Cond1 == 0)
                                {
                                    U_Span1 = 1;
                                }
                                break;

                            // The timed test runs only in state 3. Unlike AND mode, it leaves
                            // U_Span1 alone while the limit has not been reached.
                            case 4:

                                if (U_PRG_flag[aaa] == 3)
                                {
                                    U_CNT_ENA[aaa] = 2;

                                    if (U_PRG[aaa, 11] <= 0xEA60)
                                    {
                                        if (U_counter1[aaa] >= U_PRG[aaa, 11] * 10)
                                        {
                                            U_Span1 = 1;
                                            U_CNT_ENA[aaa] = 0;
                                        }
                                    }
                                    else if (U_PRG[aaa, 11] == 0xFE00)
                                    {
                                        if (U_counter1[aaa] >= SET_TIMER1[nSlave])
                                        {
                                            U_Span1 = 1;
                                            U_CNT_ENA[aaa] = 0;
                                        }
                                    }
                                    else if (U_PRG[aaa, 11] == 0xFE01)
                                    {
                                        if (U_counter1[aaa] >= SET_TIMER2[nSlave])
                                        {
                                            U_Span1 = 1;
                                            U_CNT_ENA[aaa] = 0;
                                        }
                                    }

                                }
                                break;

                            // With 0xFF00 selector 5 makes the reset fire on every pass.
                            case 5:
                                if (U_PRG[aaa, 11] == 0xFF00)
                                {
                                    U_Span1 = 1;
                                }
                                break;

                            // Checkbox selector 20 adds a reset on SET_CHECKBOX_ON_N (0xFF00) or
                            // SET_CHECKBOX_OFF_N (0xFF01).
                            case 20:
                                if (U_PRG[aaa, 11] == 0xFF00)
                                {
                                    if ((SET_CHECKBOX_ON_N & (Int64)iPRG10) == (Int64)iPRG10)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                if (U_PRG[aaa, 11] == 0xFF01)
                                {
                                    if ((SET_CHECKBOX_OFF_N & (Int64)iPRG10) == (Int64)iPRG10)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                break;
                            case 30:
                                if (U_PRG[aaa, 11] == 0xFF00)
                                {
                                    if ((SET_CHECKBOX_ONOFF_N & iPRG10) == iPRG10)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                if (U_PRG[aaa, 11] == 0xFF01)
                                {
                                    if ((SET_CHECKBOX_ONOFF_Mismatch_N & iPRG10) == iPRG10)
                                    {
                                        U_Span1 = 1;
                                    }
                                }
                                break;
                        }

                        // When either test resets, the armed chain flag and the timer enable are
                        // cleared, so the next latch starts from a clean state.
                        if (U_Span1 == 1)
                        {
                            U_Span2_flag[aaa] = 0;
                            U_CNT_ENA[aaa] = 0;
                        }
                    }//if(U_PRG[aaa,9] == 2 )



                    // Column 9 set to 3 chains the tests. The first reset test only arms the
                    // second stage, and the output resets only when the second test fires
                    // afterwards.
                    if (U_PRG[aaa, 9] == 3)
                    {

                        // Arming consumes the first result by setting U_Span1 back to 0 and zeroes
                        // U_counter1, so a timed second test measures from the moment of arming.
                        // With U_Span2_flag at 1, the first test is skipped on later passes until
                        // the stage is cleared.
                        if (U_Span1 == 1)
                        {
                            U_Span2_flag[aaa] = 1;
                            U_Span1 = 0;
                            U_counter1[aaa] = 0;
                        }


                        // The armed stage is checked in the same pass that armed it. For example,
                        // a timed second test with setting 0 sees U_counter1 = 0 ≥ 0 and resets at
                        // once.
                        if (U_Span2_flag[aaa] == 1)
                        {
                            switch (U_Span2_Sel[aaa])
                            {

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
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 41:
                                case 42:
                                case 43:
                                case 44:
                                case 45:
                                case 46:
                                case 47:
                                case 48:
                                case 49:

                                    // Bit selectors reset with 0xFF00 on a full mask match and
                                    // with 0xFF01 on any missing bit.
                                    if (U_PRG[aaa, 11] == 0xFF00 && (U_Span2_Method & iPRG10) == iPRG10)
                                    {
                                        U_Span1 = 1;
                                    }
                                    if (U_PRG[aaa, 11] == 0xFF01 && (U_Span2_Method & iPRG10) != iPRG10)
                                    {
                                        U_Span1 = 1;

                                    }
                                    break;

                                // Selector 3 lets the start condition end the armed stage: 0xFF00
                                // when U_Cond1 is 1, 0xFF01 when it is 0.
                                case 3:

                                    if (U_PRG[aaa, 11] == 0xFF00 && U_Cond1 == 1)
                                    {
                                        U_Span1 = 1;
                                    }
                                    if (U_PRG[aaa, 11] == 0xFF01 && U_Cond1 == 0)
                                    {
                                        U_Span1 = 1;
                                    }
                                    break;

                                // Here U_CNT_ENA is 3 instead of 2 while the armed timer runs. It
                                // is not cleared inside the comparisons, only when the stage fires
                                // below.
                                case 4:

                                    if (U_PRG_flag[aaa] == 3)
                                    {
                                        U_CNT_ENA[aaa] = 3;

                                        if (U_PRG[aaa, 11] <= 0xEA60)
                                        {
                                            if (U_counter1[aaa] >= U_PRG[aaa, 11] * 10)
                                            {
                                                U_Span1 = 1;
                                            }
                                        }
                                        else if (U_PRG[aaa, 11] == 0xFE00)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER1[nSlave])
                                            {
                                                U_Span1 = 1;
                                            }
                                        }
                                        else if (U_PRG[aaa, 11] == 0xFE01)
                                        {
                                            if (U_counter1[aaa] >= SET_TIMER2[nSlave])
                                            {
                                                U_Span1 = 1;
                                            }
                                        }

                                    }
                                    break;

                                // With 0xFF00 selector 5 fires on the same pass the stage is
                                // armed, so the chain then acts like a single first test.
                                case 5:
                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        U_Span1 = 1;
                                    }
                                    break;

                                // The checkbox tests match those of OR mode, reading
                                // SET_CHECKBOX_ON_N or SET_CHECKBOX_OFF_N.
                                case 20:
                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        if ((SET_CHECKBOX_ON_N & (Int64)iPRG10) == (Int64)iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                    }
                                    if (U_PRG[aaa, 11] == 0xFF01)
                                    {
                                        if ((SET_CHECKBOX_OFF_N & (Int64)iPRG10) == (Int64)iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                    }
                                    break;
                                case 30:
                                    if (U_PRG[aaa, 11] == 0xFF00)
                                    {
                                        if ((SET_CHECKBOX_ONOFF_N & iPRG10) == iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                    }
                                    if (U_PRG[aaa, 11] == 0xFF01)
                                    {
                                        if ((SET_CHECKBOX_ONOFF_Mismatch_N & iPRG10) == iPRG10)
                                        {
                                            U_Span1 = 1;
                                        }
                                    }
                                    break;
                            }


                            // Firing disarms the stage and clears U_CNT_ENA. The state machine
                            // below then acts on U_Span1 = 1.
                            if (U_Span1 == 1)
                            {
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }//if(U_Span2_flag[aaa] ==1)

                    }//if(U_PRG[aaa,9] == 3 )




                    //OUTPUTﾓｰﾄﾞ判断
                    if (U_PRG_flag[aaa] == 0)
                    {
                        //出力OFF
                        U_SET_OUT_memo[nSlave] &= ~U_OUT_Temp;
                        // In state 0 the output's bit is cleared in U_SET_OUT_memo on every pass.
                        // A start happens only on a rising edge, when U_Cond1 is 1 now and
                        // U_Cond_memo from the previous pass was 0, so a condition that stays true
                        // does not restart the output after a reset.
                        if (U_Cond1 == 1 && U_Cond_memo[aaa] == 0)
                        {
                            // Column 5 below 3 moves straight to that state: 1 for the on-delay, 2
                            // for the delay that requires the condition to hold, and 0 stays idle.
                            // U_counter is zeroed so the delay is timed from this edge.
                            if (U_PRG[aaa, 5] < 3)
                            {
                                U_PRG_flag[aaa] = U_PRG[aaa, 5];
                                U_counter[aaa] = 0;
                            }
                            else
                            {
                                // Column 5 of 3 or more counts rising edges instead, and the
                                // on-delay starts when the count equals column 5 minus 10. For
                                // example, column 5 = 13 enters state 1 on the third rising edge.
                                U_PRG_Time[aaa]++;

                                if (U_PRG_Time[aaa] == U_PRG[aaa, 5] - 10)
                                {
                                    U_PRG_flag[aaa] = 1;
                                    U_counter[aaa] = 0;
                                }
                            }
                        }

                        // In counting mode a reset while idle discards the edges counted so far.
                        if (U_PRG[aaa, 5] > 2 && U_Span1 == 1)
                        {
                            U_PRG_flag[aaa] = 0;
                            U_PRG_Time[aaa] = 0;
                        }
                    }//if(U_PRG_flag[aaa] == 0)


                    // State 1 waits for U_counter to reach the column 6 delay, with U_CNT_ENA set
                    // to 1. A reset cancels back to idle, but the start condition dropping does
                    // not.
                    if (U_PRG_flag[aaa] == 1)
                    {
                        //check the cond1
                        //ONDELAY TIMER CHECK

                        U_CNT_ENA[aaa] = 1;
                        if (U_Span1 == 1)
                        {
                            U_PRG_flag[aaa] = 0;
                            U_counter[aaa] = 0;
                            U_CNT_ENA[aaa] = 0;
                        }


                        // Delays up to 0xEA60 are multiplied by 10, so I = 5 latches once
                        // U_counter reaches 50. Because state 0 falls through into this block in
                        // the same pass, I = 0 latches on the very pass the start edge arrives.
                        if (I <= 0xEA60)
                        {
                            if (U_counter[aaa] >= I * 10)
                            {
                                // Latching sets the output bit, enters state 3, and zeroes
                                // U_counter1 and U_Span2_flag so timed and chained resets start
                                // fresh for this latch. U_CNT_ENA drops to 0 until a timed reset
                                // enables it again.
                                U_SET_OUT_memo[nSlave] |= U_OUT_Temp;
                                U_PRG_flag[aaa] = 3;
                                U_counter1[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }
                        else if (I == 0xFE00)
                        {
                            // 0xFE00 and 0xFE01 take the delay from this slave's SET_TIMER1 and
                            // SET_TIMER2 unscaled. Any other value above 0xEA60 never latches, and
                            // the output waits in state 1 until a reset.
                            if (U_counter[aaa] >= SET_TIMER1[nSlave])
                            {
                                U_SET_OUT_memo[nSlave] |= U_OUT_Temp;
                                U_PRG_flag[aaa] = 3;
                                U_counter1[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }
                        else if (I == 0xFE01)
                        {
                            if (U_counter[aaa] >= SET_TIMER2[nSlave])
                            {
                                U_SET_OUT_memo[nSlave] |= U_OUT_Temp;
                                U_PRG_flag[aaa] = 3;
                                U_counter1[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }

                    }//if(U_PRG_flag[aaa] == 1)




                    // State 2 differs from state 1 in one rule: the start condition must stay 1
                    // for the whole delay. If it falls to 0 before the time is reached, the output
                    // returns to idle without turning on.
                    if (U_PRG_flag[aaa] == 2)
                    {
                        //OFFDELAY TIMER CHECK

                        U_CNT_ENA[aaa] = 1;
                        if (U_Cond1 == 0)
                        {
                            U_PRG_flag[aaa] = 0;
                            U_counter[aaa] = 0;
                            U_CNT_ENA[aaa] = 0;
                        }
                        else
                        {


                            // A reset during the wait also returns the output to idle.
                            if (U_Span1 == 1)
                            {
                                U_PRG_flag[aaa] = 0;
                                U_counter[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }


                            // The same scaling applies as in state 1. For example, I = 20 latches
                            // once U_counter reaches 200, provided U_Cond1 has stayed 1 on every
                            // pass since the edge.
                            if (I <= 0xEA60)
                            {
                                if (U_counter[aaa] >= I * 10)
                                {
                                    U_SET_OUT_memo[nSlave] |= U_OUT_Temp;
                                    U_PRG_flag[aaa] = 3;
                                    U_counter1[aaa] = 0;
                                    U_Span2_flag[aaa] = 0;
                                    U_CNT_ENA[aaa] = 0;
                                }
                            }
                            else if (I == 0xFE00)
                            {
                                if (U_counter[aaa] >= SET_TIMER1[nSlave])
                                {
                                    U_SET_OUT_memo[nSlave] |= U_OUT_Temp;
                                    U_PRG_flag[aaa] = 3;
                                    U_counter1[aaa] = 0;
                                    U_Span2_flag[aaa] = 0;
                                    U_CNT_ENA[aaa] = 0;
                                }
                            }
                            else if (I == 0xFE01)
                            {
                                if (U_counter[aaa] >= SET_TIMER2[nSlave])
                                {
                                    U_SET_OUT_memo[nSlave] |= U_OUT_Temp;
                                    U_PRG_flag[aaa] = 3;
                                    U_counter1[aaa] = 0;
                                    U_Span2_flag[aaa] = 0;
                                    U_CNT_ENA[aaa] = 0;
                                }
                            }

                        }//U_Cond1 == 0


                    }//if(U_PRG_flag[aaa] == 2)




                    // The memo is saved after the state machine, so the next pass's edge check
                    // compares against this pass's value rather than a value overwritten before
                    // state 0 could use it.
                    U_Cond_memo[aaa] = U_Cond1;



                    // A reset in state 3 clears the output bit and the edge count. Since
                    // U_Cond_memo already holds the current U_Cond1, a start condition that is
                    // still 1 cannot restart the output until it falls and rises again.
                    if (U_PRG_flag[aaa] == 3 && U_Span1 == 1)
                    {
                        U_PRG_flag[aaa] = 0;
                        U_PRG_Time[aaa] = 0;
                        U_SET_OUT_memo[nSlave] &= ~U_OUT_Temp;
                    }



                }//if (U_PRG_ENA[aaa] >= 10)
                aaa++;
            }



            // U_SET_OUT receives the latched word, and flashing outputs are blanked only in
            // U_SET_OUT. U_SET_OUT_memo therefore keeps the steady state that the next call builds
            // on.
            U_SET_OUT[nSlave] = U_SET_OUT_memo[nSlave];

            // This loop covers all three outputs whatever their enable value, but only enable
            // values 11, 12 and 13 change the result.
            aaa = 0;
            while (aaa < 3)
            {
                U_OUT_Temp = (Int64)OUT_table_N[aaa];
                // For example, enable 12 with ListU_Flash_flag2 at 0 clears the output's bit. When
                // the flag returns to 1, the bit comes back from U_SET_OUT_memo on the next call.
                // Clearing never sets a bit, so an output that is off stays off.
                switch (U_PRG_ENA[aaa])
                {
                    case 11:
                        //T1
                        if (ListU_Flash_flag1[nSlave] == 0)
                        {
                            U_SET_OUT[nSlave] &= ~U_OUT_Temp;
                        }
                        break;
                    case 12:
                        //T2
                        if (ListU_Flash_flag2[nSlave] == 0)
                        {
                            U_SET_OUT[nSlave] &= ~U_OUT_Temp;
                        }
                        break;
                    case 13:
                        //T3
                        if (ListU_Flash_flag3[nSlave] == 0)
                        {
                            U_SET_OUT[nSlave] &= ~U_OUT_Temp;
                        }
                        break;
                }//switch
                aaa++;
            }//while


        }



    }
}
