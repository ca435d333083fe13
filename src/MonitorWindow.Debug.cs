/*
 * Maps a signal item chosen for the debug view to the MonitorIO object that holds its live state,
 * along with its display name, memo, debug type and whether it can be switched. Debug_Allocation_G
 * resolves names from the master's side, where an ID in the name routes to a slave's data.
 * Debug_Allocation_N starts from a given slave index instead. Both read the shared monitor data
 * and the signal tables in MainWindow.m_CommonData. The class also keeps static flags that every
 * MonitorWindow shares.
 */
using static QuadeTec.CommonData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Threading;

namespace QuadeTec
{
    /// <summary>
    /// MonitorWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MonitorWindow : Window
    {
        /// <summary>
        /// One MonitorData_N per slave, indexed by slave number minus one; it is static, so every
        /// MonitorWindow shares the same objects.
        /// </summary>
        public static List<MonitorData_N> m_MonitorData_N = new List<MonitorData_N>();



        /// <summary>
        /// Holds one speed value for binding; the setter raises PropertyChanged for Speed through
        /// OnPropertyChanged on every write, even when the value is unchanged.
        /// </summary>
        public class Monitor_Speed : INotifyPropertyChanged
        {
            private double _Speed;
            public double Speed
            {
                get
                {
                    return this._Speed;
                }
                set
                {
                    this._Speed = value;
                    this.OnPropertyChanged("Speed");
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;
            private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            void OnPropertyChanged(string name)
            {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            void InvokePropertyChanged(PropertyChangedEventArgs e)
            {
                var handler = this.PropertyChanged;
                if (handler != null)
                    handler(this, e);
            }
        }


        /// <summary>
        /// Every out value gets a default first. When no keyword matches, the caller receives a new
        /// MonitorIO tied to no monitor data, type Else, an empty name, memo "----", a visible memo
        /// grid and switching disabled.
        /// </summary>
        private  void Debug_Allocation_G(SignalItem signalItem, string strONOFF, out MonitorIO _monitorIO, out UC_Debug.IO_Type _Type, out string _strName, out string _strMemo, out Visibility _Lump_MemoGrid, out bool _enable)
        {
            int num = 0;
            int nnum = 0;
            _monitorIO = new MonitorIO();
            _Type = UC_Debug.IO_Type.Else;
            _strName = "";
            _strMemo = "";
            _Lump_MemoGrid = Visibility.Visible;
            _enable = false; ;

            // FirstOrDefault returns the first keyword in switchStrings_G that occurs in the
            // upper-cased origin name. List order therefore decides the case when several keywords
            // occur; for example, a name with INIT also contains IN. A null result matches no
            // case.
            switch (SelItemWindow_G.switchStrings_G.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {

                case "ID":
                    // Strips "ID" from what list_ID_Search returns, parses the rest and makes it a
                    // zero-based slave index, so ID3 gives 2. Text that is not a number after
                    // stripping makes Convert.ToInt32 throw.
                    num = Convert.ToInt32(SelItemWindow_G.list_ID_Search(signalItem.strName_origin).Replace("ID", ""));
                    num -= 1;
                    // The slave keywords from SelItemWindow_G.switchStrings_N are matched the same
                    // way; a miss leaves the defaults set above.
                    switch (SelItemWindow_G.switchStrings_N.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                    {
                        case "RUN":
                            _monitorIO = m_MonitorData_N[num].RUNMonitorIO;
                            _strName = "ID." + (num + 1).ToString() + " RUN";
                            // RUN and INIT have no signal table entry, so the name is built from
                            // the slave number and the memo grid is hidden.
                            _Lump_MemoGrid = Visibility.Collapsed;
                            break;
                        case "INIT":
                            _monitorIO = m_MonitorData_N[num].INITMonitorIO;
                            _strName = "ID." + (num + 1).ToString() + " INIT";
                            _Lump_MemoGrid = Visibility.Collapsed;
                            break;
                        case "IN":
                            // strNo is a 1-based signal number, so a value of 5 reads element 4 of
                            // both the monitor array and the signal table. A null strNo converts
                            // to 0, and the index -1 throws.
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _monitorIO = m_MonitorData_N[num].INMonitorIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalIN_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalIN_N[num][nnum - 1].strMemo;
                            break;
                        case "OUT":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _monitorIO = m_MonitorData_N[num].OUTMonitorIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalOUT_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalOUT_N[num][nnum - 1].strMemo;
                            break;
                        case "FLAG":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _monitorIO = m_MonitorData_N[num].FLAGMonitorIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalFLAG_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalFLAG_N[num][nnum - 1].strMemo;
                            break;
                        case "NEW_MULTI":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            _monitorIO = m_MonitorData_N[num].NewMultiMonitorIO[nnum - 1];
                            _strName = MainWindow.m_CommonData.signalNewMulti_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalNewMulti_N[num][nnum - 1].strMemo;
                            // Only the multi-select cases set a debug type and enable switching;
                            // every other case leaves Else and false.
                            _Type = UC_Debug.IO_Type.NewMulti;
                            _enable = true;
                            break;
                        case "OLD_MULTI":
                            nnum = Convert.ToInt32(signalItem.strNo);
                            // "1" or "FF00" selects the ON array; any other text, including null,
                            // selects the OFF array. Name and memo come from the same signal entry
                            // either way.
                            if (strONOFF == "1" || strONOFF == "FF00")
                            {
                                _monitorIO = m_MonitorData_N[num].OldMultiMonitorIO_ON[nnum - 1];
                            }
                            else
                            {
                                _monitorIO = m_MonitorData_N[num].OldMultiMonitorIO_OFF[nnum - 1];
                            }

                            _strName = MainWindow.m_CommonData.signalOldMulti_N[num][nnum - 1].strName;
                            _strMemo = MainWindow.m_CommonData.signalOldMulti_N[num][nnum - 1].strMemo;
                            _Type = UC_Debug.IO_Type.OldMulti;
                            _enable = true;
                            break;
                    }
                    break;

                // Without an ID in the name, the keywords address the master's own data in
                // m_MonitorData_G.
                case "RUN":
                    _monitorIO = m_MonitorData_G.RUNMonitorIO;
                    _strName = "CalteVia RUN";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "INIT":
                    _monitorIO = m_MonitorData_G.INITMonitorIO;
                    _strName = "CalteVia INIT";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "IN":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_G.INMonitorIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalIN_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalIN_G[nnum - 1].strMemo;
                    break;
                case "OUT":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_G.OUTMonitorIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalOUT_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOUT_G[nnum - 1].strMemo;
                    break;
                // Master flags match GFLAG here, while slave flags match FLAG in the nested
                // switch.
                case "GFLAG":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_G.FLAGMonitorIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalGFLAG_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalGFLAG_G[nnum - 1].strMemo;
                    break;
                case "NEW_MULTI":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_G.NewMultiMonitorIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalNewMulti_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalNewMulti_G[nnum - 1].strMemo;
                    _Type = UC_Debug.IO_Type.NewMulti;
                    _enable = true;
                    break;
                case "OLD_MULTI":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    if (strONOFF == "1" || strONOFF == "FF00")
                    {
                        _monitorIO = m_MonitorData_G.OldMultiMonitorIO_ON[nnum - 1];
                    }
                    else
                    {
                        _monitorIO = m_MonitorData_G.OldMultiMonitorIO_OFF[nnum - 1];
                    }

                    _strName = MainWindow.m_CommonData.signalOldMulti_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOldMulti_G[nnum - 1].strMemo;
                    _Type = UC_Debug.IO_Type.OldMulti;
                    _enable = true;
                    break;
                // MonitorData_N has no Ether or TP arrays, so these keywords are handled only at
                // this level.
                case "ETHER":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_G.EtherMonitorIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalEther_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalEther_G[nnum - 1].strMemo;
                    break;
                case "TP":
                    nnum = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_G.TPMonitorIO[nnum - 1];
                    _strName = MainWindow.m_CommonData.signalTP_G[nnum - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalTP_G[nnum - 1].strMemo;
                    break;
            }

            // Ensures the caller never receives an empty memo; RUN and INIT, which set no memo,
            // always get "----".
            if (_strMemo == "")
            {
                _strMemo = "----";
            }
        }
        /// <summary>
        /// Same outputs as Debug_Allocation_G, but the slave index comes from ID_num. If the origin
        /// name contains "ID", ID_num is replaced by the parsed number minus one, so ID2 gives 1.
        /// </summary>
        private void Debug_Allocation_N(int ID_num, SignalItem signalItem, string strONOFF, out MonitorIO _monitorIO, out UC_Debug.IO_Type _Type, out string _strName, out string _strMemo, out Visibility _Lump_MemoGrid, out bool _enable)
        {
            int num = 0;
            _monitorIO = new MonitorIO();
            _Type = UC_Debug.IO_Type.Else;
            _strName = "";
            _strMemo = "";
            _Lump_MemoGrid = Visibility.Visible;
            _enable = false;

            // This test is case-sensitive on the raw name, while the keyword match below uses the
            // upper-cased name.
            if (signalItem.strName_origin.Contains("ID"))
            {
                ID_num = Convert.ToInt32(SelItemWindow_G.list_ID_Search(signalItem.strName_origin).Replace("ID", ""));
                ID_num -= 1;
            }

            // Keywords come from SelItemWindow_N.switchStrings_N. The first one contained in the
            // name wins, and no match leaves the defaults.
            switch (SelItemWindow_N.switchStrings_N.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
            {
                case "RUN":
                    _monitorIO = m_MonitorData_N[ID_num].RUNMonitorIO;
                    _strName = "ID." + (ID_num + 1).ToString() + " RUN";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "INIT":
                    _monitorIO = m_MonitorData_N[ID_num].INITMonitorIO;
                    _strName = "ID." + (ID_num + 1).ToString() + " INIT";
                    _Lump_MemoGrid = Visibility.Collapsed;
                    break;
                case "IN":
                    num = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_N[ID_num].INMonitorIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalIN_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalIN_N[ID_num][num - 1].strMemo;
                    break;
                case "OUT":
                    num = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_N[ID_num].OUTMonitorIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalOUT_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOUT_N[ID_num][num - 1].strMemo;
                    break;
                case "GFLAG":
                    num = Convert.ToInt32(signalItem.strNo);
                    // GFLAG reads the master's global flag array and signal table even from a
                    // slave context, so ID_num plays no part in this case.
                    _monitorIO = m_MonitorData_G.FLAGMonitorIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalGFLAG_G[num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalGFLAG_G[num - 1].strMemo;
                    break;
                case "FLAG":
                    num = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_N[ID_num].FLAGMonitorIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalFLAG_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalFLAG_N[ID_num][num - 1].strMemo;
                    break;
                case "NEW_MULTI":
                    num = Convert.ToInt32(signalItem.strNo);
                    _monitorIO = m_MonitorData_N[ID_num].NewMultiMonitorIO[num - 1];
                    _strName = MainWindow.m_CommonData.signalNewMulti_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalNewMulti_N[ID_num][num - 1].strMemo;
                    _Type = UC_Debug.IO_Type.NewMulti;
                    _enable = true;
                    break;
                case "OLD_MULTI":
                    num = Convert.ToInt32(signalItem.strNo);
                    // Here the ON array is chosen for "01" or "FF00"; any other text, including
                    // "1", selects the OFF array.
                    if (strONOFF == "01" || strONOFF == "FF00")
                    {
                        _monitorIO = m_MonitorData_N[ID_num].OldMultiMonitorIO_ON[num - 1];
                    }
                    else
                    {
                        _monitorIO = m_MonitorData_N[ID_num].OldMultiMonitorIO_OFF[num - 1];
                    }

                    _strName = MainWindow.m_CommonData.signalOldMulti_N[ID_num][num - 1].strName;
                    _strMemo = MainWindow.m_CommonData.signalOldMulti_N[ID_num][num - 1].strMemo;
                    _Type = UC_Debug.IO_Type.OldMulti;
                    _enable = true;
                    break;
            }

            if (_strMemo == "")
            {
                _strMemo = "----";
            }
        }

        /// <summary>
        /// Static field initializers run in textual order, so IO_Lump_TypeNum must stay declared
        /// before _ExpanderBforeState, whose length it sets; declared after, the array would get
        /// length 0.
        /// </summary>
        private static int IO_Lump_TypeNum = 8;/* 表示するIOの大別数(IN, OUTなど) */
        private static bool[] _ExpanderBforeState = new bool[IO_Lump_TypeNum];
        /// <summary>
        /// Set true when monitoring is checked and false by Monitor_Stop_Func_Thread. volatile
        /// keeps a read on another thread from using a stale cached value.
        /// </summary>
        private static volatile bool monitorThr_Flg = false;
        private static bool monitorPause = false;
        private static object lockTest = new object();

        private static bool usbAble = false;
        private static bool forcedOutput_NeedChengeVisible = false;
        private static bool beforeRUNState = false; //これがtrue-> falseになったとき動作中フラグを落とす
        private static bool onoff_non = false;

        /// <summary>
        /// Static and empty at start, so its contents are shared by every MonitorWindow.
        /// </summary>
        public static List<int> ConnectController_group = new List<int>() {};
    }
}
