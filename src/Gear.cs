/*
 * Shows a gear image whose mouse press opens a modal WinIndividual dialog for editing one
 * combined-condition entry. If the dialog reports it was not confirmed, the handler rolls the
 * edits back. The bound SignalItem s chooses the entry: strNo gives its 1-based position, and
 * strName_origin chooses between the system-wide newMultiData/oldMultiData of selectData_G and the
 * per-unit entries of selectData_N. Before the dialog opens, the entry and the shared memo lists
 * in MainWindow.m_CommonData are deep-copied, and on cancel selected fields are written back from
 * those copies. The control's look comes from its default style, whose template must provide the
 * image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;

using static QuadeTec.CommonData;
using System.Windows.Input;

namespace QuadeTec
{
    /// <summary>
    /// The press handler reads s on every click with no checks, so s must be set before the user
    /// can click the gear.
    /// </summary>
    public class Gear : Control
    {
        /// <summary>
        /// Backs the s property; the name given to Register matches the CLR wrapper, so XAML
        /// bindings and styles that target s reach this storage.
        /// </summary>
        public static readonly DependencyProperty ItemNoProperty =
                                    DependencyProperty.Register("s", typeof(SignalItem), typeof(Gear));

        static Gear()
        {
            // Makes WPF look up a style keyed by the Gear type, so the template holding the "gear"
            // image comes from theme resources rather than the plain Control default.
            DefaultStyleKeyProperty.OverrideMetadata(
                    typeof(Gear), new FrameworkPropertyMetadata(typeof(Gear)));
        }

        public SignalItem s
        {
            // Only forwards to GetValue/SetValue, because WPF bindings set the dependency property
            // directly and skip the wrapper; extra logic here would not always run.
            get { return (SignalItem)GetValue(ItemNoProperty); }
            set { SetValue(ItemNoProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain an Image named "gear". The press handler is attached only
            // to that image, so clicks elsewhere on the control do nothing.
            Image Gear = GetTemplateChild("gear") as Image;  
            Gear.MouseDown += new System.Windows.Input.MouseButtonEventHandler(Image_MouseDown);
        }

        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            int a = Convert.ToInt32(s.strNo);
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        { 
            // strNo is 1-based: "3" gives a = 2, which indexes newMultiData/oldMultiData, while a
            // + 1 is passed back to the dialog and panel as the displayed number.
            int a = Convert.ToInt32(s.strNo) - 1;

            // The order of these tests matters. "CalteVia_New_Multi" also contains "New_Multi", and
            // "CalteVia_Old_Multi" contains "Old_Multi". The system-wide names must be tested first, or
            // they would fall into the per-unit branches.
            if (s.strName_origin.Contains("CalteVia_New_Multi"))
            {
                // Mode 0 goes with newMultiData entries; the oldMultiData branches pass 1.
                WinIndividual w = new WinIndividual(0, a + 1);     //ユーザーマルチ

                // The snapshots must be taken before ShowDialog, because the cancel path reads
                // them after the panel has changed the shared data. All units' memo lists are
                // copied because cancel restores memos for every unit.
                MultiData_G MultiData_GCopy = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_G.newMultiData[a]);
                SignalItem[] prev_signalGFLAG_G = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalGFLAG_G);
                List<SignalItem[]> prev_signalIN = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalIN_N);
                List<SignalItem[]> prev_signalOUT = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalOUT_N);
                List<SignalItem[]> prev_signalFLAG = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalFLAG_N);

                // The panel gets the 0-based index and is hosted in the dialog's pnl. ShowDialog
                // blocks until the dialog closes, so w.ok is read only after editing ends.
                N_Multi_select_Pro_G N_Multi_Pro_G = new N_Multi_select_Pro_G(a);
                w.pnl.Children.Add(N_Multi_Pro_G);
                // Owning the dialog by the window that contains this gear keeps the dialog in
                // front of that window.
                w.Owner = Window.GetWindow(this);
                w.ShowDialog();

                // Values are assigned back into the existing objects rather than swapping in the
                // copies, so any other reference to these objects sees the restored state. Only
                // AndOr, check, onoff and strMemo are put back; other fields keep what the dialog
                // set.
                if (!w.ok){   // キャンセルボタン押下
                    MainWindow.m_CommonData.selectData_G.newMultiData[a].AndOr = MultiData_GCopy.AndOr;
                    MainWindow.m_CommonData.selectData_G.newMultiData[a].signalItem.strMemo = MultiData_GCopy.signalItem.strMemo;

                    // GFLAG_Data and signalGFLAG_G share the index i, so both must hold at least
                    // Common.D_GFLG_NUM items.
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_G.newMultiData[a].GFLAG_Data[i].check = MultiData_GCopy.GFLAG_Data[i].check;
                        MainWindow.m_CommonData.selectData_G.newMultiData[a].GFLAG_Data[i].onoff = MultiData_GCopy.GFLAG_Data[i].onoff;
                        MainWindow.m_CommonData.signalGFLAG_G[i].strMemo = prev_signalGFLAG_G[i].strMemo;
                    }

                    // IN_Data, OUT_Data and FLAG_Data are indexed by unit, then signal, matching
                    // signalIN_N, signalOUT_N and signalFLAG_N. The same [i][j] pair therefore
                    // restores both a selection and that signal's memo.
                    for (int i = 0; i < Common.D_N1_NUM; i++)
                    {
                        for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                        {
                            MainWindow.m_CommonData.selectData_G.newMultiData[a].IN_Data[i][j].check = MultiData_GCopy.IN_Data[i][j].check;
                            MainWindow.m_CommonData.selectData_G.newMultiData[a].IN_Data[i][j].onoff = MultiData_GCopy.IN_Data[i][j].onoff;
                            MainWindow.m_CommonData.signalIN_N[i][j].strMemo = prev_signalIN[i][j].strMemo;
                        }

                        for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                        {
                            MainWindow.m_CommonData.selectData_G.newMultiData[a].OUT_Data[i][j].check = MultiData_GCopy.OUT_Data[i][j].check;
                            MainWindow.m_CommonData.selectData_G.newMultiData[a].OUT_Data[i][j].onoff = MultiData_GCopy.OUT_Data[i][j].onoff;
                            MainWindow.m_CommonData.signalOUT_N[i][j].strMemo = prev_signalOUT[i][j].strMemo;
                        }

                        for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                        {
                            MainWindow.m_CommonData.selectData_G.newMultiData[a].FLAG_Data[i][j].check = MultiData_GCopy.FLAG_Data[i][j].check;
                            MainWindow.m_CommonData.selectData_G.newMultiData[a].FLAG_Data[i][j].onoff = MultiData_GCopy.FLAG_Data[i][j].onoff;
                            MainWindow.m_CommonData.signalFLAG_N[i][j].strMemo = prev_signalFLAG[i][j].strMemo;
                        }
                    }

                }

            }
            else if (s.strName_origin.Contains("CalteVia_Old_Multi"))
            {
                // Mode 1 goes with oldMultiData entries.
                WinIndividual w = new WinIndividual(1, a + 1);     //事用マルチ

                MultiData_G MultiData_GCopy = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_G.oldMultiData[a]);
                SignalItem[] prev_signalGFLAG_G = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalGFLAG_G);
                List<SignalItem[]> prev_signalIN = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalIN_N);
                List<SignalItem[]> prev_signalOUT = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalOUT_N);
                List<SignalItem[]> prev_signalFLAG = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalFLAG_N);

                O_Multi_select_Pro_G O_Multi_Pro = new O_Multi_select_Pro_G(a);
                w.pnl.Children.Add(O_Multi_Pro);
                w.Owner = Window.GetWindow(this);
                w.ShowDialog();

                // In this branch only check is restored for each signal, along with AndOr and the
                // memos; onoff stays as the dialog left it.
                if (!w.ok){   // キャンセルボタン押下
                    MainWindow.m_CommonData.selectData_G.oldMultiData[a].AndOr = MultiData_GCopy.AndOr;
                    MainWindow.m_CommonData.selectData_G.oldMultiData[a].signalItem.strMemo = MultiData_GCopy.signalItem.strMemo;

                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_G.oldMultiData[a].GFLAG_Data[i].check = MultiData_GCopy.GFLAG_Data[i].check;
                        MainWindow.m_CommonData.signalGFLAG_G[i].strMemo = prev_signalGFLAG_G[i].strMemo;
                    }

                    for (int i = 0; i < Common.D_N1_NUM; i++)
                    {
                        for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                        {
                            MainWindow.m_CommonData.selectData_G.oldMultiData[a].IN_Data[i][j].check = MultiData_GCopy.IN_Data[i][j].check;
                            MainWindow.m_CommonData.signalIN_N[i][j].strMemo = prev_signalIN[i][j].strMemo;
                        }

                        for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                        {
                            MainWindow.m_CommonData.selectData_G.oldMultiData[a].OUT_Data[i][j].check = MultiData_GCopy.OUT_Data[i][j].check;
                            MainWindow.m_CommonData.signalOUT_N[i][j].strMemo = prev_signalOUT[i][j].strMemo;
                        }

                        for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                        {
                            MainWindow.m_CommonData.selectData_G.oldMultiData[a].FLAG_Data[i][j].check = MultiData_GCopy.FLAG_Data[i][j].check;
                            MainWindow.m_CommonData.signalFLAG_N[i][j].strMemo = prev_signalFLAG[i][j].strMemo;
                        }
                    }
                }

            }


            else if (s.strName_origin.Contains("New_Multi"))
            {
                // The unit number is the single character at index 3 of strName_origin, 1-based. A
                // '2' there gives nusu = 1, which selects selectData_N[1] and row 1 of each signal
                // list. A non-digit there makes Convert.ToInt32 throw FormatException.
                int nusu = Convert.ToInt32(s.strName_origin.Substring(3, 1)) - 1;

                WinIndividual w = new WinIndividual(0, a + 1);     //ユーザーマルチ

                // Only this unit's entry is copied, while the full memo lists are. Cancel reads
                // back only row nusu from them.
                MultiData_N MultiData_NCopy = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a]);
                List<SignalItem[]> prev_signalIN_N = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalIN_N);
                List<SignalItem[]> prev_signalOUT_N = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalOUT_N);
                List<SignalItem[]> prev_signalFLAG_N = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalFLAG_N);

                // This panel takes both the entry index and the unit index, so it edits
                // selectData_N[nusu] rather than selectData_G.
                N_Multi_select_Pro_N N_Multi_Pro_N = new N_Multi_select_Pro_N(a, nusu);
                w.pnl.Children.Add(N_Multi_Pro_N);
                w.Owner = Window.GetWindow(this);
                w.ShowDialog();

                if (!w.ok){   // キャンセルボタン押下
                    MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].AndOr = MultiData_NCopy.AndOr;
                    MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].signalItem.strMemo = MultiData_NCopy.signalItem.strMemo;

                    // Per-unit data is one-dimensional by signal: IN_Data[j] pairs with
                    // signalIN_N[nusu][j], so only this unit's memos are put back.
                    for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                    {
                        MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].IN_Data[j].check = MultiData_NCopy.IN_Data[j].check;
                        MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].IN_Data[j].onoff = MultiData_NCopy.IN_Data[j].onoff;
                        MainWindow.m_CommonData.signalIN_N[nusu][j].strMemo = prev_signalIN_N[nusu][j].strMemo;
                    }

                    for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                    {
                        MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].OUT_Data[j].check = MultiData_NCopy.OUT_Data[j].check;
                        MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].OUT_Data[j].onoff = MultiData_NCopy.OUT_Data[j].onoff;
                        MainWindow.m_CommonData.signalOUT_N[nusu][j].strMemo = prev_signalOUT_N[nusu][j].strMemo;
                    }

                    for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                    {
                        MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].FLAG_Data[j].check = MultiData_NCopy.FLAG_Data[j].check;
                        MainWindow.m_CommonData.selectData_N[nusu].newMultiData[a].FLAG_Data[j].onoff = MultiData_NCopy.FLAG_Data[j].onoff;
                        MainWindow.m_CommonData.signalFLAG_N[nusu][j].strMemo = prev_signalFLAG_N[nusu][j].strMemo;
                    }
                }
                    
            }
            else if (s.strName_origin.Contains("Old_Multi"))
            {
                // The unit number follows the same index-3 rule as the New_Multi branch.
                int nusu = Convert.ToInt32(s.strName_origin.Substring(3, 1)) - 1;

                WinIndividual w = new WinIndividual(1, a + 1);     //事用マルチ

                MultiData_N MultiData_NCopy = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_N[nusu].oldMultiData[a]);
                List<SignalItem[]> prev_signalIN_N = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalIN_N);
                List<SignalItem[]> prev_signalOUT_N = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalOUT_N);
                List<SignalItem[]> prev_signalFLAG_N = CopyHelper.DeepCopy(MainWindow.m_CommonData.signalFLAG_N);

                O_Multi_select_Pro_N O_Multi_Pro = new O_Multi_select_Pro_N(a, nusu);
                w.pnl.Children.Add(O_Multi_Pro);
                w.Owner = Window.GetWindow(this);
                w.ShowDialog();

                // As in the system-wide old branch, only check, AndOr and the memos are restored.
                if (!w.ok)
                {   // キャンセルボタン押下
                    MainWindow.m_CommonData.selectData_N[nusu].oldMultiData[a].AndOr = MultiData_NCopy.AndOr;
                    MainWindow.m_CommonData.selectData_N[nusu].oldMultiData[a].signalItem.strMemo = MultiData_NCopy.signalItem.strMemo;

                    for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                    {
                        MainWindow.m_CommonData.selectData_N[nusu].oldMultiData[a].IN_Data[j].check = MultiData_NCopy.IN_Data[j].check;
                        MainWindow.m_CommonData.signalIN_N[nusu][j].strMemo = prev_signalIN_N[nusu][j].strMemo;
                    }

                    for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                    {
                        MainWindow.m_CommonData.selectData_N[nusu].oldMultiData[a].OUT_Data[j].check = MultiData_NCopy.OUT_Data[j].check;
                        MainWindow.m_CommonData.signalOUT_N[nusu][j].strMemo = prev_signalOUT_N[nusu][j].strMemo;
                    }

                    for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                    {
                        MainWindow.m_CommonData.selectData_N[nusu].oldMultiData[a].FLAG_Data[j].check = MultiData_NCopy.FLAG_Data[j].check;
                        MainWindow.m_CommonData.signalFLAG_N[nusu][j].strMemo = prev_signalFLAG_N[nusu][j].strMemo;
                    }
                }
            }


        }

    }

    


}
