/*
 * Hosts the multi-select tree for one device and the editor panel beside it. The tree shows
 * MainWindow.m_CommonData.cTreeViewDatas_N[id]. Clicking a row toggles and selects it, and
 * selecting a leaf loads the new or old multi-select editor into pnl_UserControl_Chenge. Pressing
 * a node's image asks for confirmation and then clears that device's new or old multi-select data.
 * It also sets _Reset so that the Grid_MouseDown which follows returns at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuadeTec
{
    /// <summary>
    /// Multi_tree_home.xaml の相互作用ロジック
    /// </summary>
    public partial class Multi_Tree_Home_N : UserControl
    {
        /// <summary>
        /// Must be set before an editor opens or a reset dialog is shown, since both read it.
        /// </summary>
        private MainWindow _mainwindow;
        public MainWindow mainwindow
        {
            get { return _mainwindow; }
            set { _mainwindow = value; }
        }

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Set after a reset from the image so the next Grid_MouseDown returns at once; that
        /// handler clears it again.
        /// </summary>
        private bool _Reset = false;

        public Multi_Tree_Home_N(int id)
        {
            InitializeComponent();

            this._ID = id;
            Multi_Treeview.ItemsSource = MainWindow.m_CommonData.cTreeViewDatas_N[this._ID];
            // Expands the first root node, so the device's tree must hold at least one node.
            MainWindow.m_CommonData.cTreeViewDatas_N[this._ID][0].IsExpanded = true;

        }

        private void Treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Nothing opens while the shared cTreeViewDatas_G collection is empty.
            if (MainWindow.m_CommonData.cTreeViewDatas_G.Count == 0)
            {
                return;
            }

            CommonData.CTreeViewDataClass _data = e.NewValue as CommonData.CTreeViewDataClass;
            if (_data == null)
            {
                return;
            }
            // Only leaves open an editor; selecting a node with children does nothing here.
            if (_data.Multi_tree_childoren != null)
            {
                return;
            }
            Func_Disp_Open(_data);
        }

        /// <summary>
        /// Nodes without signalItem or with children open nothing; Item 0 loads the new multi
        /// editor and Item 1 the old one, and any other Item value leaves the panel unchanged.
        /// </summary>
        public void Func_Disp_Open(CommonData.CTreeViewDataClass _data)
        {
            if (_data.signalItem == null)
            {
                return;
            }
            if (_data.Multi_tree_childoren == null)
            {
                if (_data.Item == 0)
                {
                    // addFLAG ends up true either way once a new multi editor opens.
                    if (MainWindow.m_CommonData.addFLAG == false)
                    {
                        MainWindow.m_CommonData.addFLAG = true;
                    }
                    // Clearing first keeps a single editor in the panel.
                    pnl_UserControl_Chenge.Children.Clear();
                    // Tag is one-based, so a node tagged 3 opens entry 2 for this device.
                    N_Multi_select_Pro_N my_UserControl = new N_Multi_select_Pro_N(_data.Tag - 1, this.ID);
                    my_UserControl.frmMain = this.mainwindow;
                    Thickness threadMargin = my_UserControl.Margin;
                    threadMargin.Left = 10;
                    threadMargin.Right = 10;
                    threadMargin.Top = 0;
                    threadMargin.Bottom = 0;
                    my_UserControl.Margin = threadMargin;

                    pnl_UserControl_Chenge.Children.Add(my_UserControl);
                }

                if (_data.Item == 1)
                {
                    pnl_UserControl_Chenge.Children.Clear();
                    O_Multi_select_Pro_N my_UserControl = new O_Multi_select_Pro_N(_data.Tag - 1, this.ID);
                    my_UserControl.frmMain = this.mainwindow;
                    Thickness threadMargin = my_UserControl.Margin;
                    threadMargin.Left = 10;
                    threadMargin.Right = 10;
                    threadMargin.Top = 0;
                    threadMargin.Bottom = 0;
                    my_UserControl.Margin = threadMargin;

                    pnl_UserControl_Chenge.Children.Add(my_UserControl);
                }
            }
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //150523　layerReset後エラーが出る為、フラグ処理を追加
            if(_Reset)
            {
                _Reset = false;
                return;
            }
            // A node with children flips its expansion and a leaf is forced closed; in both cases
            // the node is then marked selected.
            CommonData.CTreeViewDataClass _data = ((Grid)sender).DataContext as CommonData.CTreeViewDataClass;
            if (_data.Multi_tree_childoren != null)
            {
                if (_data.IsExpanded == true)
                {
                    _data.IsExpanded = false;
                }
                else
                {
                    _data.IsExpanded = true;
                }
            }
            else
            {
                _data.IsExpanded = false;
            }
            _data.IsSelected = true;

        }

        private void TreeViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the double-click handled stops it from routing further up the element tree.
            e.Handled = true;
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonData.CTreeViewDataClass _data = ((Image)sender).DataContext as CommonData.CTreeViewDataClass;
            MessageBoxEX.Message_class m = new MessageBoxEX.Message_class();
            MessageBoxEX MessageBox_CalteVia;
            // The dialog is built with OK/Cancel type 1 and error type 0 and shown modally; when
            // takeout comes back false the method returns without resetting anything.
            m.OKCancel_Type = 1;
            m.Err_Type = 0;
            m.Message = FindResource("初期化しますか").ToString();
            MessageBox_CalteVia = new MessageBoxEX(m);
            MessageBox_CalteVia.Resources = mainwindow.Resources;
            MessageBox_CalteVia.Owner = Window.GetWindow(this);
            MessageBox_CalteVia.ShowDialog();
            if (MessageBox_CalteVia.takeout == false)
                return;

            // Item 9000 selects the newMultiData reset and 9001 the oldMultiData reset; any other
            // value resets no data but still sets _Reset and runs the undo/redo step.
            int data_Item_index = _data.Item;
            if (data_Item_index == 9000)
            {
                // MultiTree_Collor_Reset_New_N runs first. Then each of the D_N1_NEW_BIT_NUM
                // entries gets AndOr 1, and every IN, OUT and FLAG slot gets check "0" and onoff
                // 0.
                MainWindow.MultiTree_Collor_Reset_New_N(this.ID);
                for (int i3 = 0; i3 < Common.D_N1_NEW_BIT_NUM; i3++)
                {
                    MainWindow.m_CommonData.selectData_N[this.ID].newMultiData[i3].AndOr = 1;
                    for (int i4 = 0; i4 < Common.D_N1_IN_NUM; i4++)
                    {
                        MainWindow.m_CommonData.selectData_N[this.ID].newMultiData[i3].IN_Data[i4].check = "0";
                        MainWindow.m_CommonData.selectData_N[this.ID].newMultiData[i3].IN_Data[i4].onoff = 0;
                    }
                    for (int i5 = 0; i5 < Common.D_N1_OUT_NUM; i5++)
                    {
                        MainWindow.m_CommonData.selectData_N[this.ID].newMultiData[i3].OUT_Data[i5].check = "0";
                        MainWindow.m_CommonData.selectData_N[this.ID].newMultiData[i3].OUT_Data[i5].onoff = 0;
                    }
                    for (int i6 = 0; i6 < Common.D_N1_FLG_NUM; i6++)
                    {
                        MainWindow.m_CommonData.selectData_N[this.ID].newMultiData[i3].FLAG_Data[i6].check = "0";
                        MainWindow.m_CommonData.selectData_N[this.ID].newMultiData[i3].FLAG_Data[i6].onoff = 0;
                    }
                }
            }
            else if (data_Item_index == 9001)
            {
                // The old data uses D_N1_BIT_NUM entries and resets only AndOr and the check
                // strings; onoff is left as it was.
                MainWindow.MultiTree_Collor_Reset_Old_N(this.ID);
                for (int i3 = 0; i3 < Common.D_N1_BIT_NUM; i3++)
                {
                    MainWindow.m_CommonData.selectData_N[this.ID].oldMultiData[i3].AndOr = 1;
                    for (int i4 = 0; i4 < Common.D_N1_IN_NUM; i4++)
                    {
                        MainWindow.m_CommonData.selectData_N[this.ID].oldMultiData[i3].IN_Data[i4].check = "0";
                    }
                    for (int i5 = 0; i5 < Common.D_N1_OUT_NUM; i5++)
                    {
                        MainWindow.m_CommonData.selectData_N[this.ID].oldMultiData[i3].OUT_Data[i5].check = "0";
                    }
                    for (int i6 = 0; i6 < Common.D_N1_FLG_NUM; i6++)
                    {
                        MainWindow.m_CommonData.selectData_N[this.ID].oldMultiData[i3].FLAG_Data[i6].check = "0";
                    }
                }
            }
            // Setting _Reset makes the Grid_MouseDown that follows return without toggling or
            // selecting the node.
            _Reset = true;
            MainWindow.undo_redo_setting();

        }
    }
}
