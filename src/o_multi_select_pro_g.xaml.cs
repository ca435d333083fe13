/*
 * Builds an editor for one stored multi-select entry, chosen by the constructor's index, and lets
 * the user change it in bulk or item by item. The constructor rebuilds the shared view collections
 * in MainWindow.m_CommonData. The global flags get one list, and each ID from 1 to Common.D_N1_NUM
 * gets IN, OUT and FLG lists, which are bound to named list controls. Every row also goes into one
 * combined list shown in selected_lst. The tab handlers record which ID tab and which IN/OUT/FLG
 * tab are selected, and the checkbox and combo handlers use those two indexes to choose which
 * group to change. Every edit handler ends with MainWindow.undo_redo_setting().
 */
using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace QuadeTec
{
  /// <summary>
  /// 常用設定 マルチセレクトリスト
  /// </summary>
    public partial class O_Multi_select_Pro_G : UserControl
    {
        //インデックス
        private int Num;

        // タブ選択番号
        private int Tab_ID_Select;

        // タブ選択番号
        private int Tab_Select;

        // メインフォーム参照用変数
        private MainWindow _frmMain;
        public MainWindow frmMain { set { _frmMain = value; } }
        /// <summary>
        /// Set when a scroll bar inside a ListView template changes visibility, and read when the
        /// selected list is resized. Every hooked scroll bar writes this one flag, whether
        /// horizontal or vertical, so the last visibility change wins.
        /// </summary>
        private bool scroll = false; 

        /// <summary>
        /// フォーム初期化	
        /// </summary>
        /// <param name="num"></param>
        public O_Multi_select_Pro_G( int num )
        {
            InitializeComponent();
            // For 300 the control stops after InitializeComponent and binds nothing. Num is then
            // still 0, so the memo and bulk-edit handlers act on entry 0.
            if( num == 300 ){
                return;
            }
            //マルチセレクトリストのデータバインド
            this.DataContext = MainWindow.m_CommonData.selectData_G.oldMultiData[num];
            name_txt.Text = MainWindow.m_CommonData.signalOldMulti_G[num].strName;
            gabage.signalitem = MainWindow.m_CommonData.signalOldMulti_G[num];
            //クリア
            MainWindow.m_CommonData.viewItems_multi_lst_GFLAG_G.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_IN_G.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_OUT_G.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_FLG_G.Clear();
            MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Clear();
            //GFLAGの取得
            for( int i = 0; i < Common.D_GFLG_NUM; i++ ){
                // Each GFLAG row is added both to the GFLAG list and to the combined selected
                // list. Its number label counts from 1, so index 0 shows "1".
                CommonData.Multi_select tmp = new CommonData.Multi_select{
                    lst_row1_Text = ( i + 1 ).ToString(),
                    signalitem = MainWindow.m_CommonData.signalGFLAG_G[i],
                    Data = MainWindow.m_CommonData.selectData_G.oldMultiData[num].GFLAG_Data[i],
                    select_tab = 0
                };
                MainWindow.m_CommonData.viewItems_multi_lst_GFLAG_G.Add( tmp );
                MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add( tmp );
            }
            //N1～N8の取得
            for( int i = 0; i < Common.D_N1_NUM; i++ ){
                // Each ID gets three new collections, appended in loop order. This keeps index i
                // in the IN, OUT and FLG outer lists lined up with index i of signalIN_N,
                // signalOUT_N and signalFLAG_N and of the entry's data arrays.
                ObservableCollection<CommonData.Multi_select> _list_IN = new ObservableCollection<CommonData.Multi_select>();
                ObservableCollection<CommonData.Multi_select> _list_OUT = new ObservableCollection<CommonData.Multi_select>();
                ObservableCollection<CommonData.Multi_select> _list_FLG = new ObservableCollection<CommonData.Multi_select>();
                MainWindow.m_CommonData.viewItems_multi_lst_IN_G.Add( _list_IN );
                MainWindow.m_CommonData.viewItems_multi_lst_OUT_G.Add( _list_OUT );
                MainWindow.m_CommonData.viewItems_multi_lst_FLG_G.Add( _list_FLG );

                for( int j = 0; j < Common.D_N1_IN_NUM; j++ ){
                    // select_tab is 0 for IN rows, 1 for OUT rows and 2 for FLG rows, matching the
                    // Tab_Select values that check_Click and cmb_SelectionChanged switch on.
                    CommonData.Multi_select tmp_in = new CommonData.Multi_select{
                        lst_row1_Text = ( j + 1 ).ToString(),
                        signalitem = MainWindow.m_CommonData.signalIN_N[i][j],
                        Data = MainWindow.m_CommonData.selectData_G.oldMultiData[num].IN_Data[i][j],
                        select_tab = 0
                    };
                    MainWindow.m_CommonData.viewItems_multi_lst_IN_G[i].Add( tmp_in );
                    MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add( tmp_in );
                }
                for( int j = 0; j < Common.D_N1_OUT_NUM; j++ ){
                    CommonData.Multi_select tmp_out = new CommonData.Multi_select{
                        lst_row1_Text = ( j + 1 ).ToString(),
                        signalitem = MainWindow.m_CommonData.signalOUT_N[i][j],
                        Data = MainWindow.m_CommonData.selectData_G.oldMultiData[num].OUT_Data[i][j],
                        select_tab = 1
                    };
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT_G[i].Add( tmp_out );
                    MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add( tmp_out );
                }
                for( int j = 0; j < Common.D_N1_FLG_NUM; j++ ){
                    CommonData.Multi_select tmp_flg = new CommonData.Multi_select{
                        lst_row1_Text = ( j + 1 ).ToString(),
                        signalitem = MainWindow.m_CommonData.signalFLAG_N[i][j],
                        Data = MainWindow.m_CommonData.selectData_G.oldMultiData[num].FLAG_Data[i][j],
                        select_tab = 2
                    };
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG_G[i].Add( tmp_flg );
                    MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Add( tmp_flg );
                }
                //各名称取得
                string strName = "";
                Multi_Select_List _lstMulti_IN = new Multi_Select_List();
                Multi_Select_List _lstMulti_OUT = new Multi_Select_List();
                Multi_Select_List _lstMulti_FLG = new Multi_Select_List();
                // The control names are built from the 1-based ID. For i = 0 this looks up
                // lstMulti_IN_ID1, lstMulti_OUT_ID1 and lstMulti_FLG_ID1, so the XAML must define
                // all three names for every ID up to Common.D_N1_NUM.
                strName = "ID" + ( i + 1 ).ToString();
                _lstMulti_IN = FindName( "lstMulti_IN_" + strName ) as Multi_Select_List;
                _lstMulti_OUT = FindName( "lstMulti_OUT_" + strName ) as Multi_Select_List;
                _lstMulti_FLG = FindName( "lstMulti_FLG_" + strName ) as Multi_Select_List;

                // マルチセレクトリストにデータバインド
                _lstMulti_IN.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_IN_G[i];
                _lstMulti_OUT.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_OUT_G[i];
                _lstMulti_FLG.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_FLG_G[i];
            }

            lstMulti_GFLG.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_GFLAG_G;
            // マルチセレクトリストにデータバインド
            selected_lst.DataContext = MainWindow.m_CommonData.viewItems_multi_selected_lst_G;

            // Num is stored only at the end, and the later handlers use it to reach
            // signalOldMulti_G and oldMultiData.
            Num = num;
        }

        /// <summary>
        /// タブ切り替え処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tab_set_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            TabControl _sender = (TabControl)sender;
            // Keeps the inner tab index: 0 for IN, 1 for OUT, 2 for FLG. It stays 0 until the
            // first change.
            Tab_Select = _sender.SelectedIndex;
        }

        /// <summary>
        /// タブ切り替え処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tab_set_ALL_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            TabControl _sender = (TabControl)sender;
            // Keeps the outer tab index, where 0 means the global flags and 1 or more means ID 1
            // and up. The bulk handlers subtract 1 from it.
            Tab_ID_Select = _sender.SelectedIndex;
        }

        /// <summary>
        /// リストボックスのサイズ調整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selected_lst_LayoutUpdated( object sender, EventArgs e )
        {
            var gridView = selected_lst.View as GridView;

            // Both column widths are 0 before the GridView has been measured, and resizing then
            // would use meaningless values.
            if( gridView.Columns[0].ActualWidth == 0 && gridView.Columns[1].ActualWidth == 0 ){
                return;
            }

            // If the scroll bar is visible, or the combined list has more than 15 rows, column 1
            // is given a narrower width. For example, with a list 400 wide and column 0 at 50,
            // column 1 becomes 400 - 50 - 27 = 323.
            if( scroll || MainWindow.m_CommonData.viewItems_multi_selected_lst_G.Count > 15 ){
                if( selected_lst.ActualWidth - gridView.Columns[0].ActualWidth - 100 > 0 ){
                    gridView.Columns[1].Width = selected_lst.ActualWidth - gridView.Columns[0].ActualWidth - 27;
                }
            }
            else{
                // Without a scroll bar, column 1 grows only while more than 100 of the width is
                // unused. With a list 400 wide, column 0 at 50 and column 1 at 120, 130 is left
                // over, so column 1 becomes 400 - 50 - 10 = 340. Once 340 is set, the test gives
                // -90 and no further change happens.
                if( selected_lst.ActualWidth - gridView.Columns[0].ActualWidth - gridView.Columns[1].ActualWidth - 100 > 0 ){
                    gridView.Columns[1].Width = selected_lst.ActualWidth - gridView.Columns[0].ActualWidth - 10;
                }
            }

        }

        private void ScrollBar_Loaded( object sender, RoutedEventArgs e )
        {
            var scrollBar = sender as ScrollBar;
            // The handler is hooked only for scroll bars that belong to a ScrollViewer whose
            // templated parent is a ListView. Other scroll bars in the control leave the scroll
            // flag alone.
            if( scrollBar.TemplatedParent is ScrollViewer scrollViewer ){
                if( scrollViewer.TemplatedParent is ListView ){
                    scrollBar.IsVisibleChanged += Sb_IsVisibleChanged;
                }
            }
        }

        /// <summary>
        /// スクロールバーの表示状態の変化時に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sb_IsVisibleChanged( object sender, DependencyPropertyChangedEventArgs e )
        {
            var scrollBar = sender as ScrollBar;
            // Only the visibility is stored. The next LayoutUpdated pass reads it when it
            // recomputes column 1.
            scroll = scrollBar.IsVisible;
        }

        private void ScrollViewer_Loaded( object sender, RoutedEventArgs e )
        {
            var scrollViewer = sender as ScrollViewer;
            // Only ScrollViewers inside a ListView template get the ScrollChanged handler.
            if( scrollViewer.TemplatedParent is ListView ){
                scrollViewer.ScrollChanged += Sv_ScrollChanged;
            }
        }

        private void Sv_ScrollChanged( object sender, ScrollChangedEventArgs e )
        {
        }

        /// <summary>
        /// メモ欄を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_MouseUp( object sender, MouseButtonEventArgs e )
        {
            // The memo and name come from the stored signal at Num, and the dialog edits a copy of
            // that text.
            string _memo = MainWindow.m_CommonData.signalOldMulti_G[Num].strMemo;

            var memoWindow = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOldMulti_G[Num].strName, _memo);
            memoWindow.Owner = Window.GetWindow( this );
            memoWindow.ShowDialog();
            //リストの上書き
            MainWindow.m_CommonData.signalOldMulti_G[Num].Set_strMemo( memoWindow.str_Text );
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// すべて指定アラームチェックボックス変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void check_Click( object sender, RoutedEventArgs e )
        {
            CheckBox _sender = (CheckBox)sender;
            string _check = "1";
            int _select = 0;



            // A checked box writes "1" to every item in the chosen group, and an unchecked or
            // indeterminate box writes "0".
            if( _sender.IsChecked == true ){
                _check = "1";
            }
            else{
                _check = "0";
            }

            // Outer tab 0 gives -1, which selects the global flags. Tab k gives array index k - 1.
            // For example, Tab_ID_Select = 3 with Tab_Select = 1 sets the check of every
            // OUT_Data[2] item.
            _select = Tab_ID_Select - 1;

            //ゼロの時は、グローバルフラグ
            if( _select < 0 ){
                for( int i = 0; i < Common.D_GFLG_NUM; i++ ){
                    MainWindow.m_CommonData.selectData_G.oldMultiData[Num].GFLAG_Data[i].check = _check;
                }
            }
            else{
                // Any Tab_Select other than 0, 1 or 2 changes nothing, but the undo/redo call
                // below still runs.
                switch( Tab_Select ){
                    case 0:
                        for( int i = 0; i < Common.D_N1_IN_NUM; i++ ){
                            MainWindow.m_CommonData.selectData_G.oldMultiData[Num].IN_Data[_select][i].check = _check;
                        }
                        break;
                    case 1:
                        for( int i = 0; i < Common.D_N1_OUT_NUM; i++ ){
                            MainWindow.m_CommonData.selectData_G.oldMultiData[Num].OUT_Data[_select][i].check = _check;
                        }
                        break;
                    case 2:
                        for( int i = 0; i < Common.D_N1_FLG_NUM; i++ ){
                            MainWindow.m_CommonData.selectData_G.oldMultiData[Num].FLAG_Data[_select][i].check = _check;
                        }
                        break;
                    default:
                        break;
                }
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// 一括ON/OFF変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            ComboBox _sender = ( ComboBox )sender;
            int _onoff = 0;
            int _select = 0;//ゼロが共通、１～８がN1～８を表す


            // Only combo indexes 0 and 1 map to an on/off value. Any other index, such as -1 when
            // the selection is cleared, returns before any data is changed or any undo/redo step
            // is recorded.
            if( _sender.SelectedIndex == 0 ){
                _onoff = 0;
            }
            else if( _sender.SelectedIndex == 1 ){
                _onoff = 1;
            }
            else{
                return;
            }

            // The group is chosen the same way as in check_Click. An outer tab of 0 targets all
            // Common.D_GFLG_NUM global flags, and otherwise the inner tab picks the IN, OUT or FLG
            // array for ID Tab_ID_Select.
            _select = Tab_ID_Select - 1;

            //ゼロの時は、グローバルフラグ
            if( _select < 0 ){
                for( int i = 0; i < Common.D_GFLG_NUM; i++ ){
                    MainWindow.m_CommonData.selectData_G.oldMultiData[Num].GFLAG_Data[i].onoff = _onoff;
                }
            }
            else{
                switch( Tab_Select ){
                    case 0:
                        for( int i = 0; i < Common.D_N1_IN_NUM; i++ ){
                            MainWindow.m_CommonData.selectData_G.oldMultiData[Num].IN_Data[_select][i].onoff = _onoff;
                        }
                        break;
                    case 1:
                        for( int i = 0; i < Common.D_N1_OUT_NUM; i++ ){
                            MainWindow.m_CommonData.selectData_G.oldMultiData[Num].OUT_Data[_select][i].onoff = _onoff;
                        }
                        break;
                    case 2:
                        for( int i = 0; i < Common.D_N1_FLG_NUM; i++ ){
                            MainWindow.m_CommonData.selectData_G.oldMultiData[Num].FLAG_Data[_select][i].onoff = _onoff;
                        }
                        break;
                    default:
                        break;
                }
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// AND/OR 変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Click( object sender, RoutedEventArgs e )
        {
            // The AND/OR value is not read here. The handler only records an undo/redo step after
            // the click.
            MainWindow.undo_redo_setting();
        }

        private void MenuItem_Click( object sender, RoutedEventArgs e )
        {
            // The row item is taken from the DataContext of the ContextMenu that owns the clicked
            // MenuItem, so the menu must be the MenuItem's direct parent and its DataContext must
            // be a CommonData.Multi_select.
            var _data = (CommonData.Multi_select)((ContextMenu)((MenuItem)e.Source).Parent).DataContext;
            // This toggles the value: 0 becomes 1, and any other value, not just 1, becomes 0.
            if( _data.Data.onoff == 0 )
                _data.Data.onoff = 1;
            else
                _data.Data.onoff = 0;
            MainWindow.undo_redo_setting();
        }

        private void MenuItem_Click_1( object sender, RoutedEventArgs e )
        {
            var _data = (CommonData.Multi_select)((ContextMenu)((MenuItem)e.Source).Parent).DataContext;
            // The check is always set to "0", whatever its old value; it is never toggled.
            _data.Data.check = "0";
            MainWindow.undo_redo_setting();
        }
    }
}
