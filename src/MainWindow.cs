/*
 * Writes the edited program to the connected controllers. Every dialog and UI-state change is
 * wrapped in Application.Current.Dispatcher.Invoke, so Write_Pro can run off the UI thread. The
 * flow is: ask for write options, lock the UI, reset and verify the connection, then (when
 * controller 0 is connected) check its version numbers against the chosen options, warning,
 * adjusting settings or aborting as needed. It then judges which controllers need writing, stops
 * them through RunStop, writes controller 0 and each enabled extra ID, and optionally forces RUN
 * and reads back an automatic IP address. The finally block restores the UI and sets the status
 * from the success and cancel flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.Security.Cryptography;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;

namespace QuadeTec
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 書込み処理
        /// <summary>
        /// Write処理
        /// </summary>
        private void Write_Pro()
        {
            // Holds 0 unless controller 0 is connected, in which case it becomes 255 and is passed
            // to RunStop. It is later reused as an out value of IsRun during the forced-RUN poll.
            int TrgN = 0;

            Stopwatch sw = new Stopwatch();
            WindowPrg windowPrg = null;
            // Becomes true only at the end of a completed write pass, copied from f1. Every early
            // return leaves it false, so finally reports failure unless bCancel was set.
            bool bRet = false;
            // Set only when the user declines in the options dialog or the final confirmation. It
            // suppresses the failure message in finally, so a user cancel shows no error.
            bool bCancel = false;
            // Overall success flag for controller writes. It is cleared by the options-dialog
            // cancel, a missing main connection, or any failed CalteViaWrite or N1Write, and it
            // gates the forced RUN and IP read-back.
            bool f1 = true;
            // Result of UnderV400_Judge. The same value is passed to DataInCheck, CalteViaWrite
            // and N1Write, so the comparison and the write use the mode decided by the version
            // checks.
            bool unv400 = false;
            

            // 計測開始
            Stopwatch sw1 = new Stopwatch();
            // Times the whole method, including dialogs; the elapsed milliseconds are printed to
            // the console in finally.
            sw1.Start();

            //StatusBarの色を戻す
            m_CommonData.StatusBarMsg = "";

            // The try/finally guarantees that UI re-enabling, progress-window closing, USB release
            // and the status message happen after every return path below.
            try
            {

                // Dispatcher.Invoke is synchronous, so the search window is disabled before any
                // communication starts; finally enables it again.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    //ListViewの件数更新
                    if (formSearch != null)
                    {
                        this.formSearch.IsEnabled = false;
                    }
                }));

                //登録前設定
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Sets the first button caption of the options dialog from the resource
                    // dictionary before the dialog is built.
                    Common._class.WinComu_btn1_Text = this.FindResource("登録").ToString();
                    // The dialog reads and writes Common._class, which holds the option checkboxes
                    // (cbox1–cbox4) used by the rest of this method.
                    WinComu_Select tmpf = new WinComu_Select(Common._class);
                    tmpf.Resources = this.Resources;
                    // Owning the dialog by this window keeps it modal over the main window while
                    // ShowDialog blocks.
                    tmpf.Owner = GetWindow(this);
                    m_CommonData.Progress = 0;
                    tmpf.ShowDialog();
                    
                    // A false Strat means the dialog closed without starting. Both flags are set
                    // so the method returns at once and finally shows no failure message.
                    if (tmpf.Strat == false)
                    {
                        f1 = false;
                        bCancel = true;
                    }

                }));

               // Read after the synchronous Invoke returns, so the dialog's result is already in
               // f1 here.
               if (f1 == false)
                    return;

                //現在通信中にする
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Locks the whole main window during communication; the finally block sets
                    // IsEnabled back to true on every exit.
                    this.IsEnabled = false;
                }));
    
                //リセット処理
                Version_Reset();


                // Returning here leaves bRet and bCancel false, so finally reports the
                // registration as failed.
                if (IsConnect() == false)
                {
                    return;
                }



                // Clears earlier colour markings on every connection slot, so that only the checks
                // below decide which tabs and tree items are highlighted.
                for (int i = 0; i < Common.D_N1_CONECT_NUM; i++)
                {
                    All_Collor_Reset(i);
                }
                
                
                // All version checks below run only when controller index 0 is marked with Pro ==
                // 1. Later steps test Pro > 0 instead.
                if (Common.simMenu.ConnectController[0].Pro == 1)
                {
                    // Marks controller 0 as enabled before its version is read.
                    Common.simMenu.EnableControll[0].Pro = 1;
                    string Version = "";
                    // Fills Version, which AlarmCheck uses further down in this block; a failed
                    // check aborts the write as a failure.
                    if (Check_ConnectControll(out Version) == false)
                    {
                        return;
                    }
                    // 255 is the target value used for controller 0; the same number is added to
                    // TrgNs and passed to IsRun later.
                    TrgN = 255;
                    IsConnect_M();
                    //最初にPCと書き込み対象となるID番号が異なる場合にIDを明示的に書換えるかどうかの処理。
                    Multi_CommandChange();

                    //データチェック               
                    if (Common._class.WinComu_cbox3_Check == true)
                    {
                        //タイムアウトのチェックボックスを確認
                        if (m_CommonData.selectData_G.nCTVer_Num < 151)
                        {
                            //バージョン情報を比較。
                            if (m_CommonData.selectData_G.ParameterObject.TimeOutAutoManual == 1)
                            {
                                // The dialog's return value is not read. After it closes, the
                                // timeout setting is cleared to 0 and the write continues either
                                // way.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MassageBox_Ex_Window(0, 1, this.FindResource("お使いのコントローラでは、タイムアウト機能を使用できません").ToString()
                                        + "\n\n"
                                        + "【" + this.FindResource("パラメータ").ToString() + "】 → 【" + this.FindResource("Ether設定").ToString() + "】 → 【" + this.FindResource("タイムアウト設定").ToString() + "】"
                                        + "\n\n"
                                        + this.FindResource("無効に切り替えて登録を続行しますか").ToString()
                                        + "\n\n\n"
                                        + this.FindResource("対応しているコントローラ") + "\n"
                                        + this.FindResource("CalteVia") + " : " + this.FindResource("Ver1.51以上")
                                        + "\n\r\n");
                                }));
                                m_CommonData.selectData_G.ParameterObject.TimeOutAutoManual = 0;
                                //続行する
                            }
                        }

                        // Uses <= 140, unlike the < 151 timeout check. Version 145 therefore
                        // passes this IP check but still fails the timeout check.
                        if (m_CommonData.selectData_G.nCTVer_Num <= 140)
                        {
                            
                            //IPアドレス手動自動の状態を確認する
                            if (m_CommonData.selectData_G.ParameterObject.IP_AutoManual == 1)
                            {
                                // As with the timeout warning, the result is ignored and the IP
                                // mode is forced to manual (0) after the dialog.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MassageBox_Ex_Window(0, 1, this.FindResource("お使いのコントローラでは、IPアドレスの自動設定を使用できません").ToString()
                                        + "\n \n "
                                        + "【" + this.FindResource("パラメータ").ToString() + "】 → 【" + this.FindResource("Ether設定").ToString() + "】 → 【" + this.FindResource("IPアドレス").ToString() + "】"
                                        + "\n\n"
                                        + this.FindResource("手動に切り替えて登録を続行しますか").ToString()
                                        + "\n\n\n"
                                        + this.FindResource("対応しているコントローラ") + "\n"
                                        + this.FindResource("CalteVia") + " : " + this.FindResource("Ver1.50以上")
                                        + "\n\r\n");
                                }));
                                m_CommonData.selectData_G.ParameterObject.IP_AutoManual = 0;
                                //書込みを続行
                            }
                        }
                    }

                    // Runs only when the cbox1 option is selected.
                    if (Common._class.WinComu_cbox1_Check == true)
                    {
                        if (m_CommonData.selectData_G.nCTVer_Num <= 140)
                        {
                            /// <summary>
                            /// EtherNb9以降のチェック
                            /// </summary>
                           
                            bool flg = false;

                            // One index covers both lists. Values below D_GFLG_NUM select
                            // SelectFlgObject[i]; the rest select SelectMiOIOObject[i -
                            // D_GFLG_NUM].
                            for(int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++)
                            {
                                // The new instance is replaced on either branch; only the selected
                                // element is examined.
                                CommonData.SelectedData TmpSD_G = new CommonData.SelectedData();
                                if (i < Common.D_GFLG_NUM)
                                {
                                    TmpSD_G = m_CommonData.selectData_G.SelectFlgObject[i];
                                }
                                else
                                {
                                    TmpSD_G = m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM];
                                }
                                //1000969～1001024
                                if (1000969 <= Convert.ToInt32(TmpSD_G.signalitem_1.strCommand, 16) && Convert.ToInt32(TmpSD_G.signalitem_1.strCommand, 16) <= 1001024)
                                {
                                    TmpSD_G.ON1 = 1;
                                    flg = true;
                                }
                                // Same range test for the second signal item, marking ON2.
                                if (1000969 <= Convert.ToInt32(TmpSD_G.signalitem_2.strCommand, 16) && Convert.ToInt32(TmpSD_G.signalitem_2.strCommand, 16) <= 1001024)
                                {
                                    TmpSD_G.ON2 = 1;
                                    flg = true;
                                }
                                // Same range test for the third signal item, which is recorded in
                                // OFF1.
                                if (1000969 <= Convert.ToInt32(TmpSD_G.signalitem_3.strCommand, 16) && Convert.ToInt32(TmpSD_G.signalitem_3.strCommand, 16) <= 1001024)
                                {
                                    TmpSD_G.OFF1 = 1;
                                    flg = true;
                                }
                                // Same range test for the fourth signal item, which is recorded in
                                // OFF2.
                                if (1000969 <= Convert.ToInt32(TmpSD_G.signalitem_4.strCommand, 16) && Convert.ToInt32(TmpSD_G.signalitem_4.strCommand, 16) <= 1001024)
                                {
                                    TmpSD_G.OFF2 = 1;
                                    flg = true;
                                }
                            }
                            // This warning only informs the user. There is no return here, so the
                            // write goes on after the dialog closes.
                            if (flg == true)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MassageBox_Ex_Window(0, 1, this.FindResource("お使いのコントローラではEther9以上は対応していません").ToString()
                                        + "\n \n "
                                        + this.FindResource("対応しているコントローラ") + "\n"
                                        + this.FindResource("CalteVia") + " : " + this.FindResource("Ver1.50以上")
                                        + "\n\r\n");
                                }));
                            }
                        }
                    }

                       // When this returns true, any of the features listed in the comment below
                       // aborts the write, and the flag also changes how the data is compared and
                       // written.
                       unv400 = UnderV400_Judge();
                        if (unv400 == true)
                        {
                            /// <summary>
                            /// 以下の機能を利用しているか見る　TRUEで存在アリ
                            /// ・GFLAG拡張 56～128
                            /// ・FLAG拡張 56～256
                            /// ・新複数選択1～32
                            ///・ OR,AND　の1～32
                            /// </summary>
                            bool f = false;
                            //バージョンチェック
                            //G-FLAGのチェック
                            //FLAG拡張のチェック
                            if (Common._class.WinComu_cbox1_Check == true)
                            {
                                // Same combined index as the earlier loop. The Out marking and tab
                                // colouring apply only to the G-flag list, and only to entries at
                                // or beyond D_OLD_GFLG_NUM that are output-enabled.
                                for (int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++)
                                {
                                    CommonData.SelectedData TmpSD_G = new CommonData.SelectedData();
                                    if (i < Common.D_GFLG_NUM)
                                    {
                                        TmpSD_G = m_CommonData.selectData_G.SelectFlgObject[i];
                                        // Only entries past the old flag count are treated as
                                        // extended. For example, with i equal to D_OLD_GFLG_NUM
                                        // and Output_Enable true, Out is set and tab 0 is
                                        // coloured.
                                        if (i >= Common.D_OLD_GFLG_NUM && TmpSD_G.Output_Enable)
                                        {
                                            TmpSD_G.Out = 1;
                                            f = true;
                                            // color1 marks the category on the tab and color marks
                                            // the tab itself. Index 0 is the main controller's
                                            // tab.
                                            m_CommonData.TabItems[0].color1 = 1;
                                            m_CommonData.TabItems[0].color = 1;

                                        }
                                    }
                                    else
                                    {
                                        TmpSD_G = m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM];
                                    }

                                    // Program_G tests the command against its list of ranges. A
                                    // hit marks the matching ON/OFF slot and colours tab 0 the
                                    // same way as an extended flag.
                                    if (Program_G(TmpSD_G.signalitem_1) == true)
                                    {
                                        TmpSD_G.ON1 = 1;
                                        f = true;
                                        m_CommonData.TabItems[0].color1 = 1;
                                        m_CommonData.TabItems[0].color = 1;
                                    }
                                    if (Program_G(TmpSD_G.signalitem_2) == true)
                                    {
                                        TmpSD_G.ON2 = 1;
                                        f = true;
                                        m_CommonData.TabItems[0].color1 = 1;
                                        m_CommonData.TabItems[0].color = 1;
                                    }
                                    if (Program_G(TmpSD_G.signalitem_3) == true)
                                    {
                                        TmpSD_G.OFF1 = 1;
                                        f = true;
                                        m_CommonData.TabItems[0].color1 = 1;
                                        m_CommonData.TabItems[0].color = 1;
                                    }
                                    if (Program_G(TmpSD_G.signalitem_4) == true)
                                    {
                                        TmpSD_G.OFF2 = 1;
                                        f = true;
                                        m_CommonData.TabItems[0].color1 = 1;
                                        m_CommonData.TabItems[0].color = 1;
                                    }

                                }
                                //FLAGの拡張チェック
                                for (int i = 0; i < Common.D_N1_NUM; i++)
                                {
                                    // Each extra controller's objects use one index j. j == 0 is
                                    // SelectStartObject, 1..D_N1_OUT_NUM are outputs at j - 1, and
                                    // the remaining values are flags at j - 1 - D_N1_OUT_NUM. For
                                    // example, j = D_N1_OUT_NUM + 1 is flag 0.
                                    for (int j = 0; j < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + 1; j++)
                                    {
                                        CommonData.SelectedData_N TmpSD_N = new CommonData.SelectedData_N();
                                        if (j == 0)
                                        {
                                            TmpSD_N = m_CommonData.selectData_N[i].SelectStartObject;
                                        }
                                        else if (j < Common.D_N1_OUT_NUM + 1)
                                        {
                                            TmpSD_N = m_CommonData.selectData_N[i].SelectOutObject[j - 1];
                                        }
                                        else
                                        {
                                            TmpSD_N = m_CommonData.selectData_N[i].SelectFlgObject[j - 1 - Common.D_N1_OUT_NUM];
                                            // The left side is the same flag index as above. Flags
                                            // at or past D_N1_OLD_FLG_NUM that are output-enabled
                                            // count as extended.
                                            if (j - Common.D_N1_OUT_NUM - 1 >= Common.D_N1_OLD_FLG_NUM
                                                && TmpSD_N.Output_Enable)
                                            {
                                                TmpSD_N.Out = 1;
                                                f = true;
                                                // Extra controller i is shown on tab i + 1, because
                                                // tab 0 belongs to the main controller.
                                                m_CommonData.TabItems[i + 1].color1 = 1;
                                                m_CommonData.TabItems[i + 1].color = 1;
                                            }
                                        }
                                        // Program_N receives the controller index i along with the
                                        // signal item, so each extra controller is tested against
                                        // its own ranges.
                                        if (Program_N(TmpSD_N.signalitem_1, i) == true)
                                        {
                                            TmpSD_N.ON1 = 1;
                                            f = true;
                                            m_CommonData.TabItems[i + 1].color1 = 1;
                                            m_CommonData.TabItems[i + 1].color = 1;
                                        }
                                        if (Program_N(TmpSD_N.signalitem_2, i) == true)
                                        {
                                            TmpSD_N.ON2 = 1;
                                            f = true;
                                            m_CommonData.TabItems[i + 1].color1 = 1;
                                            m_CommonData.TabItems[i + 1].color = 1;
                                        }
                                        if (Program_N(TmpSD_N.signalitem_3, i) == true)
                                        {
                                            TmpSD_N.OFF1 = 1;
                                            f = true;
                                            m_CommonData.TabItems[i + 1].color1 = 1;
                                            m_CommonData.TabItems[i + 1].color = 1;
                                        }
                                        if (Program_N(TmpSD_N.signalitem_4, i) == true)
                                        {
                                            TmpSD_N.OFF2 = 1;
                                            f = true;
                                            m_CommonData.TabItems[i + 1].color1 = 1;
                                            m_CommonData.TabItems[i + 1].color = 1;
                                        }
                                    }
                                }
                            }
                            //新複数選択のチェック
                            if (Common._class.WinComu_cbox4_Check == true)
                            {
                                // Each of the D_BIT_NUM entries compares the tail of its stored
                                // string with the same tail of D_BIT_DEFAULT. Any difference
                                // counts as the feature being in use.
                                for(int i = 0; i < Common.D_BIT_NUM; i++)
                                {
                                    //MiOに対して新複数選択の存在チェック
                                    if (m_CommonData.selectData_G.NewBitObject[i][0].Substring(13, Common.D_BIT_DEFAULT.Length - 13)
                                        != Common.D_BIT_DEFAULT.Substring(13, Common.D_BIT_DEFAULT.Length - 13))
                                    {
                                        // Err = 1 marks the matching child in tree 0 (new data);
                                        // OldBitObject hits are marked in tree 1 instead.
                                        m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren[i].Err = 1;
                                        f = true;
                                        m_CommonData.TabItems[0].color4 = 1;
                                        m_CommonData.TabItems[0].color = 1;
                                    }
                                    //前回のMiOに新複数選択があるか
                                    if (i < Common.D_BIT_NUM
                                        && m_CommonData.selectData_G.OldBitObject[i][0].Substring(13, Common.D_BIT_DEFAULT.Length - 13)
                                        != Common.D_BIT_DEFAULT.Substring(13, Common.D_BIT_DEFAULT.Length - 13))
                                    {
                                        m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren[i].Err = 1;
                                        f = true;
                                        m_CommonData.TabItems[0].color4 = 1;
                                        m_CommonData.TabItems[0].color = 1;
                                    }

                                    // Elements 1..D_N1_NUM are compared from character 21 onward,
                                    // a shorter tail than the one used for element 0.
                                    for (int j=1;j<=Common.D_N1_NUM;j++)
                                    {
                                        if (m_CommonData.selectData_G.NewBitObject[i][j].Substring(21, Common.D_BIT_DEFAULT.Length - 21) != Common.D_BIT_DEFAULT.Substring(21, Common.D_BIT_DEFAULT.Length - 21))
                                        {
                                            m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren[i].Err = 1;
                                            f = true;
                                            m_CommonData.TabItems[0].color4 = 1;
                                            m_CommonData.TabItems[0].color = 1;
                                        }
                                        if (i < Common.D_BIT_NUM
                                            && m_CommonData.selectData_G.OldBitObject[i][j].Substring(21, Common.D_BIT_DEFAULT.Length - 21) != Common.D_BIT_DEFAULT.Substring(21, Common.D_BIT_DEFAULT.Length - 21))
                                        {
                                            m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren[i].Err = 1;
                                            f = true;
                                            m_CommonData.TabItems[0].color4 = 1;
                                            m_CommonData.TabItems[0].color = 1;
                                        }
                                    }
                                }
                                // Repeats the tail-from-21 comparison on each extra controller's
                                // own bit lists. The tab coloured is j + 1 for controller j.
                                for (int j = 0; j < Common.D_N1_NUM; j++)
                                {
                                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                                    {
                                        if (m_CommonData.selectData_N[j].NewBitObject[i].Substring(21, Common.D_BIT_DEFAULT.Length - 21) != Common.D_BIT_DEFAULT.Substring(21, Common.D_BIT_DEFAULT.Length - 21))
                                        {
                                            m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren[i].Err = 1;
                                            f = true;
                                            m_CommonData.TabItems[j + 1].color4 = 1;
                                            m_CommonData.TabItems[j + 1].color = 1;
                                        }
                                        // Old entries are checked only below D_N1_BIT_NUM, so any
                                        // OldBitObject entries from that index up to D_BIT_NUM are
                                        // skipped.
                                        if (i < Common.D_N1_BIT_NUM
                                            && m_CommonData.selectData_N[j].OldBitObject[i].Substring(21, Common.D_BIT_DEFAULT.Length - 21) != Common.D_BIT_DEFAULT.Substring(21, Common.D_BIT_DEFAULT.Length - 21))
                                        {
                                            m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren[i].Err = 1;
                                            f = true;
                                            m_CommonData.TabItems[j + 1].color4 = 1;
                                            m_CommonData.TabItems[j + 1].color = 1;
                                        }
                                    }
                                }
                            }

                            // Any feature found above aborts the whole write. bCancel stays false,
                            // so finally reports failure, and the red tabs and tree items show
                            // where the features are used.
                            if (f == true)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MassageBox_Ex_Window(0, 2, this.FindResource("お使いのコントローラでは、以下の機能に対応しておりません").ToString()
                                        + "\n"
                                        + this.FindResource("・GFLAG 49～128") + "\n"
                                        + this.FindResource("・FLAG 49～256") + "\n" 
                                        + this.FindResource("・新複数選択1～64") + "\n"
                                        + this.FindResource("・ID間のFLAG共有")
                                        + "\n\n"
                                        + this.FindResource("対応しているコントローラの組み合わせ") + "\n"
                                        + this.FindResource("CalteVia") + this.FindResource("Ver2.00以上") + "\n"
                                        + this.FindResource("SiO-Nx") + this.FindResource("Ver4.00以上")
                                        + "\r\n");
                                }));
                                return;
                            }
                        }

                        string AlarModel = "";
                        int AlarErr = 0;
                        // AlarmCheck returns display text and an error code. Only code 6 shows the
                        // text, and the write continues afterwards.
                        AlarModel = AlarmCheck(Version, out AlarErr);
                        if (AlarErr == 6)
                        {
                            MessageBox.Show(AlarModel);
                        }
                        /// <summary>
                        /// 新複数選択で、G-FLAGを使っている場合にはNG
                        /// </summary>
                        if (Common._class.WinComu_cbox4_Check == true)
                        {
                            // This check runs for versions below 160 when cbox4 is selected.
                            // Element [0] of each old bit string is compared from character 1
                            // onward.
                            bool flg = false;
                            //MiOが古い場合は新複数選択G-FLAGは新設計でNGにする
                            if (m_CommonData.selectData_G.nCTVer_Num < 160)
                            {
                                //新複数選択のチェック
                                for (int i = 0; i < Common.D_BIT_NUM; i++)
                                {
                                    if (m_CommonData.selectData_G.OldBitObject[i][0].Substring(1, Common.D_BIT_DEFAULT.Length - 1) 
                                        != Common.D_BIT_DEFAULT.Substring(1, Common.D_BIT_DEFAULT.Length - 1))
                                    {
                                        m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren[i].Err = 1;
                                        flg = true;
                                    }
                                }
                            }
                            // A hit stops the write after the message; the affected items in tree
                            // 1 are already marked red.
                            if(flg == true)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MassageBox_Ex_Window(0, 1, this.FindResource("お使いのMiOコントローラは、複数選択にG-FLAGを使用できません").ToString()
                                        + "\n\n"
                                        + this.FindResource("赤くなっている複数選択で、G-FLAGのチェックを外して登録してください").ToString()
                                        + "\n\n"
                                        + this.FindResource("対応しているコントローラ") + "\n"
                                        + this.FindResource("CalteVia") + "\n:" + this.FindResource("Ver1.60以上")
                                        + "\n\r\n");
                                }));
                                return;
                            }
                        }

                        // A false result from ErrorMessage_Write ends the method as a failure.
                        if(ErrorMessage_Write() == false)
                        {
                            //何かが違う場合は戻る。
                            return;
                        }
                }

                //書込みデータチェック。
                if(Common._class.WinComu_cbox2_Check == true)
                {
                    // Stays true unless an extra controller reports a usable version below 360.
                    // Controllers with an empty version string, or one containing "TB", are
                    // skipped.
                    bool _360 = true;
                    for (int i = 0; i < Common.D_N1_NUM; i++)
                    {
                        if (m_CommonData.selectData_N[i].nCTVer != "" && m_CommonData.selectData_N[i].nCTVer.Contains("TB") == false)
                        {
                            if (m_CommonData.selectData_N[i].nCTVer_Num < 360)
                            {
                                _360 = false;
                            }
                        }

                    }

                    //MiOの状態を確認
                    if (m_CommonData.selectData_G.nCTVer_Num < 160 || _360 == false)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MassageBox_Ex_Window(0, 1, this.FindResource("お使いのコントローラは、メモの登録機能に対応しておりません") as string
                                + "\n"
                                + this.FindResource("メモはスキップして実行します") + "\n\n"
                                + this.FindResource("対応しているコントローラ") + "\n\n"
                                + this.FindResource("CalteVia") + " : " + this.FindResource("Ver1.60以上") + "\n"
                                + this.FindResource("SiO-N1") + " : " + this.FindResource("Ver3.60以上") + "\n"
                                + this.FindResource("SiO-N1 R2") + " : " + this.FindResource("Ver3.70以上") + "\n"
                                + this.FindResource("SiO-N3") + " : " + this.FindResource("Ver3.60以上")
                                + "\n");
                        }));
                        Common._class.WinComu_cbox2_Check = false;
                    }
                }

                // CheckData(0) must pass before comparison. A false result returns as a failure.
                if (CheckData(0) == false)
                {
                    return;
                }

                //比較用データ
                Common.CompairDataAll.Clear();
                //ここで、書込みデータチェック
                List<List<bool>> Judge = new List<List<bool>>(DataInCheck(unv400));

                List<int> NPros = new List<int>();
                List<int> TrgNs = new List<int>();
                // A controller is added only when its judgement is false and it is connected (Pro
                // > 0). Extra controllers go in by index and the main controller as 255.
                for (int num = 0; num < Common.D_N1_NUM; num++)
                {
                    if (Judge[1][num] == false)
                    {
                        if (Common.simMenu.ConnectController[num + 1].Pro > 0)
                        {
                            TrgNs.Add(num);
                        }
                    }
                }
                if (Judge[0][0] == false)
                {
                    if (Common.simMenu.ConnectController[0].Pro > 0)
                    {
                        TrgNs.Add(255);
                    }
                }
                
                // When no connected controller has a false judgement, the user is asked whether to
                // write anyway. Declining sets bCancel, so no failure message follows.
                if (TrgNs.Count == 0)
                {
                    bool Exeflg = true;
                    //Diaはアプリケーションのスレッドからしか呼び出せない？
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (MassageBox_Ex_Window(1, 1, this.FindResource("このプログラムを書き込みますか").ToString() + "\n\r\n")
                            == (bool)false)
                        {
                            //キャンセルの場合には、書込み無しで、抜ける。
                            Exeflg = (bool)false;
                            bCancel = true;
                        }
                    }));
                    if (Exeflg == (bool)false)
                    {
                        return;
                    }
                }
                NPros = new List<int>();

                // Writing happens only when RunStop returns true. It also reports whether the
                // controllers were running (Run_f) and fills NPros for the later RUN step. A false
                // result skips the block and leaves bRet false.
                if(RunStop(out bool RunStop_f, out bool Run_f, out NPros, TrgN) == true)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The progress window shares this window's DataContext, so the Progress
                        // and Progress_Title values set here drive its display.
                        windowPrg = new WindowPrg();
                        windowPrg.DataContext = this.DataContext;
                        windowPrg.Owner = this;
                        m_CommonData.Progress_Title = this.FindResource("書込中").ToString();
                        windowPrg.Show();
                    }));
                    // Shows the window a second time if it exists, in a separate dispatcher call.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (windowPrg != null)
                            windowPrg.Show();
                    }));

                    // メイン書き込み　CalteVia
                    if (Common.simMenu.ConnectController[0].Pro > 0)
                    {
                        Common.simMenu.EnableControll[0].Pro = 1;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            m_CommonData.Progress_Title = "CalteVia " + this.FindResource("書込中");
                        }));
                        // Progress is 2, so 100 / 2 = 50 is passed as the step size to
                        // CalteViaWrite and each N1Write.
                        m_CommonData.Progress = 2;

                        // Extra controllers are written only after controller 0 succeeds.
                        if (CalteViaWrite(100 / m_CommonData.Progress, unv400) == true)
                        {
                            //MiOはここで終了。
                            //N1の書込みを行う
                            for (int N_Pro = 1; N_Pro < Common.D_CONT_NUM; N_Pro++)
                            {
                                // IDs run from 1 to D_CONT_NUM - 1 and are written only when both
                                // connected and enabled. The first failure stops the loop and
                                // clears f1.
                                if(Common.simMenu.ConnectController[N_Pro].Pro > 0 && Common.simMenu.EnableControll[N_Pro].Pro > 0)
                                {
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        m_CommonData.Progress_Title = "ID:" + N_Pro + " " + this.FindResource("書込中");
                                    }));
                                    if (N1Write(N_Pro, 100 / m_CommonData.Progress, unv400) == false)
                                    {
                                        f1 = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            f1 = false;
                        }
                    }
                    else
                    {
                        // Without a connected main controller nothing is written and the result is
                        // a failure.
                        f1 = false;
                    }

                    bool f2 = true;
                    //OKの場合
                    if (f1 == true)
                    {

                        //強制RUNを実行。
                        //RUN指定は、メインを最後に指定。
                        if (Common.simMenu.ConnectController[0].Pro > 0)
                        {
                            // The forced RUN is issued only on success, through the main
                            // controller, and only when RunStop reported Run_f.
                            if (Run_f == true)
                            {
                                //強制Runを実行
                                if (RunStop_Move(NPros, false) == false)
                                {
                                    // A RunStop_Move failure clears only f2. WriteData_0WG and the
                                    // run poll still follow.
                                    f2 = false;
                                }
                                WriteData_0WG(0);

                                bool IsRan = false;
                                
                                Stopwatch sw_run = new Stopwatch();
                                sw_run.Reset();
                                sw_run.Start();
                                // Polls IsRun for target 255 until IsRan becomes true. A TrgN of 0
                                // ends the wait at once. Passing D_USB_TIME_OUT milliseconds shows
                                // an error, clears f2 and leaves the loop.
                                do
                                {
                                    //Runが押されているかどうかの確認
                                    IsRun(255, out IsRan, out TrgN);
                                    if (TrgN == 0)
                                    {
                                        //動いていません
                                        break;
                                    }


                                    //タイムアウト処理
                                    if (sw_run.ElapsedMilliseconds > Common.D_USB_TIME_OUT)
                                    {
                                        Debug.WriteLine("強制RUNに失敗しました");
                                        f2 = false;

                                        
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MassageBox_Ex_Window(0, 2, this.FindResource("強制RUNに失敗しました").ToString()
                                            + "\r\n");
                                        }));

                                        break;
                                    }
                                } while (IsRan == false);


                            }
                            else
                            {
                                WriteData_0WG(0);
                            }
                        }

                        // With automatic IP mode the controller's assigned address is read back
                        // over USB, so the parameter fields show the actual IP.
                        if (m_CommonData.selectData_G.ParameterObject.IP_AutoManual == 1)
                        {
                            //DHCPにシリアル通信する必要がある
                            string[] Read_IP = new string[4];
                            int[] IP = new int[4];

                            string Cmd = "0RP";
                            string RCmd = "";
                            string Ret;

                            // Caps polling at 500 requests. If character 23 never becomes "1", the
                            // loop ends and the IP fields keep their earlier values.
                            int Read_Iter = 0;
                            do
                            {
                                if (Read_Iter == 500)
                                    break;

                                Read_Iter++;

                                // The reply must be at least 24 characters long for Substring(23,
                                // 1). A failed send shows the error and returns, so finally
                                // reports failure.
                                if (Common.ctrlUsbDevice.StartSend_USB(Cmd + "\r\n", Common.D_SEND_LENGTH, out Ret) == false)
                                {
                                    Err_Message_Disp(Ret);
                                    bRet = false;
                                    return;
                                }
                                else
                                {
                                    RCmd = Ret.Substring(23, 1);
                                }

                                if (RCmd == "1")
                                {
                                    // Once ready, the same command is sent again and characters
                                    // 3–10 of this reply are read as four two-digit hex bytes.
                                    if (Common.ctrlUsbDevice.StartSend_USB(Cmd + "\r\n", Common.D_SEND_LENGTH, out Ret) == false)
                                    {
                                        Err_Message_Disp(Ret);
                                        bRet = false;
                                        return;
                                    }
                                    else
                                    {
                                        Read_IP[0] = Ret.Substring(3, 2);
                                        Read_IP[1] = Ret.Substring(5, 2);
                                        Read_IP[2] = Ret.Substring(7, 2);
                                        Read_IP[3] = Ret.Substring(9, 2);

                                        // Each pair is parsed as a hexadecimal byte and stored in
                                        // decimal text; for example, "C0" becomes "192".
                                        m_CommonData.selectData_G.ParameterObject.txtMyIP1 = Byte.Parse(Read_IP[0], NumberStyles.HexNumber).ToString();
                                        m_CommonData.selectData_G.ParameterObject.txtMyIP2 = Byte.Parse(Read_IP[1], NumberStyles.HexNumber).ToString();
                                        m_CommonData.selectData_G.ParameterObject.txtMyIP3 = Byte.Parse(Read_IP[2], NumberStyles.HexNumber).ToString();
                                        m_CommonData.selectData_G.ParameterObject.txtMyIP4 = Byte.Parse(Read_IP[3], NumberStyles.HexNumber).ToString();
                                    }
                                }
                            } while (RCmd != "1");
                        }

                        //書込み成功
                        if (f2 == true)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                m_CommonData.StatusBarMsg = this.FindResource("登録が完了しました").ToString() + "\r\n";
                            }));
                        }

                        //DHCPが切り替わったら、ユーザーに知らせる処理を入れる
                        if(Common.DHCP_PWOFF != ""　&& Common._class.WinComu_cbox3_Check == true)
                        {
                            // The notice appears only when a DHCP_PWOFF value is stored, cbox3 was
                            // selected, and the mode changed. For example, "0" → "1" and "1" → "0"
                            // notify, while "0" with a stored "2" does not.
                            if(m_CommonData.selectData_G.ParameterObject.IP_AutoManual.ToString() != Common.DHCP_PWOFF)
                            {
                                if(m_CommonData.selectData_G.ParameterObject.IP_AutoManual.ToString() != "0" || Common.DHCP_PWOFF == "1")
                                {
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MassageBox_Ex_Window(0, 0, this.FindResource("IPアドレスの自動/手動設定が切り替わりました").ToString()
                                            + "\r\n");
                                    }));
                                }
                            }
                        }
                    }

                    // Clears the connecting flag and the colour markings, then drops the
                    // comparison data. This runs whether or not the writes succeeded.
                    Common.b_Connecting = false;
                    for (int i = 0; i < Common.D_N1_CONECT_NUM; i++)
                    {
                        All_Collor_Reset(i);
                    }
                    //比較用データ
                    Common.CompairDataAll.Clear();

                    // Only this line can set bRet to true, so the finally block reports success
                    // exactly when f1 survived all writes.
                    bRet = f1;

                }
            }

            finally
            {

                // USB resources are released only when usbAble is set, and the flag is reset so
                // the release runs once.
                if (usbAble == true)
                {
                    //USBライブラリ解放
                    FineUSB_Pro();
                    usbAble = false;
                }

                // Runs on every exit path. Re-enabling the window here matches the lock taken
                // earlier.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    //ユーザーの操作を受け付けられる状態に戻す処理
                    this.IsEnabled = true;

                    if(windowPrg != null)
                    {
                        windowPrg.Close();
                    }
                    // Success shows the completion message. Failure shows the failure message
                    // unless the user cancelled, in which case the status bar stays empty as set
                    // at the start.
                    if (bRet == true)
                    {
                        m_CommonData.StatusBarMsg = this.FindResource("登録が完了しました").ToString();
                    }
                    else if (bCancel == false)
                    {
                        m_CommonData.StatusBarMsg = this.FindResource("登録に失敗しました").ToString();
                    }
                    
                }));


                //ListViewの件数更新
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (formSearch != null)
                    {
                        this.formSearch.IsEnabled = true;
                    }
                }));


                // 計測終了
                TimeSpan ts1 = sw1.Elapsed;

                // 計測結果表示
                Console.WriteLine("■書込み時間■");
                // Prints total elapsed time in milliseconds, including the time spent in dialogs.
                Console.WriteLine(string.Format("　{0}ミリ秒", sw1.ElapsedMilliseconds));
            }
        }
        /// <summary>
        /// Returns true when signalItem.strCommand, parsed as hexadecimal, lies in any of ten
        /// inclusive decimal ranges. Eight ranges start 4096 apart (4401, 8497, ... 33073) and each
        /// covers 208 values. For example, "1131" parses to 4401 and returns true, while "1130"
        /// (4400) returns false. A non-hex string makes Convert.ToInt32 throw.
        /// </summary>
        private bool Program_G(CommonData.SignalItem signalItem)
        {
            //バージョンチェック
            //G-FLAGのチェック
            //FLAG拡張のチェック
            bool f = false;
            if ((988945 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 989008)
                || (996401 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 996480)
                || (4401 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 4608)
                || (8497 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 8704)
                || (12593 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 12800)
                || (16689 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 16896)
                || (20785 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 20992)
                || (24881 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 25088)
                || (28977 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 29184)
                || (33073 <= Convert.ToInt32(signalItem.strCommand, 16) && Convert.ToInt32(signalItem.strCommand, 16) <= 33280))
            {
                f = true;
            }
            return f;
        }
        #endregion
    }
}
