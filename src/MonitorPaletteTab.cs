/*
 * Builds a WPF tab of monitor lamps for a controller's I/O signals. The constructor stores its
 * parent windows and ID and takes over the monitor window's resources. It then creates one
 * UC_MonitorLump for each of RUN, INIT and Alarm, followed by lists of lamps for IN, OUT, flag,
 * old and new multi, Ether and TP signals. Each lamp is bound to an entry of
 * MonitorWindow.m_MonitorData_G and labelled with memo text from MainWindow.m_CommonData. Group
 * sizes come from Monitorwindow.UnderV400 and nCTVer_Num and are held in static fields, so both
 * shared data objects must be filled before a tab is constructed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace QuadeTec
{
    /// <summary>
    /// MonitorPaletteTab.xaml の相互作用ロジック
    /// </summary>
    public partial class MonitorPaletteTab : UserControl
    {
#region メンバ変数
        /// <summary>
        /// Identifier passed to the constructor; the code shown only stores and returns it.
        /// </summary>
        private int _ID;

        /// <summary>
        /// Parent palette window, handed to every lamp so each lamp can reach it.
        /// </summary>
        private MonitorPaletteWindow _MonitorPaletteWin;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public MonitorPaletteWindow MonitorPaletteWin
        {
            get { return _MonitorPaletteWin; }
            set { _MonitorPaletteWin = value; }
        }

        /// <summary>
        /// Static, so one list is shared by every tab, and assigning through the setter replaces it
        /// for all of them.
        /// </summary>
        private static List<string> _IOList = new List<string> { };
        public static List<string> IOList
        {
            get
            {
                return _IOList;
            }
            set
            {
                _IOList = value;
            }
        }

        /// <summary>
        /// Lamp counts per group. Because they are static, each constructor call overwrites them
        /// for every instance; they are set before any loop reads them.
        /// </summary>
        static int draw_num_FLAG=0;
        static int draw_num_OldMulti=0;
        static int draw_num_NewMulti = 0;
        static int draw_num_Ether=0;
        static int draw_num_TP=0;

        /// <summary>
        /// Group switches read by the constructor's if-blocks. They are reset at the start of each
        /// constructor so values left by an earlier tab do not carry over.
        /// </summary>
        private static bool oldMulti_use = true;
        private static bool newMulti_use = false;
        private static bool ether_use = false;

        private static bool onoff_non = false;

        /// <summary>
        /// Local numbering of I/O kinds from 0 to 11, separate from the UC_MonitorLump.IO_Type
        /// values assigned to lamp.Type below.
        /// </summary>
        public enum IO_Type
        {
            In = 0,
            Out = 1,
            Flag = 2,
            Multi = 3,
            Run = 4,
            Init = 5,
            Ether = 6,
            TP = 7,
            Timer = 8,
            Counter = 9,
            Free = 10,
            Num = 11,
        }

        /// <summary>
        /// new IO_Type() gives the enum's default value 0, so io_type starts as In until it is set.
        /// </summary>
        private IO_Type _io_type = new IO_Type();
        public IO_Type io_type
        {
            get
            {
                return _io_type;
            }
            set
            {
                _io_type = value;
            }
        }

        /// <summary>
        /// Palette list entries exposed through Items; the collection starts empty and is not
        /// filled by the constructor.
        /// </summary>
        private ObservableCollection<MonitorPaletteWindow.MonitorPalettelist> _Items = new ObservableCollection<MonitorPaletteWindow.MonitorPalettelist> { };
        public ObservableCollection<MonitorPaletteWindow.MonitorPalettelist> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }

        /// <summary>
        /// Monitor window whose resources and data this tab uses; the constructor assigns it.
        /// </summary>
        private MonitorWindow _Monitorwindow;
        public MonitorWindow Monitorwindow
        {
            get
            {
                return _Monitorwindow;
            }
            set
            {
                _Monitorwindow = value;
            }
        }

#endregion

        /// <summary>
        /// Static scratch label reused by every section. Each section reassigns it before use, and
        /// because strings are immutable, lamps keep the text they were given.
        /// </summary>
        static private string io_label;
        
        /// <summary>
        /// Wires the tab to its windows, then builds every lamp group in a fixed order: singles
        /// first, then IN, OUT, flags, old multi, new multi, Ether and TP.
        /// </summary>
        public MonitorPaletteTab(MonitorPaletteWindow _MonitorPaletteWin_ , int _ID, MonitorWindow _Monitorwindow_)
        {
            InitializeComponent();

            // 親監視ウィンドウセット
            _MonitorPaletteWin = _MonitorPaletteWin_;
            _Monitorwindow = _Monitorwindow_;
            this._ID = _ID;
            // The monitor window's dictionary becomes this control's Resources. This must happen
            // before the FindResource calls below, which would otherwise look up keys such as
            // "RUN" and "IN" elsewhere and throw if the keys are not found.
            this.Resources = _Monitorwindow_.Resources;

            // Fixed tag written into IO_ID on every lamp this tab creates.
            string id = "CalteVia";

            // The lists start empty, so each group below holds only the lamps added by this
            // constructor.
            IN_IOListBox.Items.Clear();
            OUT_IOListBox.Items.Clear();
            FLAG_IOListBox.Items.Clear();
            OldMulti_IOListBox.Items.Clear();
            NewMulti_IOListBox.Items.Clear();
            Ether_IOListBox.Items.Clear();

            oldMulti_use = true;
            newMulti_use = false;
            ether_use = false;

            // Version-dependent sizes. When UnderV400 is false there are 128 flag lamps and 64 new
            // multi lamps. When it is true there are 48 flags and new multi is switched off. In
            // both cases there are 16 old multi and 64 Ether lamps.
            if (!Monitorwindow.UnderV400)
            {
                draw_num_FLAG = 128;
                draw_num_OldMulti = 16;
                draw_num_Ether = 64;
                ether_use = true;
                newMulti_use = true;
                draw_num_NewMulti = 64;
            }
            else
            {
                draw_num_FLAG = 48;
                draw_num_OldMulti = 16;
                draw_num_Ether = 64;
                ether_use = true;
                newMulti_use = false;
            }

            // TP lamps exist only from nCTVer_Num 150 upward; for example, 150 gives 32 lamps and
            // 149 gives 0.
            if (MainWindow.m_CommonData.selectData_G.nCTVer_Num >= 150)
            {
                draw_num_TP = 32;
            }
            else
            {
                draw_num_TP = 0;
            }

            // RUN is a single lamp. Its whole DataContext is RUNMonitorIO, and its IO_Lump part is
            // disabled so it cannot be interacted with.
            io_label = this.FindResource("RUN").ToString();
            UC_MonitorLump lump_RUN = new UC_MonitorLump();
            lump_RUN.MonitorWin = Monitorwindow;
            lump_RUN.MonitorPaletteWin = _MonitorPaletteWin;
            lump_RUN.DataContext = MonitorWindow.m_MonitorData_G.RUNMonitorIO;
            lump_RUN.Name = io_label;
            lump_RUN.IO_Button.Content = io_label;
            lump_RUN.IO_Lump.IsEnabled = false;
            lump_RUN.IO_label = io_label;
            // IO_label holds the resource text, while IO_label_origin keeps the fixed key "RUN".
            lump_RUN.IO_label_origin = "RUN";
            lump_RUN.IO_ID = id;
            lump_RUN.Width = 60;
            RUN_Monitor_StackPanel.Children.Add(lump_RUN);

            io_label = this.FindResource("INIT").ToString();
            UC_MonitorLump lump_INIT = new UC_MonitorLump();
            lump_INIT.MonitorWin = Monitorwindow;
            lump_INIT.MonitorPaletteWin = _MonitorPaletteWin;
            lump_INIT.DataContext = MonitorWindow.m_MonitorData_G.INITMonitorIO;
            lump_INIT.Name = io_label;
            lump_INIT.IO_Button.Content = io_label;
            lump_INIT.IO_Lump.IsEnabled = false;
            lump_INIT.IO_label = io_label;
            // The later assignment overwrites this one, so IO_label_origin ends up as "INIT".
            lump_INIT.IO_label_origin = io_label;
            lump_INIT.IO_label_origin = "INIT";
            lump_INIT.IO_ID = id;
            lump_INIT.Width = 60;
            INIT_Monitor_StackPanel.Children.Add(lump_INIT);

            // Alarm's label is a literal rather than a resource lookup, and it is the only single
            // lamp whose Type is set here.
            io_label = "Alarm";
            UC_MonitorLump lump_Alarm = new UC_MonitorLump();
            lump_Alarm.MonitorWin = Monitorwindow;
            lump_Alarm.Type = UC_MonitorLump.IO_Type.Alarm;
            lump_Alarm.MonitorPaletteWin = _MonitorPaletteWin;
            lump_Alarm.DataContext = MonitorWindow.m_MonitorData_G.AlarmMonitorIO;
            lump_Alarm.Name = io_label;
            lump_Alarm.IO_Button.Content = io_label;
            lump_Alarm.IO_Lump.IsEnabled = false;
            lump_Alarm.IO_label = io_label;
            lump_Alarm.IO_label_origin = "Alarm";
            lump_Alarm.IO_ID = id;
            lump_Alarm.Width = 60;
            Alarm_Monitor_StackPanel.Children.Add(lump_Alarm);

            // The error text and panel bind to the whole monitor data object rather than to a
            // single signal.
            errTxt.DataContext = MonitorWindow.m_MonitorData_G;
            errPnl.DataContext = MonitorWindow.m_MonitorData_G;

            io_label = this.FindResource("IN").ToString();
            // One lamp per IN signal. IO_index is the zero-based i and the shown number is i+1.
            // For example, i=0 with memo "X" shows "1 (X)" and is named label+"1". An empty memo
            // leaves just "1".
            for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++)
            {
                UC_MonitorLump lump = new UC_MonitorLump();
                lump.Type = UC_MonitorLump.IO_Type.In_G;
                // Only IN lamps receive the IN_IO_Lump style, looked up from the lamp's own
                // resources.
                lump.IO_Lump.Style = (Style)lump.FindResource("IN_IO_Lump");

                lump.IO_ID = id;
                lump.IO_label = io_label;
                lump.IO_number = (i + 1).ToString();
                lump.IO_index = i;
                lump.IO_Button.Content = (i + 1).ToString();
                if (MainWindow.m_CommonData.signalIN_G[i].strMemo.Length != 0)
                {
                    lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalIN_G[i].strMemo + ")";
                }
                lump.MonitorWin = Monitorwindow;
                lump.MonitorPaletteWin = _MonitorPaletteWin;
                // Unlike RUN, INIT and Alarm, list lamps bind only their IO_Lump part to the
                // signal's monitor entry.
                lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.INMonitorIO[i];
                lump.Name = io_label + lump.IO_number;
                lump.IO_label_origin = "IN";
                lump.Width = 60;
                IN_IOListBox.Items.Add(lump);
            }


            io_label = this.FindResource("OUT").ToString();
            // OUT lamps follow the IN pattern with D_CalteVia_OUT_NUM entries and no extra style.
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                UC_MonitorLump lump = new UC_MonitorLump();
                lump.Type = UC_MonitorLump.IO_Type.Out_G;
                lump.IO_ID = id;
                lump.IO_label = io_label;
                lump.IO_number = (i + 1).ToString();
                lump.IO_index = i;
                lump.IO_Button.Content = (i + 1).ToString();
                if (MainWindow.m_CommonData.signalOUT_G[i].strMemo.Length != 0)
                {
                    lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalOUT_G[i].strMemo + ")";
                }
                lump.MonitorWin = Monitorwindow;
                lump.MonitorPaletteWin = _MonitorPaletteWin;
                lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.OUTMonitorIO[i];
                lump.Name = io_label + lump.IO_number;
                lump.IO_label_origin = "OUT";
                lump.Width = 60;
                OUT_IOListBox.Items.Add(lump);
            }

            io_label = this.FindResource("GFLAG").ToString();
            // The flag count comes from draw_num_FLAG. signalGFLAG_G and FLAGMonitorIO must each
            // hold at least that many entries, for example 128 when UnderV400 is false.
            for (int i = 0; i < draw_num_FLAG ; i++)
            {
                UC_MonitorLump lump = new UC_MonitorLump();
                lump.Type = UC_MonitorLump.IO_Type.Flag_G;
                lump.IO_ID = id;
                lump.IO_label = io_label;
                lump.IO_number = (i + 1).ToString();
                lump.IO_index = i;
                lump.IO_Button.Content = (i + 1).ToString();
                if (MainWindow.m_CommonData.signalGFLAG_G[i].strMemo.Length != 0)
                {
                    lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalGFLAG_G[i].strMemo + ")";
                }
                lump.MonitorWin = Monitorwindow;
                lump.MonitorPaletteWin = _MonitorPaletteWin;
                lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.FLAGMonitorIO[i];
                lump.Name = io_label + lump.IO_number;
                lump.IO_label_origin = "GFLAG";
                lump.Width = 60;
                FLAG_IOListBox.Items.Add(lump);
            }

            // oldMulti_use is set to true earlier in this constructor, so the old multi group is
            // built on this path.
            if(oldMulti_use) {
            io_label = this.FindResource("旧複数選択").ToString();
            for (int i = 0; i < draw_num_OldMulti; i++)
            {
                UC_MonitorLump lump = new UC_MonitorLump();
                lump.Type = UC_MonitorLump.IO_Type.OldMulti_G;
                lump.IO_ID = id;
                lump.IO_label = io_label;
                lump.IO_number = (i + 1).ToString();
                lump.IO_index = i;
                lump.IO_Button.Content = (i + 1).ToString();
                if (MainWindow.m_CommonData.signalOldMulti_G[i].strMemo.Length != 0)
                {
                    lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalOldMulti_G[i].strMemo + ")";
                }
                lump.MonitorWin = Monitorwindow;
                lump.MonitorPaletteWin = _MonitorPaletteWin;
                // Old multi lamps bind to OldMultiMonitorIO_ON, while their memo text comes from
                // signalOldMulti_G.
                lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.OldMultiMonitorIO_ON[i];
                lump.Name = io_label + lump.IO_number;
                lump.IO_label_origin = "OLD_MULTI";
                lump.Width = 60;
                OldMulti_IOListBox.Items.Add(lump);
            }

                // Each group's checker shows only when the group is built. Hidden, unlike
                // Collapsed, still keeps the checker's layout space.
                OldMulti_Checker.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                OldMulti_Checker.Visibility = System.Windows.Visibility.Hidden;
            }

            // New multi lamps are built only when UnderV400 is false, with draw_num_NewMulti
            // entries.
            if (newMulti_use)
            {

                io_label = this.FindResource("複数選択").ToString();
                for (int i = 0; i < draw_num_NewMulti; i++)
                {
                    UC_MonitorLump lump = new UC_MonitorLump();
                    lump.Type = UC_MonitorLump.IO_Type.NewMulti_G;
                    lump.IO_ID = id;
                    lump.IO_label = io_label;
                    lump.IO_number = (i + 1).ToString();
                    lump.IO_index = i;
                    lump.IO_Button.Content = (i + 1).ToString();
                    if (MainWindow.m_CommonData.signalNewMulti_G[i].strMemo.Length != 0)
                    {
                        lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalNewMulti_G[i].strMemo + ")";
                    }
                    lump.MonitorWin = Monitorwindow;
                    lump.MonitorPaletteWin = _MonitorPaletteWin;
                    lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.NewMultiMonitorIO[i];
                    lump.Name = io_label + lump.IO_number;
                    lump.IO_label_origin = "NEW_MULTI";
                    lump.Width = 60;
                    NewMulti_IOListBox.Items.Add(lump);
                }
                NewMulti_Checker.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                NewMulti_Checker.Visibility = System.Windows.Visibility.Hidden;
            }

            // Ether lamps use draw_num_Ether, which is 64 on both version paths.
            if (ether_use)
            {
                io_label = this.FindResource("Ether").ToString();
                for (int i = 0; i < draw_num_Ether; i++)
                {
                    UC_MonitorLump lump = new UC_MonitorLump();
                    lump.Type = UC_MonitorLump.IO_Type.Ether_G;
                    lump.IO_ID = id;
                    lump.IO_label = io_label;
                    lump.IO_number = (i + 1).ToString();
                    lump.IO_index = i;
                    lump.IO_Button.Content = (i + 1).ToString();
                    if (MainWindow.m_CommonData.signalEther_G[i].strMemo.Length != 0)
                    {
                        lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalEther_G[i].strMemo + ")";
                    }
                    lump.MonitorWin = Monitorwindow;
                    lump.MonitorPaletteWin = _MonitorPaletteWin;
                    lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.EtherMonitorIO[i];
                    lump.Name = io_label + lump.IO_number;
                    lump.IO_label_origin = "ETHER";
                    lump.Width = 60;
                    Ether_IOListBox.Items.Add(lump);
                }
                Ether_Checker.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                Ether_Checker.Visibility = System.Windows.Visibility.Hidden;
            }

            // The TP block is gated by ether_use. When nCTVer_Num is below 150, draw_num_TP is 0,
            // so no TP lamps are added even though TP_Checker is still made visible.
            if (ether_use)
            {
                io_label = this.FindResource("TP").ToString();
                for (int i = 0; i < draw_num_TP; i++)
                {
                    UC_MonitorLump lump = new UC_MonitorLump();
                    lump.Type = UC_MonitorLump.IO_Type.TP_G;
                    lump.IO_ID = id;
                    lump.IO_label = io_label;
                    lump.IO_number = (i + 1).ToString();
                    lump.IO_index = i;
                    lump.IO_Button.Content = (i + 1).ToString();
                    if (MainWindow.m_CommonData.signalTP_G[i].strMemo.Length != 0)
                    {
                        lump.IO_Button.Content += " (" + MainWindow.m_CommonData.signalTP_G[i].strMemo + ")";
                    }
                    lump.MonitorWin = Monitorwindow;
                    lump.MonitorPaletteWin = _MonitorPaletteWin;
                    // TP lamps bind to TPMonitorIO, which must hold at least draw_num_TP entries,
                    // that is 32 when TP is present.
                    lump.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.TPMonitorIO[i];
                    lump.Name = io_label + lump.IO_number;
                    lump.IO_label_origin = "TP";
                    lump.Width = 60;
                    TP_IOListBox.Items.Add(lump);
                }
                TP_Checker.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                TP_Checker.Visibility = System.Windows.Visibility.Hidden;
            }

        }

    }
    
    
}
