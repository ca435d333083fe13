/*
 * A templated WPF control that shows and edits one row of ON and OFF conditions. The row is stored
 * in the shared MainWindow.m_CommonData.selectData_N[ID], either as its SelectStartObject or as
 * entry index of SelectOutObject or SelectFlgObject, chosen by OUTorFLG. OnApplyTemplate looks up
 * the named template parts and wires them to the handlers. Clicking an ON or OFF border sets this
 * ID's row-visibility flags, opens a modal SelItemWindow_N placed over the border, writes the
 * chosen signal and its code back to the shared data, and then calls MainWindow.undo_redo_setting.
 * OFF choices pass through change_SelItemWindow_N_return_valu, which turns them into
 * four-character hex codes, and the combo-box handlers keep the wait-time code, the And/Or link
 * and slot 3 consistent with those codes. Tooltips are rebuilt from the popup's SelectedData_N
 * each time they open and emptied when they close, with the multi-signal list held in a field
 * between the two events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace QuadeTec
{
    /// <summary>
    /// CCProgram_Nのロジック
    /// </summary>
    public class CCProgram_N : Control
    {
        /// <summary>
        /// 動作条件の選択（Then_Situaition_ComboBox）
        /// </summary>
        public enum SignalRowAndAnd { MoveAnd = 2 }

        /// <summary>
        /// OFF条件のつなぎ（OFF_AndOr_Button）
        /// </summary>
        public enum SignalRowOr { Or = 0, And = 1 }

        /// <summary>
        /// 複数選択のタブ
        /// </summary>
        public enum TabMultiNum { TabIN = 0, TabOUT = 1, TabFLAG = 2 }

        /// <summary>
        /// MainWindowのポインタ
        /// </summary>
        private MainWindow _mainwindow;

        /// <summary>
        /// OUTオブジェクトのID
        /// </summary>
        private int _ID;

        /// <summary>
        /// OUTオブジェクトの何個目か
        /// </summary>
        private int _index;

        /// <summary>
        /// OUTオブジェクトか、FLGオブジェクトか
        /// </summary>
        private int _OUTorFLG;

        /// <summary>
        /// bdr,cb,bdr_IF,time_buttonの背景色を指定
        /// </summary>
        public static readonly DependencyProperty BackgroundColorProperty;

        /// <summary>
        /// OFF1のタイムアップダウンコントロール
        /// </summary>
        private UpDownControl off1;

        /// <summary>
        /// OFF2のタイムアップダウンコントロール
        /// </summary>
        private UpDownControl off2;

        /// <summary>
        /// The constructor sets nothing. ID, index, OUTorFLG and mainwindow are assigned afterwards
        /// by whoever creates the row. index has to be in place before the template is applied,
        /// because OnApplyTemplate reads it only once to choose the stripe colour.
        /// </summary>
        public CCProgram_N()
        {
        }

        /// <summary>
        /// DefaultStyleKeyプロパティのメタデータ(OnApplyTemplate()が呼び出されたら・・・などを定義できる)を変更します。
        /// </summary>
        static CCProgram_N()
        {
            //継承の場合の書き方です
            BackgroundColorProperty = DependencyProperty.Register("BackgroundColor", typeof(Brush), typeof(CCProgram_N));
            // BackgroundColor is registered without metadata, so its default is null until a style
            // or caller sets it. Overriding DefaultStyleKey makes WPF look up the default style
            // keyed by CCProgram_N, which supplies the template whose named parts OnApplyTemplate
            // expects.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(CCProgram_N),
                new FrameworkPropertyMetadata(typeof(CCProgram_N)));
        }

        /// <summary>
        /// MainWindowオブジェクトのポインタ
        /// </summary>
        public MainWindow mainwindow
        {
            // Held only for its Resources, which every selection dialog merges in. It must be set
            // before the first click on an ON or OFF border, since the click handlers use it
            // without a null check.
            get { return _mainwindow; }
            set { _mainwindow = value; }
        }

        /// <summary>
        /// リストが何番目か
        /// </summary>
        public int ID
        {
            // ID is the first index into selectData_N and into every per-ID list in m_CommonData
            // that this control reads or writes, so it must lie inside their bounds.
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// リストのの振り分けられているOUTか
        /// </summary>
        public int index
        {
            // index picks the entry inside SelectOutObject or SelectFlgObject. When OUTorFLG is 0
            // the data code uses SelectStartObject and ignores index, though the stripe colour
            // still depends on it.
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// OUTリストか、 FLGリストか
        /// </summary>
        public int OUTorFLG
        {
            // 0 selects SelectStartObject, 1 SelectOutObject[index] and 2 SelectFlgObject[index].
            // With any other value no data branch runs, but the click handlers still reset the
            // visibility flags and call undo_redo_setting.
            get { return _OUTorFLG; }
            set { _OUTorFLG = value; }
        }

        /// <summary>
        /// bdr,cb,bdr_IF,time_buttonの背景色を指定
        /// </summary>
        public Brush BackgroundColor
        {
            // Read through the dependency property system, so a value set by a style or binding is
            // what the template sees.
            get { return (Brush)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        /// <summary>
        /// Colorに変換する
        /// </summary>
        /// <param name="ColorCode">カラーコード(#xxxxxx)</param>
        /// <returns>SolidColorBrushのColorに当てはめることが出来ます。</returns>
        public static SolidColorBrush ColorChange_Html(string ColorCode)
        {
            // ColorTranslator.FromHtml parses the #RRGGBB code into a System.Drawing colour. For a
            // six-digit code such as #D6D6D6 the alpha comes back as 255, so the brush is opaque.
            var color = System.Drawing.ColorTranslator.FromHtml(ColorCode);
            // The channels are copied one by one because System.Drawing.Color and
            // System.Windows.Media.Color are distinct types with no direct conversion between
            // them.
            return new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
        }

        /// <summary>
        /// テンプレートが適用されたこと通知するOnApplyTemplateを上書きして初期化処理をする場合の処理です。
        /// テンプレート上のMouseLeftButtonDownをハンドリングしています。
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base call must come first so that the template is in place and GetTemplateChild
            // can find the named parts below.
            base.OnApplyTemplate();

            Grid BackColor = GetTemplateChild("BackColor") as Grid;
            // Rows are striped by index: index 3 gives 3 % 2 = 1 and a grey background, while
            // index 4 gives 0 and a transparent one. A negative index gives a non-positive
            // remainder and so also stays transparent.
            if (index % 2 > 0)//奇数か偶数か
            {
                BackColor.Background = ColorChange_Html("#D6D6D6");
            }
            else
            {
                BackColor.Background = Brushes.Transparent;
            }

            // Every part is fetched with as, so a template that lacks one of these names yields
            // null here and the subscriptions below throw; the template must provide all of them.
            Border bdrInline1 = GetTemplateChild("ON1_Border") as Border;
            Border bdrInline2 = GetTemplateChild("ON2_Border") as Border;

            Border bdrInline3 = GetTemplateChild("OFF1_Border") as Border;
            Border bdrInline_Time1 = GetTemplateChild("OFF1_Time_Button") as Border;

            Border bdrInline4 = GetTemplateChild("OFF2_Border") as Border;
            Border bdrInline_Time2 = GetTemplateChild("OFF2_Time_Button") as Border;

            // The output tooltip and the four condition tooltips all share the same open and close
            // handlers. ToolTip_Opened tells them apart by the Tag of their DockPanel content.
            ToolTip TTInline_out = GetTemplateChild("OUT_ToolTip") as ToolTip;
            ToolTip TTInline1 = GetTemplateChild("ON1_ToolTip") as ToolTip;
            ToolTip TTInline2 = GetTemplateChild("ON2_ToolTip") as ToolTip;
            ToolTip TTInline3 = GetTemplateChild("OFF1_ToolTip") as ToolTip;
            ToolTip TTInline4 = GetTemplateChild("OFF2_ToolTip") as ToolTip;

            // The three wait-time combo boxes and the situation combo box are wired to selection
            // handlers, while OFF_AndOr_Button only reacts to its drop-down opening.
            ComboBox cmbboxInline = GetTemplateChild("WaitTime_CMB") as ComboBox;
            ComboBox cmbboxInline2 = GetTemplateChild("WaitTime_CMB2") as ComboBox;
            ComboBox cmbboxInline3 = GetTemplateChild("WaitTime_CMB3") as ComboBox;
            ComboBox cmbboxInline4 = GetTemplateChild("Then_Situaition_ComboBox") as ComboBox;
            ComboBox cmb_offConnect = GetTemplateChild("OFF_AndOr_Button") as ComboBox;

            // ON1 and ON2 have one clickable border each, while each OFF slot has a border plus a
            // time button that open the same selection.
            bdrInline1.MouseLeftButtonDown += new MouseButtonEventHandler(Output_Lump_Click);
            bdrInline2.MouseLeftButtonDown += new MouseButtonEventHandler(Output_Lump2_Click);

            // OFF1_Border and its time button share one handler, so either click opens the same
            // dialog. StatusChanged_bor later tells them apart by the sender's Name.
            bdrInline3.MouseLeftButtonDown += new MouseButtonEventHandler(Output_Lump3_Click);
            bdrInline_Time1.MouseLeftButtonDown += new MouseButtonEventHandler(Output_Lump3_Click);

            bdrInline4.MouseLeftButtonDown += new MouseButtonEventHandler(Output_Lump4_Click);
            bdrInline_Time2.MouseLeftButtonDown += new MouseButtonEventHandler(Output_Lump4_Click);

            //ツールチップ開くと同時に
            TTInline_out.Opened += new RoutedEventHandler(ToolTip_Opened);
            //ツールチップが閉じると同時にコンテントが残らないように
            TTInline_out.Closed += new RoutedEventHandler(ToolTip_Closed);

            //ツールチップ開くと同時に
            TTInline1.Opened += new RoutedEventHandler(ToolTip_Opened);
            //ツールチップが閉じると同時にコンテントが残らないように
            TTInline1.Closed += new RoutedEventHandler(ToolTip_Closed);

            //ツールチップ開くと同時に
            TTInline2.Opened += new RoutedEventHandler(ToolTip_Opened);
            //ツールチップが閉じると同時にコンテントが残らないように
            TTInline2.Closed += new RoutedEventHandler(ToolTip_Closed);

            //ツールチップ開くと同時に
            TTInline3.Opened += new RoutedEventHandler(ToolTip_Opened);
            //ツールチップが閉じると同時にコンテントが残らないように
            TTInline3.Closed += new RoutedEventHandler(ToolTip_Closed);

            //ツールチップ開くと同時に
            TTInline4.Opened += new RoutedEventHandler(ToolTip_Opened);
            //ツールチップが閉じると同時にコンテントが残らないように
            TTInline4.Closed += new RoutedEventHandler(ToolTip_Closed);

            // The three wait-time combo boxes share one handler, and all three write the same
            // strWaitTime field, so whichever changed last decides the stored code.
            cmbboxInline.SelectionChanged += new SelectionChangedEventHandler(WaitTime_CMB_SelectionChanged);
            cmbboxInline2.SelectionChanged += new SelectionChangedEventHandler(WaitTime_CMB_SelectionChanged);
            cmbboxInline3.SelectionChanged += new SelectionChangedEventHandler(WaitTime_CMB_SelectionChanged);
            // Then_Situaition_ComboBox gets its own handler. Its SelectedIndex is also read
            // directly by the OFF click handlers to decide whether row 3 is offered.
            cmbboxInline4.SelectionChanged += new SelectionChangedEventHandler(Cmb_sit_SelectionChanged);

            //コンボボックスがクリックされたら対象のコマンドを排除
            cmb_offConnect.DropDownOpened += new EventHandler(Cmb_offConnect_DropDownOpened);

            // off1 and off2 are kept in fields because Output_Lump3_Click needs off1 later. They
            // stay null until this method has run.
            off1 = GetTemplateChild("OFF1_TimaText") as UpDownControl;
            off2 = GetTemplateChild("OFF2_TimaText") as UpDownControl;

        }

        /// <summary>
        /// コンボボックスがクリックされたら対象のコマンドを排除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cmb_offConnect_DropDownOpened(object sender, EventArgs e)
        {
            // The list is re-evaluated every time the drop-down opens, so it reflects the current
            // slot 3 and slot 4 commands rather than a state cached at load time.
            if (OUTorFLG == 0)
            {
                // If either OFF slot holds 00D3, FE00 or FE01, the And entry is collapsed and only
                // Or remains selectable; otherwise And is shown again. The same test is repeated
                // for each of the three data sources, which differ only in the object read.
                if (MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_3.strCommand_SiO == "00D3"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_3.strCommand_SiO == "FE00"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_3.strCommand_SiO == "FE01"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_4.strCommand_SiO == "00D3"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_4.strCommand_SiO == "FE00"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_4.strCommand_SiO == "FE01"
                    )
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Collapsed;
                }
                else
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Visible;
                }
            }
            else if (OUTorFLG == 1)
            {
                if (MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_3.strCommand_SiO == "00D3"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_3.strCommand_SiO == "FE00"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_3.strCommand_SiO == "FE01"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_4.strCommand_SiO == "00D3"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_4.strCommand_SiO == "FE00"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_4.strCommand_SiO == "FE01"
                    )
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Collapsed;
                }
                else
                {
                    (GetTemplateChild("OFFitem_And") as ComboBoxItem).Visibility = Visibility.Visible;
                }
            }
            else if (OUTorFLG == 2)
            {
                if (MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_3.strCommand_SiO == "00D3"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_3.strCommand_SiO == "FE00"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_3.strCommand_SiO == "FE01"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_4.strCommand_SiO == "00D3"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_4.strCommand_SiO == "FE00"
                    || MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_4.strCommand_SiO == "FE01"
                    )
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
        /// 選択コンボボックスの選択が変わったら
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cmb_sit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast assumes this handler is attached only to combo boxes, which matches the
            // single subscription made in OnApplyTemplate.
            ComboBox cmb = (ComboBox)sender;
            StatusChanged_cmb(cmb);
        }

        /// <summary>
        /// 選択ウインドウの位置を変更する。
        /// </summary>
        /// <param name="window">SelItemWindow_Nオブジェクト</param>
        /// <param name="border">BorderDepthObject</param>
        /// <returns></returns>
        private SelItemWindow_N WindowPoint(SelItemWindow_N window, Border border)
        {
            // PointToScreen gives the top-left corner of the clicked border in screen coordinates,
            // so the dialog opens directly over the clicked item. The border must be connected to
            // a displayed window for this call to succeed.
            Point point = border.PointToScreen(new Point(0, 0));
            window.Top = point.Y;
            window.Left = point.X;
            // If the dialog would cross the right edge of the work area, it is shifted left by the
            // overflow. Example: work area width 1920, Left 1800 and Width 300 give 1800 - (2100 -
            // 1920) = 1620, so the right edge lands at 1920.
            if (window.Left + window.Width > SystemParameters.WorkArea.Width)//画面外に行きそうになったら
            {

                window.Left = window.Left - (window.Left + window.Width - SystemParameters.WorkArea.Width); //調整する 
            }
            // The vertical case works the same way, since point.Y still equals window.Top here.
            // With work area height 1040, Top 900 and Height 400, the window moves up by 260 to
            // 640.
            if (window.Top + window.Height > SystemParameters.WorkArea.Height)//画面外に行きそうになったら
            {
                window.Top = window.Top - (point.Y + window.Height - SystemParameters.WorkArea.Height); //調整する 
            }
            // The same instance is returned, so callers that assign the result back to form keep
            // the window they created.
            return window;
        }

        /// <summary>
        /// On1条件１のクリックされたときに呼び出されます。 項目選択ウインドウを出して選択したものを取ります。
        /// </summary>
        /// <param name="sender">クリックされたオブジェクト</param>
        /// <param name="e">オブジェクト変更時引数列クラス</param>
        /// <returns>戻り値</returns>
        private void Output_Lump_Click(object sender, MouseButtonEventArgs e)
        {
            // These seven flags live in shared data keyed by ID, so every click handler sets all
            // of them instead of relying on what an earlier click left. For the ON slots rows 0 to
            // 2 are enabled and rows 3 to 6 disabled; the OFF handlers use the opposite pattern
            // for rows 2 to 6.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][0].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][1].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][2].lst_row_visi = true;//時間
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][3].lst_row_visi = false;//FE00
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].lst_row_visi = false;//FE01
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][5].lst_row_visi = false;//Push
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][6].lst_row_visi = false;
            // Each branch reads the stored signal and ON/OFF string into a SelItem, passes it to
            // the dialog, and writes back only when the dialog returns a non-null signal.
            if (OUTorFLG == 0)//OUT
            {
                // sel is built from the currently stored slot 1 signal and ON/OFF string, together
                // with this control's ID.
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_1,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strCondition1_2,
                    ID = ID
                };

                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                // WindowPoint positions the window over the clicked border before the modal
                // ShowDialog call, which blocks until the dialog closes.
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                // A null signal leaves the stored values untouched, but undo_redo_setting is still
                // called at the end of the handler.
                if (form.signal != null)
                {
                    // A chosen item whose strName_origin is "-" is stored with the ON/OFF string
                    // "00", whatever state the dialog returned with it.
                    if (form.signal.signalitem.strName_origin == "-")
                    {
                        form.signal.onoff = "00";
                    }

                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_1 = form.signal.signalitem;
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strCondition1_2 = form.signal.onoff;
                }
            }
            else if (OUTorFLG == 1)//OUT
            {
                // Same flow for an output entry; index must be within the bounds of
                // SelectOutObject.
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_1,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strCondition1_2,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    if (form.signal.signalitem.strName_origin == "-")
                    {
                        form.signal.onoff = "00";
                    }
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_1 = form.signal.signalitem;
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strCondition1_2 = form.signal.onoff;


                }
            }
            else if (OUTorFLG == 2)//FLG
            {
                // For flag rows the entry comes from SelectFlgObject[index], and index must be
                // within its bounds.
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_1,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strCondition1_2,
                    ID = ID
                };

                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    if (form.signal.signalitem.strName_origin == "-")
                    {
                        form.signal.onoff = "00";
                    }
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_1 = form.signal.signalitem;
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strCondition1_2 = form.signal.onoff;

                }
            }
            // Called once per click after whichever branch ran, whether or not the dialog changed
            // anything.
            MainWindow.undo_redo_setting();

        }

        /// <summary>
        ///  OFF1が条件１のクリックされたときに呼び出されます。 項目選択ウインドウを出して選択したものを取ります。
        /// </summary>
        /// <param name="sender">クリックされたオブジェクト</param>
        /// <param name="e">オブジェクト変更時引数列クラス</param>
        /// <returns>戻り値</returns>
        private void Output_Lump2_Click(object sender, MouseButtonEventArgs e)
        {
            // Slot 2 uses the same visibility pattern as slot 1: rows 0 to 2 on, rows 3 to 6 off.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][0].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][1].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][2].lst_row_visi = true;//時間
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][3].lst_row_visi = false;//FE00
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].lst_row_visi = false;//FE01
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][5].lst_row_visi = false;//Push
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][6].lst_row_visi = false;

            // Slot 2 stores into signalitem_2 and strCondition2_2; apart from those fields, the
            // steps match slot 1, including the "-" to "00" rule.
            if (OUTorFLG == 0)

            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_2,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strCondition2_2,
                    ID = ID
                };

                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {

                    if (form.signal.signalitem.strName_origin == "-")
                    {
                        form.signal.onoff = "00";
                    }
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_2 = form.signal.signalitem;
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strCondition2_2 = form.signal.onoff;
                }
            }
            else if (OUTorFLG == 1)//OUT
            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_2,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strCondition2_2,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    if (form.signal.signalitem.strName_origin == "-")
                    {
                        form.signal.onoff = "00";
                    }
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_2 = form.signal.signalitem;
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strCondition2_2 = form.signal.onoff;
                }
            }
            else if (OUTorFLG == 2)//FLG
            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_2,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strCondition2_2,
                    ID = ID
                };

                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    if (form.signal.signalitem.strName_origin == "-")
                    {
                        form.signal.onoff = "00";
                    }
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_2 = form.signal.signalitem;
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strCondition2_2 = form.signal.onoff;

                }
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        ///  OFF1のクリックされたときに呼び出されます。 項目選択ウインドウを出して選択したものを取ります。
        /// </summary>
        /// <param name="sender">クリックされたオブジェクト</param>
        /// <param name="e">オブジェクト変更時引数列クラス</param>
        /// <returns>戻り値</returns>
        private void Output_Lump3_Click(object sender, MouseButtonEventArgs e)
        {
            // For OFF1 the pattern is inverted: row 2 is hidden and rows 3 to 6 are shown.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][0].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][1].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][2].lst_row_visi = false;//時間
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][3].lst_row_visi = true;//FE00
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].lst_row_visi = true;//FE01
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][5].lst_row_visi = true;//Push
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][6].lst_row_visi = true;

            //タイムアップダウンコントロールがフォーカスされないように
            off1.Focusable = false;

            //動作可能な条件判定の場合
            if ((GetTemplateChild("Then_Situaition_ComboBox") as ComboBox).SelectedIndex == (int)SignalRowAndAnd.MoveAnd)
            {
                //押し釦の時はセレクトで中央が＋の場合
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][3].lst_row_visi = false;
            }

            // Before this branch, row 3 is hidden again when Then_Situaition_ComboBox has
            // SelectedIndex 2 (MoveAnd), and off1 is made non-focusable. Because off1 is only
            // assigned in OnApplyTemplate, this handler relies on the template having been
            // applied.
            if (OUTorFLG == 0)
            {
                // For OFF slots the stored string is strPeriod2 rather than a condition field, and
                // the dialog's result is re-encoded before it is stored.
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_3,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriod2,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    // The signal is stored first and the code is derived from it afterwards. For a
                    // time item, change_SelItemWindow_N_return_valu reads strPeriodTime1_Disp from
                    // this same entry, and the result replaces strPeriod2.
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_3 = form.signal.signalitem;
                    form.signal.onoff = change_SelItemWindow_N_return_valu(form.signal.signalitem, form.signal.onoff, true, OUTorFLG);
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriod2 = form.signal.onoff;
                    // Only after the new data is stored does StatusChanged_bor check whether the
                    // OFF link must drop from And to Or. When the click came from the time button,
                    // the sender's Name does not match and nothing changes.
                    StatusChanged_bor((Border)sender, sel);
                }
            }
            else if (OUTorFLG == 1)
            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_3,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriod2,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_3 = form.signal.signalitem;
                    form.signal.onoff = change_SelItemWindow_N_return_valu(form.signal.signalitem, form.signal.onoff, true, OUTorFLG);
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriod2 = form.signal.onoff;
                    StatusChanged_bor((Border)sender, sel);
                }
            }
            else if (OUTorFLG == 2)
            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_3,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriod2,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_3 = form.signal.signalitem;
                    form.signal.onoff = change_SelItemWindow_N_return_valu(form.signal.signalitem, form.signal.onoff, true, OUTorFLG);
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriod2 = form.signal.onoff;
                    StatusChanged_bor((Border)sender, sel);
                }
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// OFF2のクリックされたときに呼び出されます。 項目選択ウインドウを出して選択したものを取ります。
        /// </summary>
        /// <param name="sender">クリックされたオブジェクト</param>
        /// <param name="e">オブジェクト変更時引数列クラス</param>
        /// <returns>戻り値</returns>
        private void Output_Lump4_Click(object sender, MouseButtonEventArgs e)
        {
            // OFF2 uses the same visibility pattern as OFF1, including hiding row 3 in MoveAnd
            // mode, but it leaves off2 focusable.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][0].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][1].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][2].lst_row_visi = false;//時間
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][3].lst_row_visi = true;//FE00
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].lst_row_visi = true;//FE01
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][5].lst_row_visi = true;//Push
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][6].lst_row_visi = true;

            //動作可能な条件判定の場合
            if ((GetTemplateChild("Then_Situaition_ComboBox") as ComboBox).SelectedIndex == (int)SignalRowAndAnd.MoveAnd)
            {
                //押し釦の時はセレクトで中央が＋の場合
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][3].lst_row_visi = false;
            }
            if (OUTorFLG == 0)
            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_4,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriod4,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                // On a non-null result, slot 4 receives the signal and a code computed for OFF2,
                // which is stored in strPeriod4.
                if (form.signal != null)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_4 = form.signal.signalitem;
                    // false marks this as the OFF2 slot, so a time item is encoded from
                    // strPeriodTime2_Disp, which is first raised from "0.0" to "1.0".
                    form.signal.onoff = change_SelItemWindow_N_return_valu(form.signal.signalitem, form.signal.onoff, false, OUTorFLG);

                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriod4 = form.signal.onoff;
                    StatusChanged_bor((Border)sender, sel);
                }
            }
            else if (OUTorFLG == 1)//OUT
            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_4,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriod4,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_4 = form.signal.signalitem;
                    form.signal.onoff = change_SelItemWindow_N_return_valu(form.signal.signalitem, form.signal.onoff, false, OUTorFLG);

                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriod4 = form.signal.onoff;
                    StatusChanged_bor((Border)sender, sel);
                }
            }
            else if (OUTorFLG == 2)//FLG
            {
                SelItem sel = new SelItem
                {
                    signalitem = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_4,
                    onoff = MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriod4,
                    ID = ID
                };
                SelItemWindow_N form = new SelItemWindow_N(sel);

                //スタイルを移すために
                form.Resources.MergedDictionaries.Add(mainwindow.Resources);
                form = WindowPoint(form, sender as Border);
                form.ShowDialog();
                if (form.signal != null)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_4 = form.signal.signalitem;
                    form.signal.onoff = change_SelItemWindow_N_return_valu(form.signal.signalitem, form.signal.onoff, false, OUTorFLG);

                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriod4 = form.signal.onoff;
                    StatusChanged_bor((Border)sender, sel);
                }
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// AND条件のOFF条件のコマンドを変更する
        /// </summary>
        /// <param name="signalItem">元のシグナルアイテム</param>
        /// <param name="onoff">元のオンオフ条件</param>
        /// <param name="which_off1">OFF1条件かどうか</param>
        private string change_SelItemWindow_N_return_valu(CommonData.SignalItem signalItem, string onoff, bool which_off1, int which_out)
        {
            // The tests run in a fixed order and the first match wins: the "-" item, then the T1,
            // T2 and time names, and only then the plain ON/OFF strings. A name containing both
            // the T1 resource text and the OUT resource text skips the timer branches and falls to
            // the later tests. FindResource throws when a key is missing, so T1, T2, OUT and 時間
            // must be defined in reachable resources.
            if (signalItem.strName == "-")
            {
                // An empty OFF slot is stored as the four-character code 0000, not the
                // two-character 00 that the ON slots use.
                onoff = "0000";
            }
            else if (signalItem.strName.Contains(FindResource("T1").ToString()) && !signalItem.strName.Contains(FindResource("OUT").ToString()))//タイマー１の場合
            {
                // Timer names map to the fixed codes FE00 and FE01. These are the same codes the
                // wait-time combo stores for indexes 1 and 2, and that the And/Or drop-down rule
                // tests for.
                onoff = "FE00";
            }
            else if (signalItem.strName.Contains(FindResource("T2").ToString()) && !signalItem.strName.Contains(FindResource("OUT").ToString()))//タイマー２の場合
            {
                onoff = "FE01";
            }
            else if (signalItem.strName.Contains(FindResource("時間").ToString()))//時間条件の場合(FE02送出)
            {
                // which_off1 chooses between the OFF1 and OFF2 duration fields, and which_out
                // picks the start, output or flag object just as OUTorFLG does. Any other
                // which_out leaves onoff as the dialog returned it.
                if (which_off1)
                {
                    if (which_out == 0)
                    {
                        double word = 0;

                        double result;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriodTime1_Disp, out result))
                        {
                            word = result;
                        }
                        // The display text is parsed, multiplied by 10 and written as at least
                        // four hex digits. Example: "2.5" gives 25 and "0019", and a failed parse
                        // leaves word at 0 and gives "0000". Convert.ToInt32 rounds to the nearest
                        // integer with ties to even, and any value above 6553.5 needs more than
                        // four digits.
                        onoff = Convert.ToInt32(word * 10).ToString("X4");
                    }
                    else if (which_out == 1)
                    {
                        double word = 0;

                        double result;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriodTime1_Disp, out result))
                        {
                            word = result;
                        }
                        onoff = Convert.ToInt32(word * 10).ToString("X4");
                    }
                    else if (which_out == 2)
                    {
                        double word = 0;

                        double result;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriodTime1_Disp, out result))
                        {
                            word = result;
                        }
                        onoff = Convert.ToInt32(word * 10).ToString("X4");
                    }
                }
                else
                {
                    if (which_out == 0)
                    {
                        double word = 0;
                        // Only the exact text "0.0" is replaced, and the replacement is written
                        // into the shared data, so the display field itself becomes "1.0" and the
                        // code becomes 10 = "000A". Text such as "0" or "0.00" is not matched and
                        // yields "0000".
                        if (MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriodTime2_Disp == "0.0")//確実に0.0のままだったら
                        {
                            MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriodTime2_Disp = "1.0";
                        }
                        double result;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strPeriodTime2_Disp, out result))
                        {
                            word = result;
                        }
                        onoff = Convert.ToInt32(word * 10).ToString("X4");
                    }
                    else if (which_out == 1)
                    {
                        double word = 0;
                        if (MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriodTime2_Disp == "0.0")//確実に0.0のままだったら
                        {
                            MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriodTime2_Disp = "1.0";
                        }
                        double result;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strPeriodTime2_Disp, out result))
                        {
                            word = result;
                        }
                        onoff = Convert.ToInt32(word * 10).ToString("X4");
                    }
                    else if (which_out == 2)
                    {
                        double word = 0;
                        if (MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriodTime2_Disp == "0.0")//確実に0.0のままだったら
                        {
                            MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriodTime2_Disp = "1.0";
                        }
                        double result;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strPeriodTime2_Disp, out result))
                        {
                            word = result;
                        }
                        onoff = Convert.ToInt32(word * 10).ToString("X4");
                    }
                }
            }
            else if (onoff == "01")
            {
                // A plain item keeps the dialog's string unless it is "01" or "02", which become
                // FF00 and FF01; any other value passes through unchanged.
                onoff = "FF00";
            }
            else if (onoff == "02")
            {
                onoff = "FF01";
            }
            return onoff;
        }

        /// <summary>
        /// 条件がWaitの場合のタイムUpDownのコンボボックスが変わったら
        /// </summary>
        /// <param name="sender">クリックされたオブジェクト</param>
        /// <param name="e">オブジェクト変更時引数列クラス</param>
        /// <returns>戻り値</returns>
        private void WaitTime_CMB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected index decides how the wait time is stored: 0 converts strWaitTime_Disp,
            // while 1 and 2 store the fixed codes FE00 and FE01. SelectedIndex -1, or any index
            // above 2, leaves strWaitTime unchanged.
            ComboBox cmb = (ComboBox)sender;
            if (OUTorFLG == 0)//OUT
            {
                if (cmb.SelectedIndex == 0)
                {
                    double word = 0;

                    double result;
                    if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strWaitTime_Disp, out result))
                    {
                        word = result;
                    }
                    // Here the scaled value is cast with (int), which truncates instead of
                    // rounding. "1.26" gives 12.6 and so 12 = "000C", where the OFF time
                    // conversion would give 13; a failed parse leaves word at 0 and stores "0000".
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strWaitTime = ((int)(word * 10)).ToString("X4");
                }
                else if (cmb.SelectedIndex == 1)
                {
                    // Indexes 1 and 2 store their fixed codes and ignore the display text
                    // entirely.
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strWaitTime = "FE00";
                }
                else if (cmb.SelectedIndex == 2)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.strWaitTime = "FE01";
                }
            }
            else if (OUTorFLG == 1)//OUT
            {
                if (cmb.SelectedIndex == 0)
                {
                    double word = 0;

                    double result;
                    if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strWaitTime_Disp, out result))
                    {
                        word = result;
                    }
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strWaitTime = ((int)(word * 10)).ToString("X4");
                }
                else if (cmb.SelectedIndex == 1)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strWaitTime = "FE00";
                }
                else if (cmb.SelectedIndex == 2)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].strWaitTime = "FE01";
                }
            }
            else if (OUTorFLG == 2)//FLG
            {
                if (cmb.SelectedIndex == 0)
                {
                    double word = 0;

                    double result;
                    if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strWaitTime_Disp, out result))
                    {
                        word = result;
                    }
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strWaitTime = ((int)(word * 10)).ToString("X4");
                }
                else if (cmb.SelectedIndex == 1)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strWaitTime = "FE00";
                }
                else if (cmb.SelectedIndex == 2)
                {
                    MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].strWaitTime = "FE01";
                }
            }
        }

        /// <summary>
        /// コンボボックスのセレクトインデックスを変更したら
        /// </summary>
        /// <param name="comboBox">コンボボックス</param>
        private void StatusChanged_cmb(ComboBox comboBox)
        {

            //動作可能な条件判定になったら
            if (comboBox.Name == "Then_Situaition_ComboBox" && comboBox.SelectedIndex == (int)SignalRowAndAnd.MoveAnd)
            {
                // Reached only when Then_Situaition_ComboBox switches to index 2 (MoveAnd);
                // leaving that state does not undo the replacement below.
                if (OUTorFLG == 0)
                {
                    //押し釦の時はセレクトで中央が＋の場合
                    if (MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_3.strCommand_SiO == "00C9")
                    {
                        // When slot 3 holds 00C9, it is replaced with the signal in row 4 of this
                        // ID's list, after that shared row item's memo is cleared. Row 3 is the
                        // one the OFF click handlers hide in this same mode.
                        MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].signalitem.strMemo = "";

                        MainWindow.m_CommonData.selectData_N[ID].SelectStartObject.signalitem_3 = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].signalitem;
                    }
                }
                else if (OUTorFLG == 1)
                {
                    //押し釦の時はセレクトで中央が＋の場合
                    if (MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_3.strCommand_SiO == "00C9")
                    {
                        MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].signalitem.strMemo = "";

                        MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[index].signalitem_3 = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].signalitem;
                    }
                }
                else if (OUTorFLG == 2)
                {
                    //押し釦の時はセレクトで中央が＋の場合
                    if (MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_3.strCommand_SiO == "00C9")
                    {
                        MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].signalitem.strMemo = "";

                        MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[index].signalitem_3 = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[ID][4].signalitem;
                    }
                }
            }
        }

        /// <summary>
        /// 文字列を食わせたら決められた表示をしに行く
        /// </summary>
        /// <param name="border">ツールチップが設定されている"Window.Resourcesの"DepthText_O1_D1_COM_und"など</param>
        /// <param name="selItem">SelItemクラス</param>
        /// <returns>戻り値なし</returns>
        private void StatusChanged_bor(Border border, SelItem selItem)
        {
            //OFF文字列なら
            if (border.Name == "OFF1_Border" || border.Name == "OFF2_Border")
            {
                // Only OFF1_Border and OFF2_Border pass the name test above, so clicks from the
                // time buttons never reach this point.
                ComboBox cmb_offConnect = GetTemplateChild("OFF_AndOr_Button") as ComboBox;
                //選択条件で
                if (cmb_offConnect.SelectedIndex == (int)SignalRowOr.And)
                {
                    //押し釦が選ばれたら
                    if (selItem.signalitem.strCommand_SiO == "00D3")
                    {
                        // With And selected and a 00D3 item in the slot, the link drops to Or.
                        // This matches the drop-down rule that hides And while either OFF slot
                        // holds 00D3.
                        cmb_offConnect.SelectedIndex = (int)SignalRowOr.Or;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the rows of the multi-signal list shown inside an open tooltip. ToolTip_Opened
        /// adds to it and ToolTip_Closed clears it, so its contents only mean something between
        /// those two events.
        /// </summary>
        private ObservableCollection<CommonData.Multi_select> viewItems_multi_selected_lst_tip = new ObservableCollection<CommonData.Multi_select>();
        /// <summary>
        /// ツールチップを開く直前に内容を作成する
        /// </summary>
        /// <param name="sender">ToolTipを開かせようとした人</param>
        /// <param name="e">パラメーター</param>
        private void ToolTip_Opened(object sender, RoutedEventArgs e)
        {
            // The template must give each tooltip a DockPanel as Content. Its children are removed
            // first so the content is rebuilt from current data on each opening.
            ToolTip tipCtrl = (ToolTip)sender;
            DockPanel dock = (DockPanel)tipCtrl.Content;
            dock.Children.RemoveRange(0, dock.Children.Count);

            /*クラス作成*/
            TextBlock txt = new TextBlock { };
            // The text starts with two spaces, and the memo found below is appended after them.
            txt.Text = "  ";


            //コンテントの親
            Popup pop = (Popup)tipCtrl.Parent;
            // These defaults are replaced below when the DataContext matches and the Tag is known;
            // for an unknown Tag, signalItem stays a fresh SignalItem.
            CommonData.SelectedData_N selectData = new CommonData.SelectedData_N();
            CommonData.SignalItem signalItem = new CommonData.SignalItem();
            if (pop.DataContext.GetType().Name != "SelectedData_N")
            {
                return;
            }
            selectData = (CommonData.SelectedData_N)(pop.DataContext);
            //ツールチップが何個目か取得するために
            switch (dock.Tag.ToString())
            {
                // The DockPanel's Tag, set in the template, chooses the slot: "0" is the output
                // signal, and "1" to "4" are the four condition slots.
                case "0":
                    signalItem = selectData.signalitem_out;
                    break;
                case "1":
                    signalItem = selectData.signalitem_1;
                    break;
                case "2":
                    signalItem = selectData.signalitem_2;
                    break;
                case "3":
                    signalItem = selectData.signalitem_3;
                    break;
                case "4":
                    signalItem = selectData.signalitem_4;
                    break;
                default:
                    break;
            }

            // i ends up as the one-based signal number taken from strNo. multiData stays the empty
            // MultiData_N created here except in the NEW_MULTI and OLD_MULTI cases.
            int i = 0;//INかFLGかOUTか

            CommonData.MultiData_N multiData = new CommonData.MultiData_N();
            int id = 0;
            // The category is the first string of switchStrings_G contained in the upper-cased
            // name, so the order of that list, not the order of the cases, decides the match;
            // "GFLAG" also contains "FLAG", for example. With no match the method returns and the
            // tooltip stays empty.
            switch (SelItemWindow_G.switchStrings_G.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {
                case "ID":
                    // The ID found in the name becomes a zero-based list index: if list_ID_Search
                    // returns "ID3", removing "ID" leaves 3 and id becomes 2. Memos are then read
                    // from that ID's tables instead of this control's ID.
                    id = Convert.ToInt32((SelItemWindow_G.list_ID_Search(signalItem.strName_origin)).Replace("ID", ""));
                    id = id - 1;

                    // Inside the ID case the table is chosen from SelItemWindow_G.switchStrings_N,
                    // again by first match in list order. An unknown kind returns with the tooltip
                    // empty.
                    switch (SelItemWindow_G.switchStrings_N.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                    {
                        case "IN":
                            // strNo is one-based, so strNo "5" reads element 4. A non-numeric
                            // strNo makes Convert.ToInt32 throw.
                            i = Convert.ToInt32(signalItem.strNo);
                            txt.Text = txt.Text + MainWindow.m_CommonData.signalIN_N[id][i - 1].strMemo;
                            break;
                        case "OUT":
                            i = Convert.ToInt32(signalItem.strNo);
                            txt.Text = txt.Text + MainWindow.m_CommonData.signalOUT_N[id][i - 1].strMemo;
                            break;
                        case "FLAG":
                            i = Convert.ToInt32(signalItem.strNo);
                            txt.Text = txt.Text + MainWindow.m_CommonData.signalFLAG_N[id][i - 1].strMemo;
                            break;
                        case "NEW_MULTI":
                            i = Convert.ToInt32(signalItem.strNo);
                            multiData = CopyHelper.DeepCopy<CommonData.MultiData_N>(MainWindow.m_CommonData.selectData_N[id].newMultiData[i - 1]);
                            txt.Text = txt.Text + " 　MEMO：" + MainWindow.m_CommonData.signalNewMulti_N[id][i - 1].strMemo;
                            break;
                        case "OLD_MULTI":
                            i = Convert.ToInt32(signalItem.strNo);
                            multiData = CopyHelper.DeepCopy<CommonData.MultiData_N>(MainWindow.m_CommonData.selectData_N[id].oldMultiData[i - 1]);
                            txt.Text = txt.Text + " 　MEMO：" + MainWindow.m_CommonData.signalOldMulti_N[id][i - 1].strMemo;
                            break;
                        default:
                            return;
                    }
                    break;
                case "IN":
                    i = Convert.ToInt32(signalItem.strNo);
                    // Without an ID prefix, memos come from this control's own ID tables.
                    txt.Text = txt.Text + MainWindow.m_CommonData.signalIN_N[ID][i - 1].strMemo;
                    break;
                case "OUT":
                    i = Convert.ToInt32(signalItem.strNo);
                    txt.Text = txt.Text + MainWindow.m_CommonData.signalOUT_N[ID][i - 1].strMemo;
                    break;
                case "GFLAG":
                    i = Convert.ToInt32(signalItem.strNo);
                    // Global flags use signalGFLAG_G, a single list that is not indexed by ID.
                    txt.Text = txt.Text + MainWindow.m_CommonData.signalGFLAG_G[i - 1].strMemo;
                    break;
                case "FLAG":
                    i = Convert.ToInt32(signalItem.strNo);
                    txt.Text = txt.Text + MainWindow.m_CommonData.signalFLAG_N[ID][i - 1].strMemo;
                    break;
                case "NEW_MULTI":
                    i = Convert.ToInt32(signalItem.strNo);
                    multiData = CopyHelper.DeepCopy<CommonData.MultiData_N>(MainWindow.m_CommonData.selectData_N[ID].newMultiData[i - 1]);
                    txt.Text = txt.Text + " 　MEMO：" + MainWindow.m_CommonData.signalNewMulti_N[ID][i - 1].strMemo;

                    break;
                case "OLD_MULTI":
                    i = Convert.ToInt32(signalItem.strNo);
                    multiData = CopyHelper.DeepCopy<CommonData.MultiData_N>(MainWindow.m_CommonData.selectData_N[ID].oldMultiData[i - 1]);
                    txt.Text = txt.Text + " 　MEMO：" + MainWindow.m_CommonData.signalOldMulti_N[ID][i - 1].strMemo;
                    break;
                default:
                    return;
            }

            StackPanel sp = new StackPanel();
            sp.Children.Add(txt);


            // The second switch decides the body of the tooltip: multi signals get a list built
            // below, and every other kind only controls the tooltip's visibility.
            switch (SelItemWindow_N.switchStrings_N.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {
                //複数信号の場合はウインドウを表示する
                case "NEW_MULTI":
                case "OLD_MULTI":
                    // The N_Multi_select_Pro_N window is created only to borrow its selected_bdr
                    // group box and list; it is never shown.
                    N_Multi_select_Pro_N Window_PointInit = new N_Multi_select_Pro_N(300, ID);
                    Window_PointInit.Height = 100;

                    //選択した場合のタブアイテムの中身
                    ListView lst = new ListView();//選択後
                    // selected_bdr is removed from the window's panel first because a WPF element
                    // can have only one parent, and adding it to sp while it is still in pnl would
                    // throw. The trash control is taken out of its header in the same way.
                    Window_PointInit.pnl.Children.Remove((GroupBox)Window_PointInit.FindName("selected_bdr"));//最初配置したセレクトは移し変えるので削除
                    // GroupBoxStyle2 is looked up with FindResource, which throws if no reachable
                    // resource has that key.
                    Window_PointInit.selected_bdr.Style = FindResource("GroupBoxStyle2") as Style;//スタイルを設定
                    ((StackPanel)Window_PointInit.selected_bdr.Header).Children.Remove((Garbage)Window_PointInit.FindName("gabage"));//いったんごみ箱を減らす
                    // lst refers to the selected_lst list inside the borrowed group box, so
                    // setting its DataContext fills the box that is placed in the tooltip.
                    lst = (ListView)Window_PointInit.FindName("selected_lst");//選択したリスト

                    #region IN
                    // One row is added per IN, OUT and FLAG signal of this control's ID, each
                    // paired with the matching entry of multiData. lst_row1_Text is the one-based
                    // number, and select_tab names the tab the row belongs to.
                    for (int kk = 0; kk < Common.D_N1_IN_NUM; kk++)
                    {
                        CommonData.Multi_select multi = new CommonData.Multi_select
                        {
                            lst_row1_Text = (kk + 1).ToString(),
                            signalitem = MainWindow.m_CommonData.signalIN_N[ID][kk],
                            Data = multiData.IN_Data[kk],
                            select_tab = (int)TabMultiNum.TabIN,
                        };
                        // Rows are appended to the field, so the list keeps them until
                        // ToolTip_Closed clears the collection.
                        viewItems_multi_selected_lst_tip.Add(multi);
                    }

                    #endregion


                    #region OUT
                    for (int kk = 0; kk < Common.D_N1_OUT_NUM; kk++)
                    {
                        CommonData.Multi_select multi = new CommonData.Multi_select
                        {
                            lst_row1_Text = (kk + 1).ToString(),
                            signalitem = MainWindow.m_CommonData.signalOUT_N[ID][kk],
                            Data = multiData.OUT_Data[kk],
                            select_tab = (int)TabMultiNum.TabOUT,
                        };
                        viewItems_multi_selected_lst_tip.Add(multi);
                    }

                    #endregion

                    #region FLG
                    for (int kk = 0; kk < Common.D_N1_FLG_NUM; kk++)
                    {
                        CommonData.Multi_select multi = new CommonData.Multi_select
                        {
                            lst_row1_Text = (kk + 1).ToString(),
                            signalitem = MainWindow.m_CommonData.signalFLAG_N[ID][kk],
                            Data = multiData.FLAG_Data[kk],
                            select_tab = (int)TabMultiNum.TabFLAG,

                        };
                        viewItems_multi_selected_lst_tip.Add(multi);
                    }

                    #endregion

                    // The list is bound through DataContext and capped at the main window's
                    // current height.
                    lst.DataContext = viewItems_multi_selected_lst_tip;
                    lst.MaxHeight = MainWindow.m_CommonData.main.ActualHeight;

                    //OLD_MUTLIだったら
                    if (signalItem.strName_origin.ToUpper().Contains("OLD_MULTI"))
                    {
                        Window_PointInit.txt_onoff.Visibility = Visibility.Collapsed;
                    }
                    // The group box, now detached from its window, becomes the second child of sp
                    // below the memo text.
                    sp.Children.Add(Window_PointInit.selected_bdr);
                    break;
                default:
                    {
                        // Other kinds are shown only when the selected signal has a memo. The
                        // check uses signalItem.strMemo, not the memo read from the signal tables
                        // above.
                        if (signalItem.strMemo == "")
                        {
                            tipCtrl.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            tipCtrl.Visibility = Visibility.Visible;
                        }

                    }
                    break;
            }
            // The stack is added on every path that gets this far, and the panel height is capped
            // at the main window's current height so that a long list stays within it.
            dock.Children.Add(sp);
            //ツールチップが実行されたときの強制リサイズ
            dock.MaxHeight = MainWindow.m_CommonData.main.ActualHeight;
        }

        /// <summary>
        /// ツールチップが閉じたら
        /// </summary>
        /// <param name="sender">ツールチップを米国とした人</param>
        /// <param name="e">パラメーター</param>
        private void ToolTip_Closed(object sender, RoutedEventArgs e)
        {
            // Emptying the DockPanel releases the borrowed group box and text, so the next opening
            // starts from nothing.
            DockPanel dock = (DockPanel)((ToolTip)sender).Content;
            // After the children are removed, the shared row collection is cleared and a full
            // garbage collection is forced.
            dock.Children.RemoveRange(0, dock.Children.Count);

            //新規複数信号、旧複数信号用
            viewItems_multi_selected_lst_tip.Clear();
            ////C#の明示的にメモリを解放したい場合は、
            ////System.GC.Collect()を呼び出して下さい
            GC.Collect();//プログラム全体のメモリ開放
        }
    }
}
