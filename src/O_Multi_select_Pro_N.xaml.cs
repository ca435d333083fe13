/*
 * Edits one stored multi-signal entry, index num, for unit _ID in the shared
 * MainWindow.m_CommonData. The constructor rebuilds that unit's shared IN, OUT and FLG row lists,
 * plus one combined list, from the entry's IN_Data, OUT_Data and FLAG_Data, and binds the list
 * views to them. The tab handlers record the active tab, and the bulk check and on/off handlers
 * use it to choose which group to change. Scroll bar visibility is kept in a field that the
 * column-resizing logic reads. Each handler that edits data ends by calling
 * MainWindow.undo_redo_setting.
 */
using QuadeTec.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace QuadeTec
{
    #region マルチ設定
    public partial class O_Multi_select_Pro_N : UserControl
    {
        public MainWindow frmMain { set { _frmMain = value; } }
        /// <summary>
        /// Index of the edited entry in oldMultiData and signalOldMulti_N. It is set at the end of
        /// the constructor and stays 0 when num is 300.
        /// </summary>
        private int Num;
        /// <summary>
        /// Set by tab_set_ALL_SelectionChanged; the bulk handlers copy it but do not branch on it.
        /// </summary>
        private int Tab_ID_Select;
        /// <summary>
        /// Selected inner tab; the switch cases read 0 as IN, 1 as OUT and 2 as FLG.
        /// </summary>
        private int Tab_Select;
        MainWindow _frmMain;
        int _ID;
        /// <summary>
        /// Handlers read _ID each time they run, so setting this after construction redirects later
        /// edits to another unit.
        /// </summary>
        public int ID { set { _ID = value; } }


        public O_Multi_select_Pro_N(int num, int _id)
        {
            InitializeComponent();
            _ID = _id;
            // For 300, only InitializeComponent and _ID take effect: there is no DataContext, the
            // lists are not rebuilt and Num stays 0.
            if (num == 300)
                return;

            this.DataContext = MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[num];
            name_txt.Text = MainWindow.m_CommonData.signalOldMulti_N[_ID][num].strName;
            gabage.signalitem = MainWindow.m_CommonData.signalOldMulti_N[_ID][num];

            // These lists are shared per _ID. Clearing and refilling them also changes what any
            // other view bound to the same lists shows.
            MainWindow.m_CommonData.viewItems_multi_lst_IN_N[_ID].Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_OUT_N[_ID].Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_FLG_N[_ID].Clear();
            MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Clear();

            // Rows are numbered from 1, so i = 0 shows "1". select_tab matches the Tab_Select
            // numbering. The combined list gets all IN rows, then OUT, then FLG, so its count is
            // D_N1_IN_NUM + D_N1_OUT_NUM + D_N1_FLG_NUM.
            for (int i = 0; i < Common.D_N1_IN_NUM; i++)
            {
                CommonData.Multi_select multi_Temp = new CommonData.Multi_select();
                multi_Temp.lst_row1_Text = (i + 1).ToString();
                multi_Temp.signalitem = MainWindow.m_CommonData.signalIN_N[_ID][i];
                multi_Temp.Data = MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[num].IN_Data[i];
                multi_Temp.select_tab = 0;
                MainWindow.m_CommonData.viewItems_multi_lst_IN_N[_ID].Add(multi_Temp);
                MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Add(multi_Temp);
            }
            for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
            {
                CommonData.Multi_select multi_Temp = new CommonData.Multi_select();
                multi_Temp.lst_row1_Text = (i + 1).ToString();
                multi_Temp.signalitem = MainWindow.m_CommonData.signalOUT_N[_ID][i];
                multi_Temp.Data = MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[num].OUT_Data[i];
                multi_Temp.select_tab = 1;
                MainWindow.m_CommonData.viewItems_multi_lst_OUT_N[_ID].Add(multi_Temp);
                MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Add(multi_Temp);
            }
            for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
            {
                CommonData.Multi_select multi_Temp = new CommonData.Multi_select();
                multi_Temp.lst_row1_Text = (i + 1).ToString();
                multi_Temp.signalitem = MainWindow.m_CommonData.signalFLAG_N[_ID][i];
                multi_Temp.Data = MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[num].FLAG_Data[i];
                multi_Temp.select_tab = 2;
                MainWindow.m_CommonData.viewItems_multi_lst_FLG_N[_ID].Add(multi_Temp);
                MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Add(multi_Temp);
            }

            lstMulti_IN.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_IN_N[_ID];
            lstMulti_OUT.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_OUT_N[_ID];
            lstMulti_FLG.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_FLG_N[_ID];

            selected_lst.DataContext = MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID];
            Num = num;
        }

        private void tab_set_ALL_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl ts = (TabControl)sender;
            Tab_ID_Select = ts.SelectedIndex;
        }

        private void tab_set_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl ts = (TabControl)sender;
            Tab_Select = ts.SelectedIndex;
        }

        /// <summary>
        /// Makes column 1 fill the list width that column 0 leaves. Example: width 400 and column 0
        /// at 50 with the scroll bar shown gives 400 − 50 − 27 = 323. Without the scroll bar, and
        /// with column 1 at 200, the test is 400 − 50 − 200 − 100 = 50 &gt; 0, so column 1 becomes
        /// 340. On the next pass the test gives −90, so resizing stops.
        /// </summary>
        private void selected_lst_LayoutUpdated(object sender, EventArgs e)
        {
            GridView gView = selected_lst.View as GridView;

            // Both widths are zero before the columns are laid out, so nothing is resized yet.
            if ((gView.Columns[0].ActualWidth == 0) && (gView.Columns[1].ActualWidth == 0))
                return;

            // More than 15 rows is treated like a visible scroll bar, so the wider 27 margin is
            // kept.
            if ((scroll == true) || (MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Count > 15))
            {
                if ((selected_lst.ActualWidth - gView.Columns[0].ActualWidth - 100) > 0)
                    gView.Columns[1].Width = selected_lst.ActualWidth - gView.Columns[0].ActualWidth - 27;
            }
            else
            {
                if ((selected_lst.ActualWidth - gView.Columns[0].ActualWidth - gView.Columns[1].ActualWidth - 100) > 0)
                    gView.Columns[1].Width = selected_lst.ActualWidth - gView.Columns[0].ActualWidth - 10;
            }
        }

        /// <summary>
        /// Hooks every scroll bar, horizontal or vertical, inside any ListView in this control.
        /// They all write the single scroll field, which holds the latest visibility change from
        /// any of them.
        /// </summary>
        private void ScrollBar_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollBar sb = (ScrollBar)sender;
            if ((sb.TemplatedParent is ScrollViewer) && ((sb.TemplatedParent as ScrollViewer).TemplatedParent != null) && ((sb.TemplatedParent as ScrollViewer).TemplatedParent is ListView))
            {
                sb.IsVisibleChanged += Sb_IsVisibleChanged;
            }
        }

        bool scroll = false;
        private void Sb_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ScrollBar sb = (ScrollBar)sender;
            scroll = sb.IsVisible;
        }

        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer sv = (ScrollViewer)sender;
            if ((sv.TemplatedParent is ListView))
            {
                sv.ScrollChanged += Sv_ScrollChanged;
            }
        }

        private void Sv_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        /// <summary>
        /// Opens a modal memo editor with the entry's name and current memo. When it closes, its
        /// text is written back without a check and the undo state is recorded.
        /// </summary>
        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            string memo = MainWindow.m_CommonData.signalOldMulti_N[_ID][Num].strMemo;
            QuadeTec.UserControls.Memo_Edit_Window memo_window = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOldMulti_N[_ID][Num].strName, memo);
            memo_window.Owner = Window.GetWindow(this);
            memo_window.ShowDialog();
            MainWindow.m_CommonData.signalOldMulti_N[_ID][Num].Set_strMemo(memo_window.str_Text);

            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Applies the clicked box's state to every item of the active group as the string "1" or
        /// "0". An indeterminate (null) state counts as "0".
        /// </summary>
        private void check_Click(object sender, RoutedEventArgs e)
        {
            CheckBox check_sender = (CheckBox)sender;
            string check_f = "0";

            if (check_sender.IsChecked == true)
                check_f = "1";
            else
                check_f = "0";

            int tab_id = Tab_ID_Select;
            int tab = Tab_Select;

            // A tab value outside 0 to 2 changes nothing, but the undo state is still recorded.
            switch (tab)
            {
                case 0:
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[Num].IN_Data[i].check = check_f;
                    break;
                case 1:
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[Num].OUT_Data[i].check = check_f;
                    break;
                case 2:
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[Num].FLAG_Data[i].check = check_f;
                    break;
                default:
                    break;
            }

            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Sets onoff for every item of the active group to the chosen index.
        /// </summary>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            int index_t = 0;
            // Only indices 0 and 1 apply. A cleared selection (−1) returns before any change or
            // undo record.
            if (cb.SelectedIndex == 0)
                index_t = 0;
            else if (cb.SelectedIndex == 1)
                index_t = 1;
            else
                return;

            int tab_id = Tab_ID_Select;
            int tab = Tab_Select;

            switch (tab)
            {
                case 0:
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[Num].IN_Data[i].onoff = index_t;
                    break;
                case 1:
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[Num].OUT_Data[i].onoff = index_t;
                    break;
                case 2:
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].oldMultiData[Num].FLAG_Data[i].onoff = index_t;
                    break;
                default:
                    break;
            }

            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Only records the undo state.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// The row comes from the context menu's DataContext. onoff toggles so that 0 becomes 1 and
        /// any other value becomes 0.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            CommonData.Multi_select contextobj = (CommonData.Multi_select)(((e.Source as MenuItem).Parent as ContextMenu).DataContext);
            if (contextobj.Data.onoff == 0)
                contextobj.Data.onoff = 1;
            else
                contextobj.Data.onoff = 0;
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Unchecks the row by setting its check to "0", then records the undo state.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            CommonData.Multi_select contextobj = (CommonData.Multi_select)(((e.Source as MenuItem).Parent as ContextMenu).DataContext);
            contextobj.Data.check = "0";
            MainWindow.undo_redo_setting();
        }
    }
    #endregion
}
