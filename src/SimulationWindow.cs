/*
 * Runs the simulator's main scan loop. While bStart stays true, each pass refreshes monitor data,
 * packs the IO_State booleans of m_SimulationData_G and m_SimulationData_N into integer bit masks,
 * steps the G program (PROGRAM_G) and each controller slot (U_PROGRAM, then PROGRAM_N), and
 * unpacks the resulting words back into IO_State flags, ON/OFF timer values and counts. All state
 * is shared through window fields. Per-slot lists such as ListPRG_flag_N are re-pointed into
 * single-array fields before each slot's program calls. Programs step only on passes where
 * Timer_Flag is 1; cmt_cb fires about every 10 ms; every pass ends with a 1 ms sleep.
 */
using System;
using System.Windows;

namespace QuadeTec
{
    public partial class SimulationWindow : System.Windows.Window
    {
        #region FR
        /// <summary>
        /// Takes no arguments and returns nothing; all input and output goes through fields. It
        /// returns only after bStart reads false at the top of a pass. A pass already under way
        /// always runs to its end, including the closing Sleep. For the N units, entry k of
        /// m_SimulationData_N is paired with slot k + 1 of the per-slot lists and arrays
        /// throughout.
        /// </summary>
        private void TaskStart()
        {
            // Measures time since cmt_cb was last called. It is restarted after each call and
            // checked at two points in a pass: once after the timer section and once after every
            // controller slot.
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            while (bStart)
            {
                //タイマー処理始め
                GetMonitorInfo_Get();
                GetMonitorInfo();
                // The three refresh steps come first in every pass, ahead of all packing and
                // program calls below. The per-unit call receives the zero-based unit index.
                for (int caltevia_n = 0; caltevia_n < Common.D_N1_NUM; caltevia_n++)
                {
                    GetMonitorInfo_N(caltevia_n);
                }

                /******************************InputIO_Flag_Change**********************************/
                long temp3 = 0;
                // Bit i of INPUT_Flag is set when INSimulationIO[i] is on; entries 0 and 2 on give
                // 1 + 4 = 5. Math.Pow returns a double that is converted to long, so the sum stays
                // exact and fits only while the indexes stay at or below 62.
                for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++)
                {
                    if (m_SimulationData_G.INSimulationIO[i].IO_State )
                    {
                        temp3 = temp3 + (long)Math.Pow(2, i);
                    }
                }
                // The flag word is rebuilt from zero each pass, so an entry switched off clears
                // its bit on the next pass.
                INPUT_Flag = temp3;
                /******************************InputIO_Flag_Change**********************************/

                /******************************EtherIO_Flag_Change**********************************/
                long temp4 = 0;
                // Ether inputs are packed into Ether_Flag with the same bit-per-entry rule as
                // INPUT_Flag.
                for (int i = 0; i < Common.D_ETHER_NUM; i++)
                {
                    if (m_SimulationData_G.EtherSimulationIO[i].IO_State )
                    {
                        temp4 = temp4 + (long)Math.Pow(2, i);
                    }
                }
                Ether_Flag = temp4;
                /******************************EtherIO_Flag_Change**********************************/

                /*******************************TP画面Bit変更***********************************/
                long[] temp6 = new long[4];
                // Spreads the TP entries over four 32-bit words: entry i goes to word i / 32, bit
                // i % 32. Entry 33 sets bit 1 of temp6[1] and ends up in TP_IN2. D_TP_NUM has to
                // stay at 128 or below to keep i / 32 inside the four-element array.
                for (int i = 0; i < Common.D_TP_NUM; i++)
                {
                    if (m_SimulationData_G.TPSimulationIO[i].IO_State  )
                    {
                        temp6[i / 32] = temp6[i / 32] + (long)Math.Pow(2, i % 32);
                    }
                }
                // All four TP words are replaced together, after every entry has been visited.
                TP_IN1 = temp6[0]; TP_IN2 = temp6[1]; TP_IN3 = temp6[2]; TP_IN4 = temp6[3];

                double tmp = 0;
                // Each counter text is parsed and truncated to int, so a parsed 3.7 becomes 3.
                // When parsing fails, TP_CNT[i] is not written and keeps its value from an earlier
                // pass.
                for (int i = 0; i < Common.D_TP_Counter_NUM; i++)
                {
                    if (Ex_France.TryParseFloat(m_SimulationData_G.TP_CounterSimulationIO[i].TP_Value, out tmp ) )
                    {
                        TP_CNT[i] = (int)tmp;
                    }
                }

                tmp = 0;
                for (int i = 0; i < Common.D_TP_Timer_NUM; i++)
                {
                    if (Ex_France.TryParseFloat(m_SimulationData_G.TP_TimerSimulationIO[i].TP_Value, out tmp ) )
                    {
                        
                        // The parsed timer value is scaled by ten before truncation, so 1.5
                        // becomes 15 and 1.25 becomes 12. A failed parse leaves TP_Timer[i]
                        // unchanged.
                        tmp = tmp * 10;
                        TP_Timer[i] = (long)tmp;
                    }
                }


                /***********入力を送る***********/
                for (int caltevia_n = 0; caltevia_n < Common.D_N1_NUM; caltevia_n++)
                {
                    // Packs the D_N1_IN_NUM inputs of N1 unit caltevia_n into one mask and stores
                    // it one slot up, at SET_IN[caltevia_n + 1]. SET_IN[0] is not written in this
                    // method.
                    long temp1 = 0;
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                    {
                        if (m_SimulationData_N[caltevia_n].INSimulationIO[i].IO_State)
                        {
                            temp1 = temp1 + (long)Math.Pow(2, i);
                        }
                    }
                    SET_IN[caltevia_n + 1] = temp1;
                }

                //出力を受け取る
                for (int n = 0; n < (Common.D_CONT_NUM); n++)
                {
                    // Splits each controller word into bits 0-7 for SET_OUTPUT and bits 8-15 for
                    // SET_EX_OUT; the shift binds tighter than &. For example, 0x1234 yields 0x34
                    // and 0x12. SET_OUT_N here still holds what the previous pass left, because
                    // the programs run later in this pass.
                    SET_OUTPUT[n] = SET_OUT_N[n] & 0xFF;
                    SET_EX_OUT[n] = SET_OUT_N[n] >> 8 & 0xFF;
                }

                /*フラグ機能のカウンタ*/
                for (int i = 0; i < Common.D_GFLG_NUM; i++)
                {
                    // The ON timer is shown while the flag's counter has not passed ten times PRG
                    // column 6, the flag state is nonzero and counting is enabled; otherwise it is
                    // zeroed. With PRG[i, 6] = 50, counters up to 500 are shown.
                    if (counter[i] <= PRG[i, 6] * 10 && PRG_flag[i] != 0 && CNT_ENA[i] == 1)
                    {
                        double temp = 0;
                        double temp_F;
                        // The counter goes through text to a double, then is divided by ten,
                        // rounded up and divided by ten again. This rounds up to one decimal: 123
                        // gives 12.3, then 13, then 1.3, while 120 gives exactly 1.2. If the parse
                        // fails, temp stays 0 and 0 is shown.
                        if (Ex_France.TryParseFloat(counter[i].ToString(), out temp_F ) )
                        {
                            temp = temp_F / 10;
                        }
                        m_SimulationData_G.FLAGSimulationIO[i].ONTimer = Math.Ceiling(temp) / 10;
                    }
                    else
                    {
                        m_SimulationData_G.FLAGSimulationIO[i].ONTimer = 0;
                    }

                    // OFFTimer1 is touched only when PRG column 7 holds 771; for any other value
                    // it keeps whatever it held before.
                    if (PRG[i, 7] == 771)
                    {
                        if (Span1_Sel[i] == 4 && PRG_flag[i] == 3)
                        {
                            // Within the selected case, the value is shown only while Span2_flag
                            // is 0, PRG column 8 is below 60001 or lies from 65297 to 65312, and
                            // counter1 is below ten times column 8. When this test fails,
                            // OFFTimer1 is left as it was rather than zeroed.
                            if (Span2_flag[i] == 0 && (PRG[i, 8] < 60001 || (65297 <= PRG[i, 8] && PRG[i, 8] <= 65312)) && counter1[i] < PRG[i, 8] * 10)
                            {
                                double temp1 = 0;
                                double temp_F;
                                if (Ex_France.TryParseFloat(counter1[i].ToString(), out temp_F ) )
                                {
                                    temp1 = temp_F / 10;
                                }
                                m_SimulationData_G.FLAGSimulationIO[i].OFFTimer1 = Math.Ceiling(temp1) / 10;
                            }
                        }
                        else
                        {
                            // Column 7 is 771 but the span selection or state does not match, so
                            // the OFF display is cleared.
                            m_SimulationData_G.FLAGSimulationIO[i].OFFTimer1 = 0;
                        }
                    }

                    // OFFTimer2 has three outcomes when Span2_Sel is 4 and the state is 3. If
                    // column 9 is not 3, counter1 is shown against the limit in column 11. If
                    // column 9 equals 3, Span2_flag must also be 1. Every other combination zeroes
                    // it. In the first two cases a failed inner test keeps the previous display.
                    if (Span2_Sel[i] == 4 && PRG_flag[i] == 3 && PRG[i, 9] != 3)
                    {
                        if ((PRG[i, 11] < 60001 || (65297 <= PRG[i, 11] && PRG[i, 11] <= 65312)) && counter1[i] < PRG[i, 11] * 10)
                        {
                            double temp2 = 0;
                            double temp_F;
                            if (Ex_France.TryParseFloat(counter1[i].ToString(), out temp_F ) )
                            {
                                temp2 = temp_F / 10;
                            }
                            // Same round-up-to-one-decimal conversion as the ON timer, applied to
                            // counter1 instead of counter.
                            m_SimulationData_G.FLAGSimulationIO[i].OFFTimer2 = Math.Ceiling(temp2) / 10;
                        }
                    }
                    else if (Span2_Sel[i] == 4 && PRG_flag[i] == 3 && PRG[i, 9] == 3)
                    {
                        if (PRG_flag[i] == 3 && Span2_flag[i] == 1 && (PRG[i, 11] < 60001 || (65297 <= PRG[i, 11] && PRG[i, 11] <= 65312)) && counter1[i] < PRG[i, 11] * 10)
                        {
                            double temp2 = 0;
                            double temp_F;
                            if (Ex_France.TryParseFloat(counter1[i].ToString(), out temp_F ) )
                            {
                                temp2 = temp_F / 10;
                            }

                            m_SimulationData_G.FLAGSimulationIO[i].OFFTimer2 = Math.Ceiling(temp2) / 10;
                        }
                    }
                    else
                    {
                        m_SimulationData_G.FLAGSimulationIO[i].OFFTimer2 = 0;
                    }


                }

                /*出力機能のカウンタ*/
                for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                {
                    // Output rows follow the flag rows in PRG, counter, counter1 and the other row
                    // arrays, so output i uses row D_GFLG_NUM + i. The tests and the rounding
                    // match the flag loop above, written into OUTSimulationIO instead.
                    int flg_num = Common.D_GFLG_NUM;

                    if (counter[flg_num + i] <= PRG[flg_num + i, 6] * 10 && PRG_flag[flg_num + i] != 0 && CNT_ENA[flg_num + i] == 1)
                    {
                        double temp = 0;
                        double temp_F;
                        if (Ex_France.TryParseFloat(counter[flg_num + i].ToString(), out temp_F ) )
                        {
                            temp = temp_F / 10;
                        }
                        m_SimulationData_G.OUTSimulationIO[i].ONTimer = Math.Ceiling(temp) / 10;
                    }
                    else
                    {
                        m_SimulationData_G.OUTSimulationIO[i].ONTimer = 0;
                    }

                    // As with flags, OFFTimer1 of an output changes only when its PRG column 7 is
                    // 771.
                    if (PRG[flg_num + i, 7] == 771)
                    {
                        if (Span1_Sel[flg_num + i] == 4 && PRG_flag[flg_num + i] == 3)
                        {
                            if (Span2_flag[flg_num + i] == 0 && (PRG[flg_num + i, 8] < 60001 || (65297 <= PRG[flg_num + i, 8] && PRG[flg_num + i, 8] <= 65312)) && counter1[flg_num + i] < PRG[flg_num + i, 8] * 10)
                            {
                                double temp1 = 0;
                                double temp_F;
                                if (Ex_France.TryParseFloat(counter1[flg_num + i].ToString(), out temp_F ) )
                                {
                                    temp1 = temp_F / 10;
                                }

                                m_SimulationData_G.OUTSimulationIO[i].OFFTimer1 = Math.Ceiling(temp1) / 10;
                            }
                        }
                        else
                        {
                            m_SimulationData_G.OUTSimulationIO[i].OFFTimer1 = 0;
                        }
                    }

                    // Same three-way OFFTimer2 choice as for flags, keyed on column 9 and, when it
                    // is 3, on Span2_flag.
                    if (Span2_Sel[flg_num + i] == 4 && PRG_flag[flg_num + i] == 3 && PRG[flg_num + i, 9] != 3)
                    {
                        if ((PRG[flg_num + i, 11] < 60001 || ( 65297 <= PRG[flg_num + i, 11] && PRG[flg_num + i, 11] <= 65312)) && counter1[flg_num + i] < PRG[flg_num + i, 11] * 10)
                        {
                            double temp2 = 0;
                            double temp_F;
                            if (Ex_France.TryParseFloat(counter1[flg_num + i].ToString(), out temp_F ) )
                            {
                                temp2 = temp_F / 10;
                            }

                            m_SimulationData_G.OUTSimulationIO[i].OFFTimer2 = Math.Ceiling(temp2) / 10;
                        }
                    }
                    else if (Span2_Sel[flg_num + i] == 4 && PRG_flag[flg_num + i] == 3 && PRG[flg_num + i, 9] == 3)
                    {
                        if (PRG_flag[flg_num + i] == 3 && Span2_flag[flg_num + i] == 1 && (PRG[flg_num + i, 11] < 60001 || (65297 <= PRG[flg_num + i, 11] && PRG[flg_num + i, 11] <= 65312)) && counter1[flg_num + i] < PRG[flg_num + i, 11] * 10)
                        {
                            double temp2 = 0;
                            double temp_F;
                            if (Ex_France.TryParseFloat(counter1[flg_num + i].ToString(), out temp_F ) )
                            {
                                temp2 = temp_F / 10;
                            }
                            m_SimulationData_G.OUTSimulationIO[i].OFFTimer2 = Math.Ceiling(temp2) / 10;
                        }
                    }
                    else
                    {
                        m_SimulationData_G.OUTSimulationIO[i].OFFTimer2 = 0;
                    }
                }

                /******************************フラグカウンタ代入***********************************/
                for (int i = 0; i < Common.D_GFLG_NUM; i++)
                {
                    // PRG_Time is copied straight into the displayed Count, flag rows first. The
                    // output loop below continues from row D_GFLG_NUM.
                    m_SimulationData_G.FLAGSimulationIO[i].Count = PRG_Time[i];
                }
                /******************************フラグカウンタ代入***********************************/

                /******************************出力カウンタ代入***********************************/
                for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                {
                    int flg_num = Common.D_GFLG_NUM;
                    // Output i takes its count from row D_GFLG_NUM + i, the same offset the timer
                    // loop uses.
                    m_SimulationData_G.OUTSimulationIO[i].Count = PRG_Time[flg_num + i];
                }
                /******************************出力カウンタ代入***********************************/


                /*ペリフェラル*/
                /*フラグ機能のカウンタ*/
                for (int i1 = 0; i1 < Common.D_N1_NUM; i1++)
                {
                    // Slot i1 + 1 of each list belongs to m_SimulationData_N[i1]. The array locals
                    // start on the output/flag arrays and are re-pointed to the UNTEN arrays once
                    // i2 reaches the UNTEN range. Counter locals for both kinds are fetched up
                    // front.
                    long[] counter_N1 = Listcounter_N[i1 + 1];
                    long[] counter1_N1 = Listcounter1_N[i1 + 1];
                    long[] U_counter_N1 = ListU_counter[i1 + 1];
                    long[] U_counter1_N1 = ListU_counter1[i1 + 1];

                    int[] PRG_flag_N1 = ListPRG_flag_N[i1 + 1];
                    int[] CNT_ENA_N1 = ListCNT_ENA_N[i1 + 1];
                    int[] Cond_memo_N1 = ListCond_memo_N[i1 + 1];

                    int[,] PRG_N1 = PRGList_N[i1 + 1];

                    int[] Span2_flag_N1 = ListSpan2_flag_N[i1 + 1];
                    // These locals are reassigned inside the i2 loop, so their meaning depends on
                    // how far i2 has advanced for this unit.
                    int[] PRG_Time_N1 = ListPRG_Time_N[i1 + 1];

                    /*出力機能のカウンタ*/
                    for (int i2 = 0; i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM; i2++)
                    {
                        int temp11 = 0;
                        // Past the outputs and flags, the locals switch to the UNTEN lists and
                        // temp11 holds the combined size, so i2 - temp11 restarts at 0 in those
                        // arrays. With 8 outputs and 8 flags, i2 = 17 reads UNTEN row 1. The
                        // locals are not reset per i2, so they never switch back within a unit.
                        if (i2 >= Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                        {
                            PRG_flag_N1 = ListU_PRG_flag[i1 + 1];
                            CNT_ENA_N1 = ListU_CNT_ENA[i1 + 1];
                            Cond_memo_N1 = ListU_Cond_memo[i1 + 1];
                            PRG_N1 = ListU_PRG[i1 + 1];

                            Span2_flag_N1 = ListU_Span2_flag[i1 + 1];
                            PRG_Time_N1 = ListU_PRG_Time[i1 + 1];
                            // For output and flag rows temp11 stays 0, so i2 - temp11 in the
                            // shared tests below equals i2.
                            temp11 = Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM;
                        }

                        if (i2 < Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM)
                        {
                            if (i2 < Common.D_N1_OUT_NUM)
                            {
                                // An output's count is row i2. A flag's count also comes from row
                                // i2 of the same array but is stored at flag index i2 -
                                // D_N1_OUT_NUM.
                                m_SimulationData_N[i1].OUTSimulationIO[i2].Count = PRG_Time_N1[i2];
                            }
                            else
                            {
                                m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].Count = PRG_Time_N1[i2];
                            }
                        }
                        else
                        {
                            // Every UNTEN row writes the same single UntenSimuIO. If there are
                            // several UNTEN rows, the last one processed is what remains.
                            m_SimulationData_N[i1].UntenSimuIO.Count = PRG_Time_N1[i2 - temp11];
                        }

                        // These start at 0 for each i2. sec_temp5 is reused by every parse below,
                        // so if one parse fails, the value from an earlier step of the same i2 is
                        // shown instead of 0.
                        double sec_temp1 = 0;
                        double sec_temp2 = 0;
                        double sec_temp3 = 0;
                        double sec_temp4 = 0;
                        double sec_temp5 = 0;

                        //ONタイマー時間設定
                        if (CNT_ENA_N1[i2 - temp11] == 1 && PRG_flag_N1[i2 - temp11] == 2 && Cond_memo_N1[i2 - temp11] == 1)
                        {
                            if (i2 < Common.D_N1_OUT_NUM)
                            {
                                double temp_F;
                                if (Ex_France.TryParseFloat(counter_N1[i2].ToString(), out temp_F ) )
                                {
                                    sec_temp5 = temp_F / 10;
                                }
                                // Round-up to one decimal as in the G section: a counter of 45
                                // gives 4.5, then 5, then 0.5.
                                sec_temp1 = Math.Ceiling(sec_temp5) / 10;
                                m_SimulationData_N[i1].OUTSimulationIO[i2].ONTimer = sec_temp1;
                            }
                            else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                            {
                                double temp_F;
                                if (Ex_France.TryParseFloat(counter_N1[i2].ToString(), out temp_F ) )
                                {
                                    sec_temp5 = temp_F / 10;
                                }
                                sec_temp1 = Math.Ceiling(sec_temp5) / 10;
                                m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].ONTimer = sec_temp1;
                            }
                            else
                            {
                                double temp_F;
                                if (Ex_France.TryParseFloat(U_counter_N1[i2 - temp11].ToString(), out temp_F ) )
                                {
                                    sec_temp5 = temp_F / 10;
                                }
                                sec_temp2 = Math.Ceiling(sec_temp5) / 10;
                                m_SimulationData_N[i1].UntenSimuIO.ONTimer = sec_temp2;
                            }
                        }
                        else if (CNT_ENA_N1[i2 - temp11] == 1 && PRG_flag_N1[i2 - temp11] == 1)
                        {
                            // Same display as the state-2 branch; only the entry condition
                            // differs.
                            if (i2 < Common.D_N1_OUT_NUM)
                            {
                                double temp_F;
                                if (Ex_France.TryParseFloat(counter_N1[i2].ToString(), out temp_F ) )
                                {
                                    sec_temp5 = temp_F / 10;
                                }
                                sec_temp1 = Math.Ceiling(sec_temp5) / 10;
                                m_SimulationData_N[i1].OUTSimulationIO[i2].ONTimer = sec_temp1;
                            }
                            else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                            {
                                double temp_F;
                                if (Ex_France.TryParseFloat(counter_N1[i2].ToString(), out temp_F ) )
                                {
                                    sec_temp5 = temp_F / 10;
                                }
                                sec_temp1 = Math.Ceiling(sec_temp5) / 10;
                                m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].ONTimer = sec_temp1;
                            }
                            else
                            {
                                double temp_F;
                                if (Ex_France.TryParseFloat(U_counter_N1[i2 - temp11].ToString() , out temp_F ) )
                                {
                                    sec_temp5 = temp_F / 10;
                                }
                                sec_temp2 = Math.Ceiling(sec_temp5) / 10;
                                m_SimulationData_N[i1].UntenSimuIO.ONTimer = sec_temp2;
                            }
                        }
                        else
                        {
                            // Rows that are not counting, or are in another state, show an ON
                            // timer of 0.
                            if (i2 < Common.D_N1_OUT_NUM)
                            {
                                m_SimulationData_N[i1].OUTSimulationIO[i2].ONTimer = 0;
                            }
                            else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                            {
                                m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].ONTimer = 0;
                            }
                            else
                            {
                                m_SimulationData_N[i1].UntenSimuIO.ONTimer = 0;
                            }
                        }
                        //ONタイマー時間設定

