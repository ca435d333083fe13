/*
 * Edits one row of a shared program table through a WPF templated control. index picks the row,
 * and OUTorFLG picks the table: selectData_G.SelectFlgObject when it is 0, SelectMiOIOObject
 * otherwise. OnApplyTemplate finds the named template parts and wires their mouse, combo and
 * tooltip events, so it must run before any handler can fire. An ON or OFF click first switches
 * row visibility in the shared RUN_G and RUN_N selection lists, then opens a SelItemWindow_G
 * dialog over the clicked cell and writes the chosen signal and an encoded condition back into the
 * row. Combo handlers turn timer and count choices into four-character hex codes. The tooltip
 * handlers build memo text or a multi-selection list when a tooltip opens and tear it down when it
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

using System.Media;
using System.Windows.Automation.Peers;

namespace QuadeTec
{
    // ＣＣの編集でG接点表示用ユーザーコントロール
    public class CCProgram_G : Control
    {
        /// <summary>
        /// Owner window whose Resources are merged into every SelItemWindow_G dialog opened by the
        /// click handlers. It must be assigned before any ON or OFF border is clicked, because the
        /// merge reads its Resources directly.
        /// </summary>
        MainWindow _mainwindow;       //　メインウィンドウ
        /// <summary>
        /// Row number in the shared selectData_G tables. Every handler uses it to index
        /// SelectFlgObject or SelectMiOIOObject, and OnApplyTemplate uses its parity to stripe the
        /// row background.
        /// </summary>
        int _index;                   //　ＣＣ編集のインデックス
        /// <summary>
        /// Only the value 0 is tested. 0 routes reads and writes to SelectFlgObject, and any other
        /// value, not just 1, routes them to SelectMiOIOObject.
        /// </summary>
        int _OUTorFLG;                //　出力対象 0：FLG　1：ＭｉＯＩＯ

        // ＯＦＦ時間
        UpDownControl off1;
        /// <summary>
        /// Both boxes are looked up by name in OnApplyTemplate. After that, only off1 is touched
        /// again, by the OFF1 click handler, which clears its Focusable flag.
        /// </summary>
        UpDownControl off2;

        //　専用表示用リスト
        ObservableCollection<CommonData.Multi_select> viewItems_multi_selected_lst_tip = new ObservableCollection<CommonData.Multi_select>();             //　マルチ選択データ

        #region Property

        /// <summary>
        /// Plain CLR property over _mainwindow with no change notification, so bindings do not see
        /// later assignments.
        /// </summary>
        public MainWindow mainwindow
        {
            get { return _mainwindow; }
            set { _mainwindow = value; }
        }

        /// <summary>
        /// Changing this after the template is applied does not restripe the row, because the
        /// background is chosen only in OnApplyTemplate. The handlers read it on every call, so
        /// later edits follow the new row.
        /// </summary>
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Read fresh on every handler call rather than cached, so changing it sends later dialog
        /// results and combo codes to the other table.
        /// </summary>
        public int OUTorFLG
        {
            get { return _OUTorFLG; }
            set { _OUTorFLG = value; }
        }

        /// <summary>
        /// Dependency property wrapper. GetValue and SetValue go through the WPF property system,
        /// so styles, template bindings and animations can supply the brush.
        /// </summary>
        public Brush BackgroundColor
        {
            get { return (Brush)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so its default is null and setting it triggers no layout or
        /// render invalidation by itself.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorProperty =
            DependencyProperty.Register("BackgroundColor", typeof(Brush), typeof(CCProgram_G));

        #endregion

        /// <summary>
        /// Overrides DefaultStyleKey with this type, so WPF looks for an implicit style keyed by
        /// CCProgram_G, normally in the theme dictionary. That style supplies the template whose
        /// named parts OnApplyTemplate needs.
        /// </summary>
        static CCProgram_G()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CCProgram_G), new FrameworkPropertyMetadata(typeof(CCProgram_G)));
        }

        // Html形式の色指定
        public static System.Windows.Media.SolidColorBrush ColorChange_Html(String ColorCode)
        {
            // ColorTranslator.FromHtml accepts "#RRGGBB" codes and HTML colour names. All four
            // channels are copied into a WPF Color, so a six-digit code such as the row-stripe
            // grey gives a fully opaque brush. A string FromHtml cannot parse throws instead of
            // returning a default.
            System.Drawing.Color getColor = System.Drawing.ColorTranslator.FromHtml(ColorCode);
            System.Windows.Media.SolidColorBrush converColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(getColor.A, getColor.R, getColor.G, getColor.B));
            return converColor;
        }

        /// <summary>
        /// Runs whenever the template is applied. All the named parts below must exist in the
        /// template, because each as-cast result is used at once with no null check, and a missing
        /// part would throw here.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Lets the base Control finish its own template handling before the named parts are
            // wired.
            base.OnApplyTemplate();
            
            // 偶数、奇数行のRowColor入れ替え
            Grid backgrid = this.GetTemplateChild("BackColor") as Grid;
            // Odd indexes get the grey background and even ones stay transparent, so neighbouring
            // rows alternate. For index 3, 3 % 2 is 1 and the grey branch runs. For index 4 the
            // remainder is 0 and the row stays transparent.
            if ((index % 2) > 0)
            {
                backgrid.Background = ColorChange_Html("#D6D6D6");
            }
            else
            {
                backgrid.Background = Brushes.Transparent;
            }

            // クリック入力
            Border border001 = this.GetTemplateChild("ON1_Border") as Border;
            // ON1 and ON2 each have a single border with its own handler. Each handler edits
            // signalitem_1 or signalitem_2 together with the matching condition string.
            border001.MouseLeftButtonDown += Output_Lump_Click;          // マウス左クリックダウン

            // クリック入力
            Border border002 = this.GetTemplateChild("ON2_Border") as Border;
            border002.MouseLeftButtonDown += Output_Lump2_Click;          // マウス左クリックダウン

            // クリック入力
            Border border003 = this.GetTemplateChild("OFF1_Border") as Border;
            // The OFF1 label border and the OFF1 time button share one handler, so either opens
            // the same dialog for signalitem_3. OFF2 below is wired the same way to
            // Output_Lump4_Click for signalitem_4. StatusChanged_bor later tells the two sources
            // apart by border name.
            border003.MouseLeftButtonDown += Output_Lump3_Click;          // マウス左クリックダウン

            // クリック入力
            Border border004 = this.GetTemplateChild("OFF1_Time_Button") as Border;
            border004.MouseLeftButtonDown += Output_Lump3_Click;          // マウス左クリックダウン

            // クリック入力
            Border border005 = this.GetTemplateChild("OFF2_Border") as Border;
            border005.MouseLeftButtonDown += Output_Lump4_Click;          // マウス左クリックダウン

            // クリック入力
            Border border006 = this.GetTemplateChild("OFF2_Time_Button") as Border;
            border006.MouseLeftButtonDown += Output_Lump4_Click;          // マウス左クリックダウン

            // ツールチップ
            ToolTip toolTip1 = this.GetTemplateChild("OUT_ToolTip") as ToolTip;
            // All five tooltips share one Opened and Closed pair. ToolTip_Opened tells them apart
            // by the Tag on each tooltip's DockPanel content. Closed must run after each opening,
            // because it empties the shared list that Opened fills.
            toolTip1.Opened += ToolTip_Opened;
            toolTip1.Closed += ToolTip_Closed;

            // ツールチップ
            ToolTip toolTip2 = this.GetTemplateChild("ON1_ToolTip") as ToolTip;
            toolTip2.Opened += ToolTip_Opened;
            toolTip2.Closed += ToolTip_Closed;

            // ツールチップ
            ToolTip toolTip3 = this.GetTemplateChild("ON2_ToolTip") as ToolTip;
            toolTip3.Opened += ToolTip_Opened;
            toolTip3.Closed += ToolTip_Closed;

            // ツールチップ
            ToolTip toolTip4 = this.GetTemplateChild("OFF1_ToolTip") as ToolTip;
            toolTip4.Opened += ToolTip_Opened;
            toolTip4.Closed += ToolTip_Closed;

            // ツールチップ
            ToolTip toolTip5 = this.GetTemplateChild("OFF2_ToolTip") as ToolTip;
            toolTip5.Opened += ToolTip_Opened;
            toolTip5.Closed += ToolTip_Closed;
            
            // 待機時間 コンボ 
            ComboBox cmb1 = this.GetTemplateChild("WaitTime_CMB") as ComboBox;
            ComboBox cmb2 = this.GetTemplateChild("WaitTime_CMB2") as ComboBox;
            ComboBox cmb3 = this.GetTemplateChild("WaitTime_CMB3") as ComboBox;

            // カウント コンボ
            ComboBox cmb4 = this.GetTemplateChild("Count_CMB") as ComboBox;

            //　比較条件コンボ
            ComboBox cmb5 = this.GetTemplateChild("Then_Situaition_ComboBox") as ComboBox;

            //　AND/OR コンボ
            ComboBox cmb6 = this.GetTemplateChild("OFF_AndOr_Button") as ComboBox;

            // 待機時間 コンボ 
            cmb1.SelectionChanged += WaitTime_CMB_SelectionChanged;
            // The three waiting-time combos feed one handler that writes the same strWaitTime
            // field. Only the sender's SelectedIndex matters, not which of the three fired.
            cmb2.SelectionChanged += WaitTime_CMB_SelectionChanged;
            cmb3.SelectionChanged += WaitTime_CMB_SelectionChanged;

            // カウント コンボ
            cmb4.SelectionChanged += Count_CMB_SelectionChanged;

            //　比較条件コンボ
            cmb5.SelectionChanged += Cmb_sit_SelectionChanged;

            //　AND/OR コンボ
            cmb6.DropDownOpened += Cmb_offConnect_DropDownOpened;

            // ＯＦＦ時間
            off1 = GetTemplateChild("OFF1_TimaText") as UpDownControl;
            // Kept in fields because the OFF1 handler needs off1 after template lookup. Neither
            // box is looked up again anywhere else.
            off2 = GetTemplateChild("OFF2_TimaText") as UpDownControl;
        }

        /// <summary>
        /// Refreshes the AND entry of the OFF connection combo each time its list opens.
        /// OFFitem_And is collapsed while either OFF signal of this row (signalitem_3 or
        /// signalitem_4) has command "F1303", and shown otherwise. Because the check runs on every
        /// opening, the entry follows whatever the OFF dialogs last stored.
        /// </summary>
        private void Cmb_offConnect_DropDownOpened(object sender, EventArgs e)
        {
            // Both branches apply the same test and differ only in which table row they read.
            if (OUTorFLG == 0)
            {
                //　入出力リストに新メモリがあるか？
                if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_3.strCommand == "F1303" || MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_4.strCommand == "F1303")
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Collapsed;
                }
                else
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Visible;
                }
            }
            else
            {
                //　入出力リストに新メモリがあるか？
                if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_3.strCommand == "F1303" || MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_4.strCommand == "F1303")
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Collapsed;
                }
                else
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Forwards the comparison-condition combo to StatusChanged_cmb. That method acts only when
        /// this combo sits at index 2 and OFF1 holds a particular command.
        /// </summary>
        void Cmb_sit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;

            // 比較対象変更チェック
            StatusChanged_cmb(cmb);
        }

        // 14．出力
        SelItemWindow_G WindowPoint(SelItemWindow_G window, Border border)
        {
            // Screen coordinates of the clicked border's top-left corner. The dialog's own
            // top-left is placed there before any correction.
            Point itemPoint = border.PointToScreen(new Point(0, 0));

            window.Top = itemPoint.Y;
            window.Left = itemPoint.X;

            // Shifts the window left by the amount it overhangs the work area's width. Example:
            // work area 1920 wide, border at X 1800, window 300 wide. 1800 + 300 = 2100, an
            // overhang of 180, so Left becomes 1620.
            if (window.Left + window.Width > SystemParameters.WorkArea.Width)
            {
                window.Left -= (window.Left + window.Width) - SystemParameters.WorkArea.Width;
            }
            // Same correction vertically. Top was just set to itemPoint.Y, so both operands hold
            // the same value. A 400-high window at Y 900 in a 1040-high work area overhangs by 260
            // and moves up to 640.
            if (window.Top + window.Height > SystemParameters.WorkArea.Height)
            {
                window.Top -= (itemPoint.Y + window.Height) - SystemParameters.WorkArea.Height;
            }

            // Returns the same instance it was given. The callers' reassignment therefore only
            // reflects the changed Top and Left.
            return window;
        }

        // ＯＮ１
        void Output_Lump_Click(object sender, MouseButtonEventArgs e)
        {
            //　表示リスト変更
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[0].lst_row_visi = true;
            // ON1 click shows rows 0 and 2 of the shared RUN_G list and hides rows 3 to 20. It
            // also shows row 1 of every N unit's RUN_N list, and leaves RUN_G row 1 as it was.
            // These flags live in m_CommonData and are shared by every row control, so they hold
            // whatever the last ON or OFF click set.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[2].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[3].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[5].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[6].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[7].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[8].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[9].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[10].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[11].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[12].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[13].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[14].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[15].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[17].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[18].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[19].lst_row_visi = false;

            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[20].lst_row_visi = false;
            // Runs over Common.D_N1_NUM units. Each unit's list must have at least two rows, since
            // index 1 is written.
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_N[i][1].lst_row_visi = true;
            }

            // The dialog is seeded with the row's current ON1 signal and condition string, so it
            // opens showing the existing choice.
            if (OUTorFLG == 0)  //　出力対象 0：FLG
            {
                //　ダイアログで選択したアイテムの返還
                SelItemWindow_G window = new SelItemWindow_G(new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_1, onoff = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strCondition1_2 });
                // Merging the main window's resources lets the dialog resolve the same styles and
                // string resources as the main window.
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);
                // sender is the clicked ON1 border, so the dialog opens over that cell. A sender
                // that is not a Border would give null here and WindowPoint would fail.
                window = WindowPoint(window, sender as Border);
                // ShowDialog blocks until the dialog closes. The result is then read from
                // window.signal.
                window.ShowDialog();

                // A null signal leaves signalitem_1 and strCondition1_2 untouched. The undo step
                // after the whole if/else still runs in that case.
                if (window.signal != null) // ユーザーが OK の場合。
                {
                    // ＯＦＦが選択された場合1固定
                    if (window.signal.signalitem.strName_origin == "-")
                    {
                        // When the chosen signal's strName_origin is "-", the stored condition is
                        // forced to "0", whatever onoff the dialog returned.
                        window.signal.onoff = "0";
                    }

                    // Signal and condition are written together, so the row does not keep a new
                    // signal alongside the previous condition.
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_1 = window.signal.signalitem;
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strCondition1_2 = window.signal.onoff;
                }
            }
            else
            {
                //　ダイアログで選択したアイテムの返還
                SelItemWindow_G window = new SelItemWindow_G(new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_1, onoff = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strCondition1_2 });
                // Same flow as the FLG branch above, with SelectMiOIOObject as the target row.
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);
                window = WindowPoint(window, sender as Border);
                window.ShowDialog();

                if (window.signal != null) // ユーザーが OK の場合。
                {

                    // ＯＦＦが選択された場合1固定
                    if (window.signal.signalitem.strName_origin == "-")
                    {
                        window.signal.onoff = "0";
                    }

                    // Mirrors the FLG write, including the "-" rule that forces the condition to
                    // "0".
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_1 = window.signal.signalitem;
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strCondition1_2 = window.signal.onoff;
                }
            }

            //　アンドゥ作成
            MainWindow.undo_redo_setting();

        }

        // 16．2つの出力時間
        void Output_Lump2_Click(object sender, MouseButtonEventArgs e)
        {
            //　表示リスト変更
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[0].lst_row_visi = true;
            // ON2 click sets exactly the same visibility pattern as ON1. Only the fields it edits
            // differ: signalitem_2 and strCondition2_2.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[2].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[3].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[5].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[6].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[7].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[8].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[9].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[10].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[11].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[12].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[13].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[14].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[15].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[17].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[18].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[19].lst_row_visi = false;

            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[20].lst_row_visi = false;
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_N[i][1].lst_row_visi = true;
            }

            // The dialog starts from the current ON2 signal and condition of the selected table's
            // row.
            if (OUTorFLG == 0)  //　出力対象 0：FLG
            {
                //　ダイアログで選択したアイテムの返還
                SelItemWindow_G window = new SelItemWindow_G(new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_2, onoff = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strCondition2_2 });
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);
                window = WindowPoint(window, sender as Border);
                window.ShowDialog();

                // On cancel nothing is written. On OK a "-" signal again forces the condition to
                // "0" before both fields are stored.
                if (window.signal != null) // ユーザーが OK の場合。
                {

                    // ＯＦＦが選択された場合1固定
                    if (window.signal.signalitem.strName_origin == "-")
                    {
                        window.signal.onoff = "0";
                    }

                    // The ON2 pair is stored the same way as ON1, into signalitem_2 and
                    // strCondition2_2.
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_2 = window.signal.signalitem;
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strCondition2_2 = window.signal.onoff;
                }
            }
            else
            {
                //　ダイアログで選択したアイテムの返還
                SelItemWindow_G window = new SelItemWindow_G(new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_2, onoff = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strCondition2_2 });
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);
                window = WindowPoint(window, sender as Border);
                window.ShowDialog();

                if (window.signal != null) // ユーザーが OK の場合。
                {

                    // ＯＦＦが選択された場合1固定
                    if (window.signal.signalitem.strName_origin == "-")
                    {
                        window.signal.onoff = "0";
                    }

                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_2 = window.signal.signalitem;
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strCondition2_2 = window.signal.onoff;
                }
            }

            //　アンドゥ作成
            MainWindow.undo_redo_setting();
        }

        // ＯＦＦ１
        void Output_Lump3_Click(object sender, MouseButtonEventArgs e)
        {
            //　表示リスト変更
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[0].lst_row_visi = true;
            // OFF1 click inverts the ON pattern. Row 2 is hidden, rows 3 to 20 are shown, and row
            // 1 of every N unit's RUN_N list is hidden. Row 1 of RUN_G again stays as it was.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[2].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[3].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[5].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[6].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[7].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[8].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[9].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[10].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[11].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[12].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[13].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[14].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[15].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[17].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[18].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[19].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[20].lst_row_visi = true;
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_N[i][1].lst_row_visi = false;
            }
            // Only the OFF1 time box has its Focusable flag cleared. The OFF2 handler does not
            // touch off2.
            off1.Focusable = false;

            ComboBox cmb = GetTemplateChild("Then_Situaition_ComboBox") as ComboBox;
            // With the comparison combo at index 2, row 3 is hidden again right after being shown,
            // so that one choice is withheld under this condition. StatusChanged_cmb reacts to the
            // same index.
            if (cmb.SelectedIndex == 2)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[3].lst_row_visi = false;
            }

            if (OUTorFLG == 0)  //　出力対象 0：FLG
            {
                //　ダイアログで選択したアイテムの返還
                SelItem sel_item = new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_3, onoff = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriod2 };
                // sel_item holds the signal and strPeriod2 as they were before the dialog. It is
                // passed to StatusChanged_bor after the dialog closes.
                SelItemWindow_G window = new SelItemWindow_G(sel_item);
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);

                // Places the dialog at whichever border raised the click, the OFF1 label or the
                // OFF1 time button.
                window = WindowPoint(window, sender as Border);
                window.ShowDialog();

                // Cancelling leaves signalitem_3 and strPeriod2 as they were.
                if (window.signal != null) // ユーザーが OK の場合。
                {
                    // The signal is stored before encoding. The encoder then reads its strName to
                    // pick the code.
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_3 = window.signal.signalitem;
                    // which_off1 true makes the time case read strPeriodTime1_Disp. which_out true
                    // makes it read the SelectFlgObject row, which matches this branch.
                    window.signal.onoff = change_SelItemWindow_G_return_valu(window.signal.signalitem, window.signal.onoff, true, true);    // ＯＦＦ１に設定する

                    // strPeriod2 receives the encoded text, for example "0000" for "-", "FF11" for
                    // TP timer 1, or a scaled hex time.
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriod2 = window.signal.onoff;
                    // May reset the AND/OR combo to index 0, depending on the signal held in
                    // sel_item.
                    StatusChanged_bor(sender as Border, sel_item);
                }
            }
            else
            {
                //　ダイアログで選択したアイテムの返還
                SelItem sel_item = new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_3, onoff = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriod2 };
                SelItemWindow_G window = new SelItemWindow_G(sel_item);
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);

                window = WindowPoint(window, sender as Border);
                window.ShowDialog();

                if (window.signal != null) // ユーザーが OK の場合。
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_3 = window.signal.signalitem;
                    // which_out false makes the time case read the MiOIO row's
                    // strPeriodTime1_Disp.
                    window.signal.onoff = change_SelItemWindow_G_return_valu(window.signal.signalitem, window.signal.onoff, true, false);

                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriod2 = window.signal.onoff;
                    // Same AND/OR follow-up as the FLG branch, using the same pre-dialog SelItem.
                    StatusChanged_bor(sender as Border, sel_item);
                }
            }

            //　アンドゥ作成
            MainWindow.undo_redo_setting();

        }

        // ＯＦＦ２
        void Output_Lump4_Click(object sender, MouseButtonEventArgs e)
        {
            //　表示リスト変更
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[0].lst_row_visi = true;
            // OFF2 click sets the same visibility pattern as OFF1, including the index-2 rule
            // below. It does not change any time box's focusability.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[2].lst_row_visi = false;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[3].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[5].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[6].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[7].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[8].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[9].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[10].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[11].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[12].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[13].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[14].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[15].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[17].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[18].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[19].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[20].lst_row_visi = true;
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_N[i][1].lst_row_visi = false;
            }

            // Same rule as OFF1: comparison index 2 hides RUN_G row 3 after it was shown above.
            ComboBox cmb = GetTemplateChild("Then_Situaition_ComboBox") as ComboBox;
            if (cmb.SelectedIndex == 2)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[3].lst_row_visi = false;
            }

            // Reads signalitem_4 and strPeriod4 as the dialog's starting state.
            if (OUTorFLG == 0)  //　出力対象 0：FLG
            {
                //　ダイアログで選択したアイテムの返還
                SelItem sel_item = new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_4, onoff = MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriod4 };
                SelItemWindow_G window = new SelItemWindow_G(sel_item);
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);

                window = WindowPoint(window, sender as Border);
                window.ShowDialog();

                if (window.signal != null) // ユーザーが OK の場合。
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_4 = window.signal.signalitem;
                    // which_off1 false sends the time case to strPeriodTime2_Disp, where "0.0" is
                    // rewritten to "1.0" before encoding.
                    window.signal.onoff = change_SelItemWindow_G_return_valu(window.signal.signalitem, window.signal.onoff, false, true);

                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriod4 = window.signal.onoff;
                    // strPeriod4 is stored before this follow-up, so resetting the AND/OR combo
                    // does not undo the new value.
                    StatusChanged_bor(sender as Border, sel_item);
                }
            }
            else
            {
                //　ダイアログで選択したアイテムの返還
                SelItem sel_item = new SelItem() { signalitem = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_4, onoff = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriod4 };
                SelItemWindow_G window = new SelItemWindow_G(sel_item);
                window.Resources.MergedDictionaries.Add(mainwindow.Resources);

                window = WindowPoint(window, sender as Border);
                window.ShowDialog();

                if (window.signal != null) // ユーザーが OK の場合。
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_4 = window.signal.signalitem;
                    // MiOIO counterpart of the OFF2 encoding, with which_out false.
                    window.signal.onoff = change_SelItemWindow_G_return_valu(window.signal.signalitem, window.signal.onoff, false, false);

                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriod4 = window.signal.onoff;
                    StatusChanged_bor(sender as Border, sel_item);
                }
            }

            //　アンドゥ作成
            MainWindow.undo_redo_setting();

        }

        //　出力設定を様に変更する
        string change_SelItemWindow_G_return_valu(CommonData.SignalItem signalItem, string onoff, bool which_off1, bool which_out)
        {
            // 未選択
            if (signalItem.strName == "-")
            {
                // Encoding is chosen by strName in a fixed order. "-" gives "0000". The sixteen
                // TPTimer resource names give FF11 to FF20. The "時間" resource name encodes a typed
                // time. Only if none of these match, onoff "1" or "2" becomes FF00 or FF01; any
                // other onoff passes through unchanged. Because names are tested first, a timer or
                // time signal ignores the dialog's onoff.
                onoff = "0000";
            }
            // ＴＰタイマーが選択された
            else if (signalItem.strName == this.FindResource("TPTimer1").ToString())
            {
                // FindResource searches this control's resources, then its ancestors and the
                // application. It throws when a key is missing, so every key checked before a
                // match must exist.
                onoff = "FF11";     // ＴＰタイマー１
            }
            else if (signalItem.strName == this.FindResource("TPTimer2").ToString())
            {
                onoff = "FF12";     // ＴＰタイマー２
            }
            else if (signalItem.strName == this.FindResource("TPTimer3").ToString())
            {
                onoff = "FF13";     // ＴＰタイマー３
            }
            else if (signalItem.strName == this.FindResource("TPTimer4").ToString())
            {
                onoff = "FF14";     // ＴＰタイマー４
            }
            else if (signalItem.strName == this.FindResource("TPTimer5").ToString())
            {
                onoff = "FF15";     // ＴＰタイマー５
            }
            else if (signalItem.strName == this.FindResource("TPTimer6").ToString())
            {
                onoff = "FF16";     // ＴＰタイマー６
            }
            else if (signalItem.strName == this.FindResource("TPTimer7").ToString())
            {
                onoff = "FF17";     // ＴＰタイマー７
            }
            else if (signalItem.strName == this.FindResource("TPTimer8").ToString())
            {
                onoff = "FF18";     // ＴＰタイマー８
            }
            else if (signalItem.strName == this.FindResource("TPTimer9").ToString())
            {
                onoff = "FF19";     // ＴＰタイマー９
            }
            else if (signalItem.strName == this.FindResource("TPTimer10").ToString())
            {
                onoff = "FF1A";     // ＴＰタイマー１０
            }
            else if (signalItem.strName == this.FindResource("TPTimer11").ToString())
            {
                onoff = "FF1B";     // ＴＰタイマー１１
            }
            else if (signalItem.strName == this.FindResource("TPTimer12").ToString())
            {
                onoff = "FF1C";     // ＴＰタイマー１２
            }
            else if (signalItem.strName == this.FindResource("TPTimer13").ToString())
            {
                onoff = "FF1D";     // ＴＰタイマー１３
            }
            else if (signalItem.strName == this.FindResource("TPTimer14").ToString())
            {
                onoff = "FF1E";     // ＴＰタイマー１４
            }
            else if (signalItem.strName == this.FindResource("TPTimer15").ToString())
            {
                onoff = "FF1F";     // ＴＰタイマー１５
            }
            else if (signalItem.strName == this.FindResource("TPTimer16").ToString())
            {
                // The timer codes are contiguous: timer n gives 0xFF10 + n as hex text. Timer 10
                // is "FF1A" and timer 16 is "FF20". The waiting-time and count combos use the same
                // codes.
                onoff = "FF20";     // ＴＰタイマー１６
            }
            else if (signalItem.strName == this.FindResource("時間").ToString())
            {
                //　ＯＦＦ１の場合
                if (which_off1)
                {
                    //　出力対象
                    if (which_out)
                    {
                        // ＦＬＧ、ＧＦＬＧ
                        // ×１０して文書で保存する ０＝＞４桁文字列"0000"　１＝＞"0001"　と考える
                        double num = 0;

                        double d;
                        // Ex_France.TryParseFloat reads the row's display text. On failure num
                        // stays 0 and the result is "0000".
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriodTime1_Disp, out d))
                        {
                            num = d;
                        }
                        else
                        {
                            //　変換できねーぜ
                        }

                        // The time is multiplied by 10 and written as four uppercase hex digits.
                        // "2.5" gives 25, stored as "0019". Convert.ToInt32 rounds rather than
                        // truncates, so 2.6 from "0.26" becomes 3.
                        onoff = Convert.ToInt32(num * 10).ToString("X4");
                    }
                    else
                    {
                        // ＦＬＧ、ＧＦＬＧ
                        // ×１０して文書で保存する ０＝＞４桁文字列"0000"　１＝＞"0001"　と考える
                        double num = 0;

                        double d;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriodTime1_Disp, out d))
                        {
                            num = d;
                        }
                        else
                        {
                            //　変換できねーぜ
                        }

                        // Same encoding, reading strPeriodTime1_Disp from the MiOIO row.
                        onoff = Convert.ToInt32(num * 10).ToString("X4");
                    }
                }
                else
                {
                    //　出力対象
                    if (which_out)
                    {
                        // ＦＬＧ、ＧＦＬＧ
                        // ×１０して文書で保存する ０＝＞４桁文字列"0000"　１＝＞"0001"　と考える
                        double num = 0;

                        // For OFF2 a display value of exactly "0.0" is replaced by "1.0" in the
                        // row itself. The stored time then becomes "000A" and the displayed text
                        // changes too. The match is on the exact text, not on the parsed number.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriodTime2_Disp == "0.0")
                        {
                            // The row's display string is overwritten here, not just a local copy.
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriodTime2_Disp = "1.0";
                        }

                        double d;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strPeriodTime2_Disp, out d))
                        {
                            num = d;
                        }
                        else
                        {
                            //　変換できねーぜ
                        }

                        // After the rewrite, "1.0" times 10 is 10, formatted as "000A". "3.2"
                        // would give 32, formatted as "0020".
                        onoff = Convert.ToInt32(num * 10).ToString("X4");
                    }
                    else
                    {
                        // ＦＬＧ、ＧＦＬＧ
                        // ×１０して文書で保存する ０＝＞４桁文字列"0000"　１＝＞"0001"　と考える
                        double num = 0;

                        // MiOIO counterpart of the OFF2 zero rewrite and encoding.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriodTime2_Disp == "0.0")
                        {
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriodTime2_Disp = "1.0";
                        }

                        double d;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strPeriodTime2_Disp, out d))
                        {
                            num = d;
                        }
                        else
                        {
                            //　変換できねーぜ
                        }

                        onoff = Convert.ToInt32(num * 10).ToString("X4");
                    }
                }
            }
            else if (onoff == "1")
            {
                // Reached only when the name is neither "-", a timer nor the time entry. A dialog
                // onoff of "1" becomes "FF00" and "2" becomes "FF01".
                onoff = "FF00";     // ＯＮ固定値
            }
            else if (onoff == "2")
            {
                onoff = "FF01";     // ＯＦＦ固定値
            }

            // Any other onoff, for example "0", is returned exactly as given.
            return onoff;

        }

        // ＯＦＦ１　待機時間 コンボボックス
        void WaitTime_CMB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Writes strWaitTime for the row that OUTorFLG selects. Index 0 encodes the typed
            // strWaitTime_Disp value. Indexes 1 to 16 store FF11 to FF20, the same codes
            // change_SelItemWindow_G_return_valu gives the TP timer names.
            ComboBox cmb = (ComboBox)sender;

            // Index 0 is the typed-time entry. Every other index stores a fixed code.
            if (cmb.SelectedIndex == 0)
            {
                if (OUTorFLG == 0)
                {
                    // ＦＬＧ、ＧＦＬＧ
                    // ×１０して文書で保存する ０＝＞４桁文字列"0000"　１＝＞"0001"　と考える
                    double num = 0;

                    double d;
                    // An unparseable display value leaves num at 0, so "0000" is stored.
                    if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime_Disp, out d))
                    {
                        num = d;
                    }

                    // Here the int cast truncates instead of rounding. "1.26" gives 12.6, then 12,
                    // then "000C". "3" gives 30, then "001E".
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = (((int)(num * 10)).ToString("X4"));
                }
                else
                {
                    // ＦＬＧ、ＧＦＬＧ
                    // ×１０して文書で保存する ０＝＞４桁文字列"0000"　１＝＞"0001"　と考える
                    double num = 0;

                    double d;
                    if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime_Disp, out d))
                    {
                        num = d;
                    }

                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = (((int)(num * 10)).ToString("X4"));
                }
            }
            else if (cmb.SelectedIndex == 1)
            {
                // Index n from 1 to 16 stores 0xFF10 + n as hex text. Index -1 (no selection) and
                // any index above 16 leave strWaitTime unchanged.
                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF11");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF11");
                }
            }
            else if (cmb.SelectedIndex == 2)
            {
                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF12");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF12");
                }
            }
            else if (cmb.SelectedIndex == 3)
            {
                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF13");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF13");
                }
            }
            else if (cmb.SelectedIndex == 4)
            {
                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF14");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF14");
                }
            }
            else if (cmb.SelectedIndex == 5)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF15");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF15");
                }
            }
            else if (cmb.SelectedIndex == 6)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF16");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF16");
                }
            }
            else if (cmb.SelectedIndex == 7)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF17");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF17");
                }
            }
            else if (cmb.SelectedIndex == 8)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF18");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF18");
                }
            }
            else if (cmb.SelectedIndex == 9)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF19");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF19");
                }
            }
            else if (cmb.SelectedIndex == 10)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF1A");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF1A");
                }
            }
            else if (cmb.SelectedIndex == 11)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF1B");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF1B");
                }
            }
            else if (cmb.SelectedIndex == 12)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF1C");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF1C");
                }
            }
            else if (cmb.SelectedIndex == 13)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF1D");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF1D");
                }
            }
            else if (cmb.SelectedIndex == 14)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF1E");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF1E");
                }
            }
            else if (cmb.SelectedIndex == 15)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF1F");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF1F");
                }
            }
            else if (cmb.SelectedIndex == 16)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strWaitTime = ("FF20");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strWaitTime = ("FF20");
                }
            }
        }

        // カウントコンボボックス
        void Count_CMB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast below requires DataContext to be a CommonData.SelectedData; any other
            // object makes it throw.
            ComboBox cmb = (ComboBox)sender;

            //　カウントして、のときだけ（おくれて・後に の値を書き換えない）
            if (((CommonData.SelectedData)DataContext).Status_type != 2)
            {
                // Returning here also skips the undo step at the end. Count choices made under
                // other status types therefore record nothing.
                return;
            }

            if (cmb.SelectedIndex == 0)
            {
                if (OUTorFLG == 0)
                {
                    // Index 0 parses strStatusCount_Disp as an integer and adds 10 before hex
                    // formatting. "5" gives 15, stored as "000F". "0" gives "000A". Non-integer
                    // text such as "1.5" makes Convert.ToInt32 throw FormatException.
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatusCount_Disp) + 10).ToString("X4");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatusCount_Disp) + 10).ToString("X4");
                }
            }
            else if (cmb.SelectedIndex == 1)
            {
                // Indexes 1 to 16 store the same FF11 to FF20 codes as the waiting-time combo. Any
                // other index leaves strStatus unchanged but still reaches the undo step.
                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF11");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF11");
                }
            }
            else if (cmb.SelectedIndex == 2)
            {
                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF12");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF12");
                }
            }
            else if (cmb.SelectedIndex == 3)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF13");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF13");
                }
            }
            else if (cmb.SelectedIndex == 4)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF14");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF14");
                }
            }
            else if (cmb.SelectedIndex == 5)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF15");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF15");
                }
            }
            else if (cmb.SelectedIndex == 6)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF16");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF16");
                }
            }
            else if (cmb.SelectedIndex == 7)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF17");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF17");
                }
            }
            else if (cmb.SelectedIndex == 8)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF18");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF18");
                }
            }
            else if (cmb.SelectedIndex == 9)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF19");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF19");
                }
            }
            else if (cmb.SelectedIndex == 10)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF1A");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF1A");
                }
            }
            else if (cmb.SelectedIndex == 11)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF1B");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF1B");
                }
            }
            else if (cmb.SelectedIndex == 12)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF1C");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF1C");
                }
            }
            else if (cmb.SelectedIndex == 13)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF1D");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF1D");
                }
            }
            else if (cmb.SelectedIndex == 14)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF1E");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF1E");
                }
            }
            else if (cmb.SelectedIndex == 15)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF1F");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF1F");
                }
            }
            else if (cmb.SelectedIndex == 16)
            {

                if (OUTorFLG == 0)
                {
                    MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].strStatus = ("FF20");
                }
                else
                {
                    MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].strStatus = ("FF20");
                }
            }



            //　アンドゥ作成
            MainWindow.undo_redo_setting();

        }

        // 比較対象が変更された場合
        void StatusChanged_cmb(ComboBox comboBox)
        {
            //　比較対象がＯＦＦは「－」テキスト変更　→　"0000000000系のテキストに変更"
            if (comboBox.Name == "Then_Situaition_ComboBox")
            {
                // Acts only for the comparison combo at index 2. Any other combo name or index
                // changes nothing.
                if (comboBox.SelectedIndex == 2)
                {
                    if (OUTorFLG == 0)
                    {
                        // When OFF1 currently holds command "F1302", it is replaced by the signal
                        // item of RUN_G row 4. The OFF click handlers hide row 3 of that same list
                        // under index 2.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_3.strCommand == "F1302")
                        {
                            // Row 4's memo is emptied before its signal item is assigned to OFF1,
                            // so OFF1 gets that item with an empty memo.
                            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].signalitem.strMemo = "";
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[index].signalitem_3 = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].signalitem;
                        }
                    }
                    else
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_3.strCommand == "F1302")
                        {
                            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].signalitem.strMemo = "";
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[index].signalitem_3 = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].signalitem;
                        }
                    }
                }
            }
        }

        // 比較対象が変更された場合
        void StatusChanged_bor(Border border, SelItem selItem)
        {
            // Acts only for clicks that came through the OFF1 or OFF2 label borders. Clicks routed
            // from OFF1_Time_Button or OFF2_Time_Button have other names and skip this check.
            if (border.Name == "OFF1_Border" || border.Name == "OFF2_Border")
            {
                // Looks up the AND/OR combo afresh from the template rather than keeping a field
                // for it.
                ComboBox cmb6 = this.GetTemplateChild("OFF_AndOr_Button") as ComboBox;
                // When the AND/OR combo is at index 1 and the given signal has command "F1303",
                // the combo is set back to index 0. Cmb_offConnect_DropDownOpened reacts to the
                // same command by collapsing OFFitem_And.
                if (cmb6.SelectedIndex == 1)
                {
                    // selItem is the SelItem built before the dialog opened, so this reads the
                    // signal that was passed into the dialog.
                    if (selItem.signalitem.strCommand == "F1303")
                    {
                        cmb6.SelectedIndex = 0;
                    }
                }
            }
        }

        //　ツールチップ表示
        void ToolTip_Opened(object sender, RoutedEventArgs e)
        {
            //　出力ツールチップ
            ToolTip _nup = (ToolTip)sender;
            // Each tooltip's Content must be a DockPanel whose Tag names the signal to describe:
            // "0" output, "1" and "2" the ON signals, "3" and "4" the OFF signals. The cast throws
            // for any other content.
            DockPanel _dockPanel = (DockPanel)_nup.Content;


            // Clears content left from a previous opening before rebuilding.
            _dockPanel.Children.RemoveRange(0, _dockPanel.Children.Count);

            // The memo text starts with two spaces, and each case below appends to it.
            TextBlock text = new TextBlock();
            text.Text = "  ";


            // The row data comes from the DataContext of the Popup that hosts the tooltip.
            Popup _popup = (Popup)_nup.Parent;

            CommonData.SelectedData selItem = new CommonData.SelectedData();
            CommonData.SignalItem signalItem = new CommonData.SignalItem();
            // Only SelectedData rows are described. For anything else the handler returns with the
            // panel already emptied, so the tooltip shows nothing.
            if (_popup.DataContext.GetType().Name != "SelectedData")
            {
                return;
            }

            selItem = (CommonData.SelectedData)_popup.DataContext;

            //　梯子
            // 出力
            // ＯＮ
            // ＯＦＦ
            switch (_dockPanel.Tag.ToString())
            {
                // 出力
                case "0":
                    signalItem = selItem.signalitem_out;
                    break;
                // ＯＮ１
                case "1":
                    signalItem = selItem.signalitem_1;
                    break;
                // ＯＮ２
                case "2":
                    signalItem = selItem.signalitem_2;
                    break;
                // ＯＦＦ１
                case "3":
                    signalItem = selItem.signalitem_3;
                    break;
                // ＯＦＦ２
                case "4":
                    signalItem = selItem.signalitem_4;
                    break;
                // An unknown Tag leaves signalItem as the new, empty SignalItem.
                default:
                    break;
            }

            int num = 0;
            int num2 = 0;
            // Filled only by the NEW_MULTI and OLD_MULTI cases, and read later when their list is
            // built.
            CommonData.MultiData_G multiData_G = new CommonData.MultiData_G();

            // The case is the first entry of SelItemWindow_G.switchStrings_G found in the
            // upper-cased strName_origin. The order of that list therefore decides between
            // overlapping strings such as "IN" and "INIT", or "FLAG" and "GFLAG". No match gives
            // null, which falls to default and returns.
            switch (SelItemWindow_G.switchStrings_G.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {
                //　入出力
                case "ID":

                    //　アイテム番号
                    num = Convert.ToInt32(SelItemWindow_G.list_ID_Search(signalItem.strName_origin).Replace("ID", ""));
                    // After its "ID" text is removed, the list_ID_Search result is the 1-based
                    // unit number. Decrementing makes it an index into the per-unit arrays, so
                    // "ID3" selects index 2.
                    num--;

                    // Within a unit, the signal kind comes from switchStrings_N, matched by the
                    // same first-contained rule.
                    switch (SelItemWindow_G.switchStrings_N.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                    {
                        // RUN and INIT signals get no tooltip content. The handler returns with
                        // the panel empty.
                        case "RUN":
                            return;
                        case "INIT":
                            return;

                        case "IN":

                            //　番号取得
                            num2 = Convert.ToInt32(signalItem.strNo);
                            // strNo is 1-based, so signal 1 reads element 0. A strNo of 0 or
                            // beyond the array length throws.
                            text.Text += MainWindow.m_CommonData.signalIN_N[num][num2 - 1].strMemo;
                            break;

                        case "OUT":
                            //　番号取得
                            num2 = Convert.ToInt32(signalItem.strNo);
                            text.Text += MainWindow.m_CommonData.signalOUT_N[num][num2 - 1].strMemo;
                            break;

                        case "FLAG":
                            //　番号取得
                            num2 = Convert.ToInt32(signalItem.strNo);
                            text.Text += MainWindow.m_CommonData.signalFLAG_N[num][num2 - 1].strMemo;
                            break;

                        // An unrecognised unit signal kind returns and leaves the tooltip empty.
                        default:
                            return;
                    }
                    break;

                case "RUN":
                    return;
                case "INIT":
                    return;

                // Global IN, OUT, GFLAG, ETHER and TP signals each read their memo from the
                // matching signal*_G array at strNo - 1.
                case "IN":
                    //　番号取得
                    num2 = Convert.ToInt32(signalItem.strNo);
                    text.Text += MainWindow.m_CommonData.signalIN_G[num2 - 1].strMemo;
                    break;
                case "OUT":
                    //　番号取得
                    num2 = Convert.ToInt32(signalItem.strNo);
                    text.Text += MainWindow.m_CommonData.signalOUT_G[num2 - 1].strMemo;
                    break;
                //　ｸﾞﾛｰﾊﾞﾙﾌﾗｸﾞ
                case "GFLAG":
                    //　番号取得
                    num2 = Convert.ToInt32(signalItem.strNo);
                    text.Text += MainWindow.m_CommonData.signalGFLAG_G[num2 - 1].strMemo;
                    break;

                // For new multi signals, the data entry at strNo - 1 is taken through
                // CopyHelper.DeepCopy and the memo gets a MEMO label prefix. The list built
                // further down shows that entry's per-signal data.
                case "NEW_MULTI":
                    //　番号取得
                    num2 = Convert.ToInt32(signalItem.strNo);

                    //　マルチ選択データ
                    multiData_G = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_G.newMultiData[num2 - 1]);

                    text.Text += " 　MEMO：" + MainWindow.m_CommonData.signalNewMulti_G[num2 - 1].strMemo;
                    break;

                case "OLD_MULTI":
                    //　番号取得
                    num2 = Convert.ToInt32(signalItem.strNo);

                    //　マルチ選択データ
                    multiData_G = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_G.oldMultiData[num2 - 1]);
                    // Old multi signals follow the same path, using oldMultiData and
                    // signalOldMulti_G.
                    text.Text += " 　MEMO：" + MainWindow.m_CommonData.signalOldMulti_G[num2 - 1].strMemo;

                    break;


                case "ETHER":
                    //　番号取得
                    num2 = Convert.ToInt32(signalItem.strNo);
                    text.Text += MainWindow.m_CommonData.signalEther_G[num2 - 1].strMemo;
                    break;

                case "TP":
                    //　番号取得
                    num2 = Convert.ToInt32(signalItem.strNo);
                    text.Text += MainWindow.m_CommonData.signalTP_G[num2 - 1].strMemo;
                    break;

                // Names that match none of the cases return, leaving the tooltip empty.
                default:
                    return;
            }



            // The memo text always comes first. The multi cases add a selection list beneath it.
            StackPanel tipPanel = new StackPanel();


            tipPanel.Children.Add(text);
            // Repeats the same lookup as the first switch, so the same case is taken for the list
            // part.
            switch (SelItemWindow_G.switchStrings_G.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {
                case "NEW_MULTI":

                    //　マルチ
                    N_Multi_select_Pro_G sel_pro = new N_Multi_select_Pro_G(300);
                    // A new N_Multi_select_Pro_G is created only to borrow its selected_bdr group
                    // box. 300 is passed to its constructor and its height is fixed at 100.
                    sel_pro.Height = 100;
                    ListView _nup3 = new ListView();


                    // The group box is detached from the borrowed control's pnl because a WPF
                    // element can have only one logical parent. Without this, adding it to
                    // tipPanel would throw.
                    sel_pro.pnl.Children.Remove((GroupBox)sel_pro.FindName("selected_bdr"));
                    // GroupBoxStyle2 is resolved through this control's resource lookup. The
                    // element named gabage is then taken out of the group box header.
                    sel_pro.selected_bdr.Style = (FindResource("GroupBoxStyle2") as Style);

                    ((StackPanel)sel_pro.selected_bdr.Header).Children.Remove((Garbage)sel_pro.FindName("gabage"));

                    // The ListView inside the borrowed group box is the one that receives the
                    // items.
                    _nup3 = (ListView)sel_pro.FindName("selected_lst");

                    //　ＧＦＬＧ
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        //　項目作成
                        CommonData.Multi_select item = new CommonData.Multi_select()
                        {
                            lst_row1_Text = (i + 1).ToString(),
                            signalitem = MainWindow.m_CommonData.signalGFLAG_G[i],
                            Data = multiData_G.GFLAG_Data[i],
                            select_tab = 0
                        };

                        // Global flags come first, numbered from 1 and tagged select_tab 0.
                        viewItems_multi_selected_lst_tip.Add(item);
                    }


                    //　N
                    for (int i = 0; i < Common.D_N1_NUM; i++)
                    {
                        //　IN
                        for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                        {
                            //　項目作成
                            CommonData.Multi_select item = new CommonData.Multi_select()
                            {
                                lst_row1_Text = (j + 1).ToString(),
                                signalitem = MainWindow.m_CommonData.signalIN_N[i][j],
                                Data = multiData_G.IN_Data[i][j],
                                select_tab = 0
                            };
                            // Each unit then adds its IN, OUT and FLAG signals, tagged select_tab
                            // 0, 1 and 2 and numbered from 1 within each group. The list holds
                            // D_GFLG_NUM + D_N1_NUM × (D_N1_IN_NUM + D_N1_OUT_NUM + D_N1_FLG_NUM)
                            // items.
                            viewItems_multi_selected_lst_tip.Add(item);
                        }
                        //　OUT
                        for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                        {
                            //　項目作成
                            CommonData.Multi_select item = new CommonData.Multi_select()
                            {
                                lst_row1_Text = (j + 1).ToString(),
                                signalitem = MainWindow.m_CommonData.signalOUT_N[i][j],
                                Data = multiData_G.OUT_Data[i][j],
                                select_tab = 1
                            };
                            viewItems_multi_selected_lst_tip.Add(item);
                        }
                        //　FLAG
                        for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                        {
                            //　項目作成
                            CommonData.Multi_select item = new CommonData.Multi_select()
                            {
                                lst_row1_Text = (j + 1).ToString(),
                                signalitem = MainWindow.m_CommonData.signalFLAG_N[i][j],
                                Data = multiData_G.FLAG_Data[i][j],
                                select_tab = 2
                            };
                            viewItems_multi_selected_lst_tip.Add(item);
                        }
                    }
                    // The list binds to the control's shared collection field through DataContext.
                    // That collection grows on each opening until ToolTip_Closed clears it.
                    _nup3.DataContext = viewItems_multi_selected_lst_tip;

                    // Caps the list at the main window's current height.
                    _nup3.MaxHeight = MainWindow.m_CommonData.main.ActualHeight;

                    // The detached group box, now holding the filled list, is placed under the
                    // memo text.
                    tipPanel.Children.Add(sel_pro.selected_bdr);
                    break;

                case "OLD_MULTI":

                    //　マルチ
                    N_Multi_select_Pro_G sel_pro2 = new N_Multi_select_Pro_G(300);
                    // Old multi builds the same borrowed group box and the same item sequence,
                    // from the oldMultiData entry.
                    sel_pro2.Height = 100;
                    ListView _nup4 = new ListView();


                    // Detached for the same single-parent reason as in the new multi case.
                    sel_pro2.pnl.Children.Remove((GroupBox)sel_pro2.FindName("selected_bdr"));
                    sel_pro2.selected_bdr.Style = (FindResource("GroupBoxStyle2") as Style);

                    ((StackPanel)sel_pro2.selected_bdr.Header).Children.Remove((Garbage)sel_pro2.FindName("gabage"));

                    _nup4 = (ListView)sel_pro2.FindName("selected_lst");

                    //　ＧＦＬＧ
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        //　項目作成
                        CommonData.Multi_select item = new CommonData.Multi_select()
                        {
                            lst_row1_Text = (i + 1).ToString(),
                            signalitem = MainWindow.m_CommonData.signalGFLAG_G[i],
                            Data = multiData_G.GFLAG_Data[i],
                            select_tab = 0
                        };
                        viewItems_multi_selected_lst_tip.Add(item);
                    }


                    //　N
                    for (int i = 0; i < Common.D_N1_NUM; i++)
                    {
                        //　IN
                        for (int j = 0; j < Common.D_N1_IN_NUM; j++)
                        {
                            //　項目作成
                            CommonData.Multi_select item = new CommonData.Multi_select()
                            {
                                lst_row1_Text = (j + 1).ToString(),
                                signalitem = MainWindow.m_CommonData.signalIN_N[i][j],
                                Data = multiData_G.IN_Data[i][j],
                                select_tab = 0
                            };
                            viewItems_multi_selected_lst_tip.Add(item);
                        }
                        //　OUT
                        for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                        {
                            //　項目作成
                            CommonData.Multi_select item = new CommonData.Multi_select()
                            {
                                lst_row1_Text = (j + 1).ToString(),
                                signalitem = MainWindow.m_CommonData.signalOUT_N[i][j],
                                Data = multiData_G.OUT_Data[i][j],
                                select_tab = 1
                            };
                            viewItems_multi_selected_lst_tip.Add(item);
                        }
                        //　FLAG
                        for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                        {
                            //　項目作成
                            CommonData.Multi_select item = new CommonData.Multi_select()
                            {
                                lst_row1_Text = (j + 1).ToString(),
                                signalitem = MainWindow.m_CommonData.signalFLAG_N[i][j],
                                Data = multiData_G.FLAG_Data[i][j],
                                select_tab = 2
                            };
                            viewItems_multi_selected_lst_tip.Add(item);
                        }
                    }
                    //　表示アイテム
                    _nup4.DataContext = viewItems_multi_selected_lst_tip;
                    //　サイズ自動変更
                    _nup4.MaxHeight = MainWindow.m_CommonData.main.ActualHeight;


                    // The on/off text of the borrowed control is collapsed for old multi entries.
                    if (signalItem.strName_origin.ToUpper().Contains("OLD_MULTI"))
                    {
                        //　ＮＵＰＤｗｎ表示固定
                        sel_pro2.txt_onoff.Visibility = Visibility.Collapsed;
                    }

                    // The old multi group box goes under the memo text, like the new multi one.
                    tipPanel.Children.Add(sel_pro2.selected_bdr);
                    break;

                default:

                    // For non-multi signals, visibility is decided by signalItem.strMemo, while
                    // the text shown was read from the signal arrays above.
                    if (signalItem.strMemo == "")
                    {
                        _nup.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        _nup.Visibility = Visibility.Visible;
                    }
                    break;
            }

            // The finished panel of memo text and optional list becomes the tooltip's only child.
            _dockPanel.Children.Add(tipPanel);
            // Caps the whole tooltip panel at the main window's current height.
            _dockPanel.MaxHeight = MainWindow.m_CommonData.main.ActualHeight;
        }

        //　ツールチップを閉じる
        void ToolTip_Closed(object sender, RoutedEventArgs e)
        {
            // Undoes what ToolTip_Opened built. The DockPanel is emptied and the shared item
            // collection cleared, so the next opening starts fresh instead of appending to the old
            // list.
            ToolTip _nup = (ToolTip)sender;
            DockPanel _dockPanel = (DockPanel)_nup.Content;
            _dockPanel.Children.RemoveRange(0, _dockPanel.Children.Count);

            // Clearing here is required because ToolTip_Opened only adds to this collection. A
            // full garbage collection is then forced each time a tooltip closes.
            viewItems_multi_selected_lst_tip.Clear();


            //　ごみ取りおじさんに出動要請するよ
            System.GC.Collect();
        }
    }
}
