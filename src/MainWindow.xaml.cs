/*
 * Validates logic and parameter settings stored in m_CommonData and collects every problem found
 * as an entry in a caller-supplied error list. CalteViaCheck walks the G-side flag and IO entries,
 * and N1Check walks one N-side slave's output, flag and start entries. Both run field-by-field
 * checks and, through out arrays, report which multiplexed bit addresses are referenced. Those
 * arrays are meant to be passed next to CheckParaCalteVia or CheckParaN1. These parse the
 * parameter text fields, range-check them when WinComu_cbox3_Check is set, and check the marked
 * bits against the default bit pattern when WinComu_cbox4_Check is set.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Xps.Packaging;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Forms;

namespace QuadeTec
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        //----------　MiOﾛｼﾞｯｸ設定チェック用関数　----------//
        //      CallFunction = 0 : 保存処理から呼ばれた時の処理
        //      CallFunction = 1 : エラー表示処理から呼ばれた時の処理
        //      多重使用していないか確認するため0を渡している
        //------------------------------------------------//
        #region CalteViaCheck
        public List<CommonData.CompairData> CalteViaCheck(List<CommonData.CompairData> ErrRslt, out int[] MultiList, out int[] NewMultiList, int CallFunction)
        {
            //----- MultiList初期化 -----//
            MultiList = new int[Common.D_BIT_NUM];
            // Both arrays are newly allocated on every call and start as all zeros, so marks from
            // an earlier call never carry over. Each array only reflects the entries enabled
            // during this pass.
            NewMultiList = new int[Common.D_NEW_BIT_NUM];
            //---------------------------//

            double WaitTime = 0;
            // 255 is passed as ErrorIn's first argument wherever N1Check passes its nSlave index.
            // It is never changed inside this method.
            int m_strAllNum = 255;
            // Stays 0 unless CallFunction is 0. Every check that reads it is also guarded by
            // CallFunction == 0, so when CallFunction is 1 those extra address, state, delay and
            // period checks are skipped entirely.
            int nCTVer_Num = 0;

            //アクセス演算子(アンド、オア)指定アドレスチェック用
            if(CallFunction == 0)
            {
                //UIレジスタの設定***
                nCTVer_Num = m_CommonData.selectData_G.nCTVer_Num;
            }

            // A single index runs across two ranges. The first D_GFLG_NUM values select flag
            // entries, and the rest select IO entries. For example, all_num == D_GFLG_NUM picks
            // SelectMiOIOObject[0]. The combined index is what ErrorIn receives, so error
            // positions for IO entries are offset by D_GFLG_NUM.
            for (int all_num = 0; all_num < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; ++all_num)
            {
                // This fresh instance is always overwritten by one of the two branches below. It
                // only gives the variable a value before the branch runs.
                CommonData.SelectedData SelectSignal = new CommonData.SelectedData();

                // Flag entries come first, then IO entries.
                if (all_num < Common.D_GFLG_NUM)
                {
                    SelectSignal = m_CommonData.selectData_G.SelectFlgObject[all_num];
                }
                else
                {
                    SelectSignal = m_CommonData.selectData_G.SelectMiOIOObject[all_num - Common.D_GFLG_NUM];
                }

                // strEnable is read as hex, so any value of 10 or more (hex "A" upward) counts as
                // enabled. Entries below that are skipped completely, including the multiplex
                // marking at the end. Text that is not valid hex makes Convert.ToInt32 throw and
                // ends the whole check.
                if (Convert.ToInt32(SelectSignal.strEnable, 16) >= 10)
                {
                    // An unset first command is recognised only as the exact five-digit zero
                    // string "00000". The last ErrorIn argument is the item code, and 0 here means
                    // the first command.
                    if (SelectSignal.signalitem_1.strCommand == 0.ToString("X5"))
                    {
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 0));
                    }

                    //アクセス演算子(アンド、オア)チェック(UIレジスタやTPの設定がDC15002のポートに使用されているかのチェック)
                    if (CallFunction == 0 && nCTVer_Num <= Common.NotTPCorresponds)
                    {
                        int Adr = 0;

                        // The command is parsed as hex so it can be compared numerically with an
                        // inclusive range of 32 addresses (992513 to 992544). A hit is reported
                        // under the same item code 0 as a missing command.
                        Adr = Convert.ToInt32(SelectSignal.signalitem_1.strCommand, 16);

                        if (Adr >= 992513 && Adr <= 992544)
                        {
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 0));
                        }
                    }

                    // The first condition must be set. Its zero value is the single-digit "0".
                    if (SelectSignal.strCondition1_2 == 0.ToString("X1"))
                    {
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 1));
                    }

                    // A non-zero join means a second condition is in use. In that case the second
                    // command (code 3) and the second condition (code 4) must both be filled in.
                    if (SelectSignal.strJoin != 0.ToString("X1"))
                    {
                        if (SelectSignal.signalitem_2.strCommand == 0.ToString("X5"))
                        {
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 3));
                        }
                        //アクセス演算子(アンド、オア)チェック(UIレジスタやTPの設定がDC15002のポートに使用されているかのチェック)
                        if (CallFunction == 0 && nCTVer_Num <= Common.NotTPCorresponds)
                        {
                            int Adr = 0;

                            // The second command gets the same restricted-address test as the
                            // first, reported under code 3.
                            Adr = Convert.ToInt32(SelectSignal.signalitem_2.strCommand, 16);

                            if (Adr >= 992513 && Adr <= 992544)
                            {
                                ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 3));
                            }
                        }

                        // The second condition is only required when the join is set.
                        if (SelectSignal.strCondition2_2 == 0.ToString("X1"))
                        {
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 4));
                        }
                    }
                    else if (SelectSignal.signalitem_2.strCommand != 0.ToString("X5") || SelectSignal.strCondition2_2 != 0.ToString("X1"))
                    {
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 2));
                    }

                    // A status of "0000" counts as unset and gives code 6.
                    if (SelectSignal.strStatus == 0.ToString("X4"))
                    {
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 6));
                    }

                    //アクセス演算子(アンド、オア)チェック(状態値のチェック)
                    if (CallFunction == 0 && nCTVer_Num <= Common.NotTPCorresponds)
                    {
                        int State = 0;

                        // Status values 65297 to 65312 inclusive (16 values) are rejected with
                        // code 5. This check only runs when called with CallFunction 0 and
                        // nCTVer_Num at or below NotTPCorresponds.
                        State = Convert.ToInt32(SelectSignal.strStatus, 16);

                        if (State >= 65297 && State <= 65312)
                        {
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 5));
                        }
                    }

                    // Wait times above 65312 are rejected outright with code 7. Otherwise 65024
                    // and 65025 are exempt from the time range check, and values from 65297 up are
                    // also left out of it here. That band is handled by the delay check below.
                    if (Convert.ToInt32(SelectSignal.strWaitTime, 16) > 65312)
                    {
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 7));
                    }
                    else if (SelectSignal.strWaitTime != 65024.ToString("X4"))
                    {
                        if (SelectSignal.strWaitTime != 65025.ToString("X4") && Convert.ToInt32(SelectSignal.strWaitTime, 16) < 65297)
                        {
                            // The hex value is turned into a decimal string and parsed as a
                            // number. For example, "0064" becomes 100.
                            if (Ex_France.TryParseFloat(Convert.ToInt32(SelectSignal.strWaitTime, 16).ToString(), out double dWait))
                            {
                                WaitTime = dWait;
                                // Stored values are in tenths. For example, 100 becomes 10.0, and
                                // that result must lie between D_MIN_TIME_WAIT and D_MAX_TIME or
                                // code 8 is added.
                                WaitTime /= 10;
                                if (WaitTime < Common.D_MIN_TIME_WAIT || WaitTime > Common.D_MAX_TIME)
                                {
                                    ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 8));
                                }
                            }
                        }
                    }

                    //アクセス演算子(アンド、オア)チェック(ディレイタイム値のチェック)
                    if (CallFunction == 0 && nCTVer_Num <= Common.NotTPCorresponds)
                    {
                        int Delay = 0;

                        // The same 65297 to 65312 band rejected for status is rejected here for
                        // the wait time (code 8), under the same CallFunction and version guard.
                        Delay = Convert.ToInt32(SelectSignal.strWaitTime, 16);

                        if (Delay >= 65297 && Delay <= 65312)
                        {
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 8));
                        }
                    }

                    //----- 出力1 -----//
                    if (SelectSignal.signalitem_3.strCommand == 0.ToString("X5"))
                    {
                        // The output command (the third signal item) must be set. If not, code 9
                        // is added.
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 9));
                    }

                    if (CallFunction == 0 && nCTVer_Num <= Common.NotTPCorresponds)
                    {
                        int Adr = 0;

                        // The output command gets the same 992513 to 992544 restricted-address
                        // test, reported under code 9.
                        Adr = Convert.ToInt32(SelectSignal.signalitem_3.strCommand, 16);

                        if (Adr >= 992513 && Adr <= 992544)
                        {
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 9));
                        }
                    }

                    //*****周期モードの確認*****//
                    if (SelectSignal.signalitem_3.strCommand == 987907.ToString("X5"))
                    {
                        //微分モードは条件なし
                        if (SelectSignal.strPeriod2 != 65024.ToString("X4"))
                        {
                            // This runs only when the output command equals the value formatted
                            // from 987907. The period must then either be one of the exempt values
                            // 65024 or 65025, or be below 65297 and, in tenths, lie between
                            // D_MIN_TIME_ON and D_MAX_TIME. Failing the range gives code 10.
                            if (SelectSignal.strPeriod2 != 65025.ToString("X4") && Convert.ToInt32(SelectSignal.strPeriod2, 16) < 65297)
                            {
                                if (Ex_France.TryParseFloat(Convert.ToInt32(SelectSignal.strPeriod2, 16).ToString(), out double dPeriod))
                                {
                                    WaitTime = dPeriod;
                                    WaitTime /= 10;
                                    if (WaitTime < Common.D_MIN_TIME_ON || WaitTime > Common.D_MAX_TIME)
                                    {
                                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 10));
                                    }
                                }

                                //小数点第二位以降の場合エラー
                                if (WaitTime.ToString().IndexOf(".") != -1 && (WaitTime.ToString().Length - WaitTime.ToString().IndexOf(".")) > Common.D_POINT)
                                {
                                    // Counts the characters from the decimal point to the end of
                                    // the text. For "12.35" that is 5 − 2 = 3, and for "12.3" it
                                    // is 2. An error is added when the count exceeds D_POINT.
                                    // WaitTime here is whatever the period parse above last
                                    // assigned.
                                    ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 10));
                                }
                            }
                        }

                        //アクセス演算子(アンド、オア)チェック(周期時間値のチェック)
                        if (CallFunction == 0 && nCTVer_Num <= Common.NotTPCorresponds)
                        {
                            int Period = 0;

                            // The period gets the same 65297 to 65312 band rejection, reported
                            // under code 10.
                            Period = Convert.ToInt32(SelectSignal.strPeriod2, 16);

                            if (Period >= 65297 && Period <= 65312)
                            {
                                ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 10));
                            }
                        }
                    }
                    //周期モードの確認以外の場合
                    else if (SelectSignal.strPeriod2 == 0.ToString("X4"))
                    {
                        // For every other output command, a period of "0000" counts as missing and
                        // gives code 10.
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 10));
                    }

                    // A non-zero strPerJoin brings in a fourth signal item. That item must have a
                    // command (code 12), and it follows the same period rules as the output,
                    // applied to strPeriod4 under code 13.
                    if (SelectSignal.strPerJoin != 0.ToString("X1"))
                    {
                        //条件なしの場合
                        if (SelectSignal.signalitem_4.strCommand == 0.ToString("X5"))
                        {
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 12));
                        }
                        //微分モードの確認
                        else if (SelectSignal.signalitem_4.strCommand == 987907.ToString("X5"))
                        {
                            //微分モードは条件なし
                            if (SelectSignal.strPeriod4 != 65024.ToString("X4"))
                            {
                                // Same exempt values, upper guard, tenths conversion and range as
                                // the output period, applied to strPeriod4.
                                if (SelectSignal.strPeriod4 != 65025.ToString("X4") && Convert.ToInt32(SelectSignal.strPeriod4, 16) < 65297)
                                {
                                    if (Ex_France.TryParseFloat(Convert.ToInt32(SelectSignal.strPeriod4, 16).ToString(), out double dPeriod2))
                                    {
                                        WaitTime = dPeriod2;
                                        WaitTime /= 10;
                                        if (WaitTime < Common.D_MIN_TIME_ON || WaitTime > Common.D_MAX_TIME)
                                        {
                                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 13));
                                        }
                                    }

                                    //小数点第二位以降の場合エラー
                                    if (WaitTime.ToString().IndexOf(".") != -1 && (WaitTime.ToString().Length - WaitTime.ToString().IndexOf(".")) > Common.D_POINT)
                                    {
                                        // Same decimal-places count as above, applied to the
                                        // strPeriod4 result and reported under code 13.
                                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 13));
                                    }
                                }
                            }

                            //アクセス演算子(アンド、オア)チェック(周期時間値のチェック)
                            if (CallFunction == 0 && nCTVer_Num <= Common.NotTPCorresponds)
                            {
                                int Period = 0;

                                // strPeriod4 gets the same 65297 to 65312 band rejection, reported
                                // under code 13.
                                Period = Convert.ToInt32(SelectSignal.strPeriod4, 16);

                                if (Period >= 65297 && Period <= 65312)
                                {
                                    ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 13));
                                }
                            }
                        }
                        //微分モードの確認以外の場合
                        else if (SelectSignal.strPeriod4 == 0.ToString("X4"))
                        {
                            // For a fourth command other than the one matched above, a period of
                            // "0000" counts as missing.
                            ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 13));
                        }
                    }
                    //ANDチェックが0(なし)の時
                    else if (SelectSignal.signalitem_4.strCommand != 0.ToString("X5") || SelectSignal.strPeriod4 != 0.ToString("X4"))
                    {
                        // With strPerJoin off, a fourth command or fourth period left filled in is
                        // reported as code 11.
                        ErrRslt.Add(ErrorIn(m_strAllNum, all_num, 11));
                    }
                    //----- 出力1 -----//

                    //----- 多重化ﾁｪｯｸ -----//
                    //多重に使用されている場合、多重化リスト内のアドレスに1を設定する
                    //01_DO0 ～ ↓ ～ 01_DO15
                    if (Convert.ToInt32(SelectSignal.signalitem_1.strCommand, 16) >= 988929 && Convert.ToInt32(SelectSignal.signalitem_1.strCommand, 16) <= 988944)
                    {
                        // Each of the four commands is tested on its own. An address from 988929
                        // to 988944 sets MultiList[address − 988929]. For example, 988931 marks
                        // index 2. Sixteen slots (0 to 15) are reachable, and a slot stays 1 no
                        // matter how many entries use it.
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_1.strCommand, 16) - 988929] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_2.strCommand, 16) >= 988929 && Convert.ToInt32(SelectSignal.signalitem_2.strCommand, 16) <= 988944)
                    {
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_2.strCommand, 16) - 988929] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_3.strCommand, 16) >= 988929 && Convert.ToInt32(SelectSignal.signalitem_3.strCommand, 16) <= 988944)
                    {
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_3.strCommand, 16) - 988929] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_4.strCommand, 16) >= 988929 && Convert.ToInt32(SelectSignal.signalitem_4.strCommand, 16) <= 988944)
                    {
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_4.strCommand, 16) - 988929] = 1;
                    }

                    //02_◇1 ～ ↓ ～ 02_◇8 ～ 20_DO0 ～ ↓ ～ 20_DO47
                    if (Convert.ToInt32(SelectSignal.signalitem_1.strCommand, 16) >= 988945 && Convert.ToInt32(SelectSignal.signalitem_1.strCommand, 16) <= 989008)
                    {
                        // Addresses from 988945 to 989008 map onto NewMultiList indexes 0 to 63.
                        // For example, 988950 marks index 5. The two ranges touch but do not
                        // overlap, so an address lands in at most one array.
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_1.strCommand, 16) - 988945] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_2.strCommand, 16) >= 988945 && Convert.ToInt32(SelectSignal.signalitem_2.strCommand, 16) <= 989008)
                    {
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_2.strCommand, 16) - 988945] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_3.strCommand, 16) >= 988945 && Convert.ToInt32(SelectSignal.signalitem_3.strCommand, 16) <= 989008)
                    {
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_3.strCommand, 16) - 988945] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_4.strCommand, 16) >= 988945 && Convert.ToInt32(SelectSignal.signalitem_4.strCommand, 16) <= 989008)
                    {
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_4.strCommand, 16) - 988945] = 1;
                    }
                    //----- 多重化ﾁｪｯｸ -----//
                }
            }
            // The list passed in is grown in place and returned, so the caller's reference and the
            // return value are the same object.
            return ErrRslt;
        }
        #endregion

        //----------　N1ﾛｼﾞｯｸ設定チェック用関数　----------//
        #region N1Check
        public List<CommonData.CompairData> N1Check(List<CommonData.CompairData> ErrRslt, int nSlave, out int[] MultiList, out int[] NewMultiList)
        {
            //----- MultiList初期化 -----//
            MultiList = new int[Common.D_N1_BIT_NUM];
            // N-side arrays use their own sizes, D_N1_BIT_NUM and D_N1_NEW_BIT_NUM, and are reset
            // to zeros on every call.
            NewMultiList = new int[Common.D_N1_NEW_BIT_NUM];
            //---------------------------//

            double WaitTime = 0;

            // Covers D_N1_OUT_NUM outputs, then D_N1_FLG_NUM flags, then exactly one start entry,
            // which is why 1 is added. The index equal to D_N1_OUT_NUM + D_N1_FLG_NUM selects
            // SelectStartObject.
            for (int all_num = 0; all_num < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + 1; ++all_num)
            {
                CommonData.SelectedData_N SelectSignal = new CommonData.SelectedData_N();

                if (all_num < Common.D_N1_OUT_NUM)
                {
                    SelectSignal = m_CommonData.selectData_N[nSlave].SelectOutObject[all_num];
                }
                else if (all_num < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
                {
                    // Flag entries are reached by subtracting the output count from the combined
                    // index.
                    SelectSignal = m_CommonData.selectData_N[nSlave].SelectFlgObject[all_num - Common.D_N1_OUT_NUM];
                }
                else
                {
                    SelectSignal = m_CommonData.selectData_N[nSlave].SelectStartObject;
                }

                // Same hex enable threshold as in CalteViaCheck. Disabled entries add no errors
                // and mark no bits.
                if (Convert.ToInt32(SelectSignal.strEnable, 16) >= 10)
                {
                    // The N side uses strCommand_SiO with a four-digit zero. Conditions and joins
                    // use a two-digit zero ("00"). There are no restricted-address, state-band or
                    // CallFunction checks on this side.
                    if (SelectSignal.signalitem_1.strCommand_SiO == 0.ToString("X4"))
                    {
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 0));
                    }

                    if (SelectSignal.strCondition1_2 == 0.ToString("X2"))
                    {
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 1));
                    }

                    // Same join rules as the G side: join set means the second command (code 3)
                    // and second condition (code 4) are required, and join off means both must be
                    // empty (code 2).
                    if (SelectSignal.strJoin != 0.ToString("X2"))
                    {
                        if (SelectSignal.signalitem_2.strCommand_SiO == 0.ToString("X4"))
                        {
                            ErrRslt.Add(ErrorIn(nSlave, all_num, 3));
                        }

                        if (SelectSignal.strCondition2_2 == 0.ToString("X2"))
                        {
                            ErrRslt.Add(ErrorIn(nSlave, all_num, 4));
                        }
                    }
                    else if (SelectSignal.signalitem_2.strCommand_SiO != 0.ToString("X4") || SelectSignal.strCondition2_2 != 0.ToString("X2"))
                    {
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 2));
                    }

                    if (SelectSignal.strStatus == 0.ToString("X4"))
                    {
                        // On this side an unset status is reported as code 7, not 6 as in
                        // CalteViaCheck.
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 7));
                    }

                    // The upper limit here is 65025, so every value above it, including the 65297
                    // to 65312 band, is rejected as code 8. Values in range below the exempt pair
                    // go through the tenths conversion. For example, 50 becomes 5.0, which is
                    // checked against D_MIN_TIME_WAIT and D_MAX_TIME.
                    if (Convert.ToInt32(SelectSignal.strWaitTime, 16) > 65025)
                    {
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 8));
                    }
                    else if (SelectSignal.strWaitTime != 65024.ToString("X4"))
                    {
                        // Values above 65025 were already rejected, so no extra upper guard is
                        // needed before parsing.
                        if (SelectSignal.strWaitTime != 65025.ToString("X4"))
                        {
                            if (Ex_France.TryParseFloat(Convert.ToInt32(SelectSignal.strWaitTime, 16).ToString(), out double dWaitTime))
                            {
                                WaitTime = dWaitTime;
                                WaitTime /= 10;
                                if (WaitTime < Common.D_MIN_TIME_WAIT || WaitTime > Common.D_MAX_TIME)
                                {
                                    ErrRslt.Add(ErrorIn(nSlave, all_num, 8));
                                }
                            }
                        }
                    }

                    //----- 出力1 -----//
                    if (SelectSignal.signalitem_3.strCommand_SiO == 0.ToString("X4"))
                    {
                        // The output command must be set, or code 9 is added.
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 9));
                    }

                    //*****周期モードの確認*****//
                    if (SelectSignal.signalitem_3.strCommand_SiO == 211.ToString("X4"))
                    {
                        //微分モードは条件なし
                        if (SelectSignal.strPeriod2 != 65024.ToString("X4"))
                        {
                            // The period check applies when the output command equals the value
                            // formatted from 211. Apart from 65024 and 65025, every period value
                            // goes through the tenths range check and the decimal-places check
                            // under code 10. There is no upper guard here.
                            if (SelectSignal.strPeriod2 != 65025.ToString("X4"))
                            {
                                if (Ex_France.TryParseFloat(Convert.ToInt32(SelectSignal.strPeriod2, 16).ToString(), out double dPeriod))
                                {
                                    WaitTime = dPeriod;
                                    WaitTime /= 10;
                                    if (WaitTime < Common.D_MIN_TIME_ON || WaitTime > Common.D_MAX_TIME)
                                    {
                                        ErrRslt.Add(ErrorIn(nSlave, all_num, 10));
                                    }
                                }

                                //小数点第二位以降のチェック
                                if (WaitTime.ToString().IndexOf(".") != -1 && (WaitTime.ToString().Length - WaitTime.ToString().IndexOf(".")) > Common.D_POINT)
                                {
                                    ErrRslt.Add(ErrorIn(nSlave, all_num, 10));
                                }
                            }
                        }

                    }
                    //周期モードの確認以外の場合
                    else if (SelectSignal.strPeriod2 == 0.ToString("X4"))
                    {
                        // For any other output command, a period of "0000" is treated as missing
                        // (code 10).
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 10));
                    }

                    // Fourth-item rules mirror the G side: a missing fourth command gives code 12,
                    // period problems give code 13, and leftovers while strPerJoin is off give
                    // code 11.
                    if (SelectSignal.strPerJoin != 0.ToString("X2"))
                    {
                        //条件なしの場合
                        if (SelectSignal.signalitem_4.strCommand_SiO == 0.ToString("X4"))
                        {
                            ErrRslt.Add(ErrorIn(nSlave, all_num, 12));
                        }
                        //微分モードの確認
                        else if (SelectSignal.signalitem_4.strCommand_SiO == 211.ToString("X4"))
                        {
                            //微分モードは条件なし
                            if (SelectSignal.strPeriod4 != 65024.ToString("X4"))
                            {
                                if (SelectSignal.strPeriod4 != 65025.ToString("X4"))
                                {
                                    // strPeriod4 goes through the same tenths conversion and
                                    // D_MIN_TIME_ON to D_MAX_TIME range as the output period.
                                    if (Ex_France.TryParseFloat(Convert.ToInt32(SelectSignal.strPeriod4, 16).ToString(), out double dPeriod2))
                                    {
                                        WaitTime = dPeriod2;
                                        WaitTime /= 10;
                                        if (WaitTime < Common.D_MIN_TIME_ON || WaitTime > Common.D_MAX_TIME)
                                        {
                                            ErrRslt.Add(ErrorIn(nSlave, all_num, 13));
                                        }
                                    }


                                    //小数点第二位以降のチェック
                                    if (WaitTime.ToString().IndexOf(".") != -1 && (WaitTime.ToString().Length - WaitTime.ToString().IndexOf(".")) > Common.D_POINT)
                                    {
                                        // Same decimal-places count as above, applied to the
                                        // strPeriod4 result and reported under code 13.
                                        ErrRslt.Add(ErrorIn(nSlave, all_num, 13));
                                    }
                                }
                            }
                        }
                        //微分モードの確認以外の場合
                        else if (SelectSignal.strPeriod4 == 0.ToString("X4"))
                        {
                            // For a fourth command other than the one matched above, a period of
                            // "0000" is treated as missing.
                            ErrRslt.Add(ErrorIn(nSlave, all_num, 13));
                        }
                    }
                    //ANDチェックが0(なし)の時
                    else if (SelectSignal.signalitem_4.strCommand_SiO != 0.ToString("X4") || SelectSignal.strPeriod4 != 0.ToString("X4"))
                    {
                        ErrRslt.Add(ErrorIn(nSlave, all_num, 11));
                    }
                    //----- 出力1 -----//

                    //----- 多重化ﾁｪｯｸ -----//
                    //多重に使用されている場合、多重化リスト内のアドレスに1を設定する
                    //01_DO0 ～ 01_DO15
                    if (Convert.ToInt32(SelectSignal.signalitem_1.strCommand_SiO, 16) >= 8193 && Convert.ToInt32(SelectSignal.signalitem_1.strCommand_SiO, 16) <= 8208)
                    {
                        // Addresses from 8193 to 8208 set MultiList[address − 8193]. For example,
                        // 8200 marks index 7. Each of the four commands is tested independently.
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_1.strCommand_SiO, 16) - 8193] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_2.strCommand_SiO, 16) >= 8193 && Convert.ToInt32(SelectSignal.signalitem_2.strCommand_SiO, 16) <= 8208)
                    {
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_2.strCommand_SiO, 16) - 8193] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_3.strCommand_SiO, 16) >= 8193 && Convert.ToInt32(SelectSignal.signalitem_3.strCommand_SiO, 16) <= 8208)
                    {
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_3.strCommand_SiO, 16) - 8193] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_4.strCommand_SiO, 16) >= 8193 && Convert.ToInt32(SelectSignal.signalitem_4.strCommand_SiO, 16) <= 8208)
                    {
                        MultiList[Convert.ToInt32(SelectSignal.signalitem_4.strCommand_SiO, 16) - 8193] = 1;
                    }

                    //02_◇1 ～ 02_◇8
                    if (Convert.ToInt32(SelectSignal.signalitem_1.strCommand_SiO, 16) >= 8209 && Convert.ToInt32(SelectSignal.signalitem_1.strCommand_SiO, 16) <= 8272)
                    {
                        // Addresses from 8209 to 8272 map onto NewMultiList indexes 0 to 63. For
                        // example, 8210 marks index 1.
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_1.strCommand_SiO, 16) - 8209] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_2.strCommand_SiO, 16) >= 8209 && Convert.ToInt32(SelectSignal.signalitem_2.strCommand_SiO, 16) <= 8272)
                    {
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_2.strCommand_SiO, 16) - 8209] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_3.strCommand_SiO, 16) >= 8209 && Convert.ToInt32(SelectSignal.signalitem_3.strCommand_SiO, 16) <= 8272)
                    {
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_3.strCommand_SiO, 16) - 8209] = 1;
                    }
                    if (Convert.ToInt32(SelectSignal.signalitem_4.strCommand_SiO, 16) >= 8209 && Convert.ToInt32(SelectSignal.signalitem_4.strCommand_SiO, 16) <= 8272)
                    {
                        NewMultiList[Convert.ToInt32(SelectSignal.signalitem_4.strCommand_SiO, 16) - 8209] = 1;
                    }
                    //----- 多重化ﾁｪｯｸ -----//
                }
            }
            // The same list instance that was passed in is returned, with this slave's errors
            // appended.
            return ErrRslt;
        }
        #endregion
        //--------------------------------------------//

        //----------　パラメータ設定チェック用関数　----------//
        #region パラメータ設定_ﾁｪｯｸ処理
        public List<CommonData.CompairData> CheckParaCalteVia(List<CommonData.CompairData> ErrRslt, int[] MultiList, int[] NewMultiList)
        {
            // The same 255 marker as in CalteViaCheck, passed to every ErrorInPara, ErrorInMulti
            // and ErrorInNewMulti call below.
            int m_strAllNum = 255;

            CommonData.ParameterData_G SelectParameter = new CommonData.ParameterData_G();
            // The new instance is immediately replaced by the stored G-side parameter object.
            SelectParameter = m_CommonData.selectData_G.ParameterObject;

            // One temporary is shared by all the parses below. A field that fails to parse leaves
            // its variable at 0, and that 0 is then range-checked like any other value.
            double dParam = 0;
            double FulshIntTime1 = 0;
            double FulshIntTime2 = 0;
            double FulshIntTime3 = 0;
            double FulshOnTime1 = 0;
            double FulshOnTime2 = 0;
            double FulshOnTime3 = 0;
            double InitTime = 0;
            double[] MyIP = new double[4];
            double[] SubNetMask = new double[4];
            double[] DefaultGateWay = new double[4];
            double PortNo = 0;

            // Fields ending in _2 hold the interval times and fields ending in _1 hold the on
            // times, for each of the three on/off loops.
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop1_2, out dParam))
            {
                FulshIntTime1 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop2_2, out dParam))
            {
                FulshIntTime2 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop3_2, out dParam))
            {
                FulshIntTime3 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop1_1, out dParam))
            {
                FulshOnTime1 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop2_1, out dParam))
            {
                FulshOnTime2 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop3_1, out dParam))
            {
                FulshOnTime3 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtRunInitialTime, out dParam))
            {
                InitTime = dParam;
            }
            // The four IP, subnet and gateway parts are parsed into separate slots, index 0 to 3,
            // so each part can be checked on its own.
            if (Ex_France.TryParseFloat(SelectParameter.txtMyIP1, out dParam))
            {
                MyIP[0] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtMyIP2, out dParam))
            {
                MyIP[1] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtMyIP3, out dParam))
            {
                MyIP[2] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtMyIP4, out dParam))
            {
                MyIP[3] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtSubnet1, out dParam))
            {
                SubNetMask[0] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtSubnet2, out dParam))
            {
                SubNetMask[1] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtSubnet3, out dParam))
            {
                SubNetMask[2] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtSubnet4, out dParam))
            {
                SubNetMask[3] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtDefaultGateway1, out dParam))
            {
                DefaultGateWay[0] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtDefaultGateway2, out dParam))
            {
                DefaultGateWay[1] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtDefaultGateway3, out dParam))
            {
                DefaultGateWay[2] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtDefaultGateway4, out dParam))
            {
                DefaultGateWay[3] = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtPortNo, out dParam))
            {
                PortNo = dParam;
            }

            // Range checks run only when WinComu_cbox3_Check is true. Otherwise every value parsed
            // above is ignored.
            if (Common._class.WinComu_cbox3_Check == true)
            {
                // Loop k reports its interval as code 2k and its on time as 2k+1. For example,
                // loop 2 uses codes 2 and 3.
                if (FulshIntTime1 < Common.D_MIN_FLASH_INT_TIM || FulshIntTime1 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 0));
                }
                if (FulshIntTime2 < Common.D_MIN_FLASH_INT_TIM || FulshIntTime2 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 2));
                }
                if (FulshIntTime3 < Common.D_MIN_FLASH_INT_TIM || FulshIntTime3 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 4));
                }

                if (FulshOnTime1 < Common.D_MIN_FLASH_ON_TIM || FulshOnTime1 > Common.D_MAX_FLASH_ON_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 1));
                }
                if (FulshOnTime2 < Common.D_MIN_FLASH_ON_TIM || FulshOnTime2 > Common.D_MAX_FLASH_ON_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 3));
                }
                if (FulshOnTime3 < Common.D_MIN_FLASH_ON_TIM || FulshOnTime3 > Common.D_MAX_FLASH_ON_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 5));
                }

                // The interval plus the on time of a loop may not exceed D_MAX_FLASH_INT_TIM. When
                // it does, both codes are added. A code can therefore appear twice if the single
                // value was also out of range.
                if (FulshIntTime1 + FulshOnTime1 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 0));
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 1));
                }
                if (FulshIntTime2 + FulshOnTime2 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 2));
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 3));
                }
                if (FulshIntTime3 + FulshOnTime3 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 4));
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 5));
                }

                // Initial time uses code 6, IP parts 10 to 13, subnet parts 14 to 17, gateway
                // parts 24 to 27, and the port 22.
                if (InitTime < Common.D_MIN_INITTIM || InitTime > Common.D_MAX_INITTIM)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 6));
                }
                // Every IP, subnet and gateway part is tested against the same D_MIN_MyIP to
                // D_MAX_MyIP bounds, each part independently.
                if (MyIP[0] < Common.D_MIN_MyIP || MyIP[0] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 10));
                }
                if (MyIP[1] < Common.D_MIN_MyIP || MyIP[1] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 11));
                }
                if (MyIP[2] < Common.D_MIN_MyIP || MyIP[2] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 12));
                }
                if (MyIP[3] < Common.D_MIN_MyIP || MyIP[3] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 13));
                }
                if (SubNetMask[0] < Common.D_MIN_MyIP || SubNetMask[0] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 14));
                }
                if (SubNetMask[1] < Common.D_MIN_MyIP || SubNetMask[1] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 15));
                }
                if (SubNetMask[2] < Common.D_MIN_MyIP || SubNetMask[2] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 16));
                }
                if (SubNetMask[3] < Common.D_MIN_MyIP || SubNetMask[3] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 17));
                }
                if (DefaultGateWay[0] < Common.D_MIN_MyIP || DefaultGateWay[0] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 24));
                }
                if (DefaultGateWay[1] < Common.D_MIN_MyIP || DefaultGateWay[1] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 25));
                }
                if (DefaultGateWay[2] < Common.D_MIN_MyIP || DefaultGateWay[2] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 26));
                }
                if (DefaultGateWay[3] < Common.D_MIN_MyIP || DefaultGateWay[3] > Common.D_MAX_MyIP)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 27));
                }
                // The port has its own bounds, D_MIN_MyPortNo to D_MAX_MyPortNo.
                if (PortNo < Common.D_MIN_MyPortNo || PortNo > Common.D_MAX_MyPortNo)
                {
                    ErrRslt.Add(ErrorInPara(m_strAllNum, 22));
                }
            }
            // The multiplex check runs only when WinComu_cbox4_Check is true. It relies on
            // MultiList and NewMultiList as filled by CalteViaCheck.
            if (Common._class.WinComu_cbox4_Check == true)
            {
                // For each marked bit, the inner loop walks its D_CONT_NUM entries and stops at
                // the first whose count of '0' differs from the default's. An error is added only
                // if the last index is reached, meaning every entry matches the default count.
                // Bits are reported 1-based (i + 1). If D_CONT_NUM is 0, no error is possible.
                for (int i = 0; i < Common.D_BIT_NUM; ++i) //旧IOCの回数分ループ
                {
                    if (MultiList[i] > 0)
                    {
                        for (int j = 0; j < Common.D_CONT_NUM; ++j)
                        {
                            // Substring(1) ignores each string's first character on both sides of
                            // the comparison. It throws for an empty string, and a one-character
                            // string yields a count of 0.
                            if (CountChar(m_CommonData.selectData_G.OldBitObject[i][j].Substring(1), '0') != CountChar(Common.D_BIT_DEFAULT.Substring(1), '0'))
                            {
                                break;
                            }
                            if (j == Common.D_CONT_NUM - 1)
                            {
                                ErrRslt.Add(ErrorInMulti(m_strAllNum, i + 1));
                            }
                        }
                    }
                }
                // Same all-entries-match test for NewBitObject, reported through ErrorInNewMulti.
                for (int i = 0; i < Common.D_NEW_BIT_NUM; ++i)
                {
                    if (NewMultiList[i] > 0)
                    {
                        for (int j = 0; j < Common.D_CONT_NUM; ++j)
                        {
                            if (CountChar(m_CommonData.selectData_G.NewBitObject[i][j].Substring(1), '0') != CountChar(Common.D_BIT_DEFAULT.Substring(1), '0'))
                            {
                                break;
                            }
                            if (j == Common.D_CONT_NUM - 1)
                            {
                                ErrRslt.Add(ErrorInNewMulti(m_strAllNum, i + 1));
                            }
                        }
                    }
                }
            }

            // The caller's list is returned after being extended in place.
            return ErrRslt;
        }
        public List<CommonData.CompairData> CheckParaN1(List<CommonData.CompairData> ErrRslt, int i, int[] MultiList, int[] NewMultiList)
        {
            CommonData.ParameterData_N SelectParameter = new CommonData.ParameterData_N();
            // Parameters are read from selectData_N[i], so i selects both the data and the first
            // argument of every error added.
            SelectParameter = m_CommonData.selectData_N[i].ParameterObject; //選択されている中継器での内容
            double dParam = 0;
            double HardTimT1 = 0;
            double HardTimT2 = 0;
            double FulshIntTime1 = 0;
            double FulshIntTime2 = 0;
            double FulshIntTime3 = 0;
            double FulshOnTime1 = 0;
            double FulshOnTime2 = 0;
            double FulshOnTime3 = 0;
            double InitTime = 0;

            // The N side also parses two hard-timer values, which the G side does not have. An
            // unparsable field stays 0.
            if (Ex_France.TryParseFloat(SelectParameter.txtHardTimerT1, out dParam))
            {
                HardTimT1 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtHardTimerT2, out dParam))
            {
                HardTimT2 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop1_2, out dParam))
            {
                FulshIntTime1 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop2_2, out dParam))
            {
                FulshIntTime2 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop3_2, out dParam))
            {
                FulshIntTime3 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop1_1, out dParam))
            {
                FulshOnTime1 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop2_1, out dParam))
            {
                FulshOnTime2 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtONOFFroop3_1, out dParam))
            {
                FulshOnTime3 = dParam;
            }
            if (Ex_France.TryParseFloat(SelectParameter.txtRunInitialTime, out dParam))
            {
                InitTime = dParam;
            }

            // N-side codes are shifted by two compared with the G side. Hard timers use 0 and 1,
            // loop intervals 2, 4 and 6, on times 3, 5 and 7, and the initial time 8. There are no
            // network fields to check here.
            if (Common._class.WinComu_cbox3_Check == true)
            {
                if (HardTimT1 < Common.D_MIN_HARDTIM || HardTimT1 > Common.D_MAX_HARDTIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 0));
                }
                if (HardTimT2 < Common.D_MIN_HARDTIM || HardTimT2 > Common.D_MAX_HARDTIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 1));
                }
                if (FulshIntTime1 < Common.D_MIN_FLASH_INT_TIM || FulshIntTime1 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 2));
                }
                if (FulshIntTime2 < Common.D_MIN_FLASH_INT_TIM || FulshIntTime2 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 4));
                }
                if (FulshIntTime3 < Common.D_MIN_FLASH_INT_TIM || FulshIntTime3 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 6));
                }
                if (FulshOnTime1 < Common.D_MIN_FLASH_ON_TIM || FulshOnTime1 > Common.D_MAX_FLASH_ON_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 3));
                }
                if (FulshOnTime2 < Common.D_MIN_FLASH_ON_TIM || FulshOnTime2 > Common.D_MAX_FLASH_ON_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 5));
                }
                if (FulshOnTime3 < Common.D_MIN_FLASH_ON_TIM || FulshOnTime3 > Common.D_MAX_FLASH_ON_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 7));
                }
                // Same sum rule as the G side: if interval plus on time exceeds
                // D_MAX_FLASH_INT_TIM, both codes of that loop are added.
                if (FulshIntTime1 + FulshOnTime1 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 2));
                    ErrRslt.Add(ErrorInPara(i, 3));
                }
                if (FulshIntTime2 + FulshOnTime2 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 4));
                    ErrRslt.Add(ErrorInPara(i, 5));
                }
                if (FulshIntTime3 + FulshOnTime3 > Common.D_MAX_FLASH_INT_TIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 6));
                    ErrRslt.Add(ErrorInPara(i, 7));
                }
                if (InitTime < Common.D_MIN_INITTIM || InitTime > Common.D_MAX_INITTIM)
                {
                    ErrRslt.Add(ErrorInPara(i, 8));
                }
            }
            // The bit check runs only when WinComu_cbox4_Check is true and uses the arrays
            // produced by N1Check for the same slave.
            if (Common._class.WinComu_cbox4_Check == true)
            {
                // Here each bit has a single string. An error is added when its count of '0'
                // (ignoring the first character) equals that of D_BIT_DEFAULT. The loop reads
                // MultiList[j] up to D_BIT_NUM.
                for (int j = 0; j < Common.D_BIT_NUM; ++j) //旧IOCの回数分ループ
                {
                    if (MultiList[j] > 0)
                    {
                        if (CountChar(m_CommonData.selectData_N[i].OldBitObject[j].Substring(1), '0') == CountChar(Common.D_BIT_DEFAULT.Substring(1), '0'))
                        {
                            ErrRslt.Add(ErrorInMulti(i, j + 1));
                        }
                    }
                }
                // Covers the new bits up to D_N1_NEW_BIT_NUM, matching the size N1Check gives
                // NewMultiList.
                for (int j = 0; j < Common.D_N1_NEW_BIT_NUM; ++j)
                {
                    if (NewMultiList[j] > 0)
                    {
                        // The new bits are compared against D_N1_BIT_DEFAULT rather than
                        // D_BIT_DEFAULT. Matches are reported 1-based through ErrorInNewMulti.
                        if (CountChar(m_CommonData.selectData_N[i].NewBitObject[j].Substring(1), '0') == CountChar(Common.D_N1_BIT_DEFAULT.Substring(1), '0'))
                        {
                            ErrRslt.Add(ErrorInNewMulti(i, j + 1));
                        }
                    }
                }
            }

            // Returns the same list instance the caller passed in.
            return ErrRslt;
        }
        //指定文字の出現回数を取得するメソッド
        public static int CountChar(string s, char c)
        {
            // Removes every occurrence of the character and returns how much shorter the string
            // became. For example, "10100" with '0' gives 5 − 2 = 3. An empty string gives 0, and
            // a null s throws.
            return s.Length - s.Replace(c.ToString(), "").Length;
        }
        #endregion
    }
}
