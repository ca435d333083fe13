/*
 * Builds a small always-on-top window that lists the individual IN, OUT, FLAG and GFLAG lamps
 * chosen for one multiple-selection signal, plus a lamp for the combined result. The constructor
 * takes the multiple-selection type, the unit ID and slot index, and whether to read monitor or
 * simulation data. It then walks the selection table in MainWindow.m_CommonData and adds one
 * disabled UC_MonitorLump per entry whose check is "1", binding each lamp to the matching entry in
 * the MonitorWindow or SimulationWindow static data. Closing the window resets the open flag for
 * that slot in Common.MultiSettingWindowData, using the same type and indices the constructor
 * received.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
// 別版の名前空間の UC_MonitorLump はこの版の QuadeTec.UC_MonitorLump
using TalvitecComponent = QuadeTec;


namespace QuadeTec
{
    /// <summary>
    /// DebugMultiWin.xaml の相互作用ロジック
    /// </summary>
    public partial class DebugMultiWin : Window
    {
        /// <summary>
        /// Chooses which static data every lamp binds to: Moni reads MonitorWindow's data, Simu
        /// reads SimulationWindow's data.
        /// </summary>
        public enum MonitorOrSimlation
        {
            /// <summary>
            /// Lamps bind to MonitorWindow.m_MonitorData_G or m_MonitorData_N entries.
            /// </summary>
            Moni,
            /// <summary>
            /// Lamps bind to SimulationWindow.m_SimulationData_G or m_SimulationData_N entries.
            /// </summary>
            Simu
        }

        /// <summary>
        /// Zero-based slot of the multiple selection; it indexes the selection, memo and lamp-state
        /// arrays and is shown to the user plus one, so slot 0 is displayed as 1.
        /// </summary>
        private int _MultiIndex;
        public int MultiIndex
        {
            get { return _MultiIndex; }
            set { _MultiIndex = value; }
        }

        /// <summary>
        /// Zero-based unit ID, read only by the per-ID (_N) branches and by Window_Closing; the
        /// global (_G) branches loop over every ID instead and ignore it.
        /// </summary>
        private int _IDIndex;
        public int IDIndex
        {
            get { return _IDIndex; }
            set { _IDIndex = value; }
        }


        /// <summary>
        /// These counters go up by one for each lamp added to the matching list box, so they hold
        /// how many entries of each kind were selected.
        /// </summary>
        private int IN_IO_Num = 0;					//IN数
        private int OUT_IO_Num = 0;					//OUT数
        private int FLAG_IO_Num = 0;					//FLAG数
        /// <summary>
        /// Stays 0 for the per-ID types, because those branches hide the GFLAG panel and add no
        /// GFLAG lamps.
        /// </summary>
        private int GFLAG_IO_Num = 0;					//GFLAG数

        /// <summary>
        /// Kept so Window_Closing knows which open-flag array to reset; it holds the same value as
        /// the constructor's multiType.
        /// </summary>
        private TalvitecComponent.UC_MonitorLump.IO_Type Io_Type;

        /// <summary>
        /// Each lamp receives the value this property holds while the constructor runs; assigning
        /// it afterwards does not reach lamps that were already built.
        /// </summary>
        private MonitorWindow _MonitorWin;
        public MonitorWindow MonitorWin
        {
            get { return _MonitorWin; }
            set { _MonitorWin = value; }
        }

        /// <summary>
        /// multiType picks one of four layouts (old or new, global or per-ID); ID and index pick
        /// the table entries; WindowType picks monitor or simulation data; a becomes the window's
        /// resource dictionary. Any other multiType matches no branch, so the list boxes stay
        /// empty, the title is not set and the result lamp is never added to the panel.
        /// </summary>
        public DebugMultiWin(TalvitecComponent.UC_MonitorLump.IO_Type multiType, int ID, int index,MonitorOrSimlation WindowType,ResourceDictionary a)
        {
            // InitializeComponent must run first so the named XAML elements such as
            // Multi_IOLump_Panel and the list boxes exist before the code below uses them.
            InitializeComponent();
            // The dictionary is assigned before any FindResource call, so the title text, labels
            // and IN/OUT/FLAG/GFLAG prefixes below are looked up in it first.
            this.Resources = a;
            // Keeps the window above other windows.
            this.Topmost = true;
            // Recorded here because Window_Closing has no other way to learn which kind of slot
            // this window shows.
            Io_Type = multiType;
            this.MultiIndex = index;
            this.IDIndex = ID;
            string str;

            // This first lamp shows the combined state of the whole multiple selection, not a
            // single signal, and goes into Multi_IOLump_Panel rather than into a list box.
            TalvitecComponent.UC_MonitorLump Utmp = new TalvitecComponent.UC_MonitorLump();
            // Height 0 together with Collapsed hides the lamp's button, so only the lamp itself
            // shows in the result panel.
            Utmp.IO_Button.Height = 0;
            Utmp.IO_Button.Visibility = Visibility.Collapsed;
            Utmp.IO_Button.IsEnabled = false;
            Utmp.IO_Lump.IsEnabled = false;
            // The 5-unit left margin spaces the result lamp from the element on its left; the lamp
            // is disabled, so it only displays state.
            Utmp.Margin = new Thickness(5, 0, 0, 0);

            // Global old-style selection: the result and GFLAG entries come from the _G data, and
            // IN/OUT/FLAG are gathered across every ID.
            if (multiType == TalvitecComponent.UC_MonitorLump.IO_Type.OldMulti_G)
            {
                // The title is "CalteVia", then the text of the 旧複数選択 resource, then the slot
                // number plus one, so MultiIndex 2 ends the title with "3".
                this.Title = "CalteVia" + FindResource("旧複数選択") + (MultiIndex+1).ToString();

                if (WindowType == MonitorOrSimlation.Moni)
                {
                    // Binds the result lamp to the ON entry of the old-style result array for this
                    // slot.
                    Utmp.DataContext = MonitorWindow.m_MonitorData_G.OldMultiMonitorIO_ON[MultiIndex];
                }
                else
                {
                    // Same binding, taken from the simulation data.
                    Utmp.DataContext = SimulationWindow.m_SimulationData_G.OldMultiSimulationIO_ON[MultiIndex];
                }
                // The result lamp is added to the panel before the Utmp variable is reused for the
                // per-signal lamps below.
                Multi_IOLump_Panel.Children.Add(Utmp);
                // The label starts with the same text as the title and then gets the slot's memo
                // appended.
                this.MultiName_Label.Content = "CalteVia" + FindResource("旧複数選択") + (MultiIndex+1).ToString();
                // The memo is appended only when it is non-null; an empty memo leaves the label
                // unchanged.
                if (MainWindow.m_CommonData.signalOldMulti_G[MultiIndex].strMemo != null)
                {
                    this.MultiName_Label.Content += MainWindow.m_CommonData.signalOldMulti_G[MultiIndex].strMemo.ToString();
                }

                // AndOr 1 shows the さらに resource in angle brackets; every other value, including
                // 0, shows the または resource.
                if (MainWindow.m_CommonData.selectData_G.oldMultiData[MultiIndex].AndOr == 1)
                {	//AndかOrか
                    MultiAndOr_Label.Content = "<" + FindResource("さらに") + ">";
                }
                else
                {
                    MultiAndOr_Label.Content = "<" + FindResource("または") + ">";
                }

                // The GFLAG prefix is fetched once and reused for every GFLAG lamp's caption and
                // name.
                str = FindResource("GFLAG") as string;
                // Tests each of the Common.D_GFLG_NUM global flags; only entries whose check is
                // exactly the string "1" produce a lamp.
                for (int i = 0; i < Common.D_GFLG_NUM; i++)
                {
                    // check is compared as a string, so values such as "0", an empty string or
                    // null are all treated as not selected.
                    if (MainWindow.m_CommonData.selectData_G.oldMultiData[MultiIndex].GFLAG_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Flag_G;
                        // The caption is the prefix plus the one-based flag number, so i = 4
                        // yields the prefix followed by "5".
                        Utmp.IO_Button.Content += str + (i + 1).ToString();

                        // The memo goes on a second line in parentheses, and only when it is
                        // non-empty.
                        if (MainWindow.m_CommonData.signalGFLAG_G[i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalGFLAG_G[i].strMemo + ")";
                        }

                        // IO_number holds the one-based number as text, while IO_index keeps the
                        // zero-based array position.
                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        // The button gets its own IO_Number_Vm built from the one-based number as
                        // its DataContext.
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        // The element name joins the prefix with the one-based number, the same
                        // text as the first line of the caption.
                        Utmp.Name = str + Utmp.IO_number;

                        // The button is disabled so the lamp can only be looked at, not used, in
                        // this window.
                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            // Each GFLAG lamp binds to the FLAGMonitorIO entry of the global
                            // monitor data at the same index.
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.FLAGMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_G.FLAGSimulationIO[i];
                        }
                        // The lamp is added to the list box and the matching counter goes up.
                        GFLAG_IOListBox.Items.Add(Utmp);
                        GFLAG_IO_Num++;
                    }
                }

                // The global view runs over every one of Common.D_N1_NUM IDs, and for each ID
                // scans its IN, OUT and FLAG selections in that order.
                for (int j = 0; j < Common.D_N1_NUM; j++)
                {
                    // The prefix carries the ID, one-based, so ID index 1 gives "ID2_" followed by
                    // the IN resource text, which keeps captions from different IDs apart.
                    str = "ID" + (j + 1).ToString() + "_" + FindResource("IN");

                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                    {
                        // The selection table is indexed by ID first and signal second, unlike the
                        // per-ID branches, which use a flat index.
                        if (MainWindow.m_CommonData.selectData_G.oldMultiData[MultiIndex].IN_Data[j][i].check == "1")
                        {	//選択されている
                            Utmp = new TalvitecComponent.UC_MonitorLump();
                            Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.In_N;
                            // IN lamps get the IN_IO_Lump style found from the new lamp, so they
                            // look different from OUT and FLAG lamps.
                            Utmp.IO_Lump.Style = (Style)Utmp.FindResource("IN_IO_Lump");
                            Utmp.IO_Button.Content += str + (i + 1).ToString();
                            if (MainWindow.m_CommonData.signalIN_N[j][i].strMemo.Length != 0)
                            {
                                Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalIN_N[j][i].strMemo + ")";
                            }

                            Utmp.IO_number = (i + 1).ToString();
                            Utmp.IO_index = i;
                            Utmp.MonitorWin = this.MonitorWin;
                            Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                            Utmp.Name =	str + Utmp.IO_number;

                            Utmp.IO_Button.IsEnabled = false;
                            if (WindowType == MonitorOrSimlation.Moni)
                            {
                                // Binds to the IN state of ID j in the monitor data, so the lamp
                                // follows that ID's input at position i.
                                Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[j].INMonitorIO[i];
                            }
                            else
                            {
                                Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[j].INSimulationIO[i];
                            }

                            IN_IOListBox.Items.Add(Utmp);
                            IN_IO_Num++;
                        }
                    }

                    // The prefix is rebuilt for OUT using the same ID number.
                    str = "ID" + (j + 1).ToString() + "_" + FindResource("OUT");
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        // OUT lamps follow the same rules as IN lamps except that no IN_IO_Lump
                        // style is applied.
                        if (MainWindow.m_CommonData.selectData_G.oldMultiData[MultiIndex].OUT_Data[j][i].check == "1")
                        {	//選択されている
                            Utmp = new TalvitecComponent.UC_MonitorLump();
                            Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Out_N;
                            Utmp.IO_Button.Content += str + (i + 1).ToString();
                            if (MainWindow.m_CommonData.signalOUT_N[j][i].strMemo.Length != 0)
                            {
                                Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalOUT_N[j][i].strMemo + ")";
                            }

                            Utmp.IO_number = (i + 1).ToString();
                            Utmp.IO_index = i;
                            Utmp.MonitorWin = this.MonitorWin;
                            Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                            Utmp.Name =	str + Utmp.IO_number;

                            Utmp.IO_Button.IsEnabled = false;
                            if (WindowType == MonitorOrSimlation.Moni)
                            {
                                Utmp.IO_Lump.DataContext    = MonitorWindow.    m_MonitorData_N[j].OUTMonitorIO[i];
                            }
                            else
                            {
                                Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[j].OUTSimulationIO[i];
                            }

                            OUT_IOListBox.Items.Add(Utmp);
                            OUT_IO_Num++;
                        }
                    }

                    // The prefix is rebuilt again for the per-ID FLAG signals, which are separate
                    // from the global GFLAGs above.
                    str = "ID" + (j + 1).ToString() + "_" + FindResource("FLAG");

                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        // Per-ID FLAG entries are read from FLAG_Data[j][i] and bound to that ID's
                        // FLAGMonitorIO or FLAGSimulationIO.
                        if (MainWindow.m_CommonData.selectData_G.oldMultiData[MultiIndex].FLAG_Data[j][i].check == "1")
                        {	//選択されている
                            Utmp = new TalvitecComponent.UC_MonitorLump();
                            Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Flag_N;
                            Utmp.IO_Button.Content += str + (i + 1).ToString();
                            if (MainWindow.m_CommonData.signalFLAG_N[j][i].strMemo.Length != 0)
                            {
                                Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalFLAG_N[j][i].strMemo + ")";
                            }

                            Utmp.IO_number = (i + 1).ToString();
                            Utmp.IO_index = i;
                            Utmp.MonitorWin = this.MonitorWin;
                            Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                            Utmp.Name = str + Utmp.IO_number;

                            Utmp.IO_Button.IsEnabled = false;
                            if (WindowType == MonitorOrSimlation.Moni)
                            {
                                Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[j].FLAGMonitorIO[i];
                            }
                            else
                            {
                                Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[j].FLAGSimulationIO[i];
                            }
                            FLAG_IOListBox.Items.Add(Utmp);
                            FLAG_IO_Num++;
                        }
                    }
                }

                // The old-style branches hide the ON/OFF explanation because their captions carry
                // no ○/● marker.
                ONOFF_Explanation_Label.Visibility = Visibility.Collapsed;
            }
            else if (multiType == TalvitecComponent.UC_MonitorLump.IO_Type.NewMulti_G)
            {
                // Global new-style selection: it repeats the old-style global layout but reads
                // newMultiData and puts an ON/OFF marker before each caption.
                this.Title = "CalteVia" + FindResource("複数選択") + (MultiIndex+1).ToString();
                if (WindowType == MonitorOrSimlation.Moni)
                {
                    // Binds the result lamp to the new-style result array; unlike the old style
                    // this array has no _ON suffix.
                    Utmp.DataContext = MonitorWindow.m_MonitorData_G.NewMultiMonitorIO[MultiIndex];
                }
                else
                {
                    Utmp.DataContext = SimulationWindow.m_SimulationData_G.NewMultiSimulationIO[MultiIndex];
                }
                Multi_IOLump_Panel.Children.Add(Utmp);

                // The label is built like the title, then the slot's memo is appended when it is
                // non-null.
                this.MultiName_Label.Content = "CalteVia" + FindResource("複数選択") + (MultiIndex+1).ToString();
                if (MainWindow.m_CommonData.signalNewMulti_G[MultiIndex].strMemo != null)
                {
                    this.MultiName_Label.Content += MainWindow.m_CommonData.signalNewMulti_G[MultiIndex].strMemo.ToString();
                }


                // AndOr is taken from newMultiData for this slot; 1 shows さらに and any other value
                // shows または.
                if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].AndOr == 1)
                {	//AndかOrか
                    MultiAndOr_Label.Content = "<" + FindResource("さらに") + ">";
                }
                else
                {
                    MultiAndOr_Label.Content = "<" + FindResource("または") + ">";
                }

                // The GFLAG prefix is loaded once for this loop, exactly as in the old-style
                // branch.
                str = FindResource("GFLAG") as string;
                for (int i = 0; i < Common.D_GFLG_NUM; i++)
                {
                    if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].GFLAG_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Flag_G;

                        // onoff 1 puts ○ before the caption and any other value puts ●, showing
                        // which state each entry is chosen for. The marker is assigned with =
                        // rather than +=, so the caption starts from the marker.
                        if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].GFLAG_Data[i].onoff == 1)
                        {
                            Utmp.IO_Button.Content = "○";
                        }
                        else
                        {
                            Utmp.IO_Button.Content = "●";
                        }
                        // The prefix and number are appended after the marker, giving for example
                        // "○" followed by the GFLAG text and "3" for i = 2 with onoff 1.
                        Utmp.IO_Button.Content += str + (i + 1).ToString();

                        if (MainWindow.m_CommonData.signalGFLAG_G[i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalGFLAG_G[i].strMemo + ")";
                        }

                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        Utmp.Name = str + Utmp.IO_number;

                        // The button stays disabled, so the marker and caption are shown only for
                        // reading.
                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_G.FLAGMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_G.FLAGSimulationIO[i];
                        }

                        GFLAG_IOListBox.Items.Add(Utmp);
                        GFLAG_IO_Num++;
                    }
                }

                // Like the old-style global branch, this walks every ID and scans its IN, OUT and
                // FLAG selections from newMultiData.
                for (int j = 0; j < Common.D_N1_NUM; j++)
                {
                    str = "ID" + (j + 1).ToString() + "_" + FindResource("IN");

                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                    {
                        // Only entries whose check is "1" are shown; onoff is read only for
                        // entries that pass this test.
                        if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].IN_Data[j][i].check == "1")
                        {	//選択されている
                            Utmp = new TalvitecComponent.UC_MonitorLump();
                            Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.In_N;
                            Utmp.IO_Lump.Style = (Style)Utmp.FindResource("IN_IO_Lump");

                            // The ○/● marker is applied after the IN style so that it sits before
                            // the prefix text.
                            if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].IN_Data[j][i].onoff == 1)
                            {
                                Utmp.IO_Button.Content = "○";
                            }
                            else
                            {
                                Utmp.IO_Button.Content = "●";
                            }
                            Utmp.IO_Button.Content += str + (i + 1).ToString();

                            if (MainWindow.m_CommonData.signalIN_N[j][i].strMemo.Length != 0)
                            {
                                Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalIN_N[j][i].strMemo + ")";
                            }

                            Utmp.IO_number = (i + 1).ToString();
                            Utmp.IO_index = i;
                            Utmp.MonitorWin = this.MonitorWin;
                            Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                            Utmp.Name = str + Utmp.IO_number;

                            Utmp.IO_Button.IsEnabled = false;
                            if (WindowType == MonitorOrSimlation.Moni)
                            {
                                Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[j].INMonitorIO[i];
                            }
                            else
                            {
                                Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[j].INSimulationIO[i];
                            }

                            IN_IOListBox.Items.Add(Utmp);
                            IN_IO_Num++;
                        }
                    }

                    // OUT captions use the "ID{n}_" form with the OUT resource text.
                    str = "ID" + (j + 1).ToString() + "_" + FindResource("OUT");

                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].OUT_Data[j][i].check == "1")
                        {	//選択されている
                            Utmp = new TalvitecComponent.UC_MonitorLump();
                            Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Out_N;
                            // OUT entries take their ○/● marker from OUT_Data[j][i].onoff.
                            if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].OUT_Data[j][i].onoff == 1)
                            {
                                Utmp.IO_Button.Content = "○";
                            }
                            else
                            {
                                Utmp.IO_Button.Content = "●";
                            }
                            Utmp.IO_Button.Content += str + (i + 1).ToString();

                            if (MainWindow.m_CommonData.signalOUT_N[j][i].strMemo.Length != 0)
                            {
                                Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalOUT_N[j][i].strMemo + ")";
                            }

                            Utmp.IO_number = (i + 1).ToString();
                            Utmp.IO_index = i;
                            Utmp.MonitorWin = this.MonitorWin;
                            Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                            Utmp.Name = str + Utmp.IO_number;

                            Utmp.IO_Button.IsEnabled = false;
                            if (WindowType == MonitorOrSimlation.Moni)
                            {
                                Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[j].OUTMonitorIO[i];
                            }
                            else
                            {
                                Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[j].OUTSimulationIO[i];
                            }

                            OUT_IOListBox.Items.Add(Utmp);
                            OUT_IO_Num++;
                        }
                    }

                    // FLAG captions for ID j are built the same way, then the FLAG entries are
                    // scanned.
                    str = "ID" + (j + 1).ToString() + "_" + FindResource("FLAG");

                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].FLAG_Data[j][i].check == "1")
                        {	//選択されている
                            Utmp = new TalvitecComponent.UC_MonitorLump();
                            Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Flag_N;
                            // FLAG entries take their ○/● marker from FLAG_Data[j][i].onoff;
                            // ONOFF_Explanation_Label stays visible for the new-style branches.
                            if (MainWindow.m_CommonData.selectData_G.newMultiData[MultiIndex].FLAG_Data[j][i].onoff == 1)
                            {
                                Utmp.IO_Button.Content = "○";
                            }
                            else
                            {
                                Utmp.IO_Button.Content = "●";
                            }
                            Utmp.IO_Button.Content += str + (i + 1).ToString();

                            if (MainWindow.m_CommonData.signalFLAG_N[j][i].strMemo.Length != 0)
                            {
                                Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalFLAG_N[j][i].strMemo + ")";
                            }

                            Utmp.IO_number = (i + 1).ToString();
                            Utmp.IO_index = i;
                            Utmp.MonitorWin = this.MonitorWin;
                            Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                            Utmp.Name = str + Utmp.IO_number;

                            Utmp.IO_Button.IsEnabled = false;
                            if (WindowType == MonitorOrSimlation.Moni)
                            {
                                Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[j].FLAGMonitorIO[i];
                            }
                            else
                            {
                                Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[j].FLAGSimulationIO[i];
                            }
                            FLAG_IOListBox.Items.Add(Utmp);
                            FLAG_IO_Num++;
                        }
                    }
                }
            }
            else if (multiType == TalvitecComponent.UC_MonitorLump.IO_Type.OldMulti_N)
            {
                // Per-ID old-style selection: there are no global flags, so the GFLAG panel is
                // hidden and only the signals of unit IDIndex are scanned.
                Gflag_pnl.Visibility = Visibility.Collapsed;
                // The title uses "ID." and the one-based ID, so IDIndex 0 with MultiIndex 1 gives
                // "ID.1", then the 旧複数選択 text, then "2".
                this.Title = "ID." + (IDIndex + 1).ToString() + FindResource("旧複数選択") + (MultiIndex+1).ToString();
                if (WindowType == MonitorOrSimlation.Moni)
                {
                    // The result lamp binds to the old-style ON entry of this ID's data rather
                    // than the global data.
                    Utmp.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].OldMultiMonitorIO_ON[MultiIndex];
                }
                else
                {
                    Utmp.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].OldMultiSimulationIO_ON[MultiIndex];
                }
                Multi_IOLump_Panel.Children.Add(Utmp);

                // The label is built like the title, then the memo from signalOldMulti_N, indexed
                // by ID and slot, is appended when it is non-null.
                this.MultiName_Label.Content = "ID." + (IDIndex + 1).ToString() + FindResource("旧複数選択") + (MultiIndex+1).ToString();
                if (MainWindow.m_CommonData.signalOldMulti_N[this.IDIndex][MultiIndex].strMemo != null)
                {
                    this.MultiName_Label.Content += MainWindow.m_CommonData.signalOldMulti_N[this.IDIndex][MultiIndex].strMemo.ToString();
                }
                // The And/Or choice comes from this ID's selection data: AndOr 1 shows さらに and any
                // other value shows または.
                if (MainWindow.m_CommonData.selectData_N[IDIndex].oldMultiData[MultiIndex].AndOr == 1)
                {	//AndかOrか
                    MultiAndOr_Label.Content = "<" + FindResource("さらに") + ">";
                }
                else
                {
                    MultiAndOr_Label.Content = "<" + FindResource("または") + ">";
                }

                // With one ID there is no "ID{n}_" part, so the prefix is just the IN resource
                // text.
                str = FindResource("IN") as string;
                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                {
                    // This table is flat per slot: IN_Data[i] with no ID dimension, because the ID
                    // is already fixed by selectData_N[IDIndex].
                    if (MainWindow.m_CommonData.selectData_N[IDIndex].oldMultiData[MultiIndex].IN_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.In_N;
                        Utmp.IO_Lump.Style = (Style)Utmp.FindResource("IN_IO_Lump");
                        Utmp.IO_Button.Content += str + (i + 1).ToString();
                        // Memos come from signalIN_N at this ID and signal position.
                        if (MainWindow.m_CommonData.signalIN_N[IDIndex][i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalIN_N[IDIndex][i].strMemo + ")";
                        }

                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        // The name is the prefix plus the one-based number; with only one ID
                        // shown, no ID part is needed to keep names apart.
                        Utmp.Name = str + Utmp.IO_number;

                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            // Binds to this ID's IN state at position i.
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].INMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].INSimulationIO[i];
                        }
                        IN_IOListBox.Items.Add(Utmp);
                        IN_IO_Num++;
                    }
                }

                // The prefix switches to the plain OUT resource text for the OUT loop.
                str = FindResource("OUT") as string;

                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    // OUT entries are read from the flat OUT_Data[i] of this ID's old-style slot.
                    if (MainWindow.m_CommonData.selectData_N[IDIndex].oldMultiData[MultiIndex].OUT_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Out_N;
                        Utmp.IO_Button.Content += str + (i + 1).ToString();

                        if (MainWindow.m_CommonData.signalOUT_N[IDIndex][i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalOUT_N[IDIndex][i].strMemo + ")";
                        }
                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        Utmp.Name = str + Utmp.IO_number;

                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].OUTMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].OUTSimulationIO[i];
                        }

                        OUT_IOListBox.Items.Add(Utmp);
                        OUT_IO_Num++;
                    }
                }

                // The prefix switches to the plain FLAG resource text for the FLAG loop.
                str = FindResource("FLAG") as string;

                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    // FLAG entries are read from the flat FLAG_Data[i] and bound to this ID's FLAG
                    // state below.
                    if (MainWindow.m_CommonData.selectData_N[IDIndex].oldMultiData[MultiIndex].FLAG_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Flag_N;
                        Utmp.IO_Button.Content += str + (i + 1).ToString();

                        if (MainWindow.m_CommonData.signalFLAG_N[IDIndex][i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalFLAG_N[IDIndex][i].strMemo + ")";
                        }

                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        Utmp.Name = str + Utmp.IO_number;

                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].FLAGMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].FLAGSimulationIO[i];
                        }
                        FLAG_IOListBox.Items.Add(Utmp);
                        FLAG_IO_Num++;
                    }
                }

                // As in the global old style, the ON/OFF explanation is hidden because no markers
                // are shown.
                ONOFF_Explanation_Label.Visibility = Visibility.Collapsed;
            }

            else if (multiType == TalvitecComponent.UC_MonitorLump.IO_Type.NewMulti_N)
            {
                // Per-ID new-style selection: the GFLAG panel is hidden as in the per-ID old
                // style, and each caption gets a ○/● marker as in the global new style.
                Gflag_pnl.Visibility = Visibility.Collapsed;
                // The title is "ID." with the one-based ID, then the 複数選択 text, then the one-based
                // slot.
                this.Title = "ID." + (IDIndex + 1).ToString() + FindResource("複数選択") + (MultiIndex+1).ToString();
                if (WindowType == MonitorOrSimlation.Moni)
                {
                    // The result lamp binds to this ID's new-style result entry for the slot.
                    Utmp.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].NewMultiMonitorIO[MultiIndex];
                }
                else
                {
                    Utmp.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].NewMultiSimulationIO[MultiIndex];
                }
                Multi_IOLump_Panel.Children.Add(Utmp);

                // The label starts like the title, then the memo from signalNewMulti_N is appended
                // when it is non-null.
                this.MultiName_Label.Content = "ID." + (IDIndex + 1).ToString() + FindResource("複数選択") + (MultiIndex+1).ToString();
                if (MainWindow.m_CommonData.signalNewMulti_N[this.IDIndex][MultiIndex].strMemo != null)
                {
                    this.MultiName_Label.Content += MainWindow.m_CommonData.signalNewMulti_N[this.IDIndex][MultiIndex].strMemo.ToString();
                }
                // The And/Or text comes from this ID's newMultiData slot: 1 shows さらに and any
                // other value shows または.
                if (MainWindow.m_CommonData.selectData_N[IDIndex].newMultiData[MultiIndex].AndOr == 1)
                {	//AndかOrか
                    MultiAndOr_Label.Content = "<" + FindResource("さらに") + ">";
                }
                else
                {
                    MultiAndOr_Label.Content = "<" + FindResource("または") + ">";
                }

                // Prefixes here are plain resource texts without an ID part, because only IDIndex
                // is shown.
                str = FindResource("IN") as string;
                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                {
                    // Selected IN entries are those whose flat IN_Data[i].check equals "1".
                    if (MainWindow.m_CommonData.selectData_N[IDIndex].newMultiData[MultiIndex].IN_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.In_N;
                        Utmp.IO_Lump.Style = (Style)Utmp.FindResource("IN_IO_Lump");

                        // onoff 1 gives ○ and anything else gives ●; the marker starts the
                        // caption, and the prefix and number are appended after it.
                        if (MainWindow.m_CommonData.selectData_N[IDIndex].newMultiData[MultiIndex].IN_Data[i].onoff == 1)
                        {
                            Utmp.IO_Button.Content = "○";
                        }
                        else
                        {
                            Utmp.IO_Button.Content = "●";
                        }
                        Utmp.IO_Button.Content += str + (i + 1).ToString();

                        if (MainWindow.m_CommonData.signalIN_N[IDIndex][i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalIN_N[IDIndex][i].strMemo + ")";
                        }
                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        Utmp.Name = str + Utmp.IO_number;

                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].INMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].INSimulationIO[i];
                        }
                        IN_IOListBox.Items.Add(Utmp);
                        IN_IO_Num++;
                    }
                }

                // The OUT loop follows the same pattern with the OUT prefix.
                str = FindResource("OUT") as string;

                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    if (MainWindow.m_CommonData.selectData_N[IDIndex].newMultiData[MultiIndex].OUT_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Out_N;

                        // The OUT marker comes from OUT_Data[i].onoff of this ID's new-style slot.
                        if (MainWindow.m_CommonData.selectData_N[IDIndex].newMultiData[MultiIndex].OUT_Data[i].onoff == 1)
                        {
                            Utmp.IO_Button.Content = "○";
                        }
                        else
                        {
                            Utmp.IO_Button.Content = "●";
                        }
                        Utmp.IO_Button.Content += str + (i + 1).ToString();

                        if (MainWindow.m_CommonData.signalOUT_N[IDIndex][i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalOUT_N[IDIndex][i].strMemo + ")";
                        }

                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        Utmp.Name = str + Utmp.IO_number;

                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].OUTMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].OUTSimulationIO[i];
                        }

                        OUT_IOListBox.Items.Add(Utmp);
                        OUT_IO_Num++;
                    }
                }

                // The FLAG loop follows the same pattern with the FLAG prefix.
                str = FindResource("FLAG") as string;

                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    if (MainWindow.m_CommonData.selectData_N[IDIndex].newMultiData[MultiIndex].FLAG_Data[i].check == "1")
                    {	//選択されている
                        Utmp = new TalvitecComponent.UC_MonitorLump();
                        Utmp.Type = TalvitecComponent.UC_MonitorLump.IO_Type.Flag_N;

                        // The FLAG marker comes from FLAG_Data[i].onoff; lamps bind to this ID's
                        // FLAG state.
                        if (MainWindow.m_CommonData.selectData_N[IDIndex].newMultiData[MultiIndex].FLAG_Data[i].onoff == 1)
                        {
                            Utmp.IO_Button.Content = "○";
                        }
                        else
                        {
                            Utmp.IO_Button.Content = "●";
                        }
                        Utmp.IO_Button.Content += str + (i + 1).ToString();

                        if (MainWindow.m_CommonData.signalFLAG_N[IDIndex][i].strMemo.Length != 0)
                        {
                            Utmp.IO_Button.Content += "\n(" + MainWindow.m_CommonData.signalFLAG_N[IDIndex][i].strMemo + ")";
                        }

                        Utmp.IO_number = (i + 1).ToString();
                        Utmp.IO_index = i;
                        Utmp.MonitorWin = this.MonitorWin;
                        Utmp.IO_Button.DataContext = new TalvitecComponent.UC_MonitorLump.IO_Number_Vm(Utmp.IO_number);
                        Utmp.Name = str + Utmp.IO_number;

                        Utmp.IO_Button.IsEnabled = false;
                        if (WindowType == MonitorOrSimlation.Moni)
                        {
                            Utmp.IO_Lump.DataContext = MonitorWindow.m_MonitorData_N[IDIndex].FLAGMonitorIO[i];
                        }
                        else
                        {
                            Utmp.IO_Lump.DataContext = SimulationWindow.m_SimulationData_N[IDIndex].FLAGSimulationIO[i];
                        }
                        FLAG_IOListBox.Items.Add(Utmp);
                        FLAG_IO_Num++;
                    }
                }
            }
            // Set after every lamp has been added, so the window takes its width and height from
            // the filled panels and lists.
            this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        }

        ////////////////////////////////////////////////////////////////////////
        //	ウィンドウを閉じるときに表示中フラグを解除する処理
        ///////////////////////////////////////////////////////////////////////////
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs while the window is closing and resets the open flag for the slot it showed.
            // The flag array is picked by the type saved in the constructor, and it is indexed by
            // MultiIndex, plus IDIndex for the per-ID types.
            switch (this.Io_Type)
            {
                case TalvitecComponent.UC_MonitorLump.IO_Type.OldMulti_G:
                    // Global old-style flags are indexed by slot only.
                    Common.MultiSettingWindowData.OldMulti_Open_G[this.MultiIndex] = false;
                    break;
                case TalvitecComponent.UC_MonitorLump.IO_Type.NewMulti_G:
                    // Global new-style flags are indexed by slot only.
                    Common.MultiSettingWindowData.NewMulti_Open_G[this.MultiIndex] = false;
                    break;
                case TalvitecComponent.UC_MonitorLump.IO_Type.OldMulti_N:
                    // Per-ID flags are indexed by ID first, then slot, matching the constructor's
                    // indices.
                    Common.MultiSettingWindowData.OldMulti_Open_N[this.IDIndex][this.MultiIndex] = false;
                    break;
                case TalvitecComponent.UC_MonitorLump.IO_Type.NewMulti_N:
                    // The per-ID new-style flag is reset with the same ID-then-slot indexing.
                    Common.MultiSettingWindowData.NewMulti_Open_N[this.IDIndex][this.MultiIndex] = false;
                    break;
                // Other types have no open-flag entry, so nothing is changed.
                default:
                    break;
            }
        }
    }
}
