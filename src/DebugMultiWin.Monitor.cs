/*
 * Builds the monitor window's debug rows from the saved output settings and records which counters
 * and timers each output uses. The constructor makes one pass over the global flags and one over
 * the global outputs, then for each N1 controller one pass over its start item, its outputs and
 * its flags. Each enabled item becomes a UC_Debug row bound to its MonitorIO in m_MonitorData_G or
 * m_MonitorData_N. Every pass decodes the same fields: two ON conditions, a wait, count or delay
 * panel, two OFF actions and the output pattern, while 1s are set in the Common counter and timer
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
namespace QuadeTec
{
    public partial class MonitorWindow : Window
    {
        private Queue<ForceOutputData> forceOutputDatas_Temp = new Queue<ForceOutputData>();
        /// <summary>
        /// Read once from Common.ctrlUsbDevice when the field initializers run, before the
        /// constructor body. If that member is later assigned a different object, this field still
        /// holds the one read here.
        /// </summary>
        WinUsbDevice myWinUsbDevice = Common.ctrlUsbDevice.myWinUsbDevice;
        /// <summary>
        /// Taken from the same shared Common.ctrlUsbDevice object, at the same moment as
        /// myWinUsbDevice and before InitializeComponent runs.
        /// </summary>
        QuadeTec.DeviceManagement myDeviceManagement = Common.ctrlUsbDevice.myDeviceManagement;

        List<int> ConnectList = new List<int>();
        String sConnectString = "";

        /// <summary>
        /// Holds the speed value that speed_lbl displays. The constructor makes it the label's
        /// DataContext, so bindings inside the label resolve against this object rather than
        /// against the window.
        /// </summary>
        public Monitor_Speed monitor_Speed = new Monitor_Speed();
        /// <summary>
        /// main supplies the resource dictionary and is kept in mainWindow, and _UnderV400_ is
        /// stored in _UnderV400. The body creates and binds WPF controls, so it must run on the UI
        /// thread. It reads MainWindow.m_CommonData, Common.simMenu and the Common size constants
        /// throughout, so those must be filled before this window is created.
        /// </summary>
        public MonitorWindow(MainWindow main, bool _UnderV400_)
        {
            // Must come first, because it creates the named controls the rest of the constructor
            // writes to: speed_lbl, the DebugListBox controls, Tab_Monitor and Monitor_CheckBox.
            InitializeComponent();
 
            // Stored for other members of the class; nothing in this constructor branches on it.
            _UnderV400 = _UnderV400_;

            // An instance is created only when none exists. An existing m_MonitorData_G is kept,
            // so the new rows bind to the MonitorIO objects already inside it.
            if (m_MonitorData_G == null)
                m_MonitorData_G = new MonitorData_G();

            //■上限8コントローラ
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                // One MonitorData_N is appended per N1 controller. The passes below read
                // m_MonitorData_N[j] for controller j, so entry j has to line up with
                // selectData_N[j]. List.Add appends, so entries already in the list stay ahead of
                // these.
                MonitorData_N c = new MonitorData_N();
                m_MonitorData_N.Add(c);
            }

            //■上限8コントローラ
            for (int i = 0; i < Common.D_CONT_NUM; i++)
            {
                // Adds one zero per controller, up to Common.D_CONT_NUM. This constructor does not
                // read the list again.
                ConnectController_group.Add(0);
            }


            //■言語切替
            this.Resources = main.Resources;

            // Kept so that other members of the class can reach the main window later.
            this.mainWindow = main;
            // The palette window is created here but shown only at the very end, after every row
            // has been added. It receives this window as its constructor argument.
            this.MonitorPaletteWin = new MonitorPaletteWindow(this);

            // From here on, speed_lbl and its children bind against monitor_Speed.
            speed_lbl.DataContext = monitor_Speed;

            // Runs after the resource swap and before any debug row is added to the list boxes, so
            // whatever it draws sees the main window's resources and empty lists.
            Window_Draw();

            //■TC情報を格納
            //■M.i.O V200 Output保存用TC情報格納
            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                // A fresh TC_Class replaces slot i for every global flag, whether the flag is
                // enabled or not. Marks left in that slot from an earlier monitor session are
                // therefore dropped before the enabled flags are marked again further down.
                Common.TC_Class TC_Class_Temp = new Common.TC_Class();
                Common.Counter_Timer_CalteVia_V200[i] = TC_Class_Temp;

                // A disabled flag gets no row, and its per-item TC slot stays the blank object
                // created just above.
                if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Output_Enable)
                {
                    // uc is the row for GFLAG i+1. Its text, lamp bindings and nested panels are
                    // all filled before it is added to DebugListBox_CalteVia at the end of this
                    // block.
                    UC_Debug uc = new UC_Debug();
                    // Every global row, flag or output, gets ID 99. The N1 rows further down use
                    // the controller index j instead.
                    uc.ID = 99;
                    // Hands the row the dictionary taken from the main window, the same one
                    // FindResource uses in this constructor.
                    uc.RD = this.Resources;
                    uc.MonitorWin = this;                   
                    uc.WinType = DebugMultiWin.MonitorOrSimlation.Moni;
                    //■lump名
                    uc.Output_Lump_Name.Text = (this.FindResource("GFLAG") as string) + (i + 1).ToString();

                    //■Memo
                    if (MainWindow.m_CommonData.signalGFLAG_G[i].strMemo.Length != 0)
                        uc.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalGFLAG_G[i].strMemo;
                    else
                        uc.Output_Lump_Memo.Text = "----";

                    // The row's output lamp is bound to flag i's MonitorIO. The wait, count and
                    // OFF-timer panels built below bind to this same object, so one MonitorIO
                    // feeds every live value on the row.
                    uc.Output_Lump.DataContext = m_MonitorData_G.FLAGMonitorIO[i];

                    //■ON出力条件①
                    UC_Debug.IO_Type temp_Type1;
                    // Scratch outputs for Debug_Allocation_G. The same six variables serve ON1,
                    // ON2, OFF1 and OFF2, and each call overwrites them. Each group's values must
                    // therefore be copied onto the row before the next call is made.
                    MonitorIO temp_Lump1 = null;
                    string temp_Name1 = "", temp_Memo1 = "";
                    // new Visibility() is the enum's zero value, Visible. The variable is assigned
                    // only through the out parameter.
                    Visibility temp_MemoWin1 = new Visibility();
                    bool temp_CheckBox1 = false;

                    // strNo is one-based text. Only a non-empty value is parsed, so "3" gives
                    // ON1_Lump_Index 2. With an empty strNo the index keeps its initial value in
                    // UC_Debug. Non-numeric text makes int.Parse throw FormatException, which
                    // stops the constructor.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1.strNo != "")
                        uc.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1.strNo) - 1;

                    // signalitem_1 and its condition code go in, and the call fills the six out
                    // values. The next six lines copy them onto the ON1 controls: bound MonitorIO,
                    // IO type, name, memo, memo visibility and enabled state.
                    Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1,
                                       MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2,
                                       out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                    // ON1_Type records the kind of item the row's first condition points at. It is
                    // set from the allocation result before the controls are filled.
                    uc.ON1_Type = temp_Type1;
                    uc.ON1_Lump.DataContext = temp_Lump1;
                    uc.ON1_Lump_Name.Text = temp_Name1;
                    uc.ON1_Lump_Memo.Text = temp_Memo1;
                    uc.ON1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                    // The lamp's IsEnabled comes from the last out value. A lamp can therefore be
                    // visible while WPF blocks user interaction with it.
                    uc.ON1_Lump.IsEnabled = temp_CheckBox1;

                    // Global items store this condition as one digit: "1" shows ON, "2" shows OFF,
                    // and any other value shows a dash. The N1 passes further down compare against
                    // the two-digit codes "01" and "02" instead.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2 == "1")
                        uc.ON1_ONOFF.Content = "ON";
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2 == "2")
                        uc.ON1_ONOFF.Content = "OFF";
                    else
                        uc.ON1_ONOFF.Content = "-";

                    //■ON出力条件結合
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin == "0")
                    {
                        // Join "0" means the row has a single ON condition. The connector, the
                        // second lamp and its ON/OFF label are hidden, and further down ON2_Type
                        // becomes Non. Hidden controls keep their layout space, unlike Collapsed
                        // ones.
                        uc.ON_AndOr.Visibility = Visibility.Hidden;
                        uc.ON2_Lump.Visibility = Visibility.Hidden;
                        uc.ON2_ONOFF.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin == "1")
                        uc.ON_AndOr.Content = this.FindResource("さらに") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin == "2")
                        uc.ON_AndOr.Content = this.FindResource("または") as string;

                    //■ON出力条件②
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin != "0")
                    {
                        // Reached for every join other than "0". A value outside "0" to "2" still
                        // fills ON2 here, but ON_AndOr keeps whatever content it already had,
                        // because none of the three branches above matched.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2.strNo != "")
                            uc.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2.strNo) - 1;

                        // Reuses the scratch variables. ON1's values are already on the row, so
                        // overwriting them here loses nothing.
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2,
                                           MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2,
                                           out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                        // ON2's controls get the second allocation result in the same order as
                        // ON1's.
                        uc.ON2_Type = temp_Type1;
                        uc.ON2_Lump.DataContext = temp_Lump1;
                        uc.ON2_Lump_Name.Text = temp_Name1;
                        uc.ON2_Lump_Memo.Text = temp_Memo1;
                        uc.ON2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                        uc.ON2_Lump.IsEnabled = temp_CheckBox1;

                        // Decodes the second condition with the same one-digit codes as the first:
                        // "1" is ON, "2" is OFF and anything else shows a dash.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2 == "1")
                            uc.ON2_ONOFF.Content = "ON";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2 == "2")
                            uc.ON2_ONOFF.Content = "OFF";
                        else
                            uc.ON2_ONOFF.Content = "-";
                    }
                    else
                        uc.ON2_Type = UC_Debug.IO_Type.Non;

                    //■待機時間
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "0001")
                    {
                        //■おくれて
                        Debug_Then dw = new Debug_Then();
                        // strStatus "0001" selects the Debug_Then panel. Its NowTime reads from
                        // the flag's MonitorIO, the same object as the output lamp.
                        dw.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];

                        // Codes "FF11" to "FF20" name one of 16 timers and are shown as the TPタイマ
                        // resource text followed by a number from 1 to 16. The number equals the
                        // code minus FF10 in hex, so "FF1A" shows 10. Any other code shows the
                        // ready-made text in strWaitTime_Disp.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF11")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF12")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF13")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF14")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF15")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF16")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF17")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF18")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF19")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1A")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1B")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1C")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1D")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1E")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1F")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF20")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 16";
                        else
                            dw.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime_Disp;

                        // Exactly one of the three panel kinds is placed in State_panel for each
                        // row, chosen by strStatus.
                        uc.State_panel.Children.Add(dw);
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "0002")
                    {
                        //■後に
                        Debug_Timer dw = new Debug_Timer();
                        // strStatus "0002" selects Debug_Timer. Its timer label is decoded from
                        // strWaitTime exactly as in the "0001" case.
                        dw.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];

                        // The same 16-way mapping applies. A code just past the range, such as
                        // "FF21", is not listed and shows strWaitTime_Disp.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF11")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF12")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF13")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF14")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF15")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF16")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF17")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF18")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF19")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1A")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1B")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1C")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1D")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1E")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1F")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF20")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 16";
                        else
                            dw.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime_Disp;

                        // A Debug_Timer panel is added to State_panel in place of a Debug_Then
                        // panel.
                        uc.State_panel.Children.Add(dw);
                    }
                    else
                    {
                        //■カウントして
                        Debug_Count dw = new Debug_Count();
                        // Every other strStatus reaches this branch, including values that are
                        // neither "0001", "0002" nor a counter code. NowTime and NowCount both
                        // read the flag's MonitorIO.
                        dw.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                        dw.NowCount.DataContext = m_MonitorData_G.FLAGMonitorIO[i];

                        // Here the counter number comes from strStatus itself: "FF11" to "FF20"
                        // give TPカウンタ 1 to 16, so "FF14" shows 4. Any other value shows
                        // strStatusCount_Disp.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF11")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF12")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF13")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF14")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF15")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF16")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF17")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF18")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF19")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1A")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1B")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1C")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1D")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1E")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1F")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF20")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 16";
                        else
                            dw.CountNum.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatusCount_Disp;

                        // The count panel also carries a timer label, decoded from strWaitTime the
                        // same way as in the two other panel kinds.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF11")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF12")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF13")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF14")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF15")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF16")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF17")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF18")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF19")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1A")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1B")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1C")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1D")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1E")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1F")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF20")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 16";
                        else
                            dw.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime_Disp;

                        // The count panel is added to State_panel after both of its labels have
                        // been set.
                        uc.State_panel.Children.Add(dw);
                    }

                    //■OFF時の動作①
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strNo != "")
                        uc.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strNo) - 1;

                    // The OFF action's item is classified by substrings of strName_origin, tested
                    // in this order: "ON_Condition", then "Time", then "TPTIMER", else an ordinary
                    // signal. String.Contains is case-sensitive, so "TPTimer5" contains "Time" and
                    // takes the second branch, while "TPTIMER5" reaches the third.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Contains("ON_Condition"))
                    {
                        // An OFF action on the ON condition has no lamp of its own. The OFF1 lamp
                        // is bound to this flag's own MonitorIO, and its memo grid is collapsed,
                        // not hidden, so it takes no space.
                        uc.OFF1_Type = UC_Debug.IO_Type.Else;
                        uc.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                        uc.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                        uc.OFF1_Lump.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Contains("Time"))
                    {
                        // strPeriod2 is hex text, so "FF11" parses to 65297. The first test
                        // already covers every value the second admits, so any value of 65297 or
                        // more takes this branch and shows a numbered timer. Smaller values, such
                        // as "0010", take the else branch and show strPeriodTime1_Disp.
                        if (65297 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2, 16)
                              || Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2, 16) >= 65312)
                        {
                            // OFF1_Panel's children are removed, and the timer view goes into
                            // OFF1_Panel_Time instead. From then on the action is shown only
                            // through that timer view.
                            uc.OFF1_Type = UC_Debug.IO_Type.Else;
                            uc.OFF1_Panel.Children.Clear();

                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            // The timer number comes from the item name: "TPTimer" is removed and
                            // the rest parsed, so "TPTimer12" shows the TPタイマ text, a space and
                            // 12. If what is left is not a whole number, for example in a name
                            // that contains "Time" but not "TPTimer", Convert.ToInt32 throws
                            // FormatException.
                            dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + " " + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Replace("TPTimer", "")))).ToString();
                            dof.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                            // ContentProperty resolves to ContentControl.ContentProperty through
                            // this window's own class. NowTime's Content is bound to path
                            // OFFTimer1 on the MonitorIO set as its DataContext just above. OFF2's
                            // views bind OFFTimer2.
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                            uc.OFF1_Panel_Time.Children.Add(dof);

                            // Tells the step after this if-chain to leave out the ON/OFF text,
                            // because a timer action has no ON/OFF state to show. That step resets
                            // the field to false for the next action.
                            onoff_non = true;
                        }
                        else
                        {
                            // Reached for a period below 65297. The delay is shown from
                            // strPeriodTime1_Disp instead of a timer number, with the same panel
                            // swap, binding and onoff_non handling.
                            uc.OFF1_Type = UC_Debug.IO_Type.Else;
                            uc.OFF1_Panel.Children.Clear();

                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            // strPeriodTime1_Disp is displayed as given; nothing here parses or
                            // checks it.
                            dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriodTime1_Disp;
                            dof.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                            uc.OFF1_Panel_Time.Children.Add(dof);

                            onoff_non = true;
                        }
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Contains("TPTIMER"))
                    {
                        // Upper-case "TPTIMER" names never contain "Time", so they arrive here.
                        // The timer number always comes from the name, so "TPTIMER3" shows timer 3
                        // whatever strPeriod2 holds.
                        uc.OFF1_Type = UC_Debug.IO_Type.Else;
                        uc.OFF1_Panel.Children.Clear();


                        //■後
                        Debug_OffTime dof = new Debug_OffTime();
                        // "TPTIMER" is removed before parsing, so a name with no digits after it
                        // leaves an empty string, and Convert.ToInt32 does not accept that as a
                        // number.
                        dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + " " + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Replace("TPTIMER", "")))).ToString();
                        dof.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                        uc.OFF1_Panel_Time.Children.Add(dof);

                        onoff_non = true;
                    }
                    else
                    {
                        // Any other name is an ordinary signal. Debug_Allocation_G receives
                        // strPeriod2 as its condition code, and onoff_non stays false, so the
                        // ON/OFF text is written in the next step.
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3,
                                              MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2,
                                              out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                        // OFF1's controls are filled from the allocation result just as the ON
                        // lamps were.
                        uc.OFF1_Type = temp_Type1;
                        uc.OFF1_Lump.DataContext = temp_Lump1;
                        uc.OFF1_Lump_Name.Text = temp_Name1;
                        uc.OFF1_Lump_Memo.Text = temp_Memo1;
                        uc.OFF1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                        uc.OFF1_Lump.IsEnabled = temp_CheckBox1;
                    }

                    // Runs after all four branches. "FF00" shows ON and "FF01" shows OFF, and any
                    // other code leaves OFF1_ONOFF unchanged. The ON_Condition branch also leaves
                    // onoff_non false, so it receives this text too.
                    if (onoff_non != true)
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2 == "FF00")
                            uc.OFF1_ONOFF.Content = "ON";
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2 == "FF01")
                            uc.OFF1_ONOFF.Content = "OFF";
                    }
                    else
                    {
                        // Reset here so that the OFF2 action, and the next row, start from false.
                        onoff_non = false;
                    }

                    //■OFF時の動作①結合
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "0")
                    {
                        // Join "0" means a single OFF action: the connector and the whole OFF2
                        // panel are hidden, and OFF2_Type becomes Non below. OFF joins accept a
                        // fourth code, "3", which the ON joins above do not.
                        uc.OFF_AndOr.Visibility = Visibility.Hidden;
                        uc.OFF2_Panel.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "1")
                        uc.OFF_AndOr.Content = this.FindResource("さらに") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "2")
                        uc.OFF_AndOr.Content = this.FindResource("または") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "3")
                        uc.OFF_AndOr.Content = this.FindResource("の後に") as string;

                    //■OFF時の動作②
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin != "0")
                    {
                        // OFF2 follows the same four-way branching as OFF1 but reads signalitem_4
                        // and strPeriod4, and its timer views go into OFF2_Panel_Time.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strNo != "")
                            uc.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strNo) - 1;

                        // An ON_Condition second action binds OFF2's lamp to the flag's own
                        // MonitorIO, like OFF1 does.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Contains("ON_Condition"))
                        {
                            uc.OFF2_Type = UC_Debug.IO_Type.Else;
                            uc.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                            uc.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                            uc.OFF2_Lump.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Contains("Time"))
                        {
                            // strPeriod4 is tested against the same hex threshold as strPeriod2:
                            // "FF11" (65297) and above take the numbered-timer branch.
                            if (65297 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4, 16)
                                      || Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4, 16) >= 65312)
                            {
                                uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                uc.OFF2_Panel.Children.Clear();

                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                // The timer number is parsed from signalitem_4's name in the same
                                // way as for OFF1.
                                dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + " " + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Replace("TPTimer", "")))).ToString();
                                dof.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                                // Binding path OFFTimer2 keeps this view apart from OFF1's
                                // OFFTimer1 on the same MonitorIO.
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                uc.OFF2_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else
                            {
                                // A period below the threshold shows strPeriodTime2_Disp as given.
                                uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                uc.OFF2_Panel.Children.Clear();

                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriodTime2_Disp;
                                dof.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                uc.OFF2_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Contains("TPTIMER"))
                        {
                            // An upper-case "TPTIMER" second action shows the number from its
                            // name, ignoring strPeriod4.
                            uc.OFF2_Type = UC_Debug.IO_Type.Else;
                            uc.OFF2_Panel.Children.Clear();

                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + " " + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Replace("TPTIMER", "")))).ToString();
                            dof.NowTime.DataContext = m_MonitorData_G.FLAGMonitorIO[i];
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                            uc.OFF2_Panel_Time.Children.Add(dof);

                            onoff_non = true;
                        }
                        else
                        {
                            // An ordinary signal as the second action is resolved with strPeriod4
                            // as its condition code.
                            Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4,
                                                  MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4,
                                                  out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                            uc.OFF2_Type = temp_Type1;
                            uc.OFF2_Lump.DataContext = temp_Lump1;
                            uc.OFF2_Lump_Name.Text = temp_Name1;
                            uc.OFF2_Lump_Memo.Text = temp_Memo1;
                            uc.OFF2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                            uc.OFF2_Lump.IsEnabled = temp_CheckBox1;
                        }

                        // OFF1 already cleared its own flag, so only OFF2's branch decides whether
                        // this label is written.
                        if (onoff_non != true)
                        {
                            if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4 == "FF00")
                                uc.OFF2_ONOFF.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4 == "FF01")
                                uc.OFF2_ONOFF.Content = "OFF";
                        }
                        else
                        {
                            // Cleared so that the next row starts its OFF1 step from false.
                            onoff_non = false;
                        }
                    }
                    else
                        uc.OFF2_Type = UC_Debug.IO_Type.Non;

                    //■出力パターン
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 0)
                        uc.OUT_Pattern.Content = "ON";
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 1)
                        uc.OUT_Pattern.Content = this.FindResource("ONOFF1") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 2)
                        uc.OUT_Pattern.Content = this.FindResource("ONOFF2") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 3)
                        uc.OUT_Pattern.Content = this.FindResource("ONOFF3") as string;

                    //■TCコマンドの種類取得用
                    //■カウンター使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus, 16) >= 11)
                    {
                        // strStatus is parsed as hex and compared to 11. "0001" and "0002" give 1
                        // and 2 and mark nothing, while a counter code such as "FF11" gives 65297
                        // and marks the counter. The per-item slot is always marked, and one
                        // 16-wide group slot may be marked as well.
                        Common.Counter_Timer_CalteVia_V200[i].Counter = 1;

                        // Global flags are grouped 16 to a slot: 0-15 mark slot 1, 16-31 slot 2,
                        // 32-47 slot 3 and 48-63 slot 0. So i = 20 marks
                        // Counter_Timer_CalteVia[2], and an index of 64 or more marks no group.
                        // This constructor only ever writes 1 into these slots.
                        if (i < 16) //■1-16bit
                            Common.Counter_Timer_CalteVia[1] = 1;
                        if (15 < i && i < 32) //■17-32bit
                            Common.Counter_Timer_CalteVia[2] = 1;
                        if (31 < i && i < 48)
                            Common.Counter_Timer_CalteVia[3] = 1;
                        if (47 < i && i < 64)
                            Common.Counter_Timer_CalteVia[0] = 1;

                    }

                    //■待機時間使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime, 16) > 0)
                    {
                        // Any non-zero wait code marks the ON timer, for example "0005" or "FF11",
                        // while "0000" marks nothing. The value is tested as a number, so a code
                        // that only displays as text still counts.
                        Common.Counter_Timer_CalteVia_V200[i].ONTimer = 1;

                        // ON-timer groups use slots 5, 6, 7 and 4, banded by i exactly as the
                        // counter groups are.
                        if (i < 16) //■1-16bit
                            Common.Counter_Timer_CalteVia[5] = 1;
                        if (15 < i && i < 32) //■17-32bit
                            Common.Counter_Timer_CalteVia[6] = 1;
                        if (31 < i && i < 48) //■33-48bit
                            Common.Counter_Timer_CalteVia[7] = 1;
                        if (47 < i && i < 64)
                            Common.Counter_Timer_CalteVia[4] = 1;

                    }

                    //■OFFタイマ(後に)使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strCommand, 16) == 987907)
                    {
                        // The OFF-timer mark depends on the item's command code, parsed as hex and
                        // compared to 987907, not on the name tests that chose the row's display.
                        // The mark and the displayed panel are therefore derived separately.
                        Common.Counter_Timer_CalteVia_V200[i].OFFTimer1 = 1;

                        // OFF1 timer groups use slots 9, 10, 11 and 8, banded the same way as the
                        // counters.
                        if (i < 16) //■1-16bit
                            Common.Counter_Timer_CalteVia[9] = 1;
                        if (15 < i && i < 32) //■17-32bit
                            Common.Counter_Timer_CalteVia[10] = 1;
                        if (31 < i && i < 48) //■33-48bit
                            Common.Counter_Timer_CalteVia[11] = 1;
                        if (47 < i && i < 64)
                            Common.Counter_Timer_CalteVia[8] = 1;
                    }

                    //■OFFタイマ(後に)使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strCommand, 16) == 987907)
                    {
                        // Same test on signalitem_4. Each kind owns four consecutive group slots:
                        // counters 0-3, ON timers 4-7, OFF1 timers 8-11 and OFF2 timers 12-15.
                        Common.Counter_Timer_CalteVia_V200[i].OFFTimer2 = 1;

                        // OFF2 timer groups use slots 13, 14, 15 and 12.
                        if (i < 16) //■1-16bit
                            Common.Counter_Timer_CalteVia[13] = 1;
                        if (15 < i && i < 32) //■17-32bit
                            Common.Counter_Timer_CalteVia[14] = 1;
                        if (31 < i && i < 48) //■33-48bit
                            Common.Counter_Timer_CalteVia[15] = 1;
                        if (47 < i && i < 64)
                            Common.Counter_Timer_CalteVia[12] = 1;
                    }

                    //■List Boxに編集エリアを追加する
                    DebugListBox_CalteVia.Items.Add(uc);
                }
            }

            //■M.i.O Output保存用TC情報格納
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                // Global outputs take the per-item slots after the flags: output i uses slot i +
                // D_GFLG_NUM, so output 0 lands right after the last flag. Each slot is replaced
                // whether or not the output is enabled.
                Common.TC_Class TC_Class_Temp = new Common.TC_Class();
                Common.Counter_Timer_CalteVia_V200[i + Common.D_GFLG_NUM] = TC_Class_Temp;

                // Only enabled outputs get a row. The row is built with the same steps as a flag
                // row but named with the OUT resource and numbered from 1.
                if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Output_Enable)
                {
                    // Row for OUT i+1. Its memo comes from signalOUT_G[i], and an empty memo shows
                    // "----".
                    UC_Debug uc = new UC_Debug();
                    uc.ID = 99;
                    uc.RD = this.Resources;
                    uc.MonitorWin = this;
                    uc.WinType = DebugMultiWin.MonitorOrSimlation.Moni;

                    //■lump名
                    uc.Output_Lump_Name.Text = (this.FindResource("OUT") as string) + (i + 1).ToString();

                    //■Memo
                    if (MainWindow.m_CommonData.signalOUT_G[i].strMemo.Length != 0)
                        uc.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalOUT_G[i].strMemo;
                    else
                        uc.Output_Lump_Memo.Text = "----";

                    // Output rows bind to OUTMonitorIO[i], not to FLAGMonitorIO, and the timer and
                    // count panels below use the same object.
                    uc.Output_Lump.DataContext = m_MonitorData_G.OUTMonitorIO[i];

                    //■ON出力条件①
                    UC_Debug.IO_Type temp_Type1;
                    // Fresh scratch values for this row. They are reused for all four allocation
                    // calls, just as in the flag pass.
                    MonitorIO temp_Lump1 = null;
                    string temp_Name1 = "", temp_Memo1 = "";
                    Visibility temp_MemoWin1 = new Visibility();
                    bool temp_CheckBox1 = false;

                    // The same one-based parse as for flags: "1" gives index 0.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_1.strNo != "")
                        uc.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_1.strNo) - 1;

                    // Debug_Allocation_G is used here as well, because outputs and flags both
                    // belong to the global set.
                    Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_1,
                                       MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition1_2,
                                       out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);
                    
                    uc.ON1_Type = temp_Type1;
                    uc.ON1_Lump.DataContext = temp_Lump1;
                    uc.ON1_Lump_Name.Text = temp_Name1;
                    uc.ON1_Lump_Memo.Text = temp_Memo1;
                    uc.ON1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                    uc.ON1_Lump.IsEnabled = temp_CheckBox1;

                    // Output rows use the same one-digit condition codes as flag rows.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition1_2 == "1")
                        uc.ON1_ONOFF.Content = "ON";
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition1_2 == "2")
                        uc.ON1_ONOFF.Content = "OFF";
                    else
                        uc.ON1_ONOFF.Content = "-";

                    //■ON出力条件結合
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin == "0")
                    {
                        // On a single-condition output row, ON2_Panel is hidden along with the
                        // three controls.
                        uc.ON_AndOr.Visibility = Visibility.Hidden;
                        uc.ON2_Lump.Visibility = Visibility.Hidden;
                        uc.ON2_ONOFF.Visibility = Visibility.Hidden;
                        uc.ON2_Panel.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin == "1")
                        uc.ON_AndOr.Content = this.FindResource("さらに") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin == "2")
                        uc.ON_AndOr.Content = this.FindResource("または") as string;

                    //■ON出力条件②
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin != "0")
                    {
                        // The second condition is filled only for joins other than "0". The
                        // scratch values from ON1 have already been copied to the row.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_2.strNo != "")
                            uc.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_2.strNo) - 1;

                        // Resolves signalitem_2 with strCondition2_2 into the shared scratch
                        // variables.
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_2,
                                           MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition2_2,
                                           out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                        uc.ON2_Type = temp_Type1;
                        uc.ON2_Lump.DataContext = temp_Lump1;
                        uc.ON2_Lump_Name.Text = temp_Name1;
                        uc.ON2_Lump_Memo.Text = temp_Memo1;
                        uc.ON2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                        uc.ON2_Lump.IsEnabled = temp_CheckBox1;

                        // "1" shows ON and "2" shows OFF, the same codes as the first condition.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition2_2 == "1")
                            uc.ON2_ONOFF.Content = "ON";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition2_2 == "2")
                            uc.ON2_ONOFF.Content = "OFF";
                        else
                            uc.ON2_ONOFF.Content = "-";
                    }
                    else
                        uc.ON2_Type = UC_Debug.IO_Type.Non;

                    //■待機時間
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "0001")
                    {
                        //■おくれて
                        Debug_Then dw = new Debug_Then();
                        // strStatus "0001" again selects Debug_Then, now bound to the output's
                        // MonitorIO.
                        dw.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];

                        // Timer codes "FF11" to "FF20" map to TPタイマ 1 to 16 here too. For example,
                        // "FF13" shows 3.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF11")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF12")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF13")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF14")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF15")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF16")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF17")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF18")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF19")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1A")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1B")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1C")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1D")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1E")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1F")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF20")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 16";
                        else
                            dw.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime_Disp;

                        // One panel per row goes into State_panel, as in the flag pass.
                        uc.State_panel.Children.Add(dw);
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "0002")
                    {
                        //■後に
                        Debug_Timer dw = new Debug_Timer();
                        // Debug_Timer for strStatus "0002", bound to the output's MonitorIO.
                        dw.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];

                        // Uses the same wait-code table as the "0001" branch.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF11")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF12")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF13")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF14")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF15")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF16")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF17")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF18")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF19")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1A")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1B")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1C")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1D")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1E")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1F")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF20")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 16";
                        else
                            dw.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime_Disp;

                        uc.State_panel.Children.Add(dw);
                    }
                    else
                    {
                        //■カウントして
                        Debug_Count dw = new Debug_Count();
                        // Any other strStatus builds the count panel for the output. Both live
                        // labels read OUTMonitorIO[i].
                        dw.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                        dw.NowCount.DataContext = m_MonitorData_G.OUTMonitorIO[i];

                        // Counter codes "FF11" to "FF20" give TPカウンタ 1 to 16. For example, "FF20"
                        // shows 16.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF11")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF12")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF13")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF14")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF15")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF16")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF17")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF18")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF19")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1A")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1B")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1C")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1D")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1E")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1F")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF20")
                            dw.CountNum.Content = ((string)this.FindResource("TPカウンタ").ToString()) + " 16";
                        else
                            dw.CountNum.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatusCount_Disp;

                        // The count panel's timer label is decoded from strWaitTime.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF11")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 1";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF12")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 2";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF13")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 3";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF14")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 4";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF15")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 5";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF16")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 6";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF17")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 7";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF18")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 8";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF19")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 9";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1A")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 10";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1B")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 11";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1C")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 12";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1D")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 13";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1E")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 14";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1F")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 15";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF20")
                            dw.SecLater.Content = ((string)this.FindResource("TPタイマ").ToString()) + " 16";
                        else
                            dw.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime_Disp;

                        // The count panel is added after both of its labels are set.
                        uc.State_panel.Children.Add(dw);
                    }

                    //■OFF時の動作①
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strNo != "")
                        uc.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strNo) - 1;

                    // OFF1 uses the same ordered substring tests as in the flag pass. An
                    // ON_Condition action binds to the output's own MonitorIO.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Contains("ON_Condition"))
                    {
                        uc.OFF1_Type = UC_Debug.IO_Type.Else;
                        uc.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                        uc.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                        uc.OFF1_Lump.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Contains("Time"))
                    {
                        // The hex threshold is the same: any strPeriod2 of "FF11" or above takes
                        // the numbered-timer branch.
                        if (65297 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2, 16)
                              || Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2, 16) >= 65312)
                        {
                            uc.OFF1_Type = UC_Debug.IO_Type.Else;
                            uc.OFF1_Panel.Children.Clear();

                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            // No space is placed between the TPタイマ text and the number in this
                            // pass, so "TPTimer3" shows the two run together. The flag pass puts a
                            // space there.
                            dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Replace("TPTimer", "")))).ToString();
                            dof.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                            uc.OFF1_Panel_Time.Children.Add(dof);

                            onoff_non = true;
                        }
                        else
                        {
                            // A period below the threshold shows strPeriodTime1_Disp.
                            uc.OFF1_Type = UC_Debug.IO_Type.Else;
                            uc.OFF1_Panel.Children.Clear();

                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            // The display text is taken as given from the settings object.
                            dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriodTime1_Disp;
                            dof.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                            uc.OFF1_Panel_Time.Children.Add(dof);

                            onoff_non = true;
                        }
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Contains("TPTIMER"))
                    {
                        // Upper-case "TPTIMER" names reach this branch because they do not contain
                        // "Time".
                        uc.OFF1_Type = UC_Debug.IO_Type.Else;
                        uc.OFF1_Panel.Children.Clear();


                        //■後
                        Debug_OffTime dof = new Debug_OffTime();
                        // The number follows the resource text with no space, as in the "Time"
                        // branch of this pass.
                        dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Replace("TPTIMER", "")))).ToString();
                        dof.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                        uc.OFF1_Panel_Time.Children.Add(dof);

                        onoff_non = true;
                    }
                    else
                    {
                        // An ordinary signal is resolved with strPeriod2 as its condition code,
                        // and the ON/OFF text is written below.
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3,
                                              MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2,
                                              out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);
                        uc.OFF1_Type = temp_Type1;
                        uc.OFF1_Lump.DataContext = temp_Lump1;
                        uc.OFF1_Lump_Name.Text = temp_Name1;
                        uc.OFF1_Lump_Memo.Text = temp_Memo1;
                        uc.OFF1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                        uc.OFF1_Lump.IsEnabled = temp_CheckBox1;
                    }

                    // "FF00" shows ON and "FF01" shows OFF. Timer branches skip this step and
                    // reset onoff_non.
                    if (onoff_non != true)
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2 == "FF00")
                            uc.OFF1_ONOFF.Content = "ON";
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2 == "FF01")
                            uc.OFF1_ONOFF.Content = "OFF";
                    }
                    else
                        onoff_non = false;

                    //■OFF時の動作①結合
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "0")
                    {
                        // Join "0" hides the connector and the whole second OFF panel.
                        uc.OFF_AndOr.Visibility = Visibility.Hidden;
                        uc.OFF2_Panel.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "1")
                        uc.OFF_AndOr.Content = this.FindResource("さらに") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "2")
                        uc.OFF_AndOr.Content = this.FindResource("または") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "3")
                        uc.OFF_AndOr.Content = this.FindResource("の後に") as string;

                    //■OFF時の動作②
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin != "0")
                    {
                        // The second OFF action uses signalitem_4, strPeriod4 and binding path
                        // OFFTimer2.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strNo != "")
                            uc.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strNo) - 1;

                        // An ON_Condition second action binds its lamp to the output's own
                        // MonitorIO.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Contains("ON_Condition"))
                        {
                            uc.OFF2_Type = UC_Debug.IO_Type.Else;
                            uc.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                            uc.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                            uc.OFF2_Lump.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Contains("Time"))
                        {
                            // strPeriod4 at or above 65297 selects the numbered-timer view.
                            if (65297 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4, 16)
                                      || Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4, 16) >= 65312)
                            {
                                uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                uc.OFF2_Panel.Children.Clear();

                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                // The number is parsed from the item name after "TPTimer" is
                                // removed, with no space before it.
                                dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Replace("TPTimer", "")))).ToString();
                                dof.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                uc.OFF2_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else
                            {
                                uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                uc.OFF2_Panel.Children.Clear();

                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                // Below the threshold, strPeriodTime2_Disp is shown as given.
                                dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriodTime2_Disp;
                                dof.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                uc.OFF2_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Contains("TPTIMER"))
                        {
                            uc.OFF2_Type = UC_Debug.IO_Type.Else;
                            uc.OFF2_Panel.Children.Clear();


                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            // An upper-case "TPTIMER" second action takes its number from the
                            // name.
                            dof.SecElapsed.Content = (string)this.FindResource("TPタイマ").ToString() + (Convert.ToInt32((MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Replace("TPTIMER", "")))).ToString();
                            dof.NowTime.DataContext = m_MonitorData_G.OUTMonitorIO[i];
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                            uc.OFF2_Panel_Time.Children.Add(dof);

                            onoff_non = true;
                        }
                        else
                        {
                            // An ordinary signal as the second action is resolved with strPeriod4.
                            Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4,
                                                  MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4,
                                                  out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                            uc.OFF2_Type = temp_Type1;
                            uc.OFF2_Lump.DataContext = temp_Lump1;
                            uc.OFF2_Lump_Name.Text = temp_Name1;
                            uc.OFF2_Lump_Memo.Text = temp_Memo1;
                            uc.OFF2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                            uc.OFF2_Lump.IsEnabled = temp_CheckBox1;
                        }

                        // Only OFF2's branch decides this, because OFF1's flag was already reset.
                        if (onoff_non != true)
                        {
                            if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4 == "FF00")
                                uc.OFF2_ONOFF.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4 == "FF01")
                                uc.OFF2_ONOFF.Content = "OFF";
                        }
                        else
                            onoff_non = false;
                    }
                    else
                        uc.OFF2_Type = UC_Debug.IO_Type.Non;

                    //■出力パターン
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 0)
                        uc.OUT_Pattern.Content = "ON";
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 1)
                        uc.OUT_Pattern.Content = this.FindResource("ONOFF1") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 2)
                        uc.OUT_Pattern.Content = this.FindResource("ONOFF2") as string;
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 3)
                        uc.OUT_Pattern.Content = this.FindResource("ONOFF3") as string;

                    //■TCコマンドの種類取得用
                    //■カウンター使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus, 16) >= 11)
                    {
                        // Every global output marks the first slot of each group, whatever i is:
                        // counter 0, ON timer 4, OFF1 8 and OFF2 12. Flags 48-63 mark these same
                        // slots. The per-item mark still goes to slot i + D_GFLG_NUM.
                        Common.Counter_Timer_CalteVia_V200[i + Common.D_GFLG_NUM].Counter = 1;
                        Common.Counter_Timer_CalteVia[0] = 1;
                    }


                    //■待機時間使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime, 16) > 0)
                    {
                        // A non-zero wait code marks the output's ON timer and group slot 4.
                        Common.Counter_Timer_CalteVia_V200[i + Common.D_GFLG_NUM].ONTimer = 1;
                        Common.Counter_Timer_CalteVia[4] = 1;
                    }

                    //■OFFタイマ(後に)使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strCommand, 16) == 987907)
                    {
                        // The same command-code test as for flags, on signalitem_3. It marks the
                        // output's OFF1 timer and slot 8.
                        Common.Counter_Timer_CalteVia_V200[i + Common.D_GFLG_NUM].OFFTimer1 = 1;
                        Common.Counter_Timer_CalteVia[8] = 1;
                    }

                    //■OFFタイマ(後に)使用
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strCommand, 16) == 987907)
                    {
                        // The test on signalitem_4 marks OFF2 and slot 12.
                        Common.Counter_Timer_CalteVia_V200[i + Common.D_GFLG_NUM].OFFTimer2 = 1;
                        Common.Counter_Timer_CalteVia[12] = 1;
                    }

                    //■List Boxに編集エリアを追加する
                    DebugListBox_CalteVia.Items.Add(uc);
                }
            }

            // Emptied before the loop, so the entry this loop adds as the j-th item is controller
            // j's table and tables from an earlier session do not remain.
            Common.Counter_Timer_N1_V400.Clear();

            //■N1 Flag保存用TC情報格納
            for (int j = 0; j < Common.D_N1_NUM; j++)
            {
                // Layout of each controller's table: index 0 is the start item, 1 to D_N1_OUT_NUM
                // hold outputs 0 onward, and the flags follow. Output 2 is at index 3, and flag i
                // is at i + 1 + D_N1_OUT_NUM.
                Common.TC_Class[] TC_Class_General = new Common.TC_Class[1 + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM];

                // Every slot is filled with a fresh object, so the marks below can be written
                // without null checks.
                for (int i = 0; i < TC_Class_General.Length; i++)
                {
                    Common.TC_Class TC_Class_Temp = new Common.TC_Class();
                    TC_Class_General[i] = TC_Class_Temp;
                }

                // Added before the enable check, so a disabled controller still gets a table and
                // the list's positions stay aligned with j.
                Common.Counter_Timer_N1_V400.Add(TC_Class_General);

                // EnableControll and the tab index are offset by one from j: controller 0 is
                // checked at EnableControll[1] and shown on tab 1. A Pro of 0 collapses that tab
                // and builds no rows for the controller, so its table stays blank.
                if (Common.simMenu.EnableControll[j + 1].Pro == 0)
                {
                    ((TabItem)Tab_Monitor.Items[j + 1]).Visibility = Visibility.Collapsed;
				}
				else
                {
                    //■運転準備保存用TC情報格納
                    if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.Output_Enable)
                    {
                        // The start item of controller j is the first row placed in that
                        // controller's list box, ahead of its outputs and flags.
                        UC_Debug uc = new UC_Debug();
                        // N1 rows carry their controller index, where global rows carry 99.
                        uc.ID = j;
                        uc.RD = this.Resources;
                        uc.MonitorWin = this;
                        uc.WinType = DebugMultiWin.MonitorOrSimlation.Moni;

                        //■lump名
                        uc.Output_Lump_Name.Text = this.FindResource("運転準備") as string;
                        
                        // The start item has no memo, so its memo grid is collapsed and takes no
                        // space.
                        uc.Output_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                        // The start row's lamp and panels bind to the controller's UntenMonitorIO.
                        uc.Output_Lump.DataContext = m_MonitorData_N[j].UntenMonitorIO;

                        //■ON出力条件①
                        UC_Debug.IO_Type temp_Type1;
                        // Scratch values are reused for the start row's four allocation calls.
                        MonitorIO temp_Lump1 = null;
                        string temp_Name1 = "", temp_Memo1 = "";
                        Visibility temp_MemoWin1 = new Visibility();
                        bool temp_CheckBox1 = false;

                        // The same one-based strNo parse, with an empty value skipped.
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_1.strNo != "")
                            uc.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_1.strNo) - 1;

                        // N1 items are resolved by Debug_Allocation_N, which also receives the
                        // controller index j.
                        Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_1,
                                           MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strCondition1_2,
                                           out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                        uc.ON1_Type = temp_Type1;
                        uc.ON1_Lump.DataContext = temp_Lump1;
                        uc.ON1_Lump_Name.Text = temp_Name1;
                        uc.ON1_Lump_Memo.Text = temp_Memo1;
                        uc.ON1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                        uc.ON1_Lump.IsEnabled = temp_CheckBox1;

                        // N1 items store codes as two digits: "01" shows ON, "02" shows OFF, and
                        // anything else shows a dash. A one-digit "1", as the global rows use,
                        // would show a dash here.
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strCondition1_2 == "01")
                            uc.ON1_ONOFF.Content = "ON";
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strCondition1_2 == "02")
                            uc.ON1_ONOFF.Content = "OFF";
                        else
                            uc.ON1_ONOFF.Content = "-";

                        //■ON出力条件結合
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strJoin == "00")
                        {
                            // N1 joins are "00", "01" and "02". "00" hides the connector and the
                            // second lamp with its label.
                            uc.ON_AndOr.Visibility = Visibility.Hidden;
                            uc.ON2_Lump.Visibility = Visibility.Hidden;
                            uc.ON2_ONOFF.Visibility = Visibility.Hidden;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strJoin == "01")
                            uc.ON_AndOr.Content = this.FindResource("さらに") as string;
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strJoin == "02")
                            uc.ON_AndOr.Content = this.FindResource("または") as string;

                        //■ON出力条件②
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strJoin != "00")
                        {
                            // Reached for any join other than "00".
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_2.strNo != "")
                                uc.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_2.strNo) - 1;

                            // The second condition is resolved for controller j with
                            // strCondition2_2.
                            Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_2,
                                               MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strCondition2_2,
                                               out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                            uc.ON2_Type = temp_Type1;
                            uc.ON2_Lump.DataContext = temp_Lump1;
                            uc.ON2_Lump_Name.Text = temp_Name1;
                            uc.ON2_Lump_Memo.Text = temp_Memo1;
                            uc.ON2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                            uc.ON2_Lump.IsEnabled = temp_CheckBox1;

                            // The second condition uses the same two-digit codes.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strCondition2_2 == "01")
                                uc.ON2_ONOFF.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strCondition2_2 == "02")
                                uc.ON2_ONOFF.Content = "OFF";
                            else
                                uc.ON2_ONOFF.Content = "-";
                        }
                        else
                            uc.ON2_Type = UC_Debug.IO_Type.Non;

                        //■待機時間
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strStatus == "0001")
                        {
                            //■おくれて
                            Debug_Then dw = new Debug_Then();
                            // "0001" builds Debug_Then, bound to the start item's MonitorIO.
                            dw.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;

                            // N1 waits know only two named timers: "FE00" shows T1 and "FE01"
                            // shows T2. Every other code shows strWaitTime_Disp, so a code such as
                            // "FF11" is not turned into a timer label here.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime == "FE00")
                                dw.SecLater.Content = "T1";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime == "FE01")
                                dw.SecLater.Content = "T2";
                            else
                                dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime_Disp;

                            uc.State_panel.Children.Add(dw);
                        }
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strStatus == "0002")
                        {
                            //■後に
                            Debug_Timer dw = new Debug_Timer();
                            // "0002" builds Debug_Timer with the same T1/T2 decoding.
                            dw.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;

                            // The same two-code check as in the "0001" branch.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime == "FE00")
                                dw.SecLater.Content = "T1";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime == "FE01")
                                dw.SecLater.Content = "T2";
                            else
                                dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime_Disp;

                            uc.State_panel.Children.Add(dw);
                        }
                        else
                        {
                            //■カウントして
                            Debug_Count dw = new Debug_Count();
                            // Any other status builds the count panel for the start item.
                            dw.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                            dw.NowCount.DataContext = m_MonitorData_N[j].UntenMonitorIO;

                            // The timer label of the count panel follows the T1/T2 rule.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime == "FE00")
                                dw.SecLater.Content = "T1";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime == "FE01")
                                dw.SecLater.Content = "T2";
                            else
                                dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime_Disp;

                            // For N1 items the counter label is always strStatusCount_Disp; no
                            // counter code is decoded.
                            dw.CountNum.Content = MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strStatusCount_Disp;

                            // The count panel completes the start row's State_panel.
                            uc.State_panel.Children.Add(dw);
                        }

                        //■OFF時の動作①
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strNo != "")
                            uc.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strNo) - 1;

                        // The same ordered name tests decide the first OFF action, but N1 rows add
                        // checks for "T1" and "T2" after the "Time" check.
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strName_origin.Contains("ON_Condition"))
                        {
                            uc.OFF1_Type = UC_Debug.IO_Type.Else;
                            uc.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                            uc.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                            // An ON_Condition action binds to the start item's own MonitorIO.
                            uc.OFF1_Lump.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strName_origin.Contains("Time"))
                        {
                            // For a "Time" item, strPeriod2 "FE00" or "FE01" selects T1 or T2 by
                            // exact text match, and any other value shows strPeriodTime1_Disp. No
                            // hex parse is done here, so no period code can make it throw.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod2 == "FE00")
                            {
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Panel.Children.Clear();

                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                // The named timer label is fixed text, not a resource, so it does
                                // not change with the language.
                                dof.SecElapsed.Content = "T1";
                                dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                uc.OFF1_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod2 == "FE01")
                            {
                                // "FE01" selects T2 and binds the same OFFTimer1 path.
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Panel.Children.Clear();

                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = "T2";
                                dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                uc.OFF1_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else
                            {
                                // Any other period shows its display text as given.
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Panel.Children.Clear();

                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                // strPeriodTime1_Disp is shown as given.
                                dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriodTime1_Disp;
                                dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                uc.OFF1_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                        }
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strName_origin.Contains("T1")
                            && !MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strName_origin.Contains("OUT"))
                        {
                            // Names containing "T1" but not "OUT" show T1. The "OUT" test keeps
                            // output names out, because "OUT1" and "OUT12" both contain "T1". A
                            // name like "Time1" never gets here because the "Time" branch catches
                            // it first.
                            uc.OFF1_Type = UC_Debug.IO_Type.Else;
                            uc.OFF1_Panel.Children.Clear();


                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            // T1 is shown as fixed text, and the view binds OFFTimer1 on the start
                            // item's MonitorIO.
                            dof.SecElapsed.Content = "T1";
                            dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                            uc.OFF1_Panel_Time.Children.Add(dof);

                            onoff_non = true;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strName_origin.Contains("T2")
                            && !MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strName_origin.Contains("OUT"))
                        {
                            // Likewise, "OUT2" contains "T2" and is excluded by the "OUT" test.
                            uc.OFF1_Type = UC_Debug.IO_Type.Else;
                            uc.OFF1_Panel.Children.Clear();


                            //■後
                            Debug_OffTime dof = new Debug_OffTime();
                            dof.SecElapsed.Content = "T2";
                            dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                            dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                            uc.OFF1_Panel_Time.Children.Add(dof);

                            onoff_non = true;
                        }
                        else
                        {
                            // Names that pass none of the tests, including output names, are
                            // resolved as signals with strPeriod2.
                            Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3,
                                                  MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod2,
                                                  out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                            uc.OFF1_Type = temp_Type1;
                            uc.OFF1_Lump.DataContext = temp_Lump1;
                            uc.OFF1_Lump_Name.Text = temp_Name1;
                            uc.OFF1_Lump_Memo.Text = temp_Memo1;
                            uc.OFF1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                            uc.OFF1_Lump.IsEnabled = temp_CheckBox1;                           
                        }

                        // Only signals and ON_Condition reach this step with onoff_non false. N1
                        // rows use the same "FF00" and "FF01" codes as the global rows.
                        if (onoff_non != true)
                        {
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod2 == "FF00")
                                uc.OFF1_ONOFF.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod2 == "FF01")
                                uc.OFF1_ONOFF.Content = "OFF";
                        }
                        else
                            onoff_non = false;

                        //■OFF時の動作①結合
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPerJoin == "00")
                        {
                            // Join "00" hides the connector and the second OFF panel, and
                            // OFF2_Type becomes Non below.
                            uc.OFF_AndOr.Visibility = Visibility.Hidden;
                            uc.OFF2_Panel.Visibility = Visibility.Hidden;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPerJoin == "01")
                            uc.OFF_AndOr.Content = this.FindResource("さらに") as string;
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPerJoin == "02")
                            uc.OFF_AndOr.Content = this.FindResource("または") as string;
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPerJoin == "03")
                            uc.OFF_AndOr.Content = this.FindResource("の後に") as string;

                        //■OFF時の動作②
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPerJoin != "00")
                        {
                            // The second OFF action repeats the first's tests on signalitem_4 and
                            // strPeriod4.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strNo != "")
                                uc.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strNo) - 1;

                            // An ON_Condition second action binds to the start item's MonitorIO.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strName_origin.Contains("ON_Condition"))
                            {
                                uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                uc.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                uc.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                uc.OFF2_Lump.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strName_origin.Contains("Time"))
                            {
                                // "FE00" and "FE01" in strPeriod4 select T1 and T2 by exact match.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod4 == "FE00")
                                {
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Panel.Children.Clear();

                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T1";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                    uc.OFF2_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod4 == "FE01")
                                {
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Panel.Children.Clear();

                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T2";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                    uc.OFF2_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else
                                {
                                    // Any other strPeriod4 shows strPeriodTime2_Disp.
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Panel.Children.Clear();

                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriodTime2_Disp;
                                    dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                    uc.OFF2_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strName_origin.Contains("T1")
                                      && !MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strName_origin.Contains("OUT"))
                            {
                                // A "T1" name that is not an output shows T1, bound to OFFTimer2.
                                uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                uc.OFF2_Panel.Children.Clear();


                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = "T1";
                                dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                uc.OFF2_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strName_origin.Contains("T2")
                                      && !MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strName_origin.Contains("OUT"))
                            {
                                // A "T2" name that is not an output shows T2.
                                uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                uc.OFF2_Panel.Children.Clear();


                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = "T2";
                                dof.NowTime.DataContext = m_MonitorData_N[j].UntenMonitorIO;
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                uc.OFF2_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else
                            {
                                // Other names are resolved as signals for controller j.
                                Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4,
                                                      MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod4,
                                                      out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                                uc.OFF2_Type = temp_Type1;
                                uc.OFF2_Lump.DataContext = temp_Lump1;
                                uc.OFF2_Lump_Name.Text = temp_Name1;
                                uc.OFF2_Lump_Memo.Text = temp_Memo1;
                                uc.OFF2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                                uc.OFF2_Lump.IsEnabled = temp_CheckBox1;
                            }

                            // Only OFF2's branch decides whether this label is written.
                            if (onoff_non != true)
                            {
                                if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod4 == "FF00")
                                    uc.OFF2_ONOFF.Content = "ON";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strPeriod4 == "FF01")
                                    uc.OFF2_ONOFF.Content = "OFF";
                            }
                            else
                                onoff_non = false;
                        }
                        else
                            uc.OFF2_Type = UC_Debug.IO_Type.Non;                

                        //■出力パターン
                        if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.HowOUT == 0)
                            uc.OUT_Pattern.Content = "ON";
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.HowOUT == 1)
                            uc.OUT_Pattern.Content = this.FindResource("ONOFF1") as string;
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.HowOUT == 2)
                            uc.OUT_Pattern.Content = this.FindResource("ONOFF2") as string;
                        else if (MainWindow.m_CommonData.selectData_N[j].SelectStartObject.HowOUT == 3)
                            uc.OUT_Pattern.Content = this.FindResource("ONOFF3") as string;

                        //■TCコマンドの種類取得用
                        //■カウンター使用
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strStatus, 16) >= 11)
                        {
                            // The start item fills index 0 of the controller's table and marks
                            // fixed columns in row j+1 of Counter_Timer_N1: counter 4, ON timer 9,
                            // OFF1 14 and OFF2 19. The counter test is the same hex compare
                            // against 11, so "0001" marks nothing.
                            Common.Counter_Timer_N1_V400[j][0].Counter = 1;
                            Common.Counter_Timer_N1[j + 1, 4] = 1;
                        }

                        //■待機時間使用
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.strWaitTime, 16) > 0)
                        {
                            // A non-zero wait code marks the start item's ON timer and column 9.
                            Common.Counter_Timer_N1_V400[j][0].ONTimer = 1;
                            Common.Counter_Timer_N1[j + 1, 9] = 1;
                        }

                        //■OFFタイマ(後に)使用
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_3.strCommand_SiO, 16) == 211)
                        {
                            // N1 OFF timers are detected from strCommand_SiO parsed as hex and
                            // compared to 211, not from strCommand as in the global passes.
                            Common.Counter_Timer_N1_V400[j][0].OFFTimer1 = 1;
                            Common.Counter_Timer_N1[j + 1, 14] = 1;
                        }

                        //■OFFタイマ(後に)使用
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectStartObject.signalitem_4.strCommand_SiO, 16) == 211)
                        {
                            // The same test on signalitem_4 marks OFF2 and column 19.
                            Common.Counter_Timer_N1_V400[j][0].OFFTimer2 = 1;
                            Common.Counter_Timer_N1[j + 1, 19] = 1;
                        }
                        
                        //■List Boxに編集エリアを追加する
                        if (j == 0)
                            DebugListBox_ID1.Items.Add(uc);
                        else if (j == 1)
                            DebugListBox_ID2.Items.Add(uc);
                        else if (j == 2)
                            DebugListBox_ID3.Items.Add(uc);
                        else if (j == 3)
                            DebugListBox_ID4.Items.Add(uc);
                        else if (j == 4)
                            DebugListBox_ID5.Items.Add(uc);
                        else if (j == 5)
                            DebugListBox_ID6.Items.Add(uc);
                        else if (j == 6)
                            DebugListBox_ID7.Items.Add(uc);
                        else if (j == 7)
                            DebugListBox_ID8.Items.Add(uc);
                    }

                    //■出力箇所保存用TC情報格納
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        // Each enabled output of controller j gets a row. Disabled outputs keep a
                        // blank slot in the table.
                        if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].Output_Enable)
                        {
                            // The output row is named OUT plus the one-based index, with its memo
                            // from signalOUT_N[j][i].
                            UC_Debug uc = new UC_Debug();
                            uc.ID = j;
                            uc.RD = this.Resources;
                            uc.MonitorWin = this;
                            uc.WinType = DebugMultiWin.MonitorOrSimlation.Moni;

                            //■lump名
                            uc.Output_Lump_Name.Text = (this.FindResource("OUT") as string) + (i + 1).ToString();

                            //■Memo
                            if (MainWindow.m_CommonData.signalOUT_N[j][i].strMemo.Length != 0)
                                uc.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalOUT_N[j][i].strMemo;
                            else
                                uc.Output_Lump_Memo.Text = "----";

                            // The output lamp and panels bind to controller j's OUTMonitorIO[i].
                            uc.Output_Lump.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];

                            //■ON出力条件①
                            UC_Debug.IO_Type temp_Type1;
                            // Scratch values are shared by the four allocation calls of this row.
                            MonitorIO temp_Lump1 = null;
                            string temp_Name1 = "", temp_Memo1 = "";
                            Visibility temp_MemoWin1 = new Visibility();
                            bool temp_CheckBox1 = false;

                            // strNo is parsed to a zero-based index when present.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_1.strNo != "")
                                uc.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_1.strNo) - 1;

                            // The first condition is resolved through Debug_Allocation_N for
                            // controller j.
                            Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_1,
                                               MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strCondition1_2,
                                               out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                            uc.ON1_Type = temp_Type1;
                            uc.ON1_Lump.DataContext = temp_Lump1;
                            uc.ON1_Lump_Name.Text = temp_Name1;
                            uc.ON1_Lump_Memo.Text = temp_Memo1;
                            uc.ON1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                            uc.ON1_Lump.IsEnabled = temp_CheckBox1;

                            // Two-digit codes: "01" shows ON and "02" shows OFF.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strCondition1_2 == "01")
                                uc.ON1_ONOFF.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strCondition1_2 == "02")
                                uc.ON1_ONOFF.Content = "OFF";
                            else
                                uc.ON1_ONOFF.Content = "-";

                            //■ON出力条件結合
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strJoin == "00")
                            {
                                // Join "00" hides the second condition's controls.
                                uc.ON_AndOr.Visibility = Visibility.Hidden;
                                uc.ON2_Lump.Visibility = Visibility.Hidden;
                                uc.ON2_ONOFF.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strJoin == "01")
                                uc.ON_AndOr.Content = this.FindResource("さらに") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strJoin == "02")
                                uc.ON_AndOr.Content = this.FindResource("または") as string;

                            //■ON出力条件②
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strJoin != "00")
                            {
                                // The second condition applies to any join other than "00".
                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_2.strNo != "")
                                    uc.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_2.strNo) - 1;

                                Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_2,
                                                   MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strCondition2_2,
                                                   out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                                uc.ON2_Type = temp_Type1;
                                uc.ON2_Lump.DataContext = temp_Lump1;
                                uc.ON2_Lump_Name.Text = temp_Name1;
                                uc.ON2_Lump_Memo.Text = temp_Memo1;
                                uc.ON2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                                uc.ON2_Lump.IsEnabled = temp_CheckBox1;

                                // The second condition uses the same two-digit codes.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strCondition2_2 == "01")
                                    uc.ON2_ONOFF.Content = "ON";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strCondition2_2 == "02")
                                    uc.ON2_ONOFF.Content = "OFF";
                                else
                                    uc.ON2_ONOFF.Content = "-";
                            }
                            else
                                uc.ON2_Type = UC_Debug.IO_Type.Non;

                            //■待機時間
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strStatus == "0001")
                            {
                                //■おくれて
                                Debug_Then dw = new Debug_Then();
                                // The wait panel binds to the output's MonitorIO.
                                dw.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];

                                // Only "FE00" and "FE01" become T1 and T2 here.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime == "FE00")
                                    dw.SecLater.Content = "T1";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime == "FE01")
                                    dw.SecLater.Content = "T2";
                                else
                                    dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime_Disp;

                                uc.State_panel.Children.Add(dw);
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strStatus == "0002")
                            {
                                //■後に
                                Debug_Timer dw = new Debug_Timer();
                                dw.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];

                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime == "FE00")
                                    dw.SecLater.Content = "T1";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime == "FE01")
                                    dw.SecLater.Content = "T2";
                                else
                                    dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime_Disp;

                                uc.State_panel.Children.Add(dw);
                            }
                            else
                            {
                                //■カウントして
                                Debug_Count dw = new Debug_Count();
                                // The count panel reads the output's MonitorIO for both live
                                // labels.
                                dw.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                dw.NowCount.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];

                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime == "FE00")
                                    dw.SecLater.Content = "T1";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime == "FE01")
                                    dw.SecLater.Content = "T2";
                                else
                                    dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime_Disp;

                                // The counter label is taken as given from strStatusCount_Disp.
                                dw.CountNum.Content = MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strStatusCount_Disp;

                                uc.State_panel.Children.Add(dw);
                            }

                            //■OFF時の動作①
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strNo != "")
                                uc.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strNo) - 1;

                            // The OFF1 tests run in the same order as for the start item.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strName_origin.Contains("ON_Condition"))
                            {
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                uc.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                uc.OFF1_Lump.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strName_origin.Contains("Time"))
                            {
                                // An exact "FE00" period shows T1 in the "Time" branch.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod2 == "FE00")
                                {
                                    uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF1_Panel.Children.Clear();

                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T1";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                    uc.OFF1_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod2 == "FE01")
                                {
                                    uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF1_Panel.Children.Clear();

                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T2";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                    uc.OFF1_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else
                                {
                                    uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF1_Panel.Children.Clear();

                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriodTime1_Disp;
                                    dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                    uc.OFF1_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strName_origin.Contains("T1")
                                && !MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // The "OUT" exclusion keeps names like "OUT1" from being shown as
                                // timer T1.
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Panel.Children.Clear();


                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = "T1";
                                dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                uc.OFF1_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strName_origin.Contains("T2")
                                && !MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // The same exclusion applies to "T2", which "OUT2" contains.
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Panel.Children.Clear();


                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = "T2";
                                dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                uc.OFF1_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else
                            {
                                // Output names and other signals are resolved with strPeriod2.
                                Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3,
                                                      MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod2,
                                                      out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                                uc.OFF1_Type = temp_Type1;
                                uc.OFF1_Lump.DataContext = temp_Lump1;
                                uc.OFF1_Lump_Name.Text = temp_Name1;
                                uc.OFF1_Lump_Memo.Text = temp_Memo1;
                                uc.OFF1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                                uc.OFF1_Lump.IsEnabled = temp_CheckBox1;
                            }

                            // The ON/OFF label is written only when no timer view was built.
                            if (onoff_non != true)
                            {
                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod2 == "FF00")
                                    uc.OFF1_ONOFF.Content = "ON";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod2 == "FF01")
                                    uc.OFF1_ONOFF.Content = "OFF";
                            }
                            else
                                onoff_non = false;

                            //■OFF時の動作①結合
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPerJoin == "00")
                            {
                                // Join "00" leaves a single OFF action.
                                uc.OFF_AndOr.Visibility = Visibility.Hidden;
                                uc.OFF2_Panel.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPerJoin == "01")
                                uc.OFF_AndOr.Content = this.FindResource("さらに") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPerJoin == "02")
                                uc.OFF_AndOr.Content = this.FindResource("または") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPerJoin == "03")
                                uc.OFF_AndOr.Content = this.FindResource("の後に") as string;

                            //■OFF時の動作②
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPerJoin != "00")
                            {
                                // The second OFF action uses signalitem_4 and strPeriod4.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strNo != "")
                                    uc.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strNo) - 1;

                                if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strName_origin.Contains("ON_Condition"))
                                {
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                    uc.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                    uc.OFF2_Lump.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strName_origin.Contains("Time"))
                                {
                                    // "FE00" in strPeriod4 shows T1, bound to OFFTimer2.
                                    if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod4 == "FE00")
                                    {
                                        uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                        uc.OFF2_Panel.Children.Clear();

                                        //■後
                                        Debug_OffTime dof = new Debug_OffTime();
                                        dof.SecElapsed.Content = "T1";
                                        dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                        uc.OFF2_Panel_Time.Children.Add(dof);

                                        onoff_non = true;
                                    }
                                    else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod4 == "FE01")
                                    {
                                        uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                        uc.OFF2_Panel.Children.Clear();

                                        //■後
                                        Debug_OffTime dof = new Debug_OffTime();
                                        dof.SecElapsed.Content = "T2";
                                        dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                        uc.OFF2_Panel_Time.Children.Add(dof);

                                        onoff_non = true;
                                    }
                                    else
                                    {
                                        uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                        uc.OFF2_Panel.Children.Clear();

                                        //■後
                                        Debug_OffTime dof = new Debug_OffTime();
                                        dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriodTime2_Disp;
                                        dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                        uc.OFF2_Panel_Time.Children.Add(dof);

                                        onoff_non = true;
                                    }
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strName_origin.Contains("T1")
                                          && !MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    // A "T1" name that is not an output shows T1 for the second
                                    // action.
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Panel.Children.Clear();


                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T1";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                    uc.OFF2_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strName_origin.Contains("T2")
                                          && !MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    // A "T2" name that is not an output shows T2 for the second
                                    // action.
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Panel.Children.Clear();


                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T2";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].OUTMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                    uc.OFF2_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else
                                {
                                    // Other names are resolved as signals with strPeriod4.
                                    Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4,
                                                          MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod4,
                                                          out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                                    uc.OFF2_Type = temp_Type1;
                                    uc.OFF2_Lump.DataContext = temp_Lump1;
                                    uc.OFF2_Lump_Name.Text = temp_Name1;
                                    uc.OFF2_Lump_Memo.Text = temp_Memo1;
                                    uc.OFF2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                                    uc.OFF2_Lump.IsEnabled = temp_CheckBox1;
                                }

                                // Written only for signal and ON_Condition actions.
                                if (onoff_non != true)
                                {
                                    if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod4 == "FF00")
                                        uc.OFF2_ONOFF.Content = "ON";
                                    else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strPeriod4 == "FF01")
                                        uc.OFF2_ONOFF.Content = "OFF";
                                }
                                else
                                    onoff_non = false;
                            }
                            else
                                uc.OFF2_Type = UC_Debug.IO_Type.Non;

                            //■出力パターン
                            if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].HowOUT == 0)
                                uc.OUT_Pattern.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].HowOUT == 1)
                                uc.OUT_Pattern.Content = this.FindResource("ONOFF1") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].HowOUT == 2)
                                uc.OUT_Pattern.Content = this.FindResource("ONOFF2") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].HowOUT == 3)
                                uc.OUT_Pattern.Content = this.FindResource("ONOFF3") as string;

                            //■TCコマンドの種類取得用
                            //■カウンター使用
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strStatus, 16) >= 11)
                            {
                                // Output i fills table index i + 1, just after the start item.
                                // Only outputs 0 to 15 mark column 0 of row j+1, so an output at
                                // 16 or above marks its own table slot but no column.
                                Common.Counter_Timer_N1_V400[j][i + 1].Counter = 1;

                                // The same under-16 limit applies to columns 5, 10 and 15 below.
                                if (i < 16) //■1-16bit
                                    Common.Counter_Timer_N1[j + 1, 0] = 1;

                            }

                            //■待機時間使用
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].strWaitTime, 16) > 0)
                            {
                                // A non-zero wait marks the output's ON timer and, for i below 16,
                                // column 5.
                                Common.Counter_Timer_N1_V400[j][i + 1].ONTimer = 1;

                                if (i < 16) //■1-16bit
                                    Common.Counter_Timer_N1[j + 1, 5] = 1;
                            }

                            //■OFFタイマ(後に)使用
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_3.strCommand_SiO, 16) == 211)
                            {
                                // A strCommand_SiO equal to 211 in hex marks OFF1 and, for i below
                                // 16, column 10.
                                Common.Counter_Timer_N1_V400[j][i + 1].OFFTimer1 = 1;

                                if (i < 16) //■1-16bit
                                    Common.Counter_Timer_N1[j + 1, 10] = 1;
                            }

                            //■OFFタイマ(後に)使用
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectOutObject[i].signalitem_4.strCommand_SiO, 16) == 211)
                            {
                                // The same test on signalitem_4 marks OFF2 and column 15.
                                Common.Counter_Timer_N1_V400[j][i + 1].OFFTimer2 = 1;

                                if (i < 16) //■1-16bit
                                    Common.Counter_Timer_N1[j + 1, 15] = 1;
                            }

                            //■List Boxに編集エリアを追加する
                            if (j == 0)
                                DebugListBox_ID1.Items.Add(uc);
                            else if (j == 1)
                                DebugListBox_ID2.Items.Add(uc);
                            else if (j == 2)
                                DebugListBox_ID3.Items.Add(uc);
                            else if (j == 3)
                                DebugListBox_ID4.Items.Add(uc);
                            else if (j == 4)
                                DebugListBox_ID5.Items.Add(uc);
                            else if (j == 5)
                                DebugListBox_ID6.Items.Add(uc);
                            else if (j == 6)
                                DebugListBox_ID7.Items.Add(uc);
                            else if (j == 7)
                                DebugListBox_ID8.Items.Add(uc);
                        }
                    }

                    //■Flag保存用TC情報格納
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        // Each enabled flag of controller j gets a row after that controller's
                        // outputs.
                        if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].Output_Enable)
                        {
                            // The flag row is named FLAG plus the one-based index, with its memo
                            // from signalFLAG_N[j][i].
                            UC_Debug uc = new UC_Debug();
                            uc.ID = j;
                            uc.RD = this.Resources;
                            uc.MonitorWin = this;
                            uc.WinType = DebugMultiWin.MonitorOrSimlation.Moni;

                            //■lump名
                            uc.Output_Lump_Name.Text = (this.FindResource("FLAG") as string) + (i + 1).ToString();

                            //■Memo
                            if (MainWindow.m_CommonData.signalFLAG_N[j][i].strMemo.Length != 0)
                                uc.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalFLAG_N[j][i].strMemo;
                            else
                                uc.Output_Lump_Memo.Text = "----";

                            // The flag row binds to controller j's FLAGMonitorIO[i].
                            uc.Output_Lump.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];

                            //■ON出力条件①
                            UC_Debug.IO_Type temp_Type1;
                            MonitorIO temp_Lump1 = null;
                            string temp_Name1 = "", temp_Memo1 = "";
                            Visibility temp_MemoWin1 = new Visibility();
                            bool temp_CheckBox1 = false;

                            // The same one-based strNo parse as the other rows.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_1.strNo != "")
                                uc.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_1.strNo) - 1;

                            // The first condition is resolved for controller j.
                            Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_1,
                                               MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strCondition1_2,
                                               out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                            uc.ON1_Type = temp_Type1;
                            uc.ON1_Lump.DataContext = temp_Lump1;
                            uc.ON1_Lump_Name.Text = temp_Name1;
                            uc.ON1_Lump_Memo.Text = temp_Memo1;
                            uc.ON1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                            uc.ON1_Lump.IsEnabled = temp_CheckBox1;

                            // The two-digit ON/OFF codes apply to flags as well.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strCondition1_2 == "01")
                                uc.ON1_ONOFF.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strCondition1_2 == "02")
                                uc.ON1_ONOFF.Content = "OFF";
                            else
                                uc.ON1_ONOFF.Content = "-";

                            //■ON出力条件結合
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strJoin == "00")
                            {
                                // Join "00" hides the second condition.
                                uc.ON_AndOr.Visibility = Visibility.Hidden;
                                uc.ON2_Lump.Visibility = Visibility.Hidden;
                                uc.ON2_ONOFF.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strJoin == "01")
                                uc.ON_AndOr.Content = this.FindResource("さらに") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strJoin == "02")
                                uc.ON_AndOr.Content = this.FindResource("または") as string;

                            //■ON出力条件②
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strJoin != "00")
                            {
                                // Filled only when a second condition is joined.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_2.strNo != "")
                                    uc.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_2.strNo) - 1;

                                Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_2,
                                                   MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strCondition2_2,
                                                   out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                                uc.ON2_Type = temp_Type1;
                                uc.ON2_Lump.DataContext = temp_Lump1;
                                uc.ON2_Lump_Name.Text = temp_Name1;
                                uc.ON2_Lump_Memo.Text = temp_Memo1;
                                uc.ON2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                                uc.ON2_Lump.IsEnabled = temp_CheckBox1;

                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strCondition2_2 == "01")
                                    uc.ON2_ONOFF.Content = "ON";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strCondition2_2 == "02")
                                    uc.ON2_ONOFF.Content = "OFF";
                                else
                                    uc.ON2_ONOFF.Content = "-";
                            }
                            else
                                uc.ON2_Type = UC_Debug.IO_Type.Non;

                            //■待機時間
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strStatus == "0001")
                            {
                                //■おくれて
                                Debug_Then dw = new Debug_Then();
                                // Debug_Then for "0001", bound to the flag's MonitorIO.
                                dw.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];

                                // "FE00" and "FE01" give T1 and T2; anything else shows the
                                // display text.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime == "FE00")
                                    dw.SecLater.Content = "T1";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime == "FE01")
                                    dw.SecLater.Content = "T2";
                                else
                                    dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime_Disp;

                                uc.State_panel.Children.Add(dw);
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strStatus == "0002")
                            {
                                //■後に
                                Debug_Timer dw = new Debug_Timer();
                                dw.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];

                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime == "FE00")
                                    dw.SecLater.Content = "T1";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime == "FE01")
                                    dw.SecLater.Content = "T2";
                                else
                                    dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime_Disp;

                                uc.State_panel.Children.Add(dw);
                            }
                            else
                            {
                                //■カウントして
                                Debug_Count dw = new Debug_Count();
                                // The count panel is used for every status other than "0001" and
                                // "0002".
                                dw.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                dw.NowCount.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];

                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime == "FE00")
                                    dw.SecLater.Content = "T1";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime == "FE01")
                                    dw.SecLater.Content = "T2";
                                else
                                    dw.SecLater.Content = MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime_Disp;

                                // The counter label comes from strStatusCount_Disp.
                                dw.CountNum.Content = MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strStatusCount_Disp;

                                uc.State_panel.Children.Add(dw);
                            }

                            //■OFF時の動作①
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strNo != "")
                                uc.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strNo) - 1;

                            // The OFF1 tests are the same four-plus-two chain used for the
                            // outputs.
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strName_origin.Contains("ON_Condition"))
                            {
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                uc.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                uc.OFF1_Lump.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strName_origin.Contains("Time"))
                            {
                                // An exact "FE00" in strPeriod2 shows T1.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod2 == "FE00")
                                {
                                    uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF1_Panel.Children.Clear();


                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T1";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                    uc.OFF1_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod2 == "FE01")
                                {
                                    uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF1_Panel.Children.Clear();


                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T2";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                    uc.OFF1_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else
                                {
                                    uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF1_Panel.Children.Clear();


                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriodTime1_Disp;
                                    dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                    uc.OFF1_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }

                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strName_origin.Contains("T1")
                                      && !MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // "T1" names that are not output names show T1.
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Panel.Children.Clear();


                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = "T1";
                                dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                uc.OFF1_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strName_origin.Contains("T2")
                                      && !MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // "T2" names that are not output names show T2.
                                uc.OFF1_Type = UC_Debug.IO_Type.Else;
                                uc.OFF1_Panel.Children.Clear();


                                //■後
                                Debug_OffTime dof = new Debug_OffTime();
                                dof.SecElapsed.Content = "T2";
                                dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));

                                uc.OFF1_Panel_Time.Children.Add(dof);

                                onoff_non = true;
                            }
                            else
                            {
                                // Remaining names are resolved as signals with strPeriod2.
                                Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3,
                                                      MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod2,
                                                      out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                                uc.OFF1_Type = temp_Type1;
                                uc.OFF1_Lump.DataContext = temp_Lump1;
                                uc.OFF1_Lump_Name.Text = temp_Name1;
                                uc.OFF1_Lump_Memo.Text = temp_Memo1;
                                uc.OFF1_Lump_MemoGrid.Visibility = temp_MemoWin1;
                                uc.OFF1_Lump.IsEnabled = temp_CheckBox1;
                            }

                            // Timer actions skip this label and clear the flag instead.
                            if (onoff_non != true)
                            {
                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod2 == "FF00")
                                    uc.OFF1_ONOFF.Content = "ON";
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod2 == "FF01")
                                    uc.OFF1_ONOFF.Content = "OFF";
                            }
                            else
                                onoff_non = false;

                            //■OFF時の動作①結合
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPerJoin == "00")
                            {
                                // Join "00" hides the second OFF action.
                                uc.OFF_AndOr.Visibility = Visibility.Hidden;
                                uc.OFF2_Panel.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPerJoin == "01")
                                uc.OFF_AndOr.Content = this.FindResource("さらに") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPerJoin == "02")
                                uc.OFF_AndOr.Content = this.FindResource("または") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPerJoin == "03")
                                uc.OFF_AndOr.Content = this.FindResource("の後に") as string;

                            //■OFF時の動作②
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPerJoin != "00")
                            {
                                // The second OFF action reads signalitem_4.
                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strNo != "")
                                    uc.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strNo) - 1;

                                if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strName_origin.Contains("ON_Condition"))
                                {
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                    uc.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                    uc.OFF2_Lump.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strName_origin.Contains("Time"))
                                {
                                    // "FE00" in strPeriod4 shows T1 on OFFTimer2.
                                    if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod4 == "FE00")
                                    {
                                        uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                        uc.OFF2_Panel.Children.Clear();


                                        //■後
                                        Debug_OffTime dof = new Debug_OffTime();
                                        dof.SecElapsed.Content = "T1";
                                        dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                        uc.OFF2_Panel_Time.Children.Add(dof);

                                        onoff_non = true;
                                    }
                                    else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod4 == "FE01")
                                    {
                                        uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                        uc.OFF2_Panel.Children.Clear();


                                        //■後
                                        Debug_OffTime dof = new Debug_OffTime();
                                        dof.SecElapsed.Content = "T2";
                                        dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                        uc.OFF2_Panel_Time.Children.Add(dof);

                                        onoff_non = true;
                                    }
                                    else
                                    {
                                        uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                        uc.OFF2_Panel.Children.Clear();


                                        //■後
                                        Debug_OffTime dof = new Debug_OffTime();
                                        dof.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriodTime2_Disp;
                                        dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                        dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                        uc.OFF2_Panel_Time.Children.Add(dof);

                                        onoff_non = true;
                                    }
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strName_origin.Contains("T1")
                                          && !MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    // The "OUT" check applies here too.
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Panel.Children.Clear();


                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T1";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                    uc.OFF2_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strName_origin.Contains("T2")
                                          && !MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    // A "T2" name shows T2 for the second action.
                                    uc.OFF2_Type = UC_Debug.IO_Type.Else;
                                    uc.OFF2_Panel.Children.Clear();


                                    //■後
                                    Debug_OffTime dof = new Debug_OffTime();
                                    dof.SecElapsed.Content = "T2";
                                    dof.NowTime.DataContext = m_MonitorData_N[j].FLAGMonitorIO[i];
                                    dof.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));

                                    uc.OFF2_Panel_Time.Children.Add(dof);

                                    onoff_non = true;
                                }
                                else
                                {
                                    // The second action is resolved as a signal with strPeriod4.
                                    Debug_Allocation_N(j, MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4,
                                                          MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod4,
                                                          out temp_Lump1, out temp_Type1, out temp_Name1, out temp_Memo1, out temp_MemoWin1, out temp_CheckBox1);

                                    uc.OFF2_Type = temp_Type1;
                                    uc.OFF2_Lump.DataContext = temp_Lump1;
                                    uc.OFF2_Lump_Name.Text = temp_Name1;
                                    uc.OFF2_Lump_Memo.Text = temp_Memo1;
                                    uc.OFF2_Lump_MemoGrid.Visibility = temp_MemoWin1;
                                    uc.OFF2_Lump.IsEnabled = temp_CheckBox1;
                                }

                                // Only OFF2's branch decides this label.
                                if (onoff_non != true)
                                {
                                    if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod4 == "FF00")
                                        uc.OFF2_ONOFF.Content = "ON";
                                    else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strPeriod4 == "FF01")
                                        uc.OFF2_ONOFF.Content = "OFF";
                                }
                                else
                                    onoff_non = false;
                            }
                            else
                                uc.OFF2_Type = UC_Debug.IO_Type.Non;

                            //■出力パターン
                            if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].HowOUT == 0)
                                uc.OUT_Pattern.Content = "ON";
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].HowOUT == 1)
                                uc.OUT_Pattern.Content = this.FindResource("ONOFF1") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].HowOUT == 2)
                                uc.OUT_Pattern.Content = this.FindResource("ONOFF2") as string;
                            else if (MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].HowOUT == 3)
                                uc.OUT_Pattern.Content = this.FindResource("ONOFF3") as string;

                            //■TCコマンドの種類取得用
                            //■カウンター使用
                            int temp = i + Common.D_N1_OUT_NUM;
                            // temp places flag i after the outputs in one numbering. Flags whose
                            // temp is 16-31, 32-47 or 48-63 mark column 1, 2 or 3 of row j+1, and
                            // a temp below 16 or above 63 marks no column. A flag with i +
                            // D_N1_OUT_NUM = 20 marks column 1, and its table slot is i + 1 +
                            // D_N1_OUT_NUM.
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strStatus, 16) >= 11)
                            {
                                Common.Counter_Timer_N1_V400[j][i + 1 + Common.D_N1_OUT_NUM].Counter = 1;
                                if (temp > 15 && temp < 32)
                                    Common.Counter_Timer_N1[j + 1, 1] = 1;
                                if (temp > 31 && temp < 48)
                                    Common.Counter_Timer_N1[j + 1, 2] = 1;
                                if (temp > 47 && temp < 64)
                                    Common.Counter_Timer_N1[j + 1, 3] = 1;

                            }

                            //■待機時間使用
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].strWaitTime, 16) > 0)
                            {
                                // ON timers use columns 6, 7 and 8 by the same temp bands.
                                Common.Counter_Timer_N1_V400[j][i + 1 + Common.D_N1_OUT_NUM].ONTimer = 1;

                                if (temp > 15 && temp < 32)
                                    Common.Counter_Timer_N1[j + 1, 6] = 1;
                                if (temp > 31 && temp < 48)
                                    Common.Counter_Timer_N1[j + 1, 7] = 1;
                                if (temp > 47 && temp < 64)
                                    Common.Counter_Timer_N1[j + 1, 8] = 1;
                            }

                            //■OFFタイマ(後に)使用
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_3.strCommand_SiO, 16) == 211)
                            {
                                // OFF1 timers use columns 11, 12 and 13, detected by
                                // strCommand_SiO equal to 211 in hex.
                                Common.Counter_Timer_N1_V400[j][i + 1 + Common.D_N1_OUT_NUM].OFFTimer1 = 1;

                                if (temp > 15 && temp < 32)
                                    Common.Counter_Timer_N1[j + 1, 11] = 1;
                                if (temp > 31 && temp < 48)
                                    Common.Counter_Timer_N1[j + 1, 12] = 1;
                                if (temp > 47 && temp < 64)
                                    Common.Counter_Timer_N1[j + 1, 13] = 1;
                            }

                            //■OFFタイマ(後に)使用
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[j].SelectFlgObject[i].signalitem_4.strCommand_SiO, 16) == 211)
                            {
                                // OFF2 timers use columns 16, 17 and 18.
                                Common.Counter_Timer_N1_V400[j][i + 1 + Common.D_N1_OUT_NUM].OFFTimer2 = 1;

                                if (temp > 15 && temp < 32)
                                    Common.Counter_Timer_N1[j + 1, 16] = 1;
                                if (temp > 31 && temp < 48)
                                    Common.Counter_Timer_N1[j + 1, 17] = 1;
                                if (temp > 47 && temp < 64)
                                    Common.Counter_Timer_N1[j + 1, 18] = 1;
                            }

                            //■List Boxに編集エリアを追加する
                            if (j == 0)
                                DebugListBox_ID1.Items.Add(uc);
                            else if (j == 1)
                                DebugListBox_ID2.Items.Add(uc);
                            else if (j == 2)
                                DebugListBox_ID3.Items.Add(uc);
                            else if (j == 3)
                                DebugListBox_ID4.Items.Add(uc);
                            else if (j == 4)
                                DebugListBox_ID5.Items.Add(uc);
                            else if (j == 5)
                                DebugListBox_ID6.Items.Add(uc);
                            else if (j == 6)
                                DebugListBox_ID7.Items.Add(uc);
                            else if (j == 7)
                                DebugListBox_ID8.Items.Add(uc);
                        }
                    }
                }
            }

            // Clears any cursor override now that all rows are built, so the normal cursor
            // returns.
            Mouse.OverrideCursor = null;
            
            // Called from the UI thread, Invoke runs the delegate at once, before the constructor
            // moves on.
            this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        // The palette gets the main window's resources too, so its resource
                        // lookups match this window's.
                        MonitorPaletteWin.Resources = main.Resources;
                        // Show opens the palette without blocking, so the constructor continues
                        // while it stays open.
                        MonitorPaletteWin.Show();
                        MonitorPaletteWin.ShowActivated = true;
                        // Places the palette 500 device-independent units from the left edge of
                        // the screen.
                        MonitorPaletteWin.Left = 500;
                        MonitorPaletteWin.Height = 400;
                        // Moves this window to 10 units from the left edge, beside the palette.
                        this.Left = 10;

                    })
                    );

            // Done last, after every row and binding exists. If the box was unchecked, WPF raises
            // its Checked event here, so a handler sees the fully built window.
            this.Monitor_CheckBox.IsChecked = true;
        }
    }
}
