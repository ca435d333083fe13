/*
 * Builds the monitor palette tab for one device in its constructor. It shares the monitor window's
 * resources and picks how many FLAG and multi-select lamps to show from the monitor's version
 * flag. It then creates one UC_MonitorLump per RUN, INIT, IN, OUT, FLAG, old multi and new multi
 * signal. Each lamp is bound to the device's entry in MonitorWindow.m_MonitorData_N and captioned
 * with its number plus the memo from MainWindow.m_CommonData. The counts and use flags are static,
 * so every instance shares them and each new tab overwrites the values the previous one set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;

namespace QuadeTec
{
    /// <summary>
    /// MonitorPaletteTab.xaml の相互作用ロジック
    /// </summary>
    public partial class MonitorPaletteTab_N : UserControl
    {
        /// <summary>
        /// Zero-based device index, set by the constructor from the one-based number it is given.
        /// </summary>
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private MonitorPaletteWindow _MonitorPaletteWin;
        public MonitorPaletteWindow MonitorPaletteWin
        {
            get { return _MonitorPaletteWin; }
            set { _MonitorPaletteWin = value; }
        }
        private ObservableCollection<MonitorPaletteWindow.MonitorPalettelist> _Items = new ObservableCollection<MonitorPaletteWindow.MonitorPalettelist>();

        /// <summary>
        /// Static, so the one list is shared by every tab instance.
        /// </summary>
        private static List<string> _IOList = new List<string>();
        public static List<string> IOList
        {
            get { return _IOList; }
            set { _IOList = value; }
        }

        public enum IO_Type
        {
            In, Out, Flag, Multi,
            Run,
            Init,
            Ether,
            TP,
            Timer,
            Counter,
            Free,
            Num
        }
        private IO_Type _io_type;
        public IO_Type io_type
        {
            get { return _io_type; }
            set { _io_type = value; }
        }

        public ObservableCollection<MonitorPaletteWindow.MonitorPalettelist> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        private MonitorWindow _Monitorwindow;
        public MonitorWindow Monitorwindow
        {
            get { return _Monitorwindow; }
            set { _Monitorwindow = value; }
        }
        /// <summary>
        /// These static fields are shared by all instances and rewritten on each constructor run,
        /// so they hold the values of the most recently built tab.
        /// </summary>
        private static string io_label;
        private static int draw_num_FLAG = 0;
        private static int draw_num_OldMulti = 0;
        private static int draw_num_NewMulti = 0;
        private static int draw_num_Ether = 0;
        private static int draw_num_TP = 0;
        private static bool oldMulti_use = true;
        private static bool newMulti_use = false;
        private static bool ether_use = false;

        private static bool onoff_non = false;

        /// <summary>
        /// MonitorPaletteTabコンストラクタ　
        /// </summary>
        /// <param name="_MonitorPaletteWin_">ウィンドウ</param>
        /// <param name="_ID">使用中デバイス（Home）のID番号</param>
        /// <param name="_Monitorwindow_">デバイス情報取得先モニタワーク数</param>
        public MonitorPaletteTab_N(MonitorPaletteWindow _MonitorPaletteWin_, int _ID, MonitorWindow _Monitorwindow_)
        {
            InitializeComponent();

            this._MonitorPaletteWin = _MonitorPaletteWin_;
            this._Monitorwindow = _Monitorwindow_;
            // Taking over the monitor window's resource dictionary lets the FindResource calls
            // below resolve the localized labels, so it must stay ahead of them.
            this.Resources = _Monitorwindow_.Resources;
            string id = "";

            // The display string keeps the one-based number while ID becomes zero-based; for
            // example a device number of 1 gives "ID.1" and ID 0, which then indexes every
            // per-device array below.
            id = "ID." + _ID.ToString();
            ID = _ID - 1;

            // Empties the list boxes before filling them, so the lamps added below are the only
            // items in them.
            IN_IOListBox.Items.Clear();
            OUT_IOListBox.Items.Clear();
            FLAG_IOListBox.Items.Clear();   
            OldMulti_IOListBox.Items.Clear();
            NewMulti_IOListBox.Items.Clear();

            // Restores the static use flags to their defaults before the version check, since an
            // earlier tab may have changed them.
            oldMulti_use = true;
            newMulti_use = false;
            ether_use = false;

            //モニタワークバージョンを判断(旧ワークであればV4.00のフラグが０
            if(!Monitorwindow.UnderV400)
            {
                //新バージョンの場合
                draw_num_FLAG = 256;
                // Newer monitor data: 256 FLAG lamps, 16 old multi lamps and 64 new multi lamps,
                // with the new multi list switched on.
                draw_num_OldMulti = 16;
                
                newMulti_use = true;
                draw_num_NewMulti = 64;


            }
            else
            {
                // Older monitor data: only 48 FLAG lamps and 16 old multi lamps, and the new multi
                // list stays off, so its checker is collapsed further down.
                draw_num_FLAG = 48;
                draw_num_OldMulti = 16;
                newMulti_use = false;
            }
            

            // The RUN lamp is a single control whose whole DataContext is the device's
            // RUNMonitorIO object, unlike the list lamps below, which bind only their IO_Lump
            // part; its lamp is disabled and its caption is the localized label.
            io_label = FindResource("RUN").ToString();
            UC_MonitorLump UC_io_lump = new UC_MonitorLump();
            UC_io_lump.MonitorWin = Monitorwindow;
            UC_io_lump.MonitorPaletteWin = _MonitorPaletteWin;
            UC_io_lump.DataContext = MonitorWindow.m_MonitorData_N[ID].RUNMonitorIO;
            UC_io_lump.Name = io_label;
            UC_io_lump.IO_Button.Content = io_label;
            UC_io_lump.IO_Lump.IsEnabled = false;
            UC_io_lump.IO_label = io_label;
            // IO_label_origin holds the fixed key while IO_label holds the localized text.
            UC_io_lump.IO_label_origin = "RUN";
            UC_io_lump.IO_ID = id;
            UC_io_lump.Width = 60;
            RUN_Monitor_StackPanel.Children.Add(UC_io_lump);

            //INIT.1~
            io_label = FindResource("INIT").ToString();
            // INIT follows the same pattern as RUN, reusing the variable for a new control bound
            // to INITMonitorIO.
            UC_io_lump = new UC_MonitorLump();
            UC_io_lump.MonitorWin = Monitorwindow;
            UC_io_lump.MonitorPaletteWin = _MonitorPaletteWin;
            UC_io_lump.DataContext = MonitorWindow.m_MonitorData_N[ID].INITMonitorIO;
            UC_io_lump.Name = io_label;
            UC_io_lump.IO_Button.Content = io_label;
            UC_io_lump.IO_Lump.IsEnabled = false;
            UC_io_lump.IO_label = io_label;
            UC_io_lump.IO_label_origin = "INIT";
            UC_io_lump.IO_ID = id;
            UC_io_lump.Width = 60;
            INIT_Monitor_StackPanel.Children.Add(UC_io_lump);

            //IN.1~
            io_label = FindResource("IN").ToString();
            // One lamp per input, D_N1_IN_NUM in all: IO_index is the zero-based slot used to read
            // the memo and the monitor data, while IO_number and the caption are one-based.
            for (int i = 0; i < Common.D_N1_IN_NUM; i++)
            {
                UC_io_lump = new UC_MonitorLump();
                UC_io_lump.Type = UC_MonitorLump.IO_Type.In_N;
                // Only the IN lamps get the IN_IO_Lump style here, looked up from the lamp's own
                // resources.
                UC_io_lump.IO_Lump.Style = (Style)UC_io_lump.FindResource("IN_IO_Lump");
                UC_io_lump.IO_ID = id;
                UC_io_lump.IO_label = io_label;
                UC_io_lump.IO_number = (i + 1).ToString();
                UC_io_lump.IO_index = i;
                UC_io_lump.IO_Button.Content = (i + 1).ToString();
                // A non-empty memo is appended in parentheses; for example slot 0 with memo
                // "Start" gets the caption "1 (Start)".
                if(MainWindow.m_CommonData.signalIN_N[ID][i].strMemo.Length != 0)
                {
                    UC_io_lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalIN_N[ID][i].strMemo + ")";
                }
                UC_io_lump.MonitorWin = Monitorwindow;
                UC_io_lump.MonitorPaletteWin = _MonitorPaletteWin;
                UC_io_lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[ID].INMonitorIO[i];
                // The element name joins the localized label and the one-based number, such as the
                // IN label followed by 3 for the third input.
                UC_io_lump.Name = io_label + UC_io_lump.IO_number;
                UC_io_lump.IO_label_origin = "IN";
                UC_io_lump.Width = 60;
                IN_IOListBox.Items.Add(UC_io_lump);
            }

            //OUT.1~
            io_label = FindResource("OUT").ToString();
            // Outputs repeat the IN pattern with D_N1_OUT_NUM lamps, the OUT memos and
            // OUTMonitorIO, without the extra style.
            for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
            {
                UC_io_lump = new UC_MonitorLump();
                UC_io_lump.Type = UC_MonitorLump.IO_Type.Out_N;
                UC_io_lump.IO_ID = id;
                UC_io_lump.IO_label = io_label;
                UC_io_lump.IO_number = (i + 1).ToString();
                UC_io_lump.IO_index = i;
                UC_io_lump.IO_Button.Content = (i + 1).ToString();
                if (MainWindow.m_CommonData.signalOUT_N[ID][i].strMemo.Length != 0)
                {
                    UC_io_lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalOUT_N[ID][i].strMemo + ")";
                }
                UC_io_lump.MonitorWin = Monitorwindow;
                UC_io_lump.MonitorPaletteWin = _MonitorPaletteWin;
                UC_io_lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[ID].OUTMonitorIO[i];
                UC_io_lump.Name = io_label + UC_io_lump.IO_number;
                UC_io_lump.IO_label_origin = "OUT";
                UC_io_lump.Width = 60;
                OUT_IOListBox.Items.Add(UC_io_lump);
            }

            //FLAG.1~
            io_label = FindResource("FLAG").ToString();
            // The FLAG count comes from the version check, so signalFLAG_N[ID] and FLAGMonitorIO
            // must hold at least 256 entries on newer data and 48 on older data.
            for (int i = 0; i < draw_num_FLAG; i++)
            {
                UC_io_lump = new UC_MonitorLump();
                UC_io_lump.Type = UC_MonitorLump.IO_Type.Flag_N;
                UC_io_lump.IO_ID = id;
                UC_io_lump.IO_label = io_label;
                UC_io_lump.IO_number = (i + 1).ToString();
                UC_io_lump.IO_index = i;
                UC_io_lump.IO_Button.Content = (i + 1).ToString();
                if (MainWindow.m_CommonData.signalFLAG_N[ID][i].strMemo.Length != 0)
                {
                    UC_io_lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalFLAG_N[ID][i].strMemo + ")";
                }
                UC_io_lump.MonitorWin = Monitorwindow;
                UC_io_lump.MonitorPaletteWin = _MonitorPaletteWin;
                UC_io_lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[ID].FLAGMonitorIO[i];
                UC_io_lump.Name = io_label + UC_io_lump.IO_number;
                UC_io_lump.IO_label_origin = "FLAG";
                UC_io_lump.Width = 60;
                FLAG_IOListBox.Items.Add(UC_io_lump);
            }

            //OLD_MULTI.1~
            if(oldMulti_use == true)
            {
                // Old multi lamps bind to OldMultiMonitorIO_ON and take their memos from
                // signalOldMulti_N, 16 of them for either version.
                io_label = FindResource("旧複数選択").ToString();
                for (int i = 0; i < draw_num_OldMulti; i++)
                {
                    UC_io_lump = new UC_MonitorLump();
                    UC_io_lump.Type = UC_MonitorLump.IO_Type.OldMulti_N;
                    UC_io_lump.IO_ID = id;
                    UC_io_lump.IO_label = io_label;
                    UC_io_lump.IO_number = (i + 1).ToString();
                    UC_io_lump.IO_index = i;
                    UC_io_lump.IO_Button.Content = (i + 1).ToString();
                    if (MainWindow.m_CommonData.signalOldMulti_N[ID][i].strMemo.Length != 0)
                    {
                        UC_io_lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalOldMulti_N[ID][i].strMemo + ")";
                    }
                    UC_io_lump.MonitorWin = Monitorwindow;
                    UC_io_lump.MonitorPaletteWin = _MonitorPaletteWin;
                    UC_io_lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[ID].OldMultiMonitorIO_ON[i];
                    UC_io_lump.Name = io_label + UC_io_lump.IO_number;
                    UC_io_lump.IO_label_origin = "OLD_MULTI";
                    UC_io_lump.Width = 60;
                    OldMulti_IOListBox.Items.Add(UC_io_lump);
                }
                // The checker beside the list is shown only when the old multi lamps were built.
                OldMulti_Checker.Visibility = Visibility.Visible;
            }
            else
            {
                OldMulti_Checker.Visibility = Visibility.Collapsed;
            }

            //NEW_MULTI.1~
            if (newMulti_use == true)
            {
                // New multi lamps exist only for newer data: 64 of them bound to
                // NewMultiMonitorIO, with memos from signalNewMulti_N.
                io_label = FindResource("複数選択").ToString();
                for (int i = 0; i < draw_num_NewMulti; i++)
                {
                    UC_io_lump = new UC_MonitorLump();
                    UC_io_lump.Type = UC_MonitorLump.IO_Type.NewMulti_N;
                    UC_io_lump.IO_ID = id;
                    UC_io_lump.IO_label = io_label;
                    UC_io_lump.IO_number = (i + 1).ToString();
                    UC_io_lump.IO_index = i;
                    UC_io_lump.IO_Button.Content = (i + 1).ToString();
                    if (MainWindow.m_CommonData.signalNewMulti_N[ID][i].strMemo.Length != 0)
                    {
                        UC_io_lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalNewMulti_N[ID][i].strMemo + ")";
                    }
                    UC_io_lump.MonitorWin = Monitorwindow;
                    UC_io_lump.MonitorPaletteWin = _MonitorPaletteWin;
                    UC_io_lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[ID].NewMultiMonitorIO[i];
                    UC_io_lump.Name = io_label + UC_io_lump.IO_number;
                    UC_io_lump.IO_label_origin = "NEW_MULTI";
                    UC_io_lump.Width = 60;
                    NewMulti_IOListBox.Items.Add(UC_io_lump);
                }
                NewMulti_Checker.Visibility = Visibility.Visible;
            }
            else
            {
                // On older data the list stays empty and its checker is collapsed.
                NewMulti_Checker.Visibility = Visibility.Collapsed;
            }
        }
    }
}
