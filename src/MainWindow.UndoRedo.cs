/*
 * Takes a snapshot of the whole program in m_CommonData and stores it in a scratch history entry.
 * It then compares that entry field by field against a stored history entry, keeps the history
 * list at a fixed length, and copies output rows between selection objects.
 * undo_redo_Check_ProgramSave fills undo_Redo_Data_Check from the live data, and
 * undo_redo_Data_Compare reads it back through the matching getters and checks it against
 * undo_redo_Data[Number]. The save must therefore run before the compare, or the compare reflects
 * an older snapshot. All history state is static, so every MainWindow instance shares it.
 * undo_redo_ProgramMove and undo_redo_ProgramReset shift or blank entries in place and never grow
 * or shrink the list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Input;//コンボボックス対策


namespace QuadeTec
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>

    public partial class MainWindow : Window
    {

        /// <summary>
        /// Every method here reads this shared object: the snapshot takes every selection, memo and
        /// parameter from it and also calls through its main member. It must be populated before
        /// any history method runs.
        /// </summary>
        public static CommonData m_CommonData; // 共通変数クラス


        /// <summary>
        /// undo_redo_ProgramReset uses this as its exclusive upper index, so undo_redo_Data must
        /// hold at least this many entries when that method runs, or the list indexer throws.
        /// </summary>
        private static int Undo_Redo; //履歴の最大数
        /// <summary>
        /// History entries addressed by index. undo_redo_ProgramMove drops index 0 and appends at
        /// the end, so entries move toward index 0 and the last slot is left blank.
        /// </summary>
        private static List<Undo_Redo_Data> undo_redo_Data;


        /// <summary>
        /// Scratch entry holding the snapshot of the current state. It is the left side of every
        /// comparison in undo_redo_Data_Compare. It is never reassigned here, so each save
        /// overwrites its fields in place, and it must already exist before the first save.
        /// </summary>
        private static Undo_Redo_Data undo_Redo_Data_Check;
        /// <summary>
        /// Copies the complete current program from m_CommonData into undo_Redo_Data_Check, one
        /// group at a time, and writes the elapsed time to the console. Each Edit call has a
        /// matching Get that undo_redo_Data_Compare reads back. The index layout chosen here
        /// (offsets, slot order, argument order) must stay in step with the loops in the compare,
        /// or matching data will compare as different.
        /// </summary>
        private static void undo_redo_Check_ProgramSave()
        {
            
            // Times only the copy work below. Its result goes to the console at the end and is
            // used for nothing else.
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            // ストップウオッチスタート
            sw.Start();

            CommonData commondata = new CommonData();
            CommonData.ParameterData_G parameterdata_g = new CommonData.ParameterData_G();

            // Main-unit input-box rows share one index space. Flag rows take 0 .. D_GFLG_NUM-1 and
            // output rows follow, so with, say, 8 flags, output row 0 is stored at index 8. The
            // compare walks 0 .. D_CalteVia_OUT_NUM + D_GFLG_NUM - 1 across both ranges.
            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
               
               undo_Redo_Data_Check.inputbox_DataEdit(i, m_CommonData.selectData_G.SelectFlgObject[i]);
            }

            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
               
               undo_Redo_Data_Check.inputbox_DataEdit(i + Common.D_GFLG_NUM, m_CommonData.selectData_G.SelectMiOIOObject[i]);
            }

            CommonData.SelectedData_N selecteddata_N = new CommonData.SelectedData_N();

            // For each expansion unit i, slot 0 holds the start row, slots 1 .. D_N1_OUT_NUM hold
            // the output rows, and the flag rows follow. With 4 outputs, flag row 0 lands in slot
            // 5. The compare reads 1 + D_N1_OUT_NUM + D_N1_FLG_NUM slots per unit in this same
            // order.
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                undo_Redo_Data_Check.inputbox_DataEdit_N(0, m_CommonData.selectData_N[i].SelectStartObject, i);

                for (int h = 0; h < Common.D_N1_OUT_NUM; h++)
                {
                    undo_Redo_Data_Check.inputbox_DataEdit_N(h + 1, m_CommonData.selectData_N[i].SelectOutObject[h], i);
                }

                for (int h = 0; h < Common.D_N1_FLG_NUM; h++)
                {
                    undo_Redo_Data_Check.inputbox_DataEdit_N(h + 1 + Common.D_N1_OUT_NUM, m_CommonData.selectData_N[i].SelectFlgObject[h], i);
                }

            }
            
            // The file name is part of the snapshot, so two states that differ only in
            // Common.g_FileName compare as different.
            undo_Redo_Data_Check.FilenameEdit(Common.g_FileName);

            // Memo text for main-unit inputs, outputs, flags and network signals. Each memo is
            // stored by its position in the matching signal array.
            for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++)
            {
                undo_Redo_Data_Check.INmemoEdit(i, m_CommonData.signalIN_G[i].strMemo);
            }

            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                undo_Redo_Data_Check.OUTmemoEdit(i, m_CommonData.signalOUT_G[i].strMemo);
            }

            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                undo_Redo_Data_Check.GFLAGmemoEdit(i, m_CommonData.signalGFLAG_G[i].strMemo);
            }

            for (int i = 0; i < Common.D_ETHER_NUM; i++)
            {
                undo_Redo_Data_Check.EthermemoEdit(i, m_CommonData.signalEther_G[i].strMemo);
            }

            // Runs before the multi-bit loops below, so the selections in NewBitObject,
            // NewBitObject_ONOFF and OldBitObject are read after this call rather than before it.
            // Moving it below those loops changes what the snapshot holds.
            m_CommonData.main.Multi_CommandChange();

            // Main-unit multi-bit selections are two-dimensional: h picks the bit group and i the
            // controller slot. The Edit methods take them in the order (i, value, h).
            for (int h = 0; h < Common.D_NEW_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    undo_Redo_Data_Check.multiselectEdit(i, m_CommonData.selectData_G.NewBitObject[h][i], h);
                }
                 

            }

            // The on/off state of each new-bit selection, stored with the same (slot, group)
            // layout as the selections above.
            for (int h = 0; h < Common.D_NEW_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    undo_Redo_Data_Check.onoff_multiselectEdit(i, m_CommonData.selectData_G.NewBitObject_ONOFF[h][i], h);
                }


            }

            // Old-bit selections cover D_BIT_NUM groups rather than D_NEW_BIT_NUM, with the same
            // D_CONT_NUM slots in each group.
            for (int h = 0; h < Common.D_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    undo_Redo_Data_Check.old_multiselectEdit(i, m_CommonData.selectData_G.OldBitObject[h][i], h);
                }


            }

            // One memo per multi-bit group. New-bit memos are indexed by D_NEW_BIT_NUM and old-bit
            // memos by D_BIT_NUM.
            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
            {
                undo_Redo_Data_Check.multiselectmemoEdit(i, m_CommonData.signalNewMulti_G[i].strMemo);
            }

            for (int i = 0; i < Common.D_BIT_NUM; i++)
            {
                undo_Redo_Data_Check.old_multiselectmemoEdit(i, m_CommonData.signalOldMulti_G[i].strMemo);
            }

            // Expansion-unit multi-bit selections pass the unit index first, as (h, i, value),
            // unlike the main-unit calls above that put the group last.
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                {
                    undo_Redo_Data_Check.multiselect_SiOEdit(h, i, m_CommonData.selectData_N[h].NewBitObject[i]);
                }

            }

            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                {
                    undo_Redo_Data_Check.onoff_multiselect_SiOEdit(h, i, m_CommonData.selectData_N[h].NewBitObject_ONOFF[i]);
                }

            }

            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_BIT_NUM; i++)
                {
                    undo_Redo_Data_Check.old_multiselect_SiOEdit(h, i, m_CommonData.selectData_N[h].OldBitObject[i]);
                }

            }

            // Per-unit memos for inputs, outputs and flags, stored by unit h and position i.
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                {
                    undo_Redo_Data_Check.INmemo_SiOEdit(h, i, m_CommonData.signalIN_N[h][i].strMemo);
                }
            }

            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    undo_Redo_Data_Check.OUTmemo_SiOEdit(h, i, m_CommonData.signalOUT_N[h][i].strMemo);
                }
            }

            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    undo_Redo_Data_Check.FLAGmemo_SiOEdit(h, i, m_CommonData.signalFLAG_N[h][i].strMemo);
                }
            }

            // Expansion multi-bit memos use D_N1_NEW_BIT_NUM and D_N1_BIT_NUM, which are separate
            // from the main-unit D_NEW_BIT_NUM and D_BIT_NUM counts.
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++)
                {
                    undo_Redo_Data_Check.multiselectmemo_SiOEdit(h, i, m_CommonData.signalNewMulti_N[h][i].strMemo);
                }
            }

            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                {
                    undo_Redo_Data_Check.old_multiselectmemo_SiOEdit(h, i, m_CommonData.signalOldMulti_N[h][i].strMemo);
                }
            }

            // Main-unit timer, flash and initial-run settings are copied as single values. In each
            // flash pair, the _2 text goes to the interval and the _1 text to the on-time.
            undo_Redo_Data_Check.dHardTimer1Edit(m_CommonData.selectData_G.ParameterObject.txtHardTimerT1);
            undo_Redo_Data_Check.dHardTimer2Edit(m_CommonData.selectData_G.ParameterObject.txtHardTimerT2);
            undo_Redo_Data_Check.dFlashInterval1Edit(m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_2);
            undo_Redo_Data_Check.dFlashOnTime1Edit(m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_1);
            undo_Redo_Data_Check.dFlashInterval2Edit(m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_2);
            undo_Redo_Data_Check.dFlashOnTime2Edit(m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_1);
            undo_Redo_Data_Check.dFlashInterval3Edit(m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_2);
            undo_Redo_Data_Check.dFlashOnTime3Edit(m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_1);
            undo_Redo_Data_Check.INITdit(m_CommonData.selectData_G.ParameterObject.txtRunInitialTime);

            // Address parts are bundled into an array of four strings. The compare walks each
            // array element by element, using the snapshot array's length.
            string[] IP = { m_CommonData.selectData_G.ParameterObject.txtMyIP1, m_CommonData.selectData_G.ParameterObject.txtMyIP2, m_CommonData.selectData_G.ParameterObject.txtMyIP3, m_CommonData.selectData_G.ParameterObject.txtMyIP4 };
            undo_Redo_Data_Check.IPEdit(IP);

            string[] SUBNET = { m_CommonData.selectData_G.ParameterObject.txtSubnet1, m_CommonData.selectData_G.ParameterObject.txtSubnet2, m_CommonData.selectData_G.ParameterObject.txtSubnet3, m_CommonData.selectData_G.ParameterObject.txtSubnet4 };
            undo_Redo_Data_Check.SubnetEdit(SUBNET);

            string[] DEFAULTGATEWAY = { m_CommonData.selectData_G.ParameterObject.txtDefaultGateway1, m_CommonData.selectData_G.ParameterObject.txtDefaultGateway2, m_CommonData.selectData_G.ParameterObject.txtDefaultGateway3, m_CommonData.selectData_G.ParameterObject.txtDefaultGateway4 };
            undo_Redo_Data_Check.DefaultGatewayEdit(DEFAULTGATEWAY);

            undo_Redo_Data_Check.PortEdit(m_CommonData.selectData_G.ParameterObject.txtPortNo);
            // DHCP mode, timeout switch and the two timeout values are single settings, followed
            // by the unit name.
            undo_Redo_Data_Check.DHCPEdit(m_CommonData.selectData_G.ParameterObject.IP_AutoManual);
            undo_Redo_Data_Check.TimeOutONOFFEdit(m_CommonData.selectData_G.ParameterObject.TimeOutAutoManual);
            undo_Redo_Data_Check.TimeOutSecEdit(m_CommonData.selectData_G.ParameterObject.TimeOut_sec);
            undo_Redo_Data_Check.TimeOutMinEdit(m_CommonData.selectData_G.ParameterObject.TimeOut_min);
            undo_Redo_Data_Check.CTnameEdit(m_CommonData.selectData_G.ParameterObject.txtName);

            // The MAC address is saved as six parts, in order 1 to 6.
            string[] MAC = { m_CommonData.selectData_G.ParameterObject.MACaddress1, m_CommonData.selectData_G.ParameterObject.MACaddress2, m_CommonData.selectData_G.ParameterObject.MACaddress3, m_CommonData.selectData_G.ParameterObject.MACaddress4, m_CommonData.selectData_G.ParameterObject.MACaddress5, m_CommonData.selectData_G.ParameterObject.MACaddress6 };
            undo_Redo_Data_Check.MACAdressEdit(MAC);

            undo_Redo_Data_Check.FLAGAddEdit(m_CommonData.addFLAG);


            // Each expansion unit's timer, flash and initial-run settings are saved with the same
            // _2 interval / _1 on-time mapping as the main unit, keyed by unit index i.
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {

                undo_Redo_Data_Check.dHardTimer1_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtHardTimerT1, i);
                undo_Redo_Data_Check.dHardTimer2_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtHardTimerT2, i);
                undo_Redo_Data_Check.dFlashInterval1_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtONOFFroop1_2, i);
                undo_Redo_Data_Check.dFlashOnTime1_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtONOFFroop1_1, i);
                undo_Redo_Data_Check.dFlashInterval2_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtONOFFroop2_2, i);
                undo_Redo_Data_Check.dFlashOnTime2_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtONOFFroop2_1, i);
                undo_Redo_Data_Check.dFlashInterval3_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtONOFFroop3_2, i);
                undo_Redo_Data_Check.dFlashOnTime3_SiOEdit(m_CommonData.selectData_N[i].ParameterObject.txtONOFFroop3_1, i);
                undo_Redo_Data_Check.INIT_SiOdit(m_CommonData.selectData_N[i].ParameterObject.txtRunInitialTime, i);
            }

            // ストップウオッチストップ 
            sw.Stop();

            // Diagnostic output only; the elapsed milliseconds are written to the console.
            Console.WriteLine("データの保存時間:" + sw.ElapsedMilliseconds.ToString() + "ミリ秒");
        }

        /// <summary>
        /// Returns true only when undo_Redo_Data_Check matches history entry Number in every
        /// checked field, and returns false at the first difference, so later groups are never read
        /// after a mismatch. Number must be a valid index into undo_redo_Data. Each check applies
        /// != to the values returned by the two entries' matching getters, in roughly the order the
        /// save wrote them.
        /// </summary>
        private static bool undo_redo_Data_Compare(int Number)
        {

             
            // The file name is checked first. File_Save gives every entry the saved name, so a save
            // alone does not fail here.
            if (undo_Redo_Data_Check.FilenameGet() != undo_redo_Data[Number].FilenameGet())
            {
                return false;
            }

            // These loops run 1-based and read index i - 1, so they cover the same 0-based
            // positions that the save wrote.
            for (int i = 1; i <= Common.D_CalteVia_IN_NUM; i++)
            {
                if (undo_Redo_Data_Check.INmemoGet(i - 1) != undo_redo_Data[Number].INmemoGet(i - 1))
                {
                    return false;
                }
            }

            for (int i = 1; i <= Common.D_CalteVia_OUT_NUM; i++)
            {
                if (undo_Redo_Data_Check.OUTmemoGet(i - 1) != undo_redo_Data[Number].OUTmemoGet(i - 1))
                {
                    return false;
                }
            }

            for (int i = 1; i <= Common.D_GFLG_NUM; i++)
            {
                if (undo_Redo_Data_Check.GFLAGmemoGet(i - 1) != undo_redo_Data[Number].GFLAGmemoGet(i - 1))
                {
                    return false;
                }
            }



            for (int i = 1; i <= Common.D_ETHER_NUM; i++)
            {
                if (undo_Redo_Data_Check.EthermemoGet(i - 1) != undo_redo_Data[Number].EthermemoGet(i - 1))
                {
                    return false;
                }
            }

            for (int h = 0; h < Common.D_NEW_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    // A snapshot slot holding an empty string is skipped, so a temporary selection
                    // never counts as a difference. For example, snapshot "" against stored "X"
                    // passes. Only non-empty snapshot values must equal the stored ones; a stored
                    // "" against a non-empty snapshot value still fails.
                    if(undo_Redo_Data_Check.multiselectGet(h, i) != "")//テンポラリでないとき
                    {
                        if (undo_Redo_Data_Check.multiselectGet(h, i) != undo_redo_Data[Number].multiselectGet(h, i))
                        {
                            return false;
                        }

                    }
                }
            }

            for (int h = 0; h < Common.D_NEW_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.onoff_multiselectGet(h, i) != "")//テンポラリでないとき
                    {
                        if (undo_Redo_Data_Check.onoff_multiselectGet(h, i) != undo_redo_Data[Number].onoff_multiselectGet(h, i))
                        {
                            return false;
                        }

                    }
                }
            }

            for (int h = 0; h < Common.D_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.old_multiselectGet(h, i) != "")//テンポラリでないとき
                    {
                        if (undo_Redo_Data_Check.old_multiselectGet(h, i) != undo_redo_Data[Number].old_multiselectGet(h, i))
                        {
                            return false;
                        }

                    }
                }
            }

            // Multi-bit memos are checked over the same positions the save wrote: D_NEW_BIT_NUM
            // new-bit memos and D_BIT_NUM old-bit memos.
            for (int i = 1; i <= Common.D_NEW_BIT_NUM; i++)
            {
                if (undo_Redo_Data_Check.multiselectmemoGet(i - 1) != undo_redo_Data[Number].multiselectmemoGet(i - 1))
                {
                    return false;
                }
            }

            for (int i = 1; i <= Common.D_BIT_NUM; i++)
            {
                if (undo_Redo_Data_Check.old_multiselectmemoGet(i - 1) != undo_redo_Data[Number].old_multiselectmemoGet(i - 1))
                {
                    return false;
                }
            }

            // Two reusable row objects. Each iteration passes them to inputbox_DataGet and keeps
            // the object it returns. Every test in TransferData_Compare is a symmetric !=, so it
            // does not matter which side holds the history row and which holds the snapshot row.
            CommonData.SelectedData selecteddata1 = new CommonData.SelectedData();

            CommonData.SelectedData selecteddata2 = new CommonData.SelectedData();

            // Walks the combined flag-plus-output index space that the save wrote, flags first.
            for (int i = 1; i <= Common.D_CalteVia_OUT_NUM + Common.D_GFLG_NUM ; i++)
            {
                selecteddata1 = undo_redo_Data[Number].inputbox_DataGet(i - 1, selecteddata1);
                selecteddata2 = undo_Redo_Data_Check.inputbox_DataGet(i - 1, selecteddata2);
                if (!TransferData_Compare(selecteddata1, selecteddata2))
                {
                    return false;
                }

            }

            CommonData.SelectedData_N selecteddata1_N = new CommonData.SelectedData_N();

            CommonData.SelectedData_N selecteddata2_N = new CommonData.SelectedData_N();

            // For each unit, checks the start row, output rows and flag rows in the slot order the
            // save used: 1 + D_N1_OUT_NUM + D_N1_FLG_NUM slots in total.
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 1; i <= 1 + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM; i++)
                {
                    selecteddata1_N = undo_redo_Data[Number].inputbox_DataGet_N(i - 1, selecteddata1_N, h);
                    selecteddata2_N = undo_Redo_Data_Check.inputbox_DataGet_N(i - 1, selecteddata2_N, h);
                    if (!TransferData_Compare_N(selecteddata1_N, selecteddata2_N))
                    {
                        return false;
                    }

                }
            }

            // The main-unit timer, flash and initial-run values are compared one by one.
            if (undo_Redo_Data_Check.dHardTimer1Get() != undo_redo_Data[Number].dHardTimer1Get())
            {
                return false;
            }
            if (undo_Redo_Data_Check.dHardTimer2Get() != undo_redo_Data[Number].dHardTimer2Get())
            {
                return false;
            }
            if (undo_Redo_Data_Check.dFlashInterval1Get() != undo_redo_Data[Number].dFlashInterval1Get())
            {
                return false;
            }
            if (undo_Redo_Data_Check.dFlashOnTime1Get() != undo_redo_Data[Number].dFlashOnTime1Get())
            {
                return false;
            }
            if (undo_Redo_Data_Check.dFlashInterval2Get() != undo_redo_Data[Number].dFlashInterval2Get())
            {
                return false;
            }
            if (undo_Redo_Data_Check.dFlashOnTime2Get() != undo_redo_Data[Number].dFlashOnTime2Get())
            {
                return false;
            }
            if (undo_Redo_Data_Check.dFlashInterval3Get() != undo_redo_Data[Number].dFlashInterval3Get())
            {
                return false;
            }
            if (undo_Redo_Data_Check.dFlashOnTime3Get() != undo_redo_Data[Number].dFlashOnTime3Get())
            {
                return false;
            }

            if (undo_Redo_Data_Check.INITGet() != undo_redo_Data[Number].INITGet())
            {
                return false;
            }

            // Each expansion unit is fully checked before the next: its parameters, its multi-bit
            // selections (with the empty-snapshot skip), then its memos. A mismatch in unit 0 ends
            // the compare without reading unit 1.
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                if (undo_Redo_Data_Check.dHardTimer1_SiOGet(h) != undo_redo_Data[Number].dHardTimer1_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.dHardTimer2_SiOGet(h) != undo_redo_Data[Number].dHardTimer2_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.dFlashInterval1_SiOGet(h) != undo_redo_Data[Number].dFlashInterval1_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.dFlashOnTime1_SiOGet(h) != undo_redo_Data[Number].dFlashOnTime1_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.dFlashInterval2_SiOGet(h) != undo_redo_Data[Number].dFlashInterval2_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.dFlashOnTime2_SiOGet(h) != undo_redo_Data[Number].dFlashOnTime2_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.dFlashInterval3_SiOGet(h) != undo_redo_Data[Number].dFlashInterval3_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.dFlashOnTime3_SiOGet(h) != undo_redo_Data[Number].dFlashOnTime3_SiOGet(h))
                {
                    return false;
                }
                if (undo_Redo_Data_Check.INIT_SiOGet(h) != undo_redo_Data[Number].INIT_SiOGet(h))
                {
                    return false;
                }

    
                for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.multiselect_SiOGet(h , i) != "")//テンポラリでないとき
                    {
                        if (undo_Redo_Data_Check.multiselect_SiOGet(h, i) != undo_redo_Data[Number].multiselect_SiOGet(h, i))
                        {
                            return false;
                        }
                    }
                }


    
                for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.onoff_multiselect_SiOGet(h, i) != "")//テンポラリでないとき
                    {
                        if (undo_Redo_Data_Check.onoff_multiselect_SiOGet(h, i) != undo_redo_Data[Number].onoff_multiselect_SiOGet(h, i))
                        {
                            return false;
                        }
                    }
                }

     
                for (int i = 0; i < Common.D_BIT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.old_multiselect_SiOGet(h, i) != "")//テンポラリでないとき
                    {
                        if (undo_Redo_Data_Check.old_multiselect_SiOGet(h, i) != undo_redo_Data[Number].old_multiselect_SiOGet(h, i))
                        {
                            return false;
                        }
                    }
                }

                // Expansion input memos are compared over D_N1_IN_NUM positions per unit.
                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                {
                    if (undo_Redo_Data_Check.INmemo_SiOGet(h, i) != undo_redo_Data[Number].INmemo_SiOGet(h, i))
                    {
                        return false;
                    }
                }

                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.OUTmemo_SiOGet(h, i) != undo_redo_Data[Number].OUTmemo_SiOGet(h, i))
                    {
                        return false;
                    }
                }

                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    if (undo_Redo_Data_Check.FLAGmemo_SiOGet(h, i) != undo_redo_Data[Number].FLAGmemo_SiOGet(h, i))
                    {
                        return false;
                    }
                }

                for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.multiselectmemo_SiOGet(h, i) != undo_redo_Data[Number].multiselectmemo_SiOGet(h, i))
                    {
                        return false;
                    }
                }

                for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                {
                    if (undo_Redo_Data_Check.old_multiselectmemo_SiOGet(h, i) != undo_redo_Data[Number].old_multiselectmemo_SiOGet(h, i))
                    {
                        return false;
                    }
                }

            }


            // The loop bound comes from the snapshot's array, and the stored entry's array is read
            // at the same positions. The same pattern is used for the subnet, gateway and MAC
            // arrays below.
            string[] IP1 = undo_Redo_Data_Check.IPGet();
            string[] IP2 = undo_redo_Data[Number].IPGet();

            for (int i = 0; i < IP1.Length; i++)
            {
                if (IP1[i] != IP2[i])
                {
                    return false;
                }
            }

            string[] SUBNET1 = undo_Redo_Data_Check.SubnetGet();
            string[] SUBNET2 = undo_redo_Data[Number].SubnetGet();

            for (int i = 0; i < SUBNET1.Length; i++)
            {
                if (SUBNET1[i] != SUBNET2[i])
                {
                    return false;
                }
            }

            string[] DEFAULTGATEWAY1 = undo_Redo_Data_Check.DefaultGatewayGet();
            string[] DEFAULTGATEWAY2 = undo_redo_Data[Number].DefaultGatewayGet();

            for (int i = 0; i < DEFAULTGATEWAY1.Length; i++)
            {
                if (DEFAULTGATEWAY1[i] != DEFAULTGATEWAY2[i])
                {
                    return false;
                }
            }

            // Port, DHCP mode, timeout settings and unit name are compared as single values, in
            // the order they were saved.
            if (undo_Redo_Data_Check.PortGet() != undo_redo_Data[Number].PortGet())
            {
                return false;
            }

            if (undo_Redo_Data_Check.DHCPGet() != undo_redo_Data[Number].DHCPGet())
            {
                return false;
            }
            if (undo_Redo_Data_Check.TimeOutONOFFGet() != undo_redo_Data[Number].TimeOutONOFFGet())
            {
                return false;
            }
            if (undo_Redo_Data_Check.TimeOutSecGet() != undo_redo_Data[Number].TimeOutSecGet())
            {
                return false;
            }
            if (undo_Redo_Data_Check.TimeOutMinGet() != undo_redo_Data[Number].TimeOutMinGet())
            {
                return false;
            }
            if (undo_Redo_Data_Check.CTnameGet() != undo_redo_Data[Number].CTnameGet())
            {
                return false;
            }

            string[] MAC1 = undo_Redo_Data_Check.MACAdressGet();
            string[] MAC2 = undo_redo_Data[Number].MACAdressGet();

            for (int i = 0; i < MAC1.Length; i++)
            {
                if (MAC1[i] != MAC2[i])
                {
                    return false;
                }
            }

            // This is the last check; reaching the return below means every group matched.
            if (undo_Redo_Data_Check.FLAGAddGet() != undo_redo_Data[Number].FLAGAddGet())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares two main-unit output rows field by field and returns false at the first
        /// difference. Signal items are compared only by their strCommand text. strPeriodTime1 and
        /// strPeriodTime2 are not checked, so rows that differ only in those fields count as equal
        /// here.
        /// </summary>
        private static bool TransferData_Compare(CommonData.SelectedData transferData1, CommonData.SelectedData transferData2)
        {
            if (transferData1.strOutNo != transferData2.strOutNo)
            {
                return false;
            }

            if (transferData1.strEnable != transferData2.strEnable)
            {
                return false;
            }

            if (transferData1.signalitem_1.strCommand != transferData2.signalitem_1.strCommand)
            {
                return false;
            }

            if (transferData1.strCondition1_2 != transferData2.strCondition1_2)
            {
                return false;
            }

            if (transferData1.strJoin != transferData2.strJoin)
            {
                return false;
            }

            if (transferData1.signalitem_2.strCommand != transferData2.signalitem_2.strCommand)
            {
                return false;
            }

            if (transferData1.strCondition2_2 != transferData2.strCondition2_2)
            {
                return false;
            }

            if (transferData1.strStatus != transferData2.strStatus)
            {
                return false;
            }

             if (transferData1.strStatusCount != transferData2.strStatusCount)
            {
                return false;
            }

            if (transferData1.strWaitTime != transferData2.strWaitTime)
            {
                return false;
            }

            if (transferData1.signalitem_3.strCommand != transferData2.signalitem_3.strCommand)
            {
                return false;
            }

            if (transferData1.strPeriod2 != transferData2.strPeriod2)
            {
                return false;
            }

            if (transferData1.strPerJoin != transferData2.strPerJoin)
            {
                return false;
            }

            if (transferData1.signalitem_4.strCommand != transferData2.signalitem_4.strCommand)
            {
                return false;
            }

            if (transferData1.strPeriod4 != transferData2.strPeriod4)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Expansion-unit counterpart of TransferData_Compare, with the same field order. Signal
        /// items are compared by strCommand_SiO instead of strCommand.
        /// </summary>
        private static bool TransferData_Compare_N(CommonData.SelectedData_N transferData1, CommonData.SelectedData_N transferData2)
        {
            if (transferData1.strOutNo != transferData2.strOutNo)
            {
                return false;
            }

            if (transferData1.strEnable != transferData2.strEnable)
            {
                return false;
            }

            if (transferData1.signalitem_1.strCommand_SiO != transferData2.signalitem_1.strCommand_SiO)
            {
                return false;
            }

            if (transferData1.strCondition1_2 != transferData2.strCondition1_2)
            {
                return false;
            }

            if (transferData1.strJoin != transferData2.strJoin)
            {
                return false;
            }

            if (transferData1.signalitem_2.strCommand_SiO != transferData2.signalitem_2.strCommand_SiO)
            {
                return false;
            }

            if (transferData1.strCondition2_2 != transferData2.strCondition2_2)
            {
                return false;
            }

            if (transferData1.strStatus != transferData2.strStatus)
            {
                return false;
            }

            if (transferData1.strStatusCount != transferData2.strStatusCount)
            {
                return false;
            }

            if (transferData1.strWaitTime != transferData2.strWaitTime)
            {
                return false;
            }

            if (transferData1.signalitem_3.strCommand_SiO != transferData2.signalitem_3.strCommand_SiO)
            {
                return false;
            }

            if (transferData1.strPeriod2 != transferData2.strPeriod2)
            {
                return false;
            }

            if (transferData1.strPerJoin != transferData2.strPerJoin)
            {
                return false;
            }

            if (transferData1.signalitem_4.strCommand_SiO != transferData2.signalitem_4.strCommand_SiO)
            {
                return false;
            }

            if (transferData1.strPeriod4 != transferData2.strPeriod4)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Keeps the history length fixed: drops entry 0, which shifts every other entry down one
        /// index, then appends a blank Undo_Redo_Data at the end. RemoveAt throws if the list is
        /// empty.
        /// </summary>
        private static void undo_redo_ProgramMove()
        {
            undo_redo_Data.RemoveAt(0);
            Undo_Redo_Data undo_redo_data = new Undo_Redo_Data();
            undo_redo_data = new Undo_Redo_Data();
            undo_redo_Data.Add(undo_redo_data);
        }

        /// <summary>
        /// Replaces entries Number through Undo_Redo - 1 with blank entries without changing the
        /// list length. With Number 3 and Undo_Redo 10, entries 3..9 are blanked and 0..2 are kept.
        /// If Number is Undo_Redo or more, nothing changes.
        /// </summary>
        private static void undo_redo_ProgramReset(int Number)
        {
            for (int i = Number; i < Undo_Redo; i++)
            {
                undo_redo_Data[i] = new Undo_Redo_Data();
            }
        }


        /// <summary>
        /// Copies one main-unit output row from data into m_BeforeData in place. The caller's
        /// object is changed and nothing is returned. Text fields are assigned directly. Each
        /// signal item is rebuilt by SignalItem_Command_Change_G from its command text rather than
        /// shared, so m_BeforeData ends up with its own item objects.
        /// </summary>
        public void Disp_Program_Solo_G(CommonData.SelectedData m_BeforeData, CommonData.SelectedData data)
            {

            m_BeforeData.strOutNo = data.strOutNo;
            m_BeforeData.HowOUT = data.HowOUT;
            m_BeforeData.strEnable = data.strEnable;
            // Items 1 and 2 are rebuilt with false and an empty period text; only items 3 and 4
            // pass true and their period.
            m_BeforeData.signalitem_1 = SignalItem_Command_Change_G(data.signalitem_1.strCommand, false, "");
            m_BeforeData.strCondition1_2 = data.strCondition1_2;
            m_BeforeData.strJoin = data.strJoin;
            m_BeforeData.signalitem_2 = SignalItem_Command_Change_G(data.signalitem_2.strCommand, false, "");
            m_BeforeData.strCondition2_2 = data.strCondition2_2;
            m_BeforeData.strStatus = data.strStatus;
            m_BeforeData.strStatusCount = data.strStatusCount;
            m_BeforeData.strWaitTime = data.strWaitTime;


            // The period text is passed into the item rebuild and is also copied into strPeriod2
            // on the next line.
            m_BeforeData.signalitem_3 = SignalItem_Command_Change_G(data.signalitem_3.strCommand, true, data.strPeriod2);
            m_BeforeData.strPeriod2 = data.strPeriod2;
            m_BeforeData.strPerJoin = data.strPerJoin;

          
            m_BeforeData.signalitem_4 = SignalItem_Command_Change_G(data.signalitem_4.strCommand, true, data.strPeriod4);
            m_BeforeData.strPeriod4 = data.strPeriod4;

            // The period times are copied here, even though TransferData_Compare does not check
            // them.
            m_BeforeData.strPeriodTime1 = data.strPeriodTime1;
            m_BeforeData.strPeriodTime2 = data.strPeriodTime2;
        }

        /// <summary>
        /// Expansion-unit counterpart of Disp_Program_Solo_G. Signal items are rebuilt by
        /// SignalItem_Command_Change_N from strCommand_SiO and the unit Id, with no period
        /// argument. Id is passed through unchanged to each rebuild.
        /// </summary>
        public void Disp_Program_Solo_N(CommonData.SelectedData_N m_BeforeData, CommonData.SelectedData_N data, int Id)
        {

            m_BeforeData.strOutNo = data.strOutNo;
            m_BeforeData.HowOUT = data.HowOUT;
            m_BeforeData.strEnable = data.strEnable;
            m_BeforeData.signalitem_1 = SignalItem_Command_Change_N(data.signalitem_1.strCommand_SiO, Id);
            m_BeforeData.strCondition1_2 = data.strCondition1_2;
            m_BeforeData.strJoin = data.strJoin;
            m_BeforeData.signalitem_2 = SignalItem_Command_Change_N(data.signalitem_2.strCommand_SiO, Id);
            m_BeforeData.strCondition2_2 = data.strCondition2_2;
            m_BeforeData.strStatus = data.strStatus;
            m_BeforeData.strStatusCount = data.strStatusCount;
            m_BeforeData.strWaitTime = data.strWaitTime;


            m_BeforeData.signalitem_3 = SignalItem_Command_Change_N(data.signalitem_3.strCommand_SiO, Id);
            m_BeforeData.strPeriod2 = data.strPeriod2;
            m_BeforeData.strPerJoin = data.strPerJoin;


            m_BeforeData.signalitem_4 = SignalItem_Command_Change_N(data.signalitem_4.strCommand_SiO, Id);
            m_BeforeData.strPeriod4 = data.strPeriod4;

            m_BeforeData.strPeriodTime1 = data.strPeriodTime1;
            m_BeforeData.strPeriodTime2 = data.strPeriodTime2;
        }
    }
}
