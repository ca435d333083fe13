/*
 * Builds an editor for one grouped multi-signal setting, chosen by the index passed to the
 * constructor, and lets the user change many signal entries at once. The constructor clears the
 * shared view lists held on MainWindow.m_CommonData and refills them. It wraps each global flag,
 * and each IN, OUT and FLG signal of every ID, in a Multi_select row, then binds the per-ID lists
 * to named list controls and all rows to selected_lst. The tab handlers record which ID tab and
 * which IN/OUT/FLG sub-tab is open, and the bulk check box and combo box use that pair to pick
 * which data array to overwrite. Each handler that changes data ends with
 * MainWindow.undo_redo_setting().
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace QuadeTec
{
    /// <summary>
    /// N_Multi_select_Pro_G.xaml の相互作用ロジック
    /// </summary>
    public partial class N_Multi_select_Pro_G : UserControl
    {
        /// <summary>
        /// Filled only through the write-only frmMain setter below; nothing in this control reads
        /// it.
        /// </summary>
        private MainWindow _frmMain;
		/// <summary>
		/// MainWindowインスタンス
		/// </summary>
		public MainWindow frmMain
        {
            set
            {
                this._frmMain = value;
            }
        }


        //設定番号
        int Num = 0;

        //選択しているタブ
        int Tab_ID_Select = 0;
        //選択したタブ
        int Tab_Select = 0;
        //スクロール可視結果
        private bool scroll = false;

        public N_Multi_select_Pro_G(int num)
        {
            InitializeComponent();

            // For 300 the constructor stops right after InitializeComponent, so no DataContext or
            // list bindings are set and Num keeps its default of 0, which the handlers then use as
            // their index.
            if(num == 300)
            {
                return;
            }

            //表示内容
            this.DataContext = MainWindow.m_CommonData.selectData_G.newMultiData[num];
            name_txt.Text = MainWindow.m_CommonData.signalNewMulti_G[num].strName;
            gabage.signalitem = MainWindow.m_CommonData.signalNewMulti_G[num];

            //// リスト表示
            MainWindow.m_CommonData.viewItems_multi_lst_GFLAG_G.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_IN_G.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_OUT_G.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_FLG_G.Clear();

            // 選択中の信号として表示する
            MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Clear();

            //まとめ機能フラグ
            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                // A global flag row pairs the signal definition with the setting's GFLAG_Data
                // entry at the same index i and shows i+1 as its number, so the first flag reads
                // "1". It goes both to the GFLAG list and to the combined selected list.
                CommonData.Multi_select add_Data = new CommonData.Multi_select
                {
                    // 表示内容のバインディング
                    lst_row1_Text = (i + 1).ToString(),
                    signalitem = MainWindow.m_CommonData.signalGFLAG_G[i],
                    Data = MainWindow.m_CommonData.selectData_G.newMultiData[num].GFLAG_Data[i],
                    select_tab = 0,
                };
                MainWindow.m_CommonData.viewItems_multi_lst_GFLAG_G.Add(add_Data);
                MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add(add_Data);
            }

            //ID機能信号IN・OUT・フラグ
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                // Three fresh collections are made per ID and appended, so position i in each
                // outer list always belongs to ID i+1. Later indexing with [i] depends on this
                // append order.
                ObservableCollection<CommonData.Multi_select> items_lstIN = new ObservableCollection<CommonData.Multi_select>();
                ObservableCollection<CommonData.Multi_select> items_lstOUT = new ObservableCollection<CommonData.Multi_select>();
                ObservableCollection<CommonData.Multi_select> items_lstFLG = new ObservableCollection<CommonData.Multi_select>();

                MainWindow.m_CommonData.viewItems_multi_lst_IN_G.Add(items_lstIN);
                MainWindow.m_CommonData.viewItems_multi_lst_OUT_G.Add(items_lstOUT);
                MainWindow.m_CommonData.viewItems_multi_lst_FLG_G.Add(items_lstFLG);

                for (int n = 0; n < Common.D_N1_IN_NUM; n++)
                {
                    // select_tab marks the kind of signal a row holds: 0 for IN (and for global
                    // flags above), 1 for OUT, 2 for FLG.
                    CommonData.Multi_select add_Data = new CommonData.Multi_select
                    {
                        // 表示内容のバインディング
                        lst_row1_Text = (n + 1).ToString(),
                        signalitem = MainWindow.m_CommonData.signalIN_N[i][n],
                        Data = MainWindow.m_CommonData.selectData_G.newMultiData[num].IN_Data[i][n],
                        select_tab = 0,
                    };
                    MainWindow.m_CommonData.viewItems_multi_lst_IN_G[i].Add(add_Data);
                    MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add(add_Data);
                }
                for (int n = 0; n < Common.D_N1_OUT_NUM; n++)
                {
                    CommonData.Multi_select add_Data = new CommonData.Multi_select
                    {
                        // 表示内容のバインディング
                        lst_row1_Text = (n + 1).ToString(),
                        signalitem = MainWindow.m_CommonData.signalOUT_N[i][n],
                        Data = MainWindow.m_CommonData.selectData_G.newMultiData[num].OUT_Data[i][n],
                        select_tab = 1,
                    };
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT_G[i].Add(add_Data);
                    MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add(add_Data);
                }
                for (int n = 0; n < Common.D_N1_FLG_NUM; n++)
                {
                    CommonData.Multi_select add_Data = new CommonData.Multi_select
                    {
                        // 表示内容のバインディング
                        lst_row1_Text = (n + 1).ToString(),
                        signalitem = MainWindow.m_CommonData.signalFLAG_N[i][n],
                        Data = MainWindow.m_CommonData.selectData_G.newMultiData[num].FLAG_Data[i][n],
                        select_tab = 2,
                    };
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG_G[i].Add(add_Data);
                    MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add(add_Data);
                }

                // Element names are built from the one-based ID, so for i = 0 the lookups are
                // "lstMulti_IN_ID1", "lstMulti_OUT_ID1" and "lstMulti_FLG_ID1". There must be one
                // such element per ID up to D_N1_NUM, because a missing name makes the as-cast
                // yield null and the DataContext assignment below throws a NullReferenceException.
                string str_ID = "";

                Multi_Select_List lst_IN = new Multi_Select_List();
                Multi_Select_List lst_OUT = new Multi_Select_List();
                Multi_Select_List lst_FLAG = new Multi_Select_List();

                // IDアルファベット名称
                str_ID  = "ID" + (i + 1).ToString();

                lst_IN = this.FindName("lstMulti_IN_" + str_ID) as Multi_Select_List;
                lst_OUT = this.FindName("lstMulti_OUT_" + str_ID) as Multi_Select_List;
                lst_FLAG = this.FindName("lstMulti_FLG_" + str_ID) as Multi_Select_List;

                lst_IN.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_IN_G[i];
                lst_OUT.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_OUT_G[i];
                lst_FLAG.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_FLG_G[i];
            }

            // selected_lst gets every row built above: the global flags first, then for each ID
            // its IN, OUT and FLG rows in that order.
            lstMulti_GFLG.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_GFLAG_G;
            selected_lst.DataContext = MainWindow.m_CommonData.viewItems_multi_selected_lst_G;

            // Stored last; the memo and bulk-change handlers index newMultiData and
            // signalNewMulti_G with it.
            Num = num;
        }
        /// <summary>
        /// タブ切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tab_set_ALL_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl target_Tab = (TabControl)sender;
            // Index 0 is the global flag tab and higher indices are ID tabs, so the bulk handlers
            // subtract 1 to get the zero-based ID.
            Tab_ID_Select = target_Tab.SelectedIndex;
        }

        /// <summary>
        /// タブ切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tab_set_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl target_Tab = (TabControl)sender;
            // Used with 0 = IN, 1 = OUT, 2 = FLG in the switch blocks of check_Click and
            // cmb_SelectionChanged.
            Tab_Select = target_Tab.SelectedIndex;
        }

        /// <summary>
        /// 選択中の信号項目変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selected_lst_LayoutUpdated(object sender, System.EventArgs e)
        {
            // Runs after every layout pass and stretches the third column over whatever width the
            // first two leave free.
            GridView gridView1 = selected_lst.View as GridView;                 //GridView.View

            // Both leading columns are zero wide before the list is measured, and sizing from
            // those values would set a wrong width.
            if(gridView1.Columns[0].ActualWidth == 0 && gridView1.Columns[1].ActualWidth == 0)
            {
                return;
            }

            // A bigger margin is kept when a scroll bar is showing, or when there are over 15 rows
            // and one is expected. Example: list width 500 with columns of 100 and 150 leaves 250,
            // which is over 100, so column 2 becomes 223 in this case or 240 otherwise. When the
            // room left is 100 or less, the width stays as it is.
            if (scroll == true || MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Count > 15)
            {
                if((selected_lst.ActualWidth - (gridView1.Columns[0].ActualWidth + gridView1.Columns[1].ActualWidth) -100) > 0)
                {
                    gridView1.Columns[2].Width = (selected_lst.ActualWidth - (gridView1.Columns[0].ActualWidth + gridView1.Columns[1].ActualWidth)) - 27;
                }
            }
            else
            {
                if ((selected_lst.ActualWidth - (gridView1.Columns[0].ActualWidth + gridView1.Columns[1].ActualWidth) - 100) > 0)
                {
                    gridView1.Columns[2].Width = (selected_lst.ActualWidth - (gridView1.Columns[0].ActualWidth + gridView1.Columns[1].ActualWidth)) - 10;
                }
            }
        }
        /// <summary>
        /// スクロールバー可視化制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollBar_Loaded(object sender, RoutedEventArgs e)
        {
            // Only scroll bars that sit inside a ScrollViewer templated by a ListView get the
            // visibility handler. The single scroll field is shared, so whichever list's bar
            // changed last decides its value.
            ScrollBar target_sb = (ScrollBar)sender;

            if (target_sb.TemplatedParent is ScrollViewer)
            {
                if (((ScrollViewer)target_sb.TemplatedParent).TemplatedParent is ListView)
                {
                    // ここでイベントを登録する
                    target_sb.IsVisibleChanged += Sb_IsVisibleChanged;
                }
            }
        }

        /// <summary>
        /// スクロールビュー可視化時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sb_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ScrollBar sb = (ScrollBar)sender;
            //条件処理
            scroll = sb.IsVisible;
        }

        /// <summary>
        /// スクロールバー制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // Attaches Sv_ScrollChanged only to scroll viewers that belong to a ListView template.
            ScrollViewer target_sv = (ScrollViewer)sender;

            if (target_sv.TemplatedParent is ListView)
            {
                // ここでイベントを登録する
                target_sv.ScrollChanged += Sv_ScrollChanged;
            }
        }

        /// <summary>
        /// スクロール体制変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sv_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the memo editor modally with the setting's name and current memo. After it closes,
        /// str_Text is written back unconditionally and an undo step is recorded.
        /// </summary>
        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            //コメント文
            string str_summary = MainWindow.m_CommonData.signalNewMulti_G[Num].strMemo;

            UserControls.Memo_Edit_Window window = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalNewMulti_G[Num].strName, str_summary);
            //Ownerの指定
            window.Owner = Window.GetWindow(this);
            window.ShowDialog();

            MainWindow.m_CommonData.signalNewMulti_G[Num].Set_strMemo(window.str_Text);

            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// 一括変更チェックボックス変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void check_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            // Check state maps to the strings "1" and "0", which is how the check field stores it.
            string str_check = "0";

            int selecttab = 0;

            if (checkBox.IsChecked == true)
            {
                str_check = "1";
            }
            else
            {
                str_check = "0";
            }

            // Example: on the first tab (index 0) this gives -1, so every global flag is set. On
            // tab 2 it gives 1, so the second ID's IN, OUT or FLG array is changed according to
            // Tab_Select.
            selecttab = Tab_ID_Select - 1;

            if(selecttab < 0)
            {
                for(int i = 0; i < Common.D_GFLG_NUM; i++)
                {
					MainWindow.m_CommonData.selectData_G.newMultiData[Num].GFLAG_Data[i].check = str_check;
				}
            }
            else
            {
                // An unexpected sub-tab index falls to default and changes nothing, but an undo
                // step is still recorded below.
                switch (Tab_Select)
                {
                    case 0:
                        for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        {
							MainWindow.m_CommonData.selectData_G.newMultiData[Num].IN_Data[selecttab][i].check = str_check;
						}
                        break;

                    case 1:
                        for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        {
							MainWindow.m_CommonData.selectData_G.newMultiData[Num].OUT_Data[selecttab][i].check = str_check;
						}
                        break;

                    case 2:
                        for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        {
							MainWindow.m_CommonData.selectData_G.newMultiData[Num].FLAG_Data[selecttab][i].check = str_check;
						}
                        break;

                    default:
                        break;
                }

            }

            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// 一括変更リストコンボボックス変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            int onoff = 0;
            int selecttab = 0;

            // Only the first two entries map to onoff 0 and 1. Any other index, such as -1 when
            // the selection is cleared, returns early without changing data or recording undo.
            if (comboBox.SelectedIndex == 0)
            {
                onoff = 0;
            }
            else if(comboBox.SelectedIndex == 1)
            {
                onoff = 1;
            }
            else
            {
                return;
            }

            // Same target choice as check_Click: the first tab means global flags, otherwise one
            // ID and the open sub-tab.
            selecttab = Tab_ID_Select - 1;

            if (selecttab < 0)
            {
                for (int i = 0; i < Common.D_GFLG_NUM; i++)
                {
					MainWindow.m_CommonData.selectData_G.newMultiData[Num].GFLAG_Data[i].onoff = onoff;
				}
            }
            else
            {
                switch (Tab_Select)
                {
                    case 0:
                        for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        {
							MainWindow.m_CommonData.selectData_G.newMultiData[Num].IN_Data[selecttab][i].onoff = onoff;
						}
                        break;

                    case 1:
                        for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        {
							MainWindow.m_CommonData.selectData_G.newMultiData[Num].OUT_Data[selecttab][i].onoff = onoff;
						}
                        break;

                    case 2:
                        for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        {
							MainWindow.m_CommonData.selectData_G.newMultiData[Num].FLAG_Data[selecttab][i].onoff = onoff;
						}
                        break;

                    default:
                        break;
                }

            }

            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// AND/OR 変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            // Only records undo state; this handler changes no data itself.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// 右クリックメニュー ON/OFF変更クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The context menu's DataContext is the Multi_select row it was opened on, so the edit
            // reaches that row's Data.
            CommonData.Multi_select onoff = (CommonData.Multi_select)((e.Source as MenuItem).Parent as ContextMenu).DataContext;

            // Toggles: 0 becomes 1, and any other value, not only 1, becomes 0.
            if(onoff.Data.onoff == 0)
            {
                onoff.Data.onoff = 1;
            }
            else
            {
                onoff.Data.onoff = 0;
            }

            MainWindow.undo_redo_setting();
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            // Unlike the toggle above, this always clears the row's check to "0" whatever it was
            // before.
            CommonData.Multi_select chk_flg = (CommonData.Multi_select)((e.Source as MenuItem).Parent as ContextMenu).DataContext;
            chk_flg.Data.check = "0";

            MainWindow.undo_redo_setting();
        }
    }
}
