/*
 * Edits one numbered multi-select entry for one ID: its name, its memo, and per-signal check and
 * on/off values for the IN, OUT and FLAG signals. The constructor clears four shared per-ID lists
 * in MainWindow.m_CommonData and rebuilds them with one row per signal, each row holding the live
 * Data object of entry num. It then binds the three tab lists and the combined list to those
 * collections. The handlers change that data in place, using the stored tab index to choose which
 * group to change, and each ends by calling MainWindow.undo_redo_setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuadeTec
{
    /// <summary>
    /// ID の新複数選択１つの設定（num: 番号, 300 は表示だけ；_id: ID）
    /// </summary>
    public partial class N_Multi_select_Pro_N : UserControl
    {
        public MainWindow frmMain { set { _frmMain = value; } }
        private int Num;
        private int Tab_Select;
        MainWindow _frmMain;
        /// <summary>
        /// ID whose per-ID collections and entries this control reads and changes.
        /// </summary>
        int _ID;

        public N_Multi_select_Pro_N(int num, int _id)
        {
            InitializeComponent();
            _ID = _id;
            // For num 300 only the XAML is built: no DataContext or lists are set, and Num keeps
            // its default of 0, which the handlers would then use.
            if (num == 300)
                return;

            this.DataContext = MainWindow.m_CommonData.selectData_N[_ID].newMultiData[num];
            name_txt.Text = MainWindow.m_CommonData.signalNewMulti_N[_ID][num].strName;
            gabage.signalitem = MainWindow.m_CommonData.signalNewMulti_N[_ID][num];

            // These collections are shared per ID, so clearing and refilling them also replaces
            // the rows shown by any other control of the same ID bound to them.
            MainWindow.m_CommonData.viewItems_multi_lst_IN_N[_ID].Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_OUT_N[_ID].Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_FLG_N[_ID].Clear();
            MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Clear();

            for (int i = 0; i < Common.D_N1_IN_NUM; i++)
            {
                CommonData.Multi_select multi_Temp = new CommonData.Multi_select();
                // Row labels are 1-based: index 0 shows "1".
                multi_Temp.lst_row1_Text = (i + 1).ToString();
                multi_Temp.signalitem = MainWindow.m_CommonData.signalIN_N[_ID][i];
                // Data is the entry's own IN_Data element, not a copy, so edits made through the
                // row change selectData_N directly.
                multi_Temp.Data = MainWindow.m_CommonData.selectData_N[_ID].newMultiData[num].IN_Data[i];
                multi_Temp.select_tab = (int)CCProgram_N.TabMultiNum.TabIN;
                MainWindow.m_CommonData.viewItems_multi_lst_IN_N[_ID].Add(multi_Temp);
                // The combined list gets every IN row first, then every OUT row, then every FLAG
                // row, in index order.
                MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Add(multi_Temp);
            }
            for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
            {
                CommonData.Multi_select multi_Temp = new CommonData.Multi_select();
                multi_Temp.lst_row1_Text = (i + 1).ToString();
                multi_Temp.signalitem = MainWindow.m_CommonData.signalOUT_N[_ID][i];
                multi_Temp.Data = MainWindow.m_CommonData.selectData_N[_ID].newMultiData[num].OUT_Data[i];
                multi_Temp.select_tab = (int)CCProgram_N.TabMultiNum.TabOUT;
                MainWindow.m_CommonData.viewItems_multi_lst_OUT_N[_ID].Add(multi_Temp);
                MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Add(multi_Temp);
            }
            for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
            {
                CommonData.Multi_select multi_Temp = new CommonData.Multi_select();
                multi_Temp.lst_row1_Text = (i + 1).ToString();
                multi_Temp.signalitem = MainWindow.m_CommonData.signalFLAG_N[_ID][i];
                multi_Temp.Data = MainWindow.m_CommonData.selectData_N[_ID].newMultiData[num].FLAG_Data[i];
                multi_Temp.select_tab = (int)CCProgram_N.TabMultiNum.TabFLAG;
                MainWindow.m_CommonData.viewItems_multi_lst_FLG_N[_ID].Add(multi_Temp);
                MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID].Add(multi_Temp);
            }

            lstMulti_IN.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_IN_N[_ID];
            lstMulti_OUT.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_OUT_N[_ID];
            lstMulti_FLG.DataContext = MainWindow.m_CommonData.viewItems_multi_lst_FLG_N[_ID];

            selected_lst.DataContext = MainWindow.m_CommonData.viewItems_multi_selected_lst_N[_ID];
            // Num is set only after the lists are built, and the handlers read it to address
            // newMultiData.
            Num = num;
        }

        private void tab_set_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl ts = (TabControl)sender;
            // The index picks the group in check_Click and cmb_SelectionChanged: 0 is IN, 1 is OUT
            // and 2 is FLAG. Before any tab change it is 0, so IN is used.
            Tab_Select = ts.SelectedIndex;
        }

        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Opens the memo editor as a modal dialog and writes its str_Text back once the dialog
            // closes, whatever that text holds.
            string memo = MainWindow.m_CommonData.signalNewMulti_N[_ID][Num].strMemo;
            UserControls.Memo_Edit_Window memo_window = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalNewMulti_N[_ID][Num].strName, memo);
            memo_window.Owner = Window.GetWindow(this);
            memo_window.ShowDialog();
            MainWindow.m_CommonData.signalNewMulti_N[_ID][Num].Set_strMemo(memo_window.str_Text);

            MainWindow.undo_redo_setting();
        }

        private void check_Click(object sender, RoutedEventArgs e)
        {
            CheckBox check_sender = (CheckBox)sender;
            // An indeterminate (null) IsChecked counts as unchecked and gives "0".
            string check_f = check_sender.IsChecked == true ? "1" : "0";

            // Sets the same check value on every signal of the chosen group. Any index other than
            // 0 to 2 changes nothing but still calls undo_redo_setting.
            switch (Tab_Select)
            {
                case 0:
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].newMultiData[Num].IN_Data[i].check = check_f;
                    break;
                case 1:
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].newMultiData[Num].OUT_Data[i].check = check_f;
                    break;
                case 2:
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].newMultiData[Num].FLAG_Data[i].check = check_f;
                    break;
            }

            MainWindow.undo_redo_setting();
        }

        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // Only choices 0 and 1 are applied; for example, a cleared selection (-1) returns
            // early, so no undo_redo_setting call is made.
            if (cb.SelectedIndex != 0 && cb.SelectedIndex != 1)
                return;
            int index_t = cb.SelectedIndex;

            switch (Tab_Select)
            {
                case 0:
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].newMultiData[Num].IN_Data[i].onoff = index_t;
                    break;
                case 1:
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].newMultiData[Num].OUT_Data[i].onoff = index_t;
                    break;
                case 2:
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        MainWindow.m_CommonData.selectData_N[_ID].newMultiData[Num].FLAG_Data[i].onoff = index_t;
                    break;
            }

            MainWindow.undo_redo_setting();
        }

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            // Changes no data itself; it only calls undo_redo_setting, as the other handlers do
            // after their changes.
            MainWindow.undo_redo_setting();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The context menu's DataContext is the Multi_select row it was opened on, so only
            // that one signal is changed.
            CommonData.Multi_select contextobj = (CommonData.Multi_select)(((e.Source as MenuItem).Parent as ContextMenu).DataContext);
            // Toggles the value: 0 becomes 1, and any other value, 1 included, becomes 0.
            contextobj.Data.onoff = contextobj.Data.onoff == 0 ? 1 : 0;
            MainWindow.undo_redo_setting();
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            CommonData.Multi_select contextobj = (CommonData.Multi_select)(((e.Source as MenuItem).Parent as ContextMenu).DataContext);
            // Clears the check on this one row only, unlike check_Click, which sets a whole group.
            contextobj.Data.check = "0";
            MainWindow.undo_redo_setting();
        }
    }
}
