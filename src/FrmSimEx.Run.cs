/*
 * Drives the simulator window: opens and closes the docked I/O monitor forms for the master G
 * node, the TP node and each N slave, and shows one bit-detail window at a time. TaskStart is the
 * simulation loop. On each pass it polls monitor data, and every time more than 10 ms have passed
 * it calls cmt_cb, which advances counters, flashers and startup countdowns and sets Timer_Flag.
 * While Timer_Flag is 1, one pass evaluates the G program and each slave's programs, and then the
 * flag is cleared. CB_State and CB_State_N turn the live I/O state into checkbox ON/OFF masks that
 * those programs read.
 */
#define DEBUG

namespace QuadeTec
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using System.Drawing;

    /// <summary>
    /// シミュレーターフォーム処理
    /// </summary>
    public partial class FrmSimEx : Form
    {
        /// <summary>
        /// G/IO監視フォームを開く
        /// </summary>
        public void GOpen(FrmSimMenu Nomitor)
        {
            // The form is created only once; later calls just show it again. GColse resets the
            // reference so the next call builds a fresh form.
            if (_frmIONInstanceG == null)
            {
                _frmIONInstanceG = new FrmIO_SimOne();
                _frmIONInstanceG.FrmSimExIn = this;
                // DisplayNum marks which monitors are open: slots 0-15 are slaves, 16 is G and 17
                // is TP.
                DisplayNum[16] = 1;
                 _frmIONInstanceG.FrmSimMenuIn = Nomitor;
                _frmIONInstanceG.Text = Common.g_SelectGengoData[104].ToString();
                _frmIONInstanceG.KinfOfNumIn = 0;
                // Monitor kind 0 selects the G data; the TP form uses kind 1 and the slave forms
                // kind 2.
                _frmIONInstanceG.ShowDataMonitorIn = showDatamade(
                    _frmIONInstanceG.KinfOfNumIn, 
                    0, 
                    0, 
                    true, 
                    Color.Pink);
                _frmIONInstanceG.Show(dockPanel1, DockState.Document);
                // nFirstFlg is set only when the G form is first created, not when it is shown
                // again.
                nFirstFlg = 1;
            }
            else
            {
                _frmIONInstanceG.Show(dockPanel1, DockState.Document);
            }
        }

        public void NOpen(int N1Num, FrmSimMenu Nomitor)
        {
            // One form is kept per slave index; an existing form is shown again rather than
            // rebuilt.
            if (_frmIONInstance[N1Num] == null)
            {
                _frmIONInstance[N1Num] = new FrmIO_SimOne();
                _frmIONInstance[N1Num].FrmSimExIn = this;
                _frmIONInstance[N1Num].nAllNumIn = N1Num;
                // The form's KinfOfNumIn is 2 plus the slave index, while showDatamade below gets
                // kind 2 and the slave index as separate arguments.
                _frmIONInstance[N1Num].KinfOfNumIn = 2 + N1Num;
                _frmIONInstance[N1Num].FrmSimMenuIn = Nomitor;
                string sMemoName = "";
                // The memo name is added to the title in parentheses only when it is not empty.
                if (Common.SelectDataAll_N[N1Num].MemoObject.MemoName != "")
                {
                    sMemoName = "(" + Common.SelectDataAll_N[N1Num].MemoObject.MemoName + ")";
                }
                // The slave number appears as one hex digit, so slave 10 is titled with "A".
                _frmIONInstance[N1Num].Text = Common.g_SelectGengoData[911].ToString() + N1Num.ToString("X1") + sMemoName;
                _frmIONInstance[N1Num].ShowDataMonitorIn = showDatamade(
                    2, 
                    N1Num, 
                    0, 
                    true, 
                    Color.Pink);
                _frmIONInstance[N1Num].Show(dockPanel1, DockState.Document);
                DisplayNum[N1Num] = 1;
            }
            else
            {
                _frmIONInstance[N1Num].Show(dockPanel1, DockState.Document);
            }
        }

        /// <summary>
        /// Works like GOpen: the form is built on the first call and only shown again on later
        /// calls.
        /// </summary>
        public void TPOpen(FrmSimMenu Nomitor)
        {
            if (_frmIONInstanceTP != null)
            {
                _frmIONInstanceTP.Show(dockPanel1, DockState.Document);
                return;
            }
            _frmIONInstanceTP = new FrmIO_SimOne();
            _frmIONInstanceTP.FrmSimExIn = this;
            DisplayNum[17] = 1;
            _frmIONInstanceTP.FrmSimMenuIn = Nomitor;
            _frmIONInstanceTP.Text = Common.g_SelectGengoData[35].ToString();
            _frmIONInstanceTP.KinfOfNumIn = 1;
            _frmIONInstanceTP.ShowDataMonitorIn = showDatamade(
                _frmIONInstanceTP.KinfOfNumIn, 
                0, 
                0, 
                true, 
                Color.Pink);
            _frmIONInstanceTP.Show(dockPanel1, DockState.Document);
        }

        /// <summary>
        /// nNum 0 means the G master and any other value is a slave number. sNum_Moto is the
        /// decimal bit index, and nONOFF is the state shown next to the title.
        /// </summary>
        public void BitOpen(int nNum, string sNum_Moto, int nONOFF)
        {
            // Convert.ToInt32 throws FormatException when sNum_Moto is not a decimal number.
            int nNum1 = Convert.ToInt32(sNum_Moto);
            Common.ShowData_Monitor ShowDataMonitorO = new Common.ShowData_Monitor();
            
            // Kind 5 asks for G bit data and kind 6 for slave bit data. This result is used only
            // to check that the bit has data.
            if (nNum == 0)
            {
                ShowDataMonitorO = showDatamade(5, 0, nNum1, true, Color.White);
            }
            else
            {
                ShowDataMonitorO = showDatamade(6, nNum, nNum1, true, Color.White);
            }

            // Only one bit window exists at a time: the previous one is closed and replaced. When
            // there is no bit data, a message is shown instead.
            if (ShowDataMonitorO.BitData.Count > 0)
            {
                _frmIBit_One.Close();
                _frmIBit_One = new FrmIO_Bit();
                _frmIBit_One.StartPosition = FormStartPosition.CenterScreen;

                if (nNum == 0)
                {
                    _frmIBit_One.infoInG = m_info;
                    _frmIBit_One.infoInN = m_info_N1;
                    // 0xFF as the slave number marks the window as showing the G master.
                    _frmIBit_One.nN1Num = 0xFF;
                    _frmIBit_One.nAllNumIn = nNum1;
                    string sMemoName = "";
                    if (Common.SelectDataAll_G.MemoObject.MemoBit[nNum1] != "")
                    {
                        sMemoName = "[" + Common.SelectDataAll_G.MemoObject.MemoBit[nNum1] + "]";
                    }
                    // The bit number is shown 1-based, so nNum1 = 0 is titled "…1". A non-empty
                    // bit memo is added in square brackets.
                    _frmIBit_One.Text = Common.g_SelectGengoData[104].ToString() + " " +
                        Common.g_SelectGengoData[38].ToString() + (nNum1 + 1) + sMemoName;
                    // The window gets its own result from the same showDatamade call that was used
                    // for the check above.
                    _frmIBit_One.ShowDataMonitorIn = showDatamade(5, 0, nNum1, true, Color.White);
                    // The ON/OFF text is looked up by nONOFF as one hex digit and added to the
                    // first memo title.
                    if (_frmIBit_One.ShowDataMonitorIn.stringMemoTitle.Count() > 0)
                    {
                        _frmIBit_One.ShowDataMonitorIn.stringMemoTitle[0] = 
                            _frmIBit_One.ShowDataMonitorIn.stringMemoTitle[0] + "   " +
                            Common.g_Con12Gengo_G[nONOFF.ToString("X1")];
                    }
                    _frmIBit_One.OpenFlgIn = true;
                    _frmIBit_One.nONOFFIn = nONOFF;

                    _frmIBit_One.StartPosition = FormStartPosition.CenterScreen;
                    _frmIBit_One.Show(this);
                }
                else
                {
                    _frmIBit_One.infoInG = m_info;
                    _frmIBit_One.infoInN = m_info_N1;
                    // The slave branch sets nN1NumIn to the slave number, where the G branch set
                    // nN1Num to 0xFF.
                    _frmIBit_One.nN1NumIn = nNum;
                    _frmIBit_One.nAllNumIn = nNum1;
                    string sMemoName = "";
                    if (Common.SelectDataAll_N[nNum].MemoObject.MemoBit[nNum1] != "")
                    {
                        sMemoName = "[" + Common.SelectDataAll_N[nNum].MemoObject.MemoBit[nNum1] + "]";
                    }
                    // The title has the slave number as a hex digit followed by the 1-based bit
                    // number.
                    _frmIBit_One.Text = Common.g_SelectGengoData[911].ToString() + 
                        nNum.ToString("X1") + " " + Common.g_SelectGengoData[38].ToString() + (nNum1 + 1) + sMemoName;
                    _frmIBit_One.ShowDataMonitorIn = showDatamade(6, nNum, nNum1, true, Color.White);
                    _frmIBit_One.OpenFlgIn = true;
                    _frmIBit_One.ShowDataMonitorIn.stringMemoTitle[0] =
                           _frmIBit_One.ShowDataMonitorIn.stringMemoTitle[0] + "   " +
                           Common.g_Con12Gengo_G[nONOFF.ToString("X1")];
                    _frmIBit_One.StartPosition = FormStartPosition.CenterScreen;
                    _frmIBit_One.nONOFFIn = nONOFF;
                    _frmIBit_One.Show(this);
                }
            }
            else
            {
                // Shown when the requested bit has no monitor data.
                MessageBox.Show(Common.g_SelectGengoData[3556].ToString());
            }

        }
        /// <summary>
        /// G/IO監視フォームを閉じる
        /// </summary>
        public void GColse()
        {
            // The reference is set to null after closing so that the next open call creates a new
            // form.
            if (_frmIONInstanceG != null)
            {
                _frmIONInstanceG.Close();
                _frmIONInstanceG = null;
            }
        }

        public void NColse(int N1Num)
        {
            if (_frmIONInstance[N1Num] != null)
            {
                _frmIONInstance[N1Num].Close();
                _frmIONInstance[N1Num] = null;
            }

        }

        public void TPClose()
        {
            if (_frmIONInstanceTP != null)
            {
                _frmIONInstanceTP.Close();
                _frmIONInstanceTP = null;
            }
        }

        /// <summary>
        /// シミュレーション動作を開始する
        /// </summary>
        private void TaskStart()
        {
            // The stopwatch times the 10 ms tick that drives cmt_cb from inside this loop.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Runs until bStart is cleared. Every pass polls data, but program evaluation only
            // happens on passes where Timer_Flag is 1.
            while (bStart)
            {
                // Monitor data for G and every slave is refreshed on every pass, whether or not a
                // tick has come.
                GetMonitorInfo_Get();
                GetMonitorInfo();
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    GetMonitorInfo_N(i);
                }

                // If more than 10 ms have passed, one tick runs: cmt_cb advances counters and
                // flashers and sets Timer_Flag to 1.
                if (sw.Elapsed.TotalMilliseconds > 10)
                {
                    cmt_cb();
                    sw.Restart();
                }

                // Timer_Flag is saved before evaluation so that it is cleared at the end only when
                // this pass began with it set. If a tick during the pass sets it, the flag stays
                // set for the next pass.
                int nTimerFlag = Timer_Flag;
                if (Timer_Flag == 1)
                {
                    #region Gノードシミュレータ部分
                    // The checkbox masks are recomputed before PROGRAM_G runs, so the program sees
                    // conditions from the current I/O state.
                    CB_State();
                    SET_CHECKBOX_ON = temp_SET_CHECKBOX_ON;
                    SET_CHECKBOX_OFF = temp_SET_CHECKBOX_OFF;

                    if (Ininfo.bRUN) //RUN/STOP ｽｲｯﾁ確認 ON:RUN
                    {
                        // On the first RUN pass after a stop, RUN_INI_flag is raised and
                        // RUN_INI_CNT is loaded. cmt_cb counts it down and clears the flag, so the
                        // flag marks the first ticks after RUN starts.
                        if (RUN_OFF_memo == 1)
                        {
                            RUN_INI_flag = 1;
                            RUN_INI_CNT = RUN_INI_Span;
                        }
                        RUN_OFF_memo = 0;
                        PROGRAM_G();
                    }
                    else
                    {
                        // RUN_INI_flag is dropped right away whenever the switch is in STOP.
                        RUN_INI_flag = 0;
                        // RUN_OFF_memo makes this reset run only once per stop, on the first STOP
                        // pass.
                        if (RUN_OFF_memo == 0)
                        {
                            RUN_OFF_memo = 1;
                            Global_Flag = 0;
                            OUTPUT_Flag = 0;
                            // Program state is cleared for all G flag entries and all output
                            // entries together.
                            for (int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++ )
                            {
                                PRG_flag[i] = 0;
                                Cond_memo[i] = 0;
                                PRG_Time[i] = 0;
                                Span2_flag[i] = 0;
                                CNT_ENA[i] = 0;
                            }
                        }
                    }

                    #endregion
                }

                #region IOノードシミュレータ部分
                // Each slave is evaluated in turn using the same shared working fields.
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    // Slave i's per-slave state is selected into the working fields that
                    // U_PROGRAM, PROGRAM_N and the reset loops below use.
                    PRG_flag_N = ListPRG_flag_N[i];
                    PRG_Time_N = ListPRG_Time_N[i];
                    Span2_flag_N = ListSpan2_flag_N[i];
                    Cond_memo_N = ListCond_memo_N[i];
                    CNT_ENA_N = ListCNT_ENA_N[i];
                    counter_N = Listcounter_N[i];
                    counter1_N = Listcounter1_N[i];

                    U_PRG_flag = ListU_PRG_flag[i];
                    U_PRG_Time = ListU_PRG_Time[i];
                    U_Span2_flag = ListU_Span2_flag[i];
                    U_Cond_memo = ListU_Cond_memo[i];
                    U_CNT_ENA = ListU_CNT_ENA[i];
                    U_counter = ListU_counter[i];
                    U_counter1 = ListU_counter1[i];
                    U_SET_OUT_PRG_flag = ListU_SET_OUT_PRG_flag[i];

                    if (Ininfo.bRUN) //RUN/STOP ｽｲｯﾁ確認 ON:RUN
                    {
                        // On the first RUN pass after a stop, slave i's outputs are cleared and
                        // its startup flag and countdown are loaded from its own span.
                        if (RUN_OFF_memo_N[i] == 1)
                        {
                            SET_OUT_N[i] = 0;
                            ListSET_OUT_memo[i] = 0;
                            SET_OUTPUT[i] = 0;
                            SET_EX_OUT[i] = 0;
                            U_SET_OUT[i] = 0;
                            U_SET_OUT_memo[i] = 0;
                            ListRUN_INI_flag_N[i] = 1;
                            ListRUN_INI_CNT_N[i] = ListRUN_INI_Span[i];
                        }
                        RUN_INI_CNT_N = ListRUN_INI_CNT_N[i];
                        RUN_OFF_memo_N[i] = 0;

                        // The low 16 bits of each slave's outputs are packed four slaves to a
                        // 64-bit word: slave k goes into word k/4 at bit 16*(k%4). For example,
                        // SET_OUT_N[5] = 0x0003 sets bits 16-17 of SET_N1_2_OUT.
                        SET_N1_1_OUT = 0;
                        SET_N1_1_OUT |= (SET_OUT_N[0] & 0xFFFF);
                        SET_N1_1_OUT |= ((SET_OUT_N[1] & 0xFFFF) << 16);
                        SET_N1_1_OUT |= ((SET_OUT_N[2] & 0xFFFF) << 32);
                        SET_N1_1_OUT |= ((SET_OUT_N[3] & 0xFFFF) << 48);
                        SET_N1_2_OUT = 0;
                        SET_N1_2_OUT |= (SET_OUT_N[4] & 0xFFFF);
                        SET_N1_2_OUT |= ((SET_OUT_N[5] & 0xFFFF) << 16);
                        SET_N1_2_OUT |= ((SET_OUT_N[6] & 0xFFFF) << 32);
                        SET_N1_2_OUT |= ((SET_OUT_N[7] & 0xFFFF) << 48);
                        SET_N1_3_OUT = 0;
                        SET_N1_3_OUT |= (SET_OUT_N[8] & 0xFFFF);
                        SET_N1_3_OUT |= ((SET_OUT_N[9] & 0xFFFF) << 16);
                        SET_N1_3_OUT |= ((SET_OUT_N[10] & 0xFFFF) << 32);
                        SET_N1_3_OUT |= ((SET_OUT_N[11] & 0xFFFF) << 48);
                        SET_N1_4_OUT = 0;
                        SET_N1_4_OUT |= (SET_OUT_N[12] & 0xFFFF);
                        SET_N1_4_OUT |= ((SET_OUT_N[13] & 0xFFFF) << 16);
                        SET_N1_4_OUT |= ((SET_OUT_N[14] & 0xFFFF) << 32);
                        SET_N1_4_OUT |= ((SET_OUT_N[15] & 0xFFFF) << 48);

                        // The inputs are packed in the same layout as the outputs, but each value
                        // is shifted without first being masked to 16 bits.
                        SET_N1_1_IN = 0;
                        SET_N1_1_IN |= SET_IN[0];
                        SET_N1_1_IN |= (SET_IN[1] << 16);
                        SET_N1_1_IN |= (SET_IN[2] << 32);
                        SET_N1_1_IN |= (SET_IN[3] << 48);
                        SET_N1_2_IN = 0;
                        SET_N1_2_IN |= (SET_IN[4]);
                        SET_N1_2_IN |= (SET_IN[5] << 16);
                        SET_N1_2_IN |= (SET_IN[6] << 32);
                        SET_N1_2_IN |= (SET_IN[7] << 48);
                        SET_N1_3_IN = 0;
                        SET_N1_3_IN |= SET_IN[8];
                        SET_N1_3_IN |= (SET_IN[9] << 16);
                        SET_N1_3_IN |= (SET_IN[10] << 32);
                        SET_N1_3_IN |= (SET_IN[11] << 48);
                        SET_N1_4_IN = 0;
                        SET_N1_4_IN |= (SET_IN[12]);
                        SET_N1_4_IN |= (SET_IN[13] << 16);
                        SET_N1_4_IN |= (SET_IN[14] << 32);
                        SET_N1_4_IN |= (SET_IN[15] << 48);

                        // The program state only moves forward on tick passes. Between ticks, only
                        // the packed words above are rebuilt.
                        if (Timer_Flag == 1)
                        {
                            #region Gフラグ部の計算
                            // The masks are computed for this slave and then copied into the
                            // working fields that the slave programs read.
                            CB_State_N(i);
                            SET_CHECKBOX_ON_N = Listtemp_SET_CHECKBOX_ON_N[i];
                            SET_CHECKBOX_OFF_N = Listtemp_SET_CHECKBOX_OFF_N[i];
                            #endregion

                            #region プログラムの計算開始
                            // U_PROGRAM runs first because its output bits 0-2 decide below
                            // whether each program group may run.
                            U_PROGRAM(i);

                            // When group 0 is enabled (0x0A), bit 0 of U_SET_OUT lets it run. When
                            // that bit is clear, the group is held, and on the first held pass its
                            // outputs are masked.
                            if (U_PRG_ENA[0] == 0x0A)
                            {
                                if ((U_SET_OUT[i] & 0x0000000000000001) == 0x0000000000000001)
                                {
                                    U_PRG0_flag[i] = 0;
                                    U_PRG0_OFF_memo[i] = 0;
                                }
                                else
                                {
                                    U_PRG0_flag[i] = 1;
                                    // The OFF memo limits the masking and reset to the first pass
                                    // after the gate bit falls; it is cleared again when the bit
                                    // is set.
                                    if (U_PRG0_OFF_memo[i] == 0)
                                    {
                                        U_PRG0_OFF_memo[i] = 1;
                                        // Example: SET_OUT_N = 0x1234 with mask 0xFF0F gives
                                        // 0x1204. SET_OUTPUT is the low byte, 0x04. SET_EX_OUT is
                                        // the second byte ANDed with the mask's second byte, 0x12.
                                        SET_OUT_N[i] = SET_OUT_N[i] & ListU_SET_OUT_PRG0[i];
                                        ListSET_OUT_memo[i] = ListSET_OUT_memo[i] & ListU_SET_OUT_PRG0[i];
                                        SET_OUTPUT[i] = (((SET_OUT_N[i] & 0x00000000000000FF)) & (ListU_SET_OUT_PRG0[i] & 0x00000000000000FF));
                                        SET_EX_OUT[i] = (((SET_OUT_N[i] & 0x000000000000FF00) >> 8) & (ListU_SET_OUT_PRG0[i] & 0x000000000000FF00) >> 8);

                                        // Group 0 covers entries 0-15. Only entries marked in
                                        // U_SET_OUT_PRG_flag are reset.
                                        for (aaa = 0; aaa < 16; aaa++)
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
                                U_PRG0_flag[i] = 0;
                                U_PRG0_OFF_memo[i] = 0;
                            }

                            // Group 1 works like group 0, but it is gated by bit 1 of U_SET_OUT
                            // and masks with ListU_SET_OUT_PRG1.
                            if (U_PRG_ENA[1] == 0x0A)
                            {
                                if ((U_SET_OUT[i] & 0x0000000000000002) == 0x0000000000000002)
                                {
                                    U_PRG1_flag[i] = 0;
                                    U_PRG1_OFF_memo[i] = 0;
                                }
                                else
                                {
                                    U_PRG1_flag[i] = 1;
                                    if (U_PRG1_OFF_memo[i] == 0)
                                    {
                                        U_PRG1_OFF_memo[i] = 1;
                                        SET_OUT_N[i] = SET_OUT_N[i] & ListU_SET_OUT_PRG1[i];
                                        ListSET_OUT_memo[i] = ListSET_OUT_memo[i] & ListU_SET_OUT_PRG1[i];
                                        // Relay_OUT is rebuilt from output bits 16 and up, ANDed
                                        // with the mask's bits 16 and up shifted down the same
                                        // way.
                                        Relay_OUT[i] = ((SET_OUT_N[i] & 0xFFFFFFFFFFFF0000) >> 16) &
                                                        ((ListU_SET_OUT_PRG1[i] & 0xFFFFFFFFFFFF0000) >> 16);

                                        // Group 1 resets marked entries 16-47.
                                        for (aaa = 16; aaa < 48; aaa++)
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
                                U_PRG1_flag[i] = 0;
                                U_PRG1_OFF_memo[i] = 0;
                            }

                            // Group 2 is gated by bit 2 of U_SET_OUT and resets marked entries
                            // 48-63.
                            if (U_PRG_ENA[2] == 0x0A)
                            {
                                if ((U_SET_OUT[i] & 0x0000000000000004) == 0x0000000000000004)
                                {
                                    U_PRG2_flag[i] = 0;
                                    U_PRG2_OFF_memo[i] = 0;
                                }
                                else
                                {
                                    U_PRG2_flag[i] = 1;
                                    if (U_PRG2_OFF_memo[i] == 0)
                                    {
                                        U_PRG2_OFF_memo[i] = 1;
                                        SET_OUT_N[i] = SET_OUT_N[i] & ListU_SET_OUT_PRG2[i];
                                        ListSET_OUT_memo[i] = ListSET_OUT_memo[i] & ListU_SET_OUT_PRG2[i];
                                        Relay_OUT[i] = ((SET_OUT_N[i] & 0xFFFFFFFFFFFF0000) >> 16) &
                                                        ((ListU_SET_OUT_PRG2[i] & 0xFFFFFFFFFFFF0000) >> 16);

                                        for (aaa = 48; aaa < 64; aaa++)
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
                                U_PRG2_flag[i] = 0;
                                U_PRG2_OFF_memo[i] = 0;
                            }

                            // PROGRAM_N runs after the group gating, so it sees the masked outputs
                            // and the reset entries.
                            PROGRAM_N(i);
                            // Relay_OUT always follows output bits 16-63 after evaluation. For
                            // example, SET_OUT_N = 0x5_0000 gives Relay_OUT = 5.
                            Relay_OUT[i] = (SET_OUT_N[i] & 0xFFFFFFFFFFFF0000) >> 16;
                            #endregion
                        }
                    }
                    else // RUN/STOP OFF時
                    {
                        // On the first STOP pass, everything for this slave is zeroed: counters,
                        // outputs, group flags, the packed words and all program state.
                        // RUN_OFF_memo_N keeps this from repeating.
                        if (RUN_OFF_memo_N[i] == 0)
                        {
                            counter_N[i] = 0;
                            counter1_N[i] = 0;

                            RUN_OFF_memo_N[i] = 1;
                            ListRUN_INI_flag_N[i] = 0;

                            SET_OUT_N[i] = 0;
                            SET_OUT_N[i] = 0;
                            ListSET_OUT_memo[i] = 0;
                            SET_OUTPUT[i] = 0;
                            SET_EX_OUT[i] = 0;
                            Relay_OUT[i] = 0;
                            U_SET_OUT[i] = 0;
                            U_SET_OUT_memo[i] = 0;
                            U_PRG0_flag[i] = 0;
                            U_PRG0_OFF_memo[i] = 0;
                            U_PRG1_flag[i] = 0;
                            U_PRG1_OFF_memo[i] = 0;
                            U_PRG2_flag[i] = 0;
                            U_PRG2_OFF_memo[i] = 0;

                            SET_N1_1_IN = 0;
                            SET_N1_2_IN = 0;
                            SET_N1_3_IN = 0;
                            SET_N1_4_IN = 0;
                            SET_N1_1_OUT = 0;
                            SET_N1_2_OUT = 0;
                            SET_N1_3_OUT = 0;
                            SET_N1_4_OUT = 0;

                            // MNOP entries of the selected slave's program state are cleared.
                            for (aaa = 0; aaa < MNOP; aaa++)
                            {
                                PRG_flag_N[aaa] = 0;
                                Cond_memo_N[aaa] = 0;
                                PRG_Time_N[aaa] = 0;
                                Span2_flag_N[aaa] = 0;
                                CNT_ENA_N[aaa] = 0;
                            }
                            // The state of the three U program groups is cleared.
                            for (aaa = 0; aaa < 3; aaa++)
                            {
                                U_PRG_flag[aaa] = 0;
                                U_Cond_memo[aaa] = 0;
                                U_PRG_Time[aaa] = 0;
                                U_Span2_flag[aaa] = 0;
                                U_CNT_ENA[aaa] = 0;
                            }
                        }

                        // The checkbox masks are still recomputed on every STOP pass, tick or not,
                        // but they are not copied into the working fields here.
                        CB_State_N(i);
                    }

                    // The tick is also checked after each slave, so ticks keep coming during a
                    // long pass.
                    if (sw.Elapsed.TotalMilliseconds > 10)
                    {
                        cmt_cb();
                        sw.Restart();
                    }
                }
                #endregion

                // Clearing the flag only when it was set at the start means a tick that comes
                // during this pass is not lost.
                if (nTimerFlag == 1)
                {
                    Timer_Flag = 0;
                }
            }
        }

        /// <summary>
        /// Called once per tick of about 10 ms. It increments every counter, steps every flasher
        /// and startup countdown, and then asks the loop to evaluate.
        /// </summary>
        private void cmt_cb()
        {
            // The G counters only ever count up here; the program logic resets them.
            for (int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++)
            {
                counter[i]++;
                counter1[i]++;
            }

            // Each flasher counts down and toggles when it reaches 0, reloading the ON span when
            // it turns on and the OFF span when it turns off. With ON 5 and OFF 3, it is on for 5
            // ticks and off for 3. A span of 0 toggles it every tick.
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
            // The flag is cleared on the tick after the count reaches 0. With a span of 2, it
            // stays set for three ticks.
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
            // Every slave gets the same tick handling using its own counters, flashers and startup
            // countdown.
            for (int i = 0; i < Common.D_CONT_NUM; i++)
            {
                counter_N = Listcounter_N[i];
                counter1_N = Listcounter1_N[i];

                // Each slave's counters cover both its flag entries and its output entries.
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

                // The U counters tick over their full length, and the U flashers follow the same
                // toggle rule as the others.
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

                // Each slave's startup flag drops on the tick after its countdown reaches 0.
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

            // Setting Timer_Flag lets the next pass of TaskStart evaluate the programs once.
            if (Timer_Flag == 0)
            {
                Timer_Flag = 1; //演算実行開始
            }
        }

        #region G/IOシミュレータ部分
        /// <summary>
        /// For each of the 16 G output entries, ANDs or ORs conditions across slaves 1-15 to set
        /// that entry's bit in the ON mask and the OFF mask.
        /// </summary>
        private void CB_State()
        {
            Int32 i, i1;
            ulong cond1;
            ulong cond2;
            ulong addend_cond1;
            ulong addend_cond2;

            // It starts from the previous masks; each entry's own bit is cleared before that entry
            // is evaluated.
            addend_cond1 = (ulong)temp_SET_CHECKBOX_ON;
            addend_cond2 = (ulong)temp_SET_CHECKBOX_OFF;
            
            for (i = 0; i < 16; i++)
            {
                long outtable = (long)OUT_table[i];
                addend_cond1 &= ~((ulong)outtable);
                addend_cond2 &= ~((ulong)outtable);
                Int32 async1 = 0;
                // i1 starts at 1, so slave 0's state is not tested here.
                for (i1 = 1; i1 < 16; i1++)
                {
                    // Cond1 layout: input low byte in bits 56-63, input high byte in 48-55, output
                    // low byte in 40-47, output high byte in 32-39, relay bits 0-31 in 0-31. For
                    // example, SET_IN = 0x0001 sets bit 56.
                    cond1 = (ulong)(SET_IN[i1] & 0xFF);
                    cond1 = cond1 << 8;
                    cond1 = cond1 | (ulong)((SET_IN[i1] >> 8) & 0xFF);
                    cond1 = cond1 << 8;
                    cond1 = cond1 | (SET_OUT_N[i1] & 0xFF);
                    cond1 = cond1 << 8;
                    cond1 = cond1 | ((SET_OUT_N[i1] >> 8) & 0xFF);
                    cond1 = cond1 << 32;
                    cond1 = cond1 | (Relay_OUT[i1] & 0xFFFFFFFF);

                    Cond1_Method = cond1;

                    // Cond2 holds relay bits 32-47, moved down to bits 0-15.
                    cond1 = (Relay_OUT[i1] >> 32);
                    cond1 = cond1 & 0xFFFF;

                    Cond2_Method = cond1;

                    cond1 = CB_Flag[i, i1, 0];
                    cond2 = CB_Flag[i, i1, 1];

                    // Slaves with no selected bits in either mask are skipped.
                    if (cond1 != 0 || cond2 != 0)
                    {
                        // In AND mode (1), ON means every selected bit is set and OFF means none
                        // of them is set.
                        if (CB_ANDOR[i] == 1)
                        {
                            if (((Cond1_Method & cond1) == cond1) && ((Cond2_Method & cond2) == cond2))
                            {
                                // After the first slave with a condition, a true result leaves the
                                // bit as it is and a false one clears it, so the result is the AND
                                // of all slaves.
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

                            if (((Cond1_Method & cond1) == 0) && ((Cond2_Method & cond2) == 0))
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
                            // async1 is set only in AND mode, so OR entries never chain this way.
                            async1 = 1;
                        }
                        else if (CB_ANDOR[i] == 2)
                        {
                            // In OR mode (2), ON is set if any selected bit is set and OFF is set
                            // if any selected bit is clear. Bits are only set, so the result is
                            // the OR of all slaves. Any other mode leaves both bits clear.
                            if (((Cond1_Method & cond1) != 0) || ((Cond2_Method & cond2) != 0))
                            {
                                addend_cond1 |= (ulong)outtable;
                            }

                            if ((((Cond1_Method & cond1) != cond1) || ((Cond2_Method & cond2) != cond2)))
                            {
                                addend_cond2 |= (ulong)outtable;
                            }
                        }
                    }
                }
            }

            // The results are kept in the temp masks; TaskStart copies them into
            // SET_CHECKBOX_ON/OFF.
            temp_SET_CHECKBOX_ON = (Int64)addend_cond1;
            temp_SET_CHECKBOX_OFF = (Int64)addend_cond2;
        }
        #endregion

        /// <summary>
        /// Computes one slave's ON/OFF checkbox masks for its 16 output entries, using that slave's
        /// condition tables and AND/OR modes.
        /// </summary>
        private void CB_State_N(int nSlave)
        {
            charPRG_checkbox_ANDOR = ListcharPRG_checkbox_ANDOR[nSlave];
            charPRG_checkbox = ListcharPRG_checkbox[nSlave];
            
            ulong cond1;
            ulong cond2;
            ulong addend_cond1;
            ulong addend_cond2;

            // Uses the same bit layout as CB_State, built from this slave's input, output and
            // relay state.
            cond1 = (ulong)(SET_IN[nSlave] & 0xFF);
            cond1 = cond1 << 8;
            cond1 = cond1 | (ulong)((SET_IN[nSlave] >> 8) & 0xFF);
            cond1 = cond1 << 8;
            cond1 = cond1 | (ulong)(SET_OUT_N[nSlave] & 0xFF);
            cond1 = cond1 << 8;
            cond1 = cond1 | (ulong)((SET_OUT_N[nSlave] >> 8) & 0xFF);
            cond1 = cond1 << 32;
            cond1 = cond1 | (ulong)(Relay_OUT[nSlave] & 0xFFFFFFFF);

            Cond1_Method_N = cond1;

            // Unlike CB_State, relay bits 32-47 go to bits 48-63. For example, relay bit 32
            // becomes bit 48.
            cond1 = (Relay_OUT[nSlave] <<16) & 0xFFFF000000000000;

            Cond2_Method_N = cond1;

            // It starts from this slave's previous masks, and each entry's bit is cleared before
            // evaluation.
            addend_cond1 = (ulong)Listtemp_SET_CHECKBOX_ON_N[nSlave];
            addend_cond2 = (ulong)Listtemp_SET_CHECKBOX_OFF_N[nSlave];

            for (aaa = 0; aaa < 16; aaa++)
            {
                ulong outtable = OUT_table_N[aaa];
                addend_cond1 &= ~(outtable);
                addend_cond2 &= ~(outtable);
                cond1 = (ulong)charPRG_checkbox[aaa, 0];
                cond2 = (ulong)charPRG_checkbox[aaa, 1];

                // Entries with no selected bits keep their bit cleared in both masks.
                if (cond1 != 0 || cond2 != 0)
                {
                    // AND mode works on this slave alone: ON when every selected bit is set, OFF
                    // when none is set.
                    if (charPRG_checkbox_ANDOR[aaa] == 1)
                    {
                        if (((Cond1_Method_N & cond1) == cond1) && ((Cond2_Method_N & cond2) == cond2))
                        {
                            addend_cond1 |= (outtable);
                        }

                        if (((Cond1_Method_N & cond1) == 0) && ((Cond2_Method_N & cond2) == 0))
                        {
                            addend_cond2 |= (outtable);
                        }
                    }
                    else if (charPRG_checkbox_ANDOR[aaa] == 2)
                    {
                        // OR mode: ON when any selected bit is set, OFF when any selected bit is
                        // clear.
                        if (((Cond1_Method_N & cond1) != 0) || ((Cond2_Method_N & cond2) != 0))
                        {
                            addend_cond1 |= (outtable);
                        }

                        if ((((Cond1_Method_N & cond1) != cond1) || ((Cond2_Method_N & cond2) != cond2)))
                        {
                            addend_cond2 |= (outtable);
                        }
                    }
                }
            }

            // The masks are stored per slave; TaskStart copies them into the working fields only
            // on RUN tick passes.
            Listtemp_SET_CHECKBOX_ON_N[nSlave] = (Int64)addend_cond1;
            Listtemp_SET_CHECKBOX_OFF_N[nSlave] = (Int64)addend_cond2;
        }

    }
}
