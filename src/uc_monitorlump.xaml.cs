/*
 * Drives one signal lamp on the monitor panel. Its properties describe the signal and raise change
 * notifications, a menu action copies the signal into the bookmark palette, and mouse handlers
 * turn clicks into forced-output changes or open a multi-signal detail window. Two Windows Forms
 * timers of 240 ms split clicks: mouse down starts the first, mouse up starts the second, and a
 * double click stops the first and sets doublClick, which the second timer's tick reads and
 * clears. Forced outputs are written to the static monitor data on MonitorWindow and then sent
 * through MonitorWin.ForceOutputData_Push, so only a lamp whose MonitorWin is set takes clicks; the
 * lamps of a multi-signal detail window have none and only show their state.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Drawing;
using QuadeTec;

namespace QuadeTec
{
    /// <summary>
    /// UC_MonitorLump.xaml の相互作用ロジック
    /// </summary>
    public partial class UC_MonitorLump : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the calling member's name, which the compiler fills in, so a
        /// setter can call it with no argument; with no handler attached it does nothing.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged for an explicit property name, and the setters in this class use
        /// this one; with no subscriber it returns without doing anything.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Copies the event to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a NullReferenceException.
        /// </summary>
        private void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged == null)
                return;
            propertyChanged(this, e);
        }

        /// <summary>
        /// Kind of signal the lamp shows. The _G members use the single
        /// MonitorWindow.m_MonitorData_G and the G open-window flags, while the _N members index
        /// m_MonitorData_N and the N flags by ID_num. MonitorPalette_Add_Click relies on the order,
        /// because it treats the value 0 (In_G) as an input lamp.
        /// </summary>
        public enum IO_Type
        {
            In_G,
            Out_G,
            Flag_G,
            OldMulti_G,
            NewMulti_G,
            TP_G,
            Ether_G,
            In_N,
            Out_N,
            Flag_N,
            OldMulti_N,
            NewMulti_N,
            Alarm,
            Else
        }

        /// <summary>
        /// 番号ボタンの DataContext（信号番号）
        /// </summary>
        public class IO_Number_Vm
        {
            public string IO_Number { get; set; }

            public IO_Number_Vm(string number)
            {
                IO_Number = number;
            }
        }

        private IO_Type _Type;
        private string _IO_ID;
        private string _IO_label;
        private string _IO_label_origin;
        private string _IO_number;
        private int _IO_index;
        private bool up = false, down = false;
        /// <summary>
        /// Set by the double-click handler while the press timer is still running. The release
        /// timer's tick reads it to choose the double-click action and then clears it, and the
        /// press timer's tick skips its forced-on step while it is set.
        /// </summary>
        private bool doublClick = false;
        /// <summary>
        /// Zero-based controller number taken from IO_ID, or 99 when IO_ID contains no "ID".
        /// Connection lookups use ID_num + 1 as the index into Common.simMenu.ConnectController.
        /// </summary>
        private int ID_num;

        /// <value>UCタイプ</value>
        public IO_Type Type
        {
            set
            {
                _Type = value;
            }
            get
            {
                return _Type;
            }
        }

        /// <value>入出力のID</value>
        public string IO_ID
        {
            // Also derives ID_num. "ID.3" has "ID." removed, parses to 3 and gives ID_num 2, and
            // "CalteVia" gives 99. An ID text that does not parse, such as "ID.x", leaves num at 0 and
            // gives -1. A null value throws at Contains.
            set
            {
                _IO_ID = value;
                if (value.Contains("ID"))
                {
                    int num = 0;
                    int.TryParse(IO_ID.Replace("ID.", ""), out num);
                    ID_num = num - 1;
                }
                else
                {
                    ID_num = 99;
                }
                OnPropertyChanged("IO_ID");
            }
            get
            {
                return _IO_ID;
            }
        }

        /// <value>入出力のラベル</value>
        public string IO_label
        {
            set
            {
                _IO_label = value;
                OnPropertyChanged("IO_label");
            }
            get
            {
                return _IO_label;
            }
        }

        /// <value>もともとの入出力のラベル</value>
        public string IO_label_origin
        {
            // Kept apart from IO_label because the palette key built in MonitorPalette_Add_Click
            // uses this value, while the shown name uses IO_label. Changing the displayed label
            // therefore does not change the duplicate check. No change notification is raised.
            set
            {
                _IO_label_origin = value;
            }
            get
            {
                return _IO_label_origin;
            }
        }

        /// <value>入出力のナンバー</value>
        public string IO_number
        {
            set
            {
                _IO_number = value;
                OnPropertyChanged("IO_number");
            }
            get
            {
                return _IO_number;
            }
        }

        /// <value>入出力のインデックス</value>
        public int IO_index
        {
            // Position of this signal in OUTMonitorIO and in the multi-window open flags. It is
            // not range-checked here, so an index past those collections throws when the lamp is
            // clicked.
            set
            {
                _IO_index = value;
            }
            get
            {
                return _IO_index;
            }
        }

        private MonitorWindow _MonitorWin;
        /// <summary>
        /// Receives the ForceOutputData_Push calls and owns the detail windows opened from multi
        /// lamps; its Resources are passed to those windows.
        /// </summary>
        public MonitorWindow MonitorWin
        {
            get
            {
                return _MonitorWin;
            }
            set
            {
                _MonitorWin = value;
            }
        }

        private MonitorPaletteWindow _MonitorPaletteWin;
        /// <summary>
        /// Only checked for null: adding to the palette does nothing until this is set, and the new
        /// entry itself goes to the list on MainWindow.m_CommonData.
        /// </summary>
        public MonitorPaletteWindow MonitorPaletteWin
        {
            get
            {
                return _MonitorPaletteWin;
            }
            set
            {
                _MonitorPaletteWin = value;
            }
        }

        /// <summary>
        /// Started by mouse down. When it ticks with no double click seen, a single press on an
        /// unchecked output lamp forces it on. Windows Forms timers tick through the message loop
        /// of the thread that created them, so the handlers can touch controls directly.
        /// </summary>
        System.Windows.Forms.Timer MouseClickTimer = new System.Windows.Forms.Timer
        {
            Enabled = false
        };
        /// <summary>
        /// Started by mouse up. Its tick chooses between the double-click action and the
        /// single-click release action.
        /// </summary>
        System.Windows.Forms.Timer MouseClickTimer2 = new System.Windows.Forms.Timer
        {
            Enabled = false
        };

        public UC_MonitorLump()
        {
            InitializeComponent();
            MouseClickTimer.Tick += new EventHandler(MouseClickTimerTickHandler);
            MouseClickTimer2.Tick += new EventHandler(MouseClickTimerTickHandler2);

        }

        /// <summary>
        /// Bookmarks this signal once. The key type + IO_label_origin + IO_number is looked up in
        /// the static MonitorPaletteWindow.IOList, and a new UC_MonitorPalette is built only when
        /// the key is new. With IO_ID "ID.2", label "OUT" and number "5", the key is "ID.2OUT5" and
        /// the shown name is "ID.2 OUT 5".
        /// </summary>
        private void MonitorPalette_Add_Click(object sender, RoutedEventArgs e)
        {
            if (MonitorPaletteWin != null)
            {
                string type = "";
                // Flag_G and Alarm signals get no ID prefix, so their key and name start with the
                // label.
                if (Type == IO_Type.Flag_G || Type == IO_Type.Alarm)
                {
                    type = "";
                }
                else
                {
                    type = IO_ID;
                }

                if (!MonitorPaletteWindow.IOList.Contains(type + IO_label_origin + IO_number))
                {
                    MonitorPaletteWindow.IOList.Add(type + IO_label_origin + IO_number);
                    UC_MonitorPalette MP_Item = new UC_MonitorPalette();
                    // The value 0 is In_G, which gets the input lamp style; every other kind keeps
                    // the checkbox's default style.
                    if ((int)Type == 0)
                    {
                        MP_Item.IO_Lump_CheckBox.Style = (Style)MP_Item.FindResource("IN_IO_Lump");
                    }
                    MP_Item.IO_name = type + " " + IO_label + " " + IO_number;
                    MP_Item.IO_name_origin = type + IO_label_origin + IO_number;
                    MP_Item.IO_Name_Text.Text = type + " " + IO_label + " " + IO_number;
                    int index = 0;
                    // Signal_Index stays 0 when IO_number is not a number.
                    int.TryParse(IO_number, out index);
                    MP_Item.Signal_Index = index;
                    // 括弧があれば括弧内の文字を名前に加える
                    string text = (string)IO_Button.Content;
                    // Appends the text from just after the first "(" up to, but not including, the
                    // last character, which assumes ")" ends the caption. For "X10(Start)" the
                    // start is 4 and the length is 10 - 3 - 2 = 5, giving "Start", added with no
                    // space. With only ")" present, IndexOf gives -1 and everything but the last
                    // character is appended.
                    if (text.Contains("(") || text.Contains(")"))
                    {
                        MP_Item.IO_Name_Text.Text += text.Substring(text.IndexOf("(") + 1, text.Length - text.IndexOf("(") - 2);
                    }
                    // Sharing the lamp's DataContext makes any bindings on the palette checkbox
                    // read the same monitor object as the lamp.
                    MP_Item.IO_Lump_CheckBox.DataContext = IO_Lump.DataContext;
                    // The entry is stored in the shared bookmark list, while IOList only records
                    // the key for the duplicate check.
                    MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Add(MP_Item);
                }
            }
        }

        /// <summary>
        /// ダブルクリックしない場合、シングルクリックの動作に入ります
        /// </summary>
        private void MouseClickTimerTickHandler(object sender, EventArgs e)
        {
            // Stops the timer first so it ticks once per press; StartMouseClickTimer can then
            // start it again.
            MouseClickTimer.Enabled = false;
            MouseClickTimer.Stop();
            // Only a single press on an unchecked lamp forces the output on here; a checked lamp
            // does nothing in this tick.
            if (!doublClick)
            {
                if (IO_Lump.IsChecked == false)
                {
                    // Out_G is acted on only when IO_ID is exactly "CalteVia" (ID_num 99); any other
                    // IO_ID takes the per-controller branch.
                    if (IO_ID == "CalteVia")
                    {
                        if (Type == IO_Type.Flag_G)
                        {
                        }
                        else if (Type == IO_Type.Out_G)
                        {
                            MonitorWindow.m_MonitorData_G.OUTMonitorIO[IO_index].ForcedOutput = true;
                            MonitorWin.ForceOutputData_Push(IO_Type.Out_G, IO_index, true, ID_num);
                        }
                    }
                    else
                    {
                        // Checks entry ID_num + 1 (ID.1 checks entry 1); a Pro of 0 ends the click
                        // with nothing written.
                        if (Common.simMenu.ConnectController[ID_num + 1].Pro == 0)
                        {
                            return;
                        }
                        if (Type == IO_Type.Flag_N)
                        {
                        }
                        else if (Type == IO_Type.Out_N)
                        {
                            // Marks the output as forced in the shared monitor data before the
                            // push, so the flag is already set when ForceOutputData_Push runs.
                            MonitorWindow.m_MonitorData_N[ID_num].OUTMonitorIO[IO_index].ForcedOutput = true;
                            MonitorWin.ForceOutputData_Push(IO_Type.Out_N, IO_index, true, ID_num);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// タイムアウト・ダブルクリックのチェックし、チェックしてる場合ダブルクリック操作し、チェックしてない場合タイムアウトの動作に入ります
        /// </summary>
        private void MouseClickTimerTickHandler2(object sender, EventArgs e)
        {
            MouseClickTimer2.Enabled = false;
            MouseClickTimer2.Stop();

            // Double-click action: marks the output forced and pushes it with false as the third
            // argument, where the single-press paths pass true.
            if (doublClick)
            {
                if (Type == IO_Type.Flag_G)
                {
                }
                else if (Type == IO_Type.Out_G)
                {
                    // ここでset1をモニタデータに書き込む
                    MonitorWindow.m_MonitorData_G.OUTMonitorIO[IO_index].ForcedOutput = true;
                    MonitorWin.ForceOutputData_Push(IO_Type.Out_G, IO_index, false, ID_num);
                }
                else if (Type == IO_Type.Out_N)
                {
                    // Only Out_N checks the controller connection here; Out_G goes straight to the
                    // push.
                    if (Common.simMenu.ConnectController[ID_num + 1].Pro == 0)
                    {
                        doublClick = false;
                        return;
                    }
                    // ここでset1をモニタデータに書き込む
                    MonitorWindow.m_MonitorData_N[ID_num].OUTMonitorIO[IO_index].ForcedOutput = true;
                    MonitorWin.ForceOutputData_Push(IO_Type.Out_N, IO_index, false, ID_num);
                }
                else
                {
                }
                // Clearing the flag lets the next press count as a single click again. The early
                // return above for an unconnected controller clears the flag itself before
                // returning.
                doublClick = false;
            }
            else
            {
                // No double click: the release clears the forced flag on output lamps and pushes
                // with true, and multi lamps open their detail window.
                switch (Type)
                {
                    // For a single press on an unchecked Out_G lamp, with down at 0 ms and up at
                    // 100 ms, the press tick at 240 ms sets ForcedOutput true. This tick at 340 ms
                    // then sets it false, and each tick is followed by a push.
                    case IO_Type.Out_G:
                        // ここでResetを置くをモニタデータに書き込む
                        MonitorWindow.m_MonitorData_G.OUTMonitorIO[IO_index].ForcedOutput = false;
                        MonitorWin.ForceOutputData_Push(IO_Type.Out_G, IO_index, true, ID_num);
                        break;
                    case IO_Type.Out_N:
                        if (Common.simMenu.ConnectController[ID_num + 1].Pro == 0)
                        {
                            return;
                        }
                        // ここでResetを置くをモニタデータに書き込む
                        MonitorWindow.m_MonitorData_N[ID_num].OUTMonitorIO[IO_index].ForcedOutput = false;
                        MonitorWin.ForceOutputData_Push(IO_Type.Out_N, IO_index, true, ID_num);
                        break;
                    case IO_Type.NewMulti_G:
                        // The open flag keeps a second detail window from opening for the same
                        // signal. It is set after Show, and while it stays true later clicks do
                        // nothing. G windows get 99 as the controller number.
                        if (!Common.MultiSettingWindowData.NewMulti_Open_G[this.IO_index])
                        {
                            DebugMultiWin debugMultiWin = new DebugMultiWin(IO_Type.NewMulti_G, 99, this.IO_index, DebugMultiWin.MonitorOrSimlation.Moni, _MonitorWin.Resources);
                            debugMultiWin.MonitorWin = MonitorWin;
                            debugMultiWin.Owner = MonitorWin;
                            debugMultiWin.Show();
                            Common.MultiSettingWindowData.NewMulti_Open_G[this.IO_index] = true;
                        }
                        break;
                    case IO_Type.OldMulti_G:
                        if (!Common.MultiSettingWindowData.OldMulti_Open_G[this.IO_index])
                        {
                            DebugMultiWin debugMultiWin = new DebugMultiWin(IO_Type.OldMulti_G, 99, this.IO_index, DebugMultiWin.MonitorOrSimlation.Moni, _MonitorWin.Resources);
                            debugMultiWin.MonitorWin = MonitorWin;
                            debugMultiWin.Owner = MonitorWin;
                            debugMultiWin.Show();
                            Common.MultiSettingWindowData.OldMulti_Open_G[this.IO_index] = true;
                        }
                        break;
                    case IO_Type.NewMulti_N:
                        // Per-controller flags are indexed [ID_num][IO_index], and ID_num is
                        // passed to the window.
                        if (!Common.MultiSettingWindowData.NewMulti_Open_N[this.ID_num][this.IO_index])
                        {
                            DebugMultiWin debugMultiWin = new DebugMultiWin(IO_Type.NewMulti_N, this.ID_num, this.IO_index, DebugMultiWin.MonitorOrSimlation.Moni, _MonitorWin.Resources);
                            debugMultiWin.MonitorWin = MonitorWin;
                            debugMultiWin.Owner = MonitorWin;
                            debugMultiWin.Show();
                            Common.MultiSettingWindowData.NewMulti_Open_N[ID_num][IO_index] = true;
                        }
                        break;
                    case IO_Type.OldMulti_N:
                        if (!Common.MultiSettingWindowData.OldMulti_Open_N[this.ID_num][this.IO_index])
                        {
                            DebugMultiWin debugMultiWin = new DebugMultiWin(IO_Type.OldMulti_N, this.ID_num, this.IO_index, DebugMultiWin.MonitorOrSimlation.Moni, _MonitorWin.Resources);
                            debugMultiWin.MonitorWin = MonitorWin;
                            debugMultiWin.Owner = MonitorWin;
                            debugMultiWin.Show();
                            Common.MultiSettingWindowData.OldMulti_Open_N[ID_num][IO_index] = true;
                        }
                        break;
                    // These kinds, and any kind not listed, do nothing on release.
                    case IO_Type.Flag_G:
                        break;
                    case IO_Type.TP_G:
                        break;
                    case IO_Type.Ether_G:
                        break;
                    case IO_Type.In_N:
                        break;
                    case IO_Type.Flag_N:
                        break;
                }
            }
        }

        /// <summary>
        /// シングルクリック・ダブルクリックの判定を行うための動作に入ります
        /// </summary>
        private void StartMouseClickTimer()
        {
            // Ignores presses while the timer runs, so the 240 ms window counts from the first
            // press. In a double click the second press does not restart it, and the double-click
            // handler finds it still running.
            if (MouseClickTimer.Enabled)
                return;
            // Timerを有効にする
            this.MouseClickTimer.Enabled = true;

            // 動作に読む時間
            this.MouseClickTimer.Interval = 240;

            // Timerを開始する
            this.MouseClickTimer.Start();
        }

        /// <summary>
        /// シングルクリック・ダブルクリックの判定を行うための動作に入ります
        /// </summary>
        private void StartMouseClickTimer2()
        {
            // Same guard for the release timer: a second release within 240 ms does not restart
            // it, so it ticks 240 ms after the first release.
            if (MouseClickTimer2.Enabled)
                return;
            // Timerを有効にする
            this.MouseClickTimer2.Enabled = true;

            // 動作に読む時間
            this.MouseClickTimer2.Interval = 240;

            // Timerを開始する
            this.MouseClickTimer2.Start();
        }

        /// <summary>
        /// マウスダブルクリック事件
        /// </summary>
        private void ForceOutput_Lump_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click counts only while the press timer is still running. Stopping that
            // timer cancels the single-press action, and the release timer then sees the flag. A
            // double click after the press timer has ticked is only marked handled.
            if (MouseClickTimer.Enabled)
            {
                doublClick = true;
                MouseClickTimer.Enabled = false;
                MouseClickTimer.Stop();
            }
            // Marking the event handled stops the double click from routing any further.
            e.Handled = true;
        }

        /// <summary>
        /// マウスボタンを離した時のイベント
        /// </summary>
        private void ForceOutput_Lump_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (MonitorWin == null)
                return;
            StartMouseClickTimer2();
        }

        /// <summary>
        /// マウスボタンを押した時のイベント
        /// </summary>
        private void ForcedOutput_Lump_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (MonitorWin == null)
                return;
            StartMouseClickTimer();
        }

        /// <summary>
        /// マウスがOutLumpにやってきた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutLump_MouseEnter(object sender, MouseEventArgs e)
        {
            // Gives output and multi lamps a hand cursor to show they can be clicked; output lamps
            // also get a hint tooltip.
            switch (Type)
            {
                case IO_Type.Out_G:
                case IO_Type.Out_N:
                    // Nothing changes until the monitor data exists, nor on a lamp with no MonitorWin.
                    if (MonitorWindow.m_MonitorData_G == null || MonitorWin == null)
                    {
                        return;
                    }
                    
                    // The connection check runs only when ID_num is at most Common.D_N1_NUM; above
                    // that the lamp gets the hand cursor without any check.
                    if (ID_num <= Common.D_N1_NUM)
                    {
                        if (Common.simMenu.ConnectController[ID_num + 1].Pro == 0)
                        {
                            return;
                        }
                    }

                    this.Cursor = Cursors.Hand;

                    // While the RUN signal is on, the tooltip is removed. While it is off, a hint
                    // is built once from the resource string 強制出力可能 ("forced output possible") and
                    // reused on later entries until RUN clears it.
                    if (MonitorWindow.m_MonitorData_G.RUNMonitorIO.IO_State)
                    {
                        this.OutLump.ToolTip = null;
                    }
                    else
                    {
                        if (this.OutLump.ToolTip == null)
                        {
                            ToolTip tp = new ToolTip();

                            StackPanel stackPanel = new StackPanel();
                            stackPanel.Orientation = Orientation.Horizontal;
                            stackPanel.Margin = new Thickness(2, 2, 2, 2);

                            MonitorIO monitorIO = (MonitorIO)IO_Lump.DataContext;

                            TextBlock tx = new TextBlock();
                            tx.Text = this.FindResource("強制出力可能").ToString();
                            tx.TextAlignment = TextAlignment.Center;
                            tx.VerticalAlignment = VerticalAlignment.Center;
                            tx.Margin = new Thickness(7, 0, 7, 0);
                            stackPanel.Children.Add(tx);

                            tp.Style = (Style)this.FindResource("tip_style");
                            tp.Content = stackPanel;

                            tp.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                            tp.VerticalOffset = 10;
                            tp.Height = 30;
                            tp.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 208, 242, 244));
                            this.OutLump.ToolTip = tp;
                        }
                    }
                    break;
                // Multi lamps only change the cursor here; their click opens the detail window in
                // MouseClickTimerTickHandler2.
                case IO_Type.OldMulti_G:
                case IO_Type.NewMulti_G:
                case IO_Type.OldMulti_N:
                case IO_Type.NewMulti_N:
                    this.Cursor = Cursors.Hand;
                    break;
                case IO_Type.Flag_G:
                    break;
                case IO_Type.TP_G:
                    break;
                case IO_Type.Ether_G:
                    break;
                case IO_Type.In_N:
                    break;
                case IO_Type.Flag_N:
                    break;
            }
        }
    }
}