                        //OFFタイマー時間設定
                        if (PRG_N1[i2 - temp11, 9] == 0)
                        {
                            if (PRG_flag_N1[i2 - temp11] == 3 && Span2_flag_N1[i2 - temp11] == 0)
                            {
                                {
                                    if (i2 < Common.D_N1_OUT_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer1 = sec_temp3;
                                    }
                                    else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer1 = sec_temp3;
                                    }
                                    else
                                    {
                                        double temp_F;
                                        // UNTEN rows read U_counter1_N1 at the row offset, not
                                        // counter1_N1.
                                        if (Ex_France.TryParseFloat(U_counter1_N1[i2 - temp11].ToString(), out temp_F))
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp4 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].UntenSimuIO.OFFTimer1 = sec_temp4;
                                    }
                                }
                                {
                                    // The second block writes the same counter1 value into
                                    // OFFTimer2, so under modes 0 and 2 both OFF displays match.
                                    if (i2 < Common.D_N1_OUT_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = sec_temp3;
                                    }
                                    else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = sec_temp3;
                                    }
                                    else
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(U_counter1_N1[i2 - temp11].ToString(), out temp_F))
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp4 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = sec_temp4;
                                    }
                                }
                            }
                            else
                            {
                                // Outside state 3, or once Span2_flag is set, both OFF displays
                                // are cleared in modes 0 and 2.
                                if (i2 < Common.D_N1_OUT_NUM)
                                {
                                    m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer1 = 0;
                                }
                                else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                {
                                    m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer1 = 0;
                                }
                                else
                                {
                                    m_SimulationData_N[i1].UntenSimuIO.OFFTimer1 = 0;
                                }

                                if (i2 < Common.D_N1_OUT_NUM)
                                {
                                    m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = 0;
                                }
                                else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                {
                                    m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = 0;
                                }
                                else
                                {
                                    m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = 0;
                                }
                            }
                        }
                        else if (PRG_N1[i2 - temp11, 9] == 2)
                        {
                            // Mode 2 repeats mode 0 exactly: same condition, same counter1 source,
                            // same pair of timers.
                            if (PRG_flag_N1[i2 - temp11] == 3 && Span2_flag_N1[i2 - temp11] == 0)
                            {
                                {

                                    if (i2 < Common.D_N1_OUT_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer1 = sec_temp3;
                                    }
                                    else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer1 = sec_temp3;
                                    }
                                    else
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(U_counter1_N1[i2 - temp11].ToString(), out temp_F))
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp4 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].UntenSimuIO.OFFTimer1 = sec_temp4;
                                    }
                                }

                                {
                                    if (i2 < Common.D_N1_OUT_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = sec_temp3;
                                    }
                                    else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = sec_temp3;
                                    }
                                    else
                                    {
                                        double temp_F;
                                        if (Ex_France.TryParseFloat(U_counter1_N1[i2 - temp11].ToString(), out temp_F))
                                        {
                                            sec_temp5 = temp_F / 10;
                                        }
                                        sec_temp4 = Math.Ceiling(sec_temp5) / 10;
                                        m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = sec_temp4;
                                    }
                                }
                            }
                            else
                            {
                                // Zeroing path for mode 2, identical to mode 0.
                                if (i2 < Common.D_N1_OUT_NUM)
                                {
                                    m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer1 = 0;
                                }
                                else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                {
                                    m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer1 = 0;
                                }
                                else
                                {
                                    m_SimulationData_N[i1].UntenSimuIO.OFFTimer1 = 0;
                                }
                                if (i2 < Common.D_N1_OUT_NUM)
                                {
                                    m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = 0;
                                }
                                else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                {
                                    m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = 0;
                                }
                                else
                                {
                                    m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = 0;
                                }
                            }
                        }
                        else if (PRG_N1[i2 - temp11, 9] == 3)
                        {
                            // With column 9 equal to 3 and state 3, Span2_flag picks the timer. A
                            // value of 1 shows counter1 in OFFTimer2 and leaves OFFTimer1 as it
                            // was. Any other value shows it in OFFTimer1 and zeroes OFFTimer2.
                            // Outside state 3, both are zeroed.
                            if (PRG_flag_N1[i2 - temp11] == 3)
                            {
                                if (Span2_flag_N1[i2 - temp11] == 1)
                                {
                                    {
                                        if (i2 < Common.D_N1_OUT_NUM)
                                        {
                                            double temp_F;
                                            if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                            {
                                                sec_temp5 = temp_F / 10;
                                            }
                                            sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                            m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = sec_temp3;
                                        }
                                        else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                        {
                                            double temp_F;
                                            if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                            {
                                                sec_temp5 = temp_F / 10;
                                            }
                                            sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                            m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = sec_temp3;
                                        }
                                        else
                                        {
                                            double temp_F;
                                            if (Ex_France.TryParseFloat(U_counter1_N1[i2 - temp11].ToString(), out temp_F))
                                            {
                                                sec_temp5 = temp_F / 10;
                                            }
                                            sec_temp4 = Math.Ceiling(sec_temp5) / 10;
                                            m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = sec_temp4;
                                        }
                                    }
                                }
                                else
                                {
                                    {
                                        // Span2_flag is not 1 here, so only the first OFF display
                                        // carries the count.
                                        if (i2 < Common.D_N1_OUT_NUM)
                                        {
                                            double temp_F;
                                            if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                            {
                                                sec_temp5 = temp_F / 10;
                                            }
                                            sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                            m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer1 = sec_temp3;
                                        }
                                        else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                        {
                                            double temp_F;
                                            if (Ex_France.TryParseFloat(counter1_N1[i2].ToString(), out temp_F ) )
                                            {
                                                sec_temp5 = temp_F / 10;
                                            }
                                            sec_temp3 = Math.Ceiling(sec_temp5) / 10;
                                            m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer1 = sec_temp3;
                                        }
                                        else
                                        {

                                            double temp_F;
                                            if (Ex_France.TryParseFloat(U_counter1_N1[i2 - temp11].ToString(), out temp_F))
                                            {
                                                sec_temp5 = temp_F / 10;
                                            }
                                            sec_temp4 = Math.Ceiling(sec_temp5) / 10;
                                            m_SimulationData_N[i1].UntenSimuIO.OFFTimer1 = sec_temp4;
                                        }
                                        // OFFTimer2 is cleared in this branch so a value left from
                                        // the Span2_flag = 1 case does not stay on screen.
                                        if (i2 < Common.D_N1_OUT_NUM)
                                        {
                                            m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = 0;
                                        }
                                        else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                        {
                                            m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = 0;
                                        }
                                        else
                                        {
                                            m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Mode 3 rows not in state 3 show neither OFF timer.
                                if (i2 < Common.D_N1_OUT_NUM)
                                {
                                    m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer1 = 0;
                                }
                                else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                {
                                    m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer1 = 0;
                                }
                                else
                                {
                                    m_SimulationData_N[i1].UntenSimuIO.OFFTimer1 = 0;
                                }
                                if (i2 < Common.D_N1_OUT_NUM)
                                {
                                    m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = 0;
                                }
                                else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                                {
                                    m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = 0;
                                }
                                else
                                {
                                    m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = 0;
                                }
                            }
                        }
                        else
                        {
                            // Any column 9 value other than 0, 2 or 3 zeroes both OFF timers.
                            if (i2 < Common.D_N1_OUT_NUM)
                            {
                                m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer1 = 0;
                            }
                            else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                            {
                                m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer1 = 0;
                            }
                            else
                            {
                                m_SimulationData_N[i1].UntenSimuIO.OFFTimer1 = 0;
                            }
                            if (i2 < Common.D_N1_OUT_NUM)
                            {
                                m_SimulationData_N[i1].OUTSimulationIO[i2].OFFTimer2 = 0;
                            }
                            else if (i2 < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                            {
                                m_SimulationData_N[i1].FLAGSimulationIO[i2 - Common.D_N1_OUT_NUM].OFFTimer2 = 0;
                            }
                            else
                            {
                                m_SimulationData_N[i1].UntenSimuIO.OFFTimer2 = 0;
                            }
                        }
                    }
                }
                /*出力はimioでやる*/

                /******************************TP画面Bit変更***********************************/

                if (stopwatch.Elapsed.TotalMilliseconds > 10) /*画面の一周の速さは凍結*/
                {
                    // cmt_cb runs once more than 10 ms have passed since the stopwatch last
                    // restarted. The same check follows each controller slot below, so a long pass
                    // still reaches it between slots.
                    cmt_cb();
                    stopwatch.Restart();
                }

                // Timer_Flag is read once here for the final clear, while the checks below read
                // the field live. Only a pass that began with Timer_Flag at 1 resets it to 0 at
                // its end, so a 1 stored mid-pass survives into the next pass.
                int nTimerFlag = Timer_Flag;
                if (Timer_Flag == 1)
                {
                    // CB_State and CB_ONOFF_State fill the temp_ fields copied right after them,
                    // so each call must stay ahead of its copies.
                    CB_State();
                    SET_CHECKBOX_ON = temp_SET_CHECKBOX_ON;
                    SET_CHECKBOX_OFF = temp_SET_CHECKBOX_OFF;

                    CB_ONOFF_State();
                    SET_CHECKBOX_ONOFF = temp_SET_CHECKBOX_ONOFF;
                    // The mismatch mask is the bitwise complement of the on/off mask, so each bit
                    // is set in exactly one of the two.
                    SET_CHECKBOX_ONOFF_Mismatch = ~temp_SET_CHECKBOX_ONOFF;

                    // RUN_OFF_memo records whether the previous stepped pass saw RUN off. On the
                    // off-to-on change, the INIT phase starts: RUN_INI_flag goes to 1 and
                    // RUN_INI_CNT is loaded from RUN_INI_Span. PROGRAM_G then runs on every
                    // stepped pass while RUN stays on.
                    if (m_SimulationData_G.RUNSimulationIO.IO_State)
                    {
                        if (RUN_OFF_memo == 1)
                        {
                            RUN_INI_flag = 1;
                            RUN_INI_CNT = RUN_INI_Span;
                        }
                        RUN_OFF_memo = 0;

                        /*************中央処理装置*************/
                        PROGRAM_G();
                        /*************中央処理装置*************/
                    }
                    else
                    {
                        // While RUN is off, RUN_INI_flag is held at 0. The first off pass after
                        // running clears both global flag words, OUTPUT_Flag and the row state of
                        // every flag and output row. Later off passes skip this because
                        // RUN_OFF_memo is already 1.
                        RUN_INI_flag = 0;

                        if (RUN_OFF_memo == 0)
                        {
                            RUN_OFF_memo = 1;
                            Global_Flag = 0;
                            Global_Flag2 = 0;
                            OUTPUT_Flag = 0;
                            // Covers flag rows followed by output rows, the same layout the timer
                            // loops use.
                            for (int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++)
                            {
                                PRG_flag[i] = 0;
                                Cond_memo[i] = 0;
                                PRG_Time[i] = 0;
                                Span2_flag[i] = 0;
                                CNT_ENA[i] = 0;
                            }
                        }
                    }
                }

                // Each iteration first points the single-array fields at slot caltevia_n's arrays.
                // Everything below, and the calls made from it, then find this slot's arrays in
                // those fields. Changing the order would leave them on the previous slot.
                for (int caltevia_n = 0; caltevia_n < Common.D_CONT_NUM; caltevia_n++)
                {
                    //*************接点指定番号を取る******************
                    PRG_flag_N = ListPRG_flag_N[caltevia_n];
                    PRG_Time_N = ListPRG_Time_N[caltevia_n];
                    Span2_flag_N = ListSpan2_flag_N[caltevia_n];
                    Cond_memo_N = ListCond_memo_N[caltevia_n];
                    CNT_ENA_N = ListCNT_ENA_N[caltevia_n];
                    counter_N = Listcounter_N[caltevia_n];
                    counter1_N = Listcounter1_N[caltevia_n];

                    //UNTEN機能
                    U_PRG_flag = ListU_PRG_flag[caltevia_n];
                    U_PRG_Time = ListU_PRG_Time[caltevia_n];
                    U_Span2_flag = ListU_Span2_flag[caltevia_n];
                    U_Cond_memo = ListU_Cond_memo[caltevia_n];
                    U_CNT_ENA = ListU_CNT_ENA[caltevia_n];
                    U_counter = ListU_counter[caltevia_n];
                    U_counter1 = ListU_counter1[caltevia_n];

                    // U_SET_OUT_PRG_flag marks which rows the UNTEN release steps below reset.
                    U_SET_OUT_PRG_flag = ListU_SET_OUT_PRG_flag[caltevia_n];
                    //*************接点指定番号を取る******************

                    if (m_SimulationData_G.RUNSimulationIO.IO_State  )
                    {
                        // RUN_OFF_memo_N tracks the previous RUN state per slot. On the off-to-on
                        // change, the slot's output words, its five memo words and its UNTEN
                        // output are cleared and its INIT flag is raised. For slots 0 to 7, the
                        // INIT countdown at list entry caltevia_n + 1 is loaded from its span.
                        if (RUN_OFF_memo_N[caltevia_n] == 1)
                        {
                            SET_OUT_N[caltevia_n] = 0;
                            ListSET_OUT_memo[caltevia_n][0] = 0;
                            ListSET_OUT_memo[caltevia_n][1] = 0;
                            ListSET_OUT_memo[caltevia_n][2] = 0;
                            ListSET_OUT_memo[caltevia_n][3] = 0;
                            ListSET_OUT_memo[caltevia_n][4] = 0;
                            SET_OUTPUT[caltevia_n] = 0;
                            SET_EX_OUT[caltevia_n] = 0;
                            U_SET_OUT[caltevia_n] = 0;
                            U_SET_OUT_memo[caltevia_n] = 0;
                            ListRUN_INI_flag_N[caltevia_n] = 1;
                            if (caltevia_n < 8)
                            {
                                ListRUN_INI_CNT_N[caltevia_n + 1] = ListRUN_INI_Span[caltevia_n + 1];
                            }
                        }
                        // RUN_INI_CNT_N is taken from entry caltevia_n + 1, so ListRUN_INI_CNT_N
                        // and ListRUN_INI_Span need at least nine entries. For slots 8 and up, the
                        // field keeps whatever it last held.
                        if (caltevia_n < 8)
                        {
                            RUN_INI_CNT_N = ListRUN_INI_CNT_N[caltevia_n + 1];
                        }
                        RUN_OFF_memo_N[caltevia_n] = 0;

                        // Gathers the low 16 bits of sixteen controller words into four 64-bit
                        // words, four per word. SET_OUT_N[0] fills bits 0-15 of SET_N1_1_OUT,
                        // SET_OUT_N[1] bits 16-31, and so on up to SET_OUT_N[15] in bits 48-63 of
                        // SET_N1_4_OUT. SET_OUT_N must hold at least 16 entries. The words are
                        // rebuilt for every slot while RUN is on.
                        SET_N1_1_OUT = 0;
                        SET_N1_1_OUT = SET_N1_1_OUT | (SET_OUT_N[0] & 0x0000FFFF);
                        SET_N1_1_OUT = SET_N1_1_OUT | ((SET_OUT_N[1] & 0x0000FFFF) << 16);
                        SET_N1_1_OUT = SET_N1_1_OUT | ((SET_OUT_N[2] & 0x0000FFFF) << 32);
                        SET_N1_1_OUT = SET_N1_1_OUT | ((SET_OUT_N[3] & 0x0000FFFF) << 48);
                        SET_N1_2_OUT = 0;
                        SET_N1_2_OUT = SET_N1_2_OUT | (SET_OUT_N[4] & 0x0000FFFF);
                        SET_N1_2_OUT = SET_N1_2_OUT | ((SET_OUT_N[5] & 0x0000FFFF) << 16);
                        SET_N1_2_OUT = SET_N1_2_OUT | ((SET_OUT_N[6] & 0x0000FFFF) << 32);
                        SET_N1_2_OUT = SET_N1_2_OUT | ((SET_OUT_N[7] & 0x0000FFFF) << 48);
                        SET_N1_3_OUT = 0;
                        SET_N1_3_OUT = SET_N1_3_OUT | (SET_OUT_N[8] & 0x0000FFFF);
                        SET_N1_3_OUT = SET_N1_3_OUT | ((SET_OUT_N[9] & 0x0000FFFF) << 16);
                        SET_N1_3_OUT = SET_N1_3_OUT | ((SET_OUT_N[10] & 0x0000FFFF) << 32);
                        SET_N1_3_OUT = SET_N1_3_OUT | ((SET_OUT_N[11] & 0x0000FFFF) << 48);
                        SET_N1_4_OUT = 0;
                        SET_N1_4_OUT = SET_N1_4_OUT | (SET_OUT_N[12] & 0x0000FFFF);
                        SET_N1_4_OUT = SET_N1_4_OUT | ((SET_OUT_N[13] & 0x0000FFFF) << 16);
                        SET_N1_4_OUT = SET_N1_4_OUT | ((SET_OUT_N[14] & 0x0000FFFF) << 32);
                        SET_N1_4_OUT = SET_N1_4_OUT | ((SET_OUT_N[15] & 0x0000FFFF) << 48);

                        // Input words are packed the same way but without a 16-bit mask, so each
                        // SET_IN value has to fit in 16 bits or it spills into the neighbouring
                        // field. SET_IN[0] lands in the lowest field of SET_N1_1_IN.
                        SET_N1_1_IN = 0;
                        SET_N1_1_IN = SET_N1_1_IN | (SET_IN[0] << 0);
                        SET_N1_1_IN = SET_N1_1_IN | (SET_IN[1] << 16);
                        SET_N1_1_IN = SET_N1_1_IN | (SET_IN[2] << 32);
                        SET_N1_1_IN = SET_N1_1_IN | (SET_IN[3] << 48);
                        SET_N1_2_IN = 0;
                        SET_N1_2_IN = SET_N1_2_IN | (SET_IN[4] << 0);
                        SET_N1_2_IN = SET_N1_2_IN | (SET_IN[5] << 16);
                        SET_N1_2_IN = SET_N1_2_IN | (SET_IN[6] << 32);
                        SET_N1_2_IN = SET_N1_2_IN | (SET_IN[7] << 48);
                        SET_N1_3_IN = 0;
                        SET_N1_3_IN = SET_N1_3_IN | (SET_IN[8] << 0);
                        SET_N1_3_IN = SET_N1_3_IN | (SET_IN[9] << 16);
                        SET_N1_3_IN = SET_N1_3_IN | (SET_IN[10] << 32);
                        SET_N1_3_IN = SET_N1_3_IN | (SET_IN[11] << 48);
                        SET_N1_4_IN = 0;
                        SET_N1_4_IN = SET_N1_4_IN | (SET_IN[12] << 0);
                        SET_N1_4_IN = SET_N1_4_IN | (SET_IN[13] << 16);
                        SET_N1_4_IN = SET_N1_4_IN | (SET_IN[14] << 32);
                        SET_N1_4_IN = SET_N1_4_IN | (SET_IN[15] << 48);

                        // The slot's programs step only on a pass where Timer_Flag is 1. RUN alone
                        // only keeps the packed words current.
                        if (Timer_Flag == 1)
                        {
                            /*********************************OLDデバッグ画面***********************************/
                            CB_ONOFF_State_N(caltevia_n);
                            // The on/off mask from CB_ONOFF_State_N is kept in the shared field
                            // and also in _SET_CHECKBOX_ONOFF_N[caltevia_n]. The last loop of the
                            // pass reads that array back for N unit non at index non + 1.
                            SET_CHECKBOX_ONOFF_N = temp_SET_CHECKBOX_ONOFF_N;
                            _SET_CHECKBOX_ONOFF_N[caltevia_n] = temp_SET_CHECKBOX_ONOFF_N;
                            SET_CHECKBOX_ONOFF_Mismatch_N = ~temp_SET_CHECKBOX_ONOFF_N;

                            CB_State_N(caltevia_n);
                            // CB_State_N fills the per-slot list entries copied here into the
                            // shared ON/OFF checkbox fields.
                            SET_CHECKBOX_ON_N = Listtemp_SET_CHECKBOX_ON_N[caltevia_n];
                            SET_CHECKBOX_OFF_N = Listtemp_SET_CHECKBOX_OFF_N[caltevia_n];
                            /*********************************OLDデバッグ画面***********************************/

                            U_PROGRAM(caltevia_n);


                            // U_PRG_ENA[0] is the same entry for every slot. If it is RELEASE and
                            // bit 0 of this slot's U_SET_OUT is clear, release starts: U_PRG0_flag
                            // goes to 1. On the first such pass only, guarded by U_PRG0_OFF_memo,
                            // SET_OUT_N and memo word 0 are ANDed with ListU_SET_OUT_PRG0. A set
                            // bit 0 ends release and re-arms the memo.
                            if (U_PRG_ENA[0] == (int)UNTEN_CHANGE_RELEASE.RELEASE)
                            {
                                if ((U_SET_OUT[caltevia_n] & 1) == 1)
                                {
                                    U_PRG0_flag[caltevia_n] = 0;
                                    U_PRG0_OFF_memo[caltevia_n] = 0;
                                }
                                else
                                {
                                    U_PRG0_flag[caltevia_n] = 1;
                                    if (U_PRG0_OFF_memo[caltevia_n] == 0)
                                    {
                                        U_PRG0_OFF_memo[caltevia_n] = 1;
                                        // The AND clears every bit the mask holds at 0: a word of
                                        // 0x00FF with mask 0xFF0F becomes 0x000F.
                                        SET_OUT_N[caltevia_n] = SET_OUT_N[caltevia_n] & ListU_SET_OUT_PRG0[caltevia_n];
                                        ListSET_OUT_memo[caltevia_n][0] = ListSET_OUT_memo[caltevia_n][0] & ListU_SET_OUT_PRG0[caltevia_n];
                                        // The direct 8-bit output and the extension byte are
                                        // refreshed from the masked word at once, without waiting
                                        // for the next pass's split.
                                        SET_OUTPUT[caltevia_n] = SET_OUT_N[caltevia_n] & 0xFF & (ListU_SET_OUT_PRG0[caltevia_n] & 0xFF);                  //出力直DO8bit
                                        SET_EX_OUT[caltevia_n] = ((SET_OUT_N[caltevia_n] >> 8) & 0xFF & ((ListU_SET_OUT_PRG0[caltevia_n] >> 8) & 0xFF)); //出力直DO
                                        // aaa is a field, not a local. Rows 0 to 15 marked 1 in
                                        // U_SET_OUT_PRG_flag get the same five row values cleared
                                        // as in the RUN-off reset.
                                        for (aaa = 0; aaa < 16; aaa++)  /*ユンテン機能によって解除*/
                                        {
                                            if (U_SET_OUT_PRG_flag[aaa] == 1)
                                            {
                                                PRG_flag_N[aaa] = 0;
                                                Cond_memo_N[aaa] = 0;
                                                PRG_Time_N[aaa] = 0;
                                                Span2_flag_N[aaa] = 0;
                                                CNT_ENA_N[aaa] = 0;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                U_PRG0_flag[caltevia_n] = 0;
                                U_PRG0_OFF_memo[caltevia_n] = 0;
                            }

                            // Bit 1 and ListU_SET_OUT_PRG1 work like group 0, but reset rows 16 to
                            // 47.
                            if (U_PRG_ENA[1] == (int)UNTEN_CHANGE_RELEASE.RELEASE)
                            {
                                if ((U_SET_OUT[caltevia_n] & 2) == 2)
                                {
                                    U_PRG1_flag[caltevia_n] = 0;
                                    U_PRG1_OFF_memo[caltevia_n] = 0;
                                }
                                else
                                {
                                    U_PRG1_flag[caltevia_n] = 1;
                                    if (U_PRG1_OFF_memo[caltevia_n] == 0)
                                    {
                                        U_PRG1_OFF_memo[caltevia_n] = 1;
                                        SET_OUT_N[caltevia_n] = SET_OUT_N[caltevia_n] & ListU_SET_OUT_PRG1[caltevia_n];
                                        ListSET_OUT_memo[caltevia_n][0] = ListSET_OUT_memo[caltevia_n][0] & ListU_SET_OUT_PRG1[caltevia_n];

                                        Relay_OUT[caltevia_n] = ((SET_OUT_N[caltevia_n] >> 16) & 0xFFFFFFFFFFFF & ((ListU_SET_OUT_PRG1[caltevia_n] >> 16) & 0xFFFFFFFFFFFF));
                                        for (aaa = 16; aaa < 48; aaa++) /*ユンテン機能によって解除*/
                                        {
                                            if (U_SET_OUT_PRG_flag[aaa] == 1)
                                            {
                                                PRG_flag_N[aaa] = 0;
                                                Cond_memo_N[aaa] = 0;
                                                PRG_Time_N[aaa] = 0;
                                                Span2_flag_N[aaa] = 0;
                                                CNT_ENA_N[aaa] = 0;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                U_PRG1_flag[caltevia_n] = 0;
                                U_PRG1_OFF_memo[caltevia_n] = 0;
                            }

                            // Bit 2 and ListU_SET_OUT_PRG2 work like group 0, but reset rows 48 to
                            // 63.
                            if (U_PRG_ENA[2] == (int)UNTEN_CHANGE_RELEASE.RELEASE)
                            {
                                if ((U_SET_OUT[caltevia_n] & 4) == 4)
                                {
                                    U_PRG2_flag[caltevia_n] = 0;
                                    U_PRG2_OFF_memo[caltevia_n] = 0;
                                }
                                else
                                {
                                    U_PRG2_flag[caltevia_n] = 1;
                                    if (U_PRG2_OFF_memo[caltevia_n] == 0)
                                    {
                                        U_PRG2_OFF_memo[caltevia_n] = 1;
                                        SET_OUT_N[caltevia_n] = SET_OUT_N[caltevia_n] & ListU_SET_OUT_PRG2[caltevia_n];
                                        ListSET_OUT_memo[caltevia_n][0] = ListSET_OUT_memo[caltevia_n][0] & ListU_SET_OUT_PRG2[caltevia_n];

                                        Relay_OUT[caltevia_n] = ((SET_OUT_N[caltevia_n] >> 16) & 0xFFFFFFFFFFFF & (((ListU_SET_OUT_PRG2[caltevia_n] >> 16) & 0xFFFFFFFFFFFF)));
                                        for (aaa = 48; aaa < 64; aaa++) /*ユンテン機能によって解除*/
                                        {
                                            if (U_SET_OUT_PRG_flag[aaa] == 1)
                                            {
                                                PRG_flag_N[aaa] = 0;
                                                Cond_memo_N[aaa] = 0;
                                                PRG_Time_N[aaa] = 0;
                                                Span2_flag_N[aaa] = 0;
                                                CNT_ENA_N[aaa] = 0;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                U_PRG2_flag[caltevia_n] = 0;
                                U_PRG2_OFF_memo[caltevia_n] = 0;
                            }

                            /*************中央処理装置*************/
                            PROGRAM_N(caltevia_n);

                            // After PROGRAM_N, Relay_OUT takes bits 16-63 of the slot's main word,
                            // shifted down to bit 0 and kept to 48 bits by the mask. This replaces
                            // any value set in the release steps above. The four extra words are
                            // copied unchanged.
                            Relay_OUT[caltevia_n] = ((SET_OUT_N[caltevia_n] >> 16) & 0xFFFFFFFFFFFF);
                            Relay_OUT2[caltevia_n] = SET_OUT2_N[caltevia_n];
                            Relay_OUT3[caltevia_n] = SET_OUT3_N[caltevia_n];
                            Relay_OUT4[caltevia_n] = SET_OUT4_N[caltevia_n];
                            Relay_OUT5[caltevia_n] = SET_OUT5_N[caltevia_n];
                            /*************中央処理装置*************/
                        }
                    }
                    else
                    {
                        // The first RUN-off pass of a slot clears its output words and relay
                        // copies, memo words and UNTEN release state. It also clears the packed
                        // SET_N1 words and the row state of the first MNOP rows and first 3 UNTEN
                        // rows. RUN_OFF_memo_N then blocks a repeat until RUN has been on again.
                        if (RUN_OFF_memo_N[caltevia_n] == 0)
                        {
                            counter_N[caltevia_n] = 0;
                            counter1_N[caltevia_n] = 0;
                            RUN_OFF_memo_N[caltevia_n] = 1;
                            ListRUN_INI_flag_N[caltevia_n] = 0;
                            SET_OUT_N[caltevia_n] = 0;
                            SET_OUT_N[caltevia_n] = 0;
                            SET_OUT2_N[caltevia_n] = 0;
                            SET_OUT3_N[caltevia_n] = 0;
                            SET_OUT4_N[caltevia_n] = 0;
                            SET_OUT5_N[caltevia_n] = 0;

                            ListSET_OUT_memo[caltevia_n][0] = 0;
                            ListSET_OUT_memo[caltevia_n][1] = 0;
                            ListSET_OUT_memo[caltevia_n][2] = 0;
                            ListSET_OUT_memo[caltevia_n][3] = 0;
                            ListSET_OUT_memo[caltevia_n][4] = 0;
                            SET_OUTPUT[caltevia_n] = 0;
                            SET_EX_OUT[caltevia_n] = 0;
                            Relay_OUT[caltevia_n] = 0;
                            Relay_OUT2[caltevia_n] = 0;
                            Relay_OUT3[caltevia_n] = 0;
                            Relay_OUT4[caltevia_n] = 0;
                            Relay_OUT5[caltevia_n] = 0;


                            U_SET_OUT[caltevia_n] = 0;
                            U_SET_OUT_memo[caltevia_n] = 0;
                            U_PRG0_flag[caltevia_n] = 0;
                            U_PRG0_OFF_memo[caltevia_n] = 0;
                            U_PRG1_flag[caltevia_n] = 0;
                            U_PRG1_OFF_memo[caltevia_n] = 0;
                            U_PRG2_flag[caltevia_n] = 0;
                            U_PRG2_OFF_memo[caltevia_n] = 0;
                            SET_N1_1_IN = 0;
                            SET_N1_2_IN = 0;
                            SET_N1_3_IN = 0;
                            SET_N1_4_IN = 0;
                            SET_N1_1_OUT = 0;
                            SET_N1_2_OUT = 0;
                            SET_N1_3_OUT = 0;
                            SET_N1_4_OUT = 0;

                            for (aaa = 0; aaa < MNOP; aaa++)    //追加　20150207
                            {
                                PRG_flag_N[aaa] = 0;
                                Cond_memo_N[aaa] = 0;
                                PRG_Time_N[aaa] = 0;
                                Span2_flag_N[aaa] = 0;
                                CNT_ENA_N[aaa] = 0;
                            }

                            // Three UNTEN rows are reset, the same count as the U_PRG0 to U_PRG2
                            // release groups.
                            for (aaa = 0; aaa < 3; aaa++)    //追加　20150213
                            {
                                U_PRG_flag[aaa] = 0;
                                U_Cond_memo[aaa] = 0;
                                U_PRG_Time[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }

                        // With RUN off, the checkbox states are refreshed on every pass, with no
                        // Timer_Flag check.
                        CB_State_N(caltevia_n);      //メモリチェックボックス格納
                        CB_ONOFF_State_N(caltevia_n);    //プログラムチェックボックス格納
                    }

                    /*******ループ時間一周10ms*/
                    if (stopwatch.Elapsed.TotalMilliseconds > 10)
                    {
                        cmt_cb();
                        stopwatch.Restart();
                    }

                    /********************NEWデバッグ画面接点変更************************/
                    string temp1, temp2;
                    int jj;
                    long temp_in;
                    /**********ペリフェラル**********/
                    /*CONT1____________________________*/

                    if (caltevia_n < Common.D_N1_NUM)
                    {

                        // From here m_SimulationData_N[caltevia_n] is filled from slot caltevia_n
                        // + 1, so the last N1 index reads slot D_N1_NUM. UNTEN shows on whenever
                        // U_SET_OUT is nonzero, since only 0 converts to the text "0".
                        temp_in = Convert.ToInt64(U_SET_OUT[caltevia_n + 1]);
                        temp2 = Convert.ToString(temp_in, 2);
                        jj = 0;
                        /************** UNTEN **************/
                        if (temp2 != "0")
                        {
                            m_SimulationData_N[caltevia_n].UntenSimuIO.IO_State = true;
                        }
                        else
                        {
                            m_SimulationData_N[caltevia_n].UntenSimuIO.IO_State = false;
                        }

                        /********************** OUT **********************/
                        temp_in = Convert.ToInt64(SET_OUTPUT[caltevia_n + 1]);
                        // The binary text is read from its last character, so jj = 0 is bit 0.
                        // Padding to 8 digits writes all 8 entries even for small values: 5
                        // becomes "00000101" and turns on entries 0 and 2. A value above 0xFF
                        // would give more digits and shift where EX_OUT starts.
                        temp2 = Convert.ToString(temp_in, 2);
                        temp2 = temp2.PadLeft(8, '0');
                        jj = 0;
                        for (int i = 0; i < temp2.Length; i++)
                        {
                            temp1 = temp2.Substring(temp2.Length - 1 - i, 1);
                            if (temp1 == "1")
                            {
                                m_SimulationData_N[caltevia_n].OUTSimulationIO[jj].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].OUTSimulationIO[jj].IO_State = false;
                            }
                            jj++;
                        }
                        /************** EX_OUT **************/
                        temp_in = Convert.ToInt64(SET_EX_OUT[caltevia_n + 1]);
                        // jj is not reset, so EX_OUT bits 0-7 become outputs 8-15. The sixteen
                        // outputs together show bits 0-15 of the slot word.
                        temp2 = Convert.ToString(temp_in, 2);
                        temp2 = temp2.PadLeft(8, '0');
                        for (int i = 0; i < temp2.Length; i++)
                        {
                            temp1 = temp2.Substring(temp2.Length - 1 - i, 1);
                            if (temp1 == "1")
                            {
                                m_SimulationData_N[caltevia_n].OUTSimulationIO[jj].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].OUTSimulationIO[jj].IO_State = false;
                            }
                            jj++;
                        }
                        /********************** FLAG **********************/
                        jj = 0;
                        //CONT1 16~63;
                        for (int i = 16; i < 64; i++)
                        {
                            // Flag display order: bits 16-63 of SET_OUT_N become flags 0-47,
                            // SET_OUT2_N fills 48-111, SET_OUT3_N 112-175, SET_OUT4_N 176-239, and
                            // bits 0-15 of SET_OUT5_N fill 240-255.
                            if ((SET_OUT_N[caltevia_n + 1] & (1UL << i)) > 0)
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = false;
                            }
                            jj++;
                        }

                        //CONT2 0~63;
                        for (int i = 0; i < 64; i++)
                        {
                            if ((SET_OUT2_N[caltevia_n + 1] & (1UL << i)) > 0)
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = false;
                            }
                            jj++;
                        }
                        //CONT3 0~63;
                        for (int i = 0; i < 64; i++)
                        {
                            if ((SET_OUT3_N[caltevia_n + 1] & (1UL << i)) > 0)
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = false;
                            }
                            jj++;
                        }
                        //CONT4 0~63;
                        for (int i = 0; i < 64; i++)
                        {
                            if ((SET_OUT4_N[caltevia_n + 1] & (1UL << i)) > 0)
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = false;
                            }
                            jj++;
                        }
                        //CONT5 0~63;
                        for (int i = 0; i < 64; i++)
                        {
                            if ((SET_OUT5_N[caltevia_n + 1] & (1UL << i)) > 0)
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].FLAGSimulationIO[jj].IO_State = false;
                            }
                            jj++;
                            // The break stops at 256 displayed flags, so bits 16-63 of SET_OUT5_N
                            // are not shown. FLAGSimulationIO needs at least 256 entries.
                            if (jj == 256)
                            {
                                break;
                            }
                        }

                        /**********旧入力**********/
                        /* 呼び出し */
                        for (int i = 0; i < 16; i++)
                        {
                            // Only the low 16 bits of the slot's ON and OFF checkbox masks are
                            // shown, one entry per bit.
                            if ((Listtemp_SET_CHECKBOX_ON_N[caltevia_n + 1] & (1L << i)) > 0)
                            {
                                m_SimulationData_N[caltevia_n].OldMultiSimulationIO_ON[i].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].OldMultiSimulationIO_ON[i].IO_State = false;
                            }
                        }
                        for (int i = 0; i < 16; i++)
                        {
                            if ((Listtemp_SET_CHECKBOX_OFF_N[caltevia_n + 1] & (1L << i)) > 0)
                            {
                                m_SimulationData_N[caltevia_n].OldMultiSimulationIO_OFF[i].IO_State = true;
                            }
                            else
                            {
                                m_SimulationData_N[caltevia_n].OldMultiSimulationIO_OFF[i].IO_State = false;
                            }
                        }
                    }
                    /********************NEWデバッグ画面接点変更ここまで***********************/
                }

                // Clears Timer_Flag only if this pass started with it at 1.
                if (nTimerFlag == 1)
                {
                    Timer_Flag = 0;
                }


                /**********G番出力代入**********/
                /************** INIT **************/
                if (RUN_INI_flag == 1)
                {
                    // The G INIT indicator follows RUN_INI_flag, which is 1 from the RUN off-to-on
                    // change until the flag is cleared.
                    m_SimulationData_G.INITSimulationIO.IO_State = true;
                }
                else
                {
                    m_SimulationData_G.INITSimulationIO.IO_State = false;
                }

                /************** OUT **************/
                string out_str, out_bit;
                // OUTPUT_Flag is written as binary padded to D_CalteVia_OUT_NUM digits and read
                // from the last character, so entry 0 is bit 0. With 8 outputs, 6 gives "00000110"
                // and turns on entries 1 and 2. A set bit at or above D_CalteVia_OUT_NUM lengthens
                // the text beyond the output count.
                out_str = Convert.ToString(OUTPUT_Flag, 2).PadLeft(Common.D_CalteVia_OUT_NUM, '0');//2進数-64BIT
                out_str = out_str.PadLeft(1, '0');
                int out_idx = 0;
                for (int i = 0; i < out_str.Length; i++)
                {
                    out_bit = out_str.Substring(out_str.Length - 1 - i, 1);
                    if (out_bit == "1")
                    {
                        m_SimulationData_G.OUTSimulationIO[out_idx].IO_State = true;
                    }
                    else
                    {
                        m_SimulationData_G.OUTSimulationIO[out_idx].IO_State = false;
                    }
                    out_idx++;
                }

                /************** FLAG **************/
                out_idx = 0;
                //CALTEVIA1 0~63;
                for (int i = 0; i < 64; i++)
                {
                    // Global_Flag bits 0-63 become flags 0-63, and Global_Flag2 continues at 64,
                    // so 128 flag entries are written.
                    if ((Global_Flag & (1UL << i)) > 0)
                    {
                        m_SimulationData_G.FLAGSimulationIO[out_idx].IO_State = true;
                    }
                    else
                    {
                        m_SimulationData_G.FLAGSimulationIO[out_idx].IO_State = false;
                    }
                    out_idx++;
                }
                //CALTEVIA2 0~63;
                for (int i = 0; i < 64; i++)
                {
                    if ((Global_Flag2 & (1UL << i)) > 0)
                    {
                        m_SimulationData_G.FLAGSimulationIO[out_idx].IO_State = true;
                    }
                    else
                    {
                        m_SimulationData_G.FLAGSimulationIO[out_idx].IO_State = false;
                    }
                    out_idx++;
                }

                /**********旧入力**********/
                /* 呼び出し */
                for (int i = 0; i < 16; i++)
                {
                    // SET_CHECKBOX_ON and SET_CHECKBOX_OFF change only on passes where Timer_Flag
                    // was 1, so these 16 entries follow the last stepped pass.
                    if ((SET_CHECKBOX_ON & (1L << i)) > 0)
                    {
                        m_SimulationData_G.OldMultiSimulationIO_ON[i].IO_State = true;
                    }
                    else
                    {
                        m_SimulationData_G.OldMultiSimulationIO_ON[i].IO_State = false;
                    }
                }
                //*チェックボックス書込み値 右
                for (int i = 0; i < 16; i++)
                {
                    if ((SET_CHECKBOX_OFF & (1L << i)) > 0)
                    {
                        m_SimulationData_G.OldMultiSimulationIO_OFF[i].IO_State = true;
                    }
                    else
                    {
                        m_SimulationData_G.OldMultiSimulationIO_OFF[i].IO_State = false;
                    }
                }

                /**********新入力**********/
                /* 呼び出し */
                for (int i = 0; i < 64; i++)
                {
                    // All 64 bits of the on/off mask are shown, one entry each.
                    if ((SET_CHECKBOX_ONOFF & (1UL << i)) > 0)
                    {
                        m_SimulationData_G.NewMultiSimulationIO[i].IO_State = true;
                    }
                    else
                    {
                        m_SimulationData_G.NewMultiSimulationIO[i].IO_State = false;
                    }
                }
                /**************************************************************/
                /***********Gループ***********/
                /**************************************************************/
                for (int non = 0; non < Common.D_N1_NUM; non++)
                {
                    /******RUN*******/
                    /************** RUN_STOP G**************/
                    //RUN, STOP, INIT
                    m_SimulationData_N[non].RUNSimulationIO.IO_State = m_SimulationData_G.RUNSimulationIO.IO_State;
                    /******INIT*******/
                    /************** INIT **************/
                    if (ListRUN_INI_flag_N[non + 1] == 1)
                    {
                        // Every N unit also mirrors the G RUN state each pass. Its INIT follows
                        // ListRUN_INI_flag_N at slot non + 1, the entry raised on that slot's
                        // off-to-on change.
                        m_SimulationData_N[non].INITSimulationIO.IO_State = true;
                    }
                    else
                    {
                        m_SimulationData_N[non].INITSimulationIO.IO_State = false;
                    }


                    /**********新入力**********/
                    /* 呼び出し */
                    for (int i = 0; i < 64; i++)
                    {
                        // Reads the per-slot copy stored during the stepped block, so between
                        // stepped passes it shows the last stored mask.
                        if ((_SET_CHECKBOX_ONOFF_N[non + 1] & (1UL << i)) > 0)
                        {
                            m_SimulationData_N[non].NewMultiSimulationIO[i].IO_State = true;
                        }
                        else
                        {
                            m_SimulationData_N[non].NewMultiSimulationIO[i].IO_State = false;
                        }
                    }


                }


                /**********G番出力代入ここまで**********/

                System.Threading.Thread.Sleep(1); //処理容量削減
            }

        }
        #endregion
	}
}
