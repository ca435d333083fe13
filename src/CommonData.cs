/*
 * Defines the project model bound to the WPF screens: a change-notifying base, CommonData with the
 * CalteVia data and eight SiO ID data sets, and the row, parameter, multiple-selection, tree and
 * tab item types. The CommonData constructor creates every SignalItem once, then puts the same
 * instances into memo lists, signal-selection lists, program-row outputs, multiple-selection
 * entries and trees. An edit to a signal's name or memo therefore shows wherever that signal is
 * listed. SelectedData keeps its stored hexadecimal strings and their display values in step: each
 * setter writes the other side's backing field. Serialization skips event handlers and the main
 * window reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// 画面に表示する変更通知の基底
    /// </summary>
    [Serializable]
    public class NotifyBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps event subscribers out of binary serialization; the backing field of a field-like
        /// event needs the field: target to take the attribute.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        // 値が変わった時だけ通知する（同じ値をもう一度入れても通知しない。読み直しは Refresh）
        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Skips both the write and the notification when the new value equals the old by the
            // type's default comparer. Strings compare by content, so assigning "0" over "0"
            // raises nothing. propertyName defaults to the calling property; setters that update
            // another property's backing field pass that name explicitly.
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 変更を通知しない値も含めて、表示をすべて読み直させる
        /// </summary>
        public void Refresh()
        {
            // An empty property name tells WPF bindings that every property changed, so all bound
            // values are read again, including plain properties and values written straight to a
            // backing field.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }

    /// <summary>
    /// プロジェクトのデータ（CalteVia と ID1～ID8 のプログラム・メモ・パラメータ・複数選択）
    /// </summary>
    [Serializable]
    public class CommonData : NotifyBase
    {
        /// <summary>
        /// The main window reference is not serialized, so it is null after deserialization until
        /// it is set again.
        /// </summary>
        [NonSerialized]
        private MainWindow _main;
        public MainWindow main { get { return _main; } set { _main = value; } }

        /// <summary>
        /// Field initializers run before the constructor body, so selectData_G and selectData_N
        /// already hold all their rows when the constructor links signals into them.
        /// </summary>
        public SelectData_G selectData_G { get; set; } = new SelectData_G();
        public SelectData_N[] selectData_N { get; set; } = New_SelectData_N();

        //　信号
        public SignalItem[] signalIN_G { get; set; }
        public SignalItem[] signalOUT_G { get; set; }
        public SignalItem[] signalGFLAG_G { get; set; }
        public SignalItem[] signalTP_G { get; set; }
        public SignalItem[] signalEther_G { get; set; }
        public SignalItem[] signalNewMulti_G { get; set; }
        public SignalItem[] signalOldMulti_G { get; set; }
        /// <summary>
        /// One array per SiO ID, in ID order: index 0 belongs to ID.1.
        /// </summary>
        public List<SignalItem[]> signalIN_N { get; set; } = new List<SignalItem[]>();
        public List<SignalItem[]> signalOUT_N { get; set; } = new List<SignalItem[]>();
        public List<SignalItem[]> signalFLAG_N { get; set; } = new List<SignalItem[]>();
        public List<SignalItem[]> signalNewMulti_N { get; set; } = new List<SignalItem[]>();
        public List<SignalItem[]> signalOldMulti_N { get; set; } = new List<SignalItem[]>();

        //　メモ一覧
        public ObservableCollection<SignalItem> viewItems_OUT_G { get; set; }
        public ObservableCollection<SignalItem> viewItems_GFLAG_G { get; set; }
        public ObservableCollection<SignalItem> viewItems_TP_G { get; set; }
        public ObservableCollection<SignalItem> viewItems_Ether_G { get; set; }
        public ObservableCollection<SignalItem> viewItems_N_Multi_G { get; set; }
        public ObservableCollection<SignalItem> viewItems_O_Multi_G { get; set; }
        public List<ObservableCollection<SignalItem>> viewItems_IN_N { get; set; } = new List<ObservableCollection<SignalItem>>();
        public List<ObservableCollection<SignalItem>> viewItems_OUT_N { get; set; } = new List<ObservableCollection<SignalItem>>();
        public List<ObservableCollection<SignalItem>> viewItems_FLAG_N { get; set; } = new List<ObservableCollection<SignalItem>>();
        public List<ObservableCollection<SignalItem>> viewItems_N_Multi_N { get; set; } = new List<ObservableCollection<SignalItem>>();
        public List<ObservableCollection<SignalItem>> viewItems_O_Multi_N { get; set; } = new List<ObservableCollection<SignalItem>>();

        //　信号選択の一覧
        public ObservableCollection<SelItemListClass> viewItems_selitem_lst_RUN_G { get; set; } = new ObservableCollection<SelItemListClass>();
        public ObservableCollection<SelItemListClass> viewItems_selitem_lst_IO_G { get; set; }
        public ObservableCollection<SelItemListClass> viewItems_selitem_lst_GFLAG_G { get; set; }
        public ObservableCollection<SelItemListClass> viewItems_selitem_lst_TP_G { get; set; }
        public ObservableCollection<SelItemListClass> viewItems_selitem_lst_Ether_G { get; set; }
        public ObservableCollection<SelItemListClass> viewItems_selitem_lst_N_MLT_G { get; set; }
        public ObservableCollection<SelItemListClass> viewItems_selitem_lst_O_MLT_G { get; set; }
        /// <summary>
        /// For each ID, RUN_N and RUN_SiO_N receive the same collection object, so a change made
        /// through either list shows in both.
        /// </summary>
        public List<ObservableCollection<SelItemListClass>> viewItems_selitem_lst_RUN_N { get; set; } = new List<ObservableCollection<SelItemListClass>>();
        public List<ObservableCollection<SelItemListClass>> viewItems_selitem_lst_RUN_SiO_N { get; set; } = new List<ObservableCollection<SelItemListClass>>();
        public List<ObservableCollection<SelItemListClass>> viewItems_selitem_lst_IN_N { get; set; } = new List<ObservableCollection<SelItemListClass>>();
        public List<ObservableCollection<SelItemListClass>> viewItems_selitem_lst_OUT_N { get; set; } = new List<ObservableCollection<SelItemListClass>>();
        public List<ObservableCollection<SelItemListClass>> viewItems_selitem_lst_FLAG_N { get; set; } = new List<ObservableCollection<SelItemListClass>>();
        public List<ObservableCollection<SelItemListClass>> viewItems_selitem_lst_N_MLT_N { get; set; } = new List<ObservableCollection<SelItemListClass>>();
        public List<ObservableCollection<SelItemListClass>> viewItems_selitem_lst_O_MLT_N { get; set; } = new List<ObservableCollection<SelItemListClass>>();

        //　複数選択の一覧
        public ObservableCollection<Multi_select> viewItems_multi_lst_GFLAG_G { get; set; } = new ObservableCollection<Multi_select>();
        public ObservableCollection<Multi_select> viewItems_multi_selected_lst_G { get; set; } = new ObservableCollection<Multi_select>();
        public List<ObservableCollection<Multi_select>> viewItems_multi_lst_IN_G { get; set; } = new List<ObservableCollection<Multi_select>>();
        public List<ObservableCollection<Multi_select>> viewItems_multi_lst_OUT_G { get; set; } = new List<ObservableCollection<Multi_select>>();
        public List<ObservableCollection<Multi_select>> viewItems_multi_lst_FLG_G { get; set; } = new List<ObservableCollection<Multi_select>>();
        public List<ObservableCollection<Multi_select>> viewItems_multi_lst_IN_N { get; set; } = New_Lists<Multi_select>();
        public List<ObservableCollection<Multi_select>> viewItems_multi_lst_OUT_N { get; set; } = New_Lists<Multi_select>();
        public List<ObservableCollection<Multi_select>> viewItems_multi_lst_FLG_N { get; set; } = New_Lists<Multi_select>();
        public List<ObservableCollection<Multi_select>> viewItems_multi_selected_lst_N { get; set; } = New_Lists<Multi_select>();

        //　複数選択のツリー（[0] 新複数選択, [1] 旧複数選択）
        public List<CTreeViewDataClass> cTreeViewDatas_G { get; set; } = new List<CTreeViewDataClass>();
        public List<List<CTreeViewDataClass>> cTreeViewDatas_N { get; set; } = new List<List<CTreeViewDataClass>>();

        public bool addFLAG { get; set; }
        public Visibility oldMulti_Visible { get; set; } = Visibility.Visible;

        //　タブ（[0] CalteVia, [1]～[8] ID1～ID8）
        public List<TabItemData> TabItems { get; set; } = new List<TabItemData>();

        public MonitorPaletteData Monitor_Palette { get; set; } = new MonitorPaletteData();

        /// <summary>
        /// Progress, Progress_Title and StatusBarMsg notify on change, so bound progress and status
        /// displays update when these properties get a new value.
        /// </summary>
        private int _Progress = 1;
        public int Progress { get { return _Progress; } set { Set(ref _Progress, value); } }
        private string _Progress_Title = "";
        public string Progress_Title { get { return _Progress_Title; } set { Set(ref _Progress_Title, value); } }
        private string _StatusBarMsg = "";
        public string StatusBarMsg { get { return _StatusBarMsg; } set { Set(ref _StatusBarMsg, value); } }

        public CommonData()
        {
            // Each call builds numbered signals. The command lambda gets the 1-based number, so
            // CalteVia input 1 gets 0xF0000 + 1 as five hex digits, "F0001", and its
            // strCommand_SiO stays "0000".
            signalIN_G = New_Signals(Common.D_CalteVia_IN_NUM, "CalteVia_IN", "CalteVia_IN", i => (0xF0000 + i).ToString("X5"), i => "0000");
            signalOUT_G = New_Signals(Common.D_CalteVia_OUT_NUM, "CalteVia_OUT", "CalteVia_OUT", i => (0xF0064 + i).ToString("X5"), i => "0000");
            // GFLAG signals also get an SiO command: signal 1 gives "F3401" and "0401", and signal
            // 128 gives "F3480" and "0480".
            signalGFLAG_G = New_Signals(Common.D_GFLG_NUM, "GFLAG", "GFLAG", i => (0xF3400 + i).ToString("X5"), i => (0x400 + i).ToString("X4"));
            signalTP_G = New_Signals(Common.D_TP_NUM, "TP_IN", "TP", i => (0xF2500 + i).ToString("X5"), i => "0000");
            signalEther_G = New_Signals(Common.D_ETHER_NUM, "Ether", "Ether", i => (0xF4600 + i).ToString("X5"), i => "0000");
            signalNewMulti_G = New_Signals(Common.D_NEW_BIT_NUM, "CalteVia_New_Multi", "New_Multi", i => (0xF1710 + i).ToString("X5"), i => "0000");
            signalOldMulti_G = New_Signals(Common.D_BIT_NUM, "CalteVia_Old_Multi", "Old_Multi", i => (0xF1700 + i).ToString("X5"), i => "0000");

            // Each ID uses the same layout shifted by page = (n + 1) << 12. ID.1 has page 0x1000,
            // so IN 1 is "01001", OUT 1 is 0x1000 + 0x64 + 1 = "01065" and FLAG 1 is "01101"; ID.8
            // uses page 0x8000.
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                // The trailing space gives names such as "ID.1 IN3".
                string id = "ID." + (n + 1) + " ";
                int page = (n + 1) << 12;
                signalIN_N.Add(New_Signals(Common.D_N1_IN_NUM, id + "IN", id + "IN", i => (page + i).ToString("X5"), i => i.ToString("X4")));
                signalOUT_N.Add(New_Signals(Common.D_N1_OUT_NUM, id + "OUT", id + "OUT", i => (page + 0x64 + i).ToString("X5"), i => (0x64 + i).ToString("X4")));
                signalFLAG_N.Add(New_Signals(Common.D_N1_FLG_NUM, id + "FLAG", id + "FLAG", i => (page + 0x100 + i).ToString("X5"), i => (0x100 + i).ToString("X4")));
                // The multiple-selection signals of an ID get "00000" as their main command; only
                // strCommand_SiO varies, starting at "2011" for new entry 1 and "2001" for old
                // entry 1.
                signalNewMulti_N.Add(New_Signals(Common.D_N1_NEW_BIT_NUM, id + "New_Multi", id + "New_Multi", i => "00000", i => (0x2010 + i).ToString("X4")));
                signalOldMulti_N.Add(New_Signals(Common.D_N1_BIT_NUM, id + "Old_Multi", id + "Old_Multi", i => "00000", i => (0x2000 + i).ToString("X4")));
            }

            // CalteVia inputs have no memo list; signalIN_G appears only in the IO selection list.
            viewItems_OUT_G = new ObservableCollection<SignalItem>(signalOUT_G);
            viewItems_GFLAG_G = new ObservableCollection<SignalItem>(signalGFLAG_G);
            viewItems_TP_G = new ObservableCollection<SignalItem>(signalTP_G);
            viewItems_Ether_G = new ObservableCollection<SignalItem>(signalEther_G);
            viewItems_N_Multi_G = new ObservableCollection<SignalItem>(signalNewMulti_G);
            viewItems_O_Multi_G = new ObservableCollection<SignalItem>(signalOldMulti_G);
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                viewItems_IN_N.Add(new ObservableCollection<SignalItem>(signalIN_N[n]));
                viewItems_OUT_N.Add(new ObservableCollection<SignalItem>(signalOUT_N[n]));
                viewItems_FLAG_N.Add(new ObservableCollection<SignalItem>(signalFLAG_N[n]));
                viewItems_N_Multi_N.Add(new ObservableCollection<SignalItem>(signalNewMulti_N[n]));
                viewItems_O_Multi_N.Add(new ObservableCollection<SignalItem>(signalOldMulti_N[n]));
            }

            //　RUN・INIT・ONの条件・時間・TPタイマ
            viewItems_selitem_lst_RUN_G.Add(new SelItemListClass { signalitem = new SignalItem() });
            viewItems_selitem_lst_RUN_G.Add(New_Special("RUN", "RUN", "F1301", "0000"));
            viewItems_selitem_lst_RUN_G.Add(New_Special("INIT", "INIT", "F1300", "0000"));
            viewItems_selitem_lst_RUN_G.Add(New_Special(Text("ONの条件"), "ON_Condition", "F1302", "0000"));
            viewItems_selitem_lst_RUN_G.Add(New_Special(Text("時間"), "Time", "F1303", "00D3"));
            for (int k = 1; k <= Common.D_TP_Timer_NUM; k++)
            {
                // Each timer label is looked up as a resource key and falls back to the key
                // itself, e.g. "TPTimer5".
                viewItems_selitem_lst_RUN_G.Add(New_Special(Text("TPTimer" + k), "TPTimer" + k, "F1303", "0000"));
            }

            // Signals are listed in argument order, so the IO list holds the two inputs followed
            // by the two outputs.
            viewItems_selitem_lst_IO_G = Sel_List(signalIN_G, signalOUT_G);
            viewItems_selitem_lst_GFLAG_G = Sel_List(signalGFLAG_G);
            viewItems_selitem_lst_TP_G = Sel_List(signalTP_G);
            viewItems_selitem_lst_Ether_G = Sel_List(signalEther_G);
            viewItems_selitem_lst_N_MLT_G = Sel_List(signalNewMulti_G);
            viewItems_selitem_lst_O_MLT_G = Sel_List(signalOldMulti_G);
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                // No trailing space here; names take forms such as "ID.1 RUN" and "ID.1_T1".
                string id = "ID." + (n + 1);
                int page = (n + 1) << 12;
                // Index 1 of each ID's RUN list must stay the RUN entry, because the start row is
                // linked to that position further down. For ID.1 its command is 0x1000 + 0x301 =
                // "01301", and INIT gets "01302".
                var run = new ObservableCollection<SelItemListClass>
                {
                    new SelItemListClass { signalitem = new SignalItem() },
                    New_Special(id + " RUN", "SiO_" + id + "_RUN", (page + 0x301).ToString("X5"), "1001"),
                    New_Special(id + " INIT", "SiO_" + id + "_INIT", (page + 0x302).ToString("X5"), "1002"),
                    New_Special(id + "_" + Text("ONの条件"), "SiO_" + id + "_ON_Condition", "00000", "00C9"),
                    New_Special(id + "_" + Text("時間"), "SiO_" + id + "_Time", "F1303", "00D3"),
                    New_Special(id + "_T1", "SiO_" + id + "_T1", "00000", "FE00"),
                    New_Special(id + "_T2", "SiO_" + id + "_T2", "00000", "FE01"),
                };
                viewItems_selitem_lst_RUN_SiO_N.Add(run);
                viewItems_selitem_lst_RUN_N.Add(run);
                viewItems_selitem_lst_IN_N.Add(Sel_List(signalIN_N[n]));
                viewItems_selitem_lst_OUT_N.Add(Sel_List(signalOUT_N[n]));
                viewItems_selitem_lst_FLAG_N.Add(Sel_List(signalFLAG_N[n]));
                viewItems_selitem_lst_N_MLT_N.Add(Sel_List(signalNewMulti_N[n]));
                viewItems_selitem_lst_O_MLT_N.Add(Sel_List(signalOldMulti_N[n]));
            }

            //　行の出力・複数選択の信号
            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                // Program row i outputs to GFLAG signal i + 1. These loops index the selectData
                // lists by the same counts that SelectData_G and SelectData_N used to build them.
                selectData_G.SelectFlgObject[i].signalitem_out = signalGFLAG_G[i];
            }
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                selectData_G.SelectMiOIOObject[i].signalitem_out = signalOUT_G[i];
            }
            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
            {
                selectData_G.newMultiData[i].signalItem = signalNewMulti_G[i];
            }
            for (int i = 0; i < Common.D_BIT_NUM; i++)
            {
                selectData_G.oldMultiData[i].signalItem = signalOldMulti_G[i];
            }
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                // The start row of each ID outputs to that ID's RUN entry, index 1 of its RUN
                // list.
                selectData_N[n].SelectStartObject.signalitem_out = viewItems_selitem_lst_RUN_SiO_N[n][1].signalitem;
                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    selectData_N[n].SelectOutObject[i].signalitem_out = signalOUT_N[n][i];
                }
                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    selectData_N[n].SelectFlgObject[i].signalitem_out = signalFLAG_N[n][i];
                }
                for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++)
                {
                    selectData_N[n].newMultiData[i].signalItem = signalNewMulti_N[n][i];
                }
                for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                {
                    selectData_N[n].oldMultiData[i].signalItem = signalOldMulti_N[n][i];
                }
            }

            //　ツリー
            cTreeViewDatas_G.Add(New_Tree(9000, 0, Text("新複数選択"), signalNewMulti_G));
            cTreeViewDatas_G.Add(New_Tree(9001, 1, Text("旧複数選択"), signalOldMulti_G));
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                cTreeViewDatas_N.Add(new List<CTreeViewDataClass>
                {
                    New_Tree(9000, 0, Text("新複数選択"), signalNewMulti_N[n]),
                    New_Tree(9001, 1, Text("旧複数選択"), signalOldMulti_N[n]),
                });
            }

            // Nine tabs: index 0 for CalteVia and 1 to 8 for the IDs. Only the CalteVia tab starts
            // visible.
            for (int i = 0; i <= Common.D_N1_NUM; i++)
            {
                TabItems.Add(new TabItemData { Visible = i == 0 ? Visibility.Visible : Visibility.Collapsed });
            }
        }

        /// <summary>
        /// 表示文字（アプリケーションの文字リソース、無いときはキーそのもの）
        /// </summary>
        public static string Text(string key)
        {
            // Falls back to the key when there is no running Application or no resource with that
            // key; without a resource, Text("TPTimer3") returns "TPTimer3".
            return Application.Current?.TryFindResource(key)?.ToString() ?? key;
        }

        /// <summary>
        /// Numbers are 1-based: strNo and the name suffix run from 1 to count, and both command
        /// lambdas receive that same number.
        /// </summary>
        private static SignalItem[] New_Signals(int count, string origin, string name, Func<int, string> command, Func<int, string> command_SiO)
        {
            SignalItem[] items = new SignalItem[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = new SignalItem
                {
                    strNo = (i + 1).ToString(),
                    strName = name + (i + 1),
                    strName_origin = origin,
                    strCommand = command(i + 1),
                    strCommand_SiO = command_SiO(i + 1),
                };
            }
            return items;
        }

        /// <summary>
        /// Special entries keep the SignalItem default of an empty strNo.
        /// </summary>
        private static SelItemListClass New_Special(string name, string origin, string command, string command_SiO)
        {
            return new SelItemListClass { signalitem = new SignalItem { strName = name, strName_origin = origin, strCommand = command, strCommand_SiO = command_SiO } };
        }

        /// <summary>
        /// Each row wraps the existing SignalItem and not a copy, so a memo typed through one list
        /// shows in every list holding that signal.
        /// </summary>
        private static ObservableCollection<SelItemListClass> Sel_List(params SignalItem[][] lists)
        {
            var sel = new ObservableCollection<SelItemListClass>();
            foreach (SignalItem[] list in lists)
            {
                foreach (SignalItem item in list)
                {
                    sel.Add(new SelItemListClass { signalitem = item });
                }
            }
            return sel;
        }

        /// <summary>
        /// The header gets a new SignalItem titled with the group name. Each child gets Item =
        /// item, Tag = its 1-based position and the existing signal object.
        /// </summary>
        private static CTreeViewDataClass New_Tree(int group, int item, string title, SignalItem[] signals)
        {
            var top = new CTreeViewDataClass { Item = group, signalItem = new SignalItem { strName = title, strName_origin = title }, Multi_tree_childoren = new List<CTreeViewDataClass>() };
            for (int i = 0; i < signals.Length; i++)
            {
                top.Multi_tree_childoren.Add(new CTreeViewDataClass { Item = item, Tag = i + 1, signalItem = signals[i] });
            }
            return top;
        }

        /// <summary>
        /// One empty collection per ID, eight in all.
        /// </summary>
        private static List<ObservableCollection<T>> New_Lists<T>()
        {
            var lists = new List<ObservableCollection<T>>();
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                lists.Add(new ObservableCollection<T>());
            }
            return lists;
        }

        /// <summary>
        /// Each element is built with its own index, so data[0] is created with id 0.
        /// </summary>
        public static SelectData_N[] New_SelectData_N()
        {
            SelectData_N[] data = new SelectData_N[Common.D_N1_NUM];
            for (int n = 0; n < data.Length; n++)
            {
                data[n] = new SelectData_N(n);
            }
            return data;
        }

        /// <summary>
        /// 信号
        /// </summary>
        [Serializable]
        public class SignalItem : NotifyBase
        {
            /// <summary>
            /// strNo, strName_origin and the command strings do not notify; after changing them,
            /// bound displays update only after Refresh.
            /// </summary>
            public string strNo { get; set; } = "";
            private string _strName = "-";
            public string strName { get { return _strName; } set { Set(ref _strName, value); } }
            public string strName_origin { get; set; } = "-";
            private string _strMemo = "";
            public string strMemo { get { return _strMemo; } set { Set(ref _strMemo, value); } }
            public string strCommand { get; set; } = "00000";
            public string strCommand_SiO { get; set; } = "0000";
            private int _MemoNum;
            public int MemoNum { get { return _MemoNum; } set { Set(ref _MemoNum, value); } }
            private Visibility _MemoNumVisible = Visibility.Collapsed;
            public Visibility MemoNumVisible { get { return _MemoNumVisible; } set { Set(ref _MemoNumVisible, value); } }

            /// <summary>
            /// Same as assigning strMemo, including its change notification.
            /// </summary>
            public void Set_strMemo(string memo)
            {
                strMemo = memo;
            }
        }

        /// <summary>
        /// CalteVia のデータ
        /// </summary>
        [Serializable]
        public class SelectData_G
        {
            /// <summary>
            /// 128 GFLAG rows numbered "01" to "80" in hex, then two output rows that continue as
            /// "81" and "82".
            /// </summary>
            public List<SelectedData> SelectFlgObject { get; set; } = new List<SelectedData>();
            public List<SelectedData> SelectMiOIOObject { get; set; } = new List<SelectedData>();
            public ParameterData_G ParameterObject { get; set; } = new ParameterData_G();
            public MemoData MemoObject { get; set; } = new MemoData();
            public int nCTVer_Num { get; set; }
            /// <summary>
            /// 16 old and 64 new entries, each a list of D_CONT_NUM (9) strings. The factory runs
            /// once per element, so no inner list is shared between entries.
            /// </summary>
            public List<List<string>> OldBitObject { get; set; } = New_Bits(Common.D_BIT_NUM, () => New_Bits(Common.D_CONT_NUM, () => Common.D_BIT_DEFAULT));
            public List<List<string>> NewBitObject { get; set; } = New_Bits(Common.D_NEW_BIT_NUM, () => New_Bits(Common.D_CONT_NUM, () => Common.D_BIT_DEFAULT));
            /// <summary>
            /// The on/off strings start as 72 zeros, with no leading "1".
            /// </summary>
            public List<List<string>> NewBitObject_ONOFF { get; set; } = New_Bits(Common.D_NEW_BIT_NUM, () => New_Bits(Common.D_CONT_NUM, () => new string('0', 72)));
            /// <summary>
            /// One MultiData_G per old and new entry; MultiData_G shows how many Multi_Data objects
            /// each one builds.
            /// </summary>
            public MultiData_G[] oldMultiData { get; set; } = New_Multi<MultiData_G>(Common.D_BIT_NUM);
            public MultiData_G[] newMultiData { get; set; } = New_Multi<MultiData_G>(Common.D_NEW_BIT_NUM);

            public SelectData_G()
            {
                for (int i = 0; i < Common.D_GFLG_NUM; i++)
                {
                    SelectFlgObject.Add(new SelectedData(1, (i + 1).ToString("X2")));
                }
                for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                {
                    SelectMiOIOObject.Add(new SelectedData(1, (i + 1 + Common.D_GFLG_NUM).ToString("X2")));
                }
            }
        }

        /// <summary>
        /// ID1～ID8 のデータ
        /// </summary>
        [Serializable]
        public class SelectData_N
        {
            /// <summary>
            /// The start row uses output number "000". Output rows follow as "001" to "010", and
            /// flag rows continue from "011" to "110" in hex.
            /// </summary>
            public SelectedData_N SelectStartObject { get; set; }
            public List<SelectedData_N> SelectOutObject { get; set; } = new List<SelectedData_N>();
            public List<SelectedData_N> SelectFlgObject { get; set; } = new List<SelectedData_N>();
            public ParameterData_N ParameterObject { get; set; } = new ParameterData_N();
            public MemoData MemoObject { get; set; } = new MemoData();
            public string nCTVer { get; set; } = "";
            public int nCTVer_Num { get; set; }
            /// <summary>
            /// Unlike CalteVia, each ID keeps one string per entry instead of a list of nine.
            /// </summary>
            public List<string> OldBitObject { get; set; } = New_Bits(Common.D_N1_BIT_NUM, () => Common.D_N1_BIT_DEFAULT);
            public List<string> NewBitObject { get; set; } = New_Bits(Common.D_N1_NEW_BIT_NUM, () => Common.D_N1_BIT_DEFAULT);
            public List<string> NewBitObject_ONOFF { get; set; } = New_Bits(Common.D_N1_NEW_BIT_NUM, () => new string('0', 72));
            public MultiData_N[] oldMultiData { get; set; } = New_Multi<MultiData_N>(Common.D_N1_BIT_NUM);
            public MultiData_N[] newMultiData { get; set; } = New_Multi<MultiData_N>(Common.D_N1_NEW_BIT_NUM);

            /// <summary>
            /// Delegates to the id constructor with id 0 and builds the same rows as ID index 0.
            /// </summary>
            public SelectData_N() : this(0)
            {
            }

            public SelectData_N(int id)
            {
                SelectStartObject = new SelectedData_N(id, "000");
                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    SelectOutObject.Add(new SelectedData_N(id, (i + 1).ToString("X3")));
                }
                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    // Flag rows continue after the 16 output rows: flag 1 gets 0 + 1 + 16 = 17 =
                    // "011", and flag 256 gets 272 = "110".
                    SelectFlgObject.Add(new SelectedData_N(id, (i + 1 + Common.D_N1_OUT_NUM).ToString("X3")));
                }
            }
        }

        /// <summary>
        /// Calls the factory once per element, so list factories give every element its own list.
        /// </summary>
        internal static List<T> New_Bits<T>(int count, Func<T> bits)
        {
            var list = new List<T>();
            for (int i = 0; i < count; i++)
            {
                list.Add(bits());
            }
            return list;
        }

        /// <summary>
        /// Fills every slot with a fresh instance, so callers never meet a null element.
        /// </summary>
        internal static T[] New_Multi<T>(int count) where T : new()
        {
            T[] data = new T[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = new T();
            }
            return data;
        }

        /// <summary>
        /// Both titles default to empty strings.
        /// </summary>
        [Serializable]
        public class MemoData
        {
            public string TitleName { get; set; } = "";
            public string SlaveTitle { get; set; } = "";
        }

        /// <summary>
        /// プログラム１行（CalteVia）
        /// </summary>
        [Serializable]
        public class SelectedData : NotifyBase
        {
            /// <summary>
            /// Five signal slots per row, each starting as a separate blank SignalItem; the
            /// CommonData constructor replaces signalitem_out with the row's own output signal.
            /// </summary>
            private SignalItem _signalitem_out = new SignalItem();
            public SignalItem signalitem_out { get { return _signalitem_out; } set { Set(ref _signalitem_out, value); } }
            private SignalItem _signalitem_1 = new SignalItem();
            public SignalItem signalitem_1 { get { return _signalitem_1; } set { Set(ref _signalitem_1, value); } }
            private SignalItem _signalitem_2 = new SignalItem();
            public SignalItem signalitem_2 { get { return _signalitem_2; } set { Set(ref _signalitem_2, value); } }
            private SignalItem _signalitem_3 = new SignalItem();
            public SignalItem signalitem_3 { get { return _signalitem_3; } set { Set(ref _signalitem_3, value); } }
            private SignalItem _signalitem_4 = new SignalItem();
            public SignalItem signalitem_4 { get { return _signalitem_4; } set { Set(ref _signalitem_4, value); } }

            private string _strOutNo = "";
            public string strOutNo { get { return _strOutNo; } set { Set(ref _strOutNo, value); } }
            private string _strEnable = "0";
            /// <summary>
            /// Stores the text, then derives the display. Hex 10 or more enables output with HowOUT
            /// = v - 10, so "B" gives enabled with pattern 1; "0" disables and leaves HowOUT
            /// unchanged. The backing fields are written directly, so the Output_Enable and HowOUT
            /// setters do not rewrite _strEnable. Text that is not hex changes neither value.
            /// </summary>
            public string strEnable { get { return _strEnable; } set { Set(ref _strEnable, value); int v; if (Hex(value, out v)) { Set(ref _Output_Enable, v >= 10, "Output_Enable"); if (v >= 10) Set(ref _HowOUT, v - 10, "HowOUT"); } } }
            private string _strCondition1_2 = "0";
            public string strCondition1_2 { get { return _strCondition1_2; } set { Set(ref _strCondition1_2, value); } }
            private string _strJoin = "0";
            /// <summary>
            /// Keeps strJoin_Disp in step: "0A" sets it to 10, and non-hex text leaves it
            /// unchanged.
            /// </summary>
            public string strJoin { get { return _strJoin; } set { Set(ref _strJoin, value); int v; if (Hex(value, out v)) Set(ref _strJoin_Disp, v, nameof(strJoin_Disp)); } }
            private string _strCondition2_2 = "0";
            public string strCondition2_2 { get { return _strCondition2_2; } set { Set(ref _strCondition2_2, value); } }
            private string _strStatus = "0001";
            /// <summary>
            /// Parses v (0 when the text is not hex) and copies the text into strStatusCount when
            /// 10 &lt;= v &lt; 0xFE00. It then maps 1 to Status_type 0, 2 to 1 and anything else to
            /// 2, and stores the text last. "000F" gives count "000F", display "5" and type 2.
            /// </summary>
            public string strStatus { get { return _strStatus; } set { int v; Hex(value, out v); if (v >= 10 && v < 0xFE00) strStatusCount = value; Set(ref _Status_type, v == 1 ? 0 : v == 2 ? 1 : 2, nameof(Status_type)); Set(ref _strStatus, value); } }
            private string _strStatusCount = "0000";
            /// <summary>
            /// The display is v - 10 in decimal when the text is hex and at least 10, otherwise
            /// "1"; "0014" gives 20 - 10 = "10".
            /// </summary>
            public string strStatusCount { get { return _strStatusCount; } set { Set(ref _strStatusCount, value); int v; strStatusCount_Disp = Hex(value, out v) && v >= 10 ? (v - 10).ToString() : "1"; } }
            private string _strWaitTime = "0000";
            /// <summary>
            /// The display is set before the stored value, the reverse of strPeriod2 and
            /// strPeriod4. Time_Disp gives "0.0" when the text is not hex or is 0xFE00 or more.
            /// </summary>
            public string strWaitTime { get { return _strWaitTime; } set { strWaitTime_Disp = Time_Disp(value, "0.0"); Set(ref _strWaitTime, value); } }
            private string _strPeriod2 = "FF01";
            /// <summary>
            /// The default "FF01" is above 0xFE00, so its display falls back to "1.0", the same as
            /// the initial _strPeriodTime1_Disp.
            /// </summary>
            public string strPeriod2 { get { return _strPeriod2; } set { Set(ref _strPeriod2, value); strPeriodTime1_Disp = Time_Disp(value, "1.0"); } }
            private string _strPerJoin = "0";
            public string strPerJoin { get { return _strPerJoin; } set { Set(ref _strPerJoin, value); int v; if (Hex(value, out v)) Set(ref _strPerJoin_Disp, v, nameof(strPerJoin_Disp)); } }
            private string _strPeriod4 = "0000";
            public string strPeriod4 { get { return _strPeriod4; } set { Set(ref _strPeriod4, value); strPeriodTime2_Disp = Time_Disp(value, "0.0"); } }

            /// <summary>
            /// Plain strings with no link to the period display fields.
            /// </summary>
            public string strPeriodTime1 { get; set; } = "";
            public string strPeriodTime2 { get; set; } = "";

            private int _strOutNo_Disp;
            public int strOutNo_Disp { get { return _strOutNo_Disp; } set { Set(ref _strOutNo_Disp, value); } }
            private int _strJoin_Disp;
            /// <summary>
            /// Writes strJoin as hex padded to its current length: 10 with strJoin "00" gives "0A",
            /// and the strJoin setter then updates _strJoin_Disp. Negative values are ignored.
            /// </summary>
            public int strJoin_Disp { get { return _strJoin_Disp; } set { if (value >= 0) strJoin = value.ToString("X" + strJoin.Length); } }
            private int _strPerJoin_Disp;
            /// <summary>
            /// Same scheme as strJoin_Disp, applied to strPerJoin.
            /// </summary>
            public int strPerJoin_Disp { get { return _strPerJoin_Disp; } set { if (value >= 0) strPerJoin = value.ToString("X" + strPerJoin.Length); } }
            private string _strStatusCount_Disp = "1";
            public string strStatusCount_Disp { get { return _strStatusCount_Disp; } set { Set(ref _strStatusCount_Disp, value); } }
            private string _strWaitTime_Disp = "0.0";
            public string strWaitTime_Disp { get { return _strWaitTime_Disp; } set { Set(ref _strWaitTime_Disp, value); } }
            private string _strPeriodTime1_Disp = "1.0";
            public string strPeriodTime1_Disp { get { return _strPeriodTime1_Disp; } set { Set(ref _strPeriodTime1_Disp, value); } }
            private string _strPeriodTime2_Disp = "0.0";
            public string strPeriodTime2_Disp { get { return _strPeriodTime2_Disp; } set { Set(ref _strPeriodTime2_Disp, value); } }

            private int _Status_type;
            /// <summary>
            /// A changed type rewrites strStatus: 0 gives "0001", 1 gives "0002", and any other
            /// non-negative value takes the count display plus 10, so display "5" gives "000F".
            /// strStatusCount_Disp must hold decimal digits for Convert.ToInt32. The strStatus
            /// setter then sets _Status_type, so any value above 2 is stored as 2.
            /// </summary>
            public int Status_type { get { return _Status_type; } set { if (value >= 0 && value != _Status_type) strStatus = value == 0 ? "0001" : value == 1 ? "0002" : (Convert.ToInt32(strStatusCount_Disp) + 10).ToString("X4"); } }
            private int _HowOUT;
            /// <summary>
            /// While output is enabled, also rewrites the stored code as one hex digit, 10 + value,
            /// so pattern 2 gives "C"; while disabled only HowOUT changes.
            /// </summary>
            public int HowOUT { get { return _HowOUT; } set { Set(ref _HowOUT, value); if (Output_Enable) Set(ref _strEnable, (10 + value).ToString("X1"), "strEnable"); } }
            private int _ON1;
            /// <summary>
            /// ON1 through Out_ONOFF are plain notifying integers with no link to the hex strings.
            /// </summary>
            public int ON1 { get { return _ON1; } set { Set(ref _ON1, value); } }
            private int _ON2;
            public int ON2 { get { return _ON2; } set { Set(ref _ON2, value); } }
            private int _ON_AndOr;
            public int ON_AndOr { get { return _ON_AndOr; } set { Set(ref _ON_AndOr, value); } }
            private int _OFF1;
            public int OFF1 { get { return _OFF1; } set { Set(ref _OFF1, value); } }
            private int _OFF2;
            public int OFF2 { get { return _OFF2; } set { Set(ref _OFF2, value); } }
            private int _OFF_AndOr;
            public int OFF_AndOr { get { return _OFF_AndOr; } set { Set(ref _OFF_AndOr, value); } }
            private int _Status;
            public int Status { get { return _Status; } set { Set(ref _Status, value); } }
            private int _Status_Value;
            public int Status_Value { get { return _Status_Value; } set { Set(ref _Status_Value, value); } }
            private int _Status_Value_Count;
            public int Status_Value_Count { get { return _Status_Value_Count; } set { Set(ref _Status_Value_Count, value); } }
            private int _Out;
            public int Out { get { return _Out; } set { Set(ref _Out, value); } }
            private int _Out_ONOFF;
            public int Out_ONOFF { get { return _Out_ONOFF; } set { Set(ref _Out_ONOFF, value); } }
            private bool _Output_Enable;
            /// <summary>
            /// Switching on writes 10 + HowOUT in hex, and switching off writes "0"; both raise a
            /// notification for strEnable.
            /// </summary>
            public bool Output_Enable { get { return _Output_Enable; } set { Set(ref _Output_Enable, value); Set(ref _strEnable, value ? (10 + HowOUT).ToString("X1") : "0", "strEnable"); } }

            /// <summary>
            /// Leaves every field at its initializer value.
            /// </summary>
            public SelectedData()
            {
            }

            //　表示の値は保存の値（16進、時間は0.1秒単位、FE00以上は固定値・TPタイマ）に合わせる
            //　strEnable：0 無効、10＋HowOUT（出力パターン 0 ON, 1～3 ONOFF1～3）有効
            private static bool Hex(string value, out int v)
            {
                // Parses hex with the current culture; null, empty or non-hex text returns false
                // with v = 0.
                return int.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out v);
            }

            private static string Time_Disp(string value, string disp)
            {
                int v;
                // Stored times are in tenths: "0064" is 100, shown as "10.0". Values of 0xFE00 or
                // more, and text that is not hex, show the fallback text instead. The invariant
                // culture keeps the decimal point a period.
                return Hex(value, out v) && v < 0xFE00 ? (v / 10.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) : disp;
            }

            /// <summary>
            /// 空の行（width: 条件の桁数, outNo: 出力番号）
            /// </summary>
            public SelectedData(int width, string outNo)
            {
                // The assignment chain sets all four condition fields to width zeros, e.g. "00"
                // for width 2. Each goes through its setter, so both join displays become 0.
                string zero = new string('0', width);
                strOutNo = outNo;
                strCondition1_2 = strJoin = strCondition2_2 = strPerJoin = zero;
            }
        }

        /// <summary>
        /// プログラム１行（ID1～ID8）
        /// </summary>
        [Serializable]
        public class SelectedData_N : SelectedData
        {
            public SelectedData_N()
            {
                // Gives the same two-digit condition fields as base(2, outNo), but strOutNo stays
                // empty.
                strCondition1_2 = strJoin = strCondition2_2 = strPerJoin = "00";
            }

            public SelectedData_N(int id, string outNo) : base(2, outNo)
            {
            }
        }

        /// <summary>
        /// Inherits all the ID timing parameters from ParameterData_N and adds the network
        /// settings. These are held as strings, except the notifying integer mode fields.
        /// </summary>
        [Serializable]
        public class ParameterData_G : ParameterData_N
        {
            public string txtMyIP1 { get; set; } = "192";
            public string txtMyIP2 { get; set; } = "168";
            public string txtMyIP3 { get; set; } = "0";
            public string txtMyIP4 { get; set; } = "1";
            public string txtSubnet1 { get; set; } = "255";
            public string txtSubnet2 { get; set; } = "255";
            public string txtSubnet3 { get; set; } = "255";
            public string txtSubnet4 { get; set; } = "0";
            public string txtDefaultGateway1 { get; set; } = "192";
            public string txtDefaultGateway2 { get; set; } = "168";
            public string txtDefaultGateway3 { get; set; } = "0";
            public string txtDefaultGateway4 { get; set; } = "1";
            /// <summary>
            /// Port number text; Common bounds ports to 1 to 65535.
            /// </summary>
            public string txtPortNo { get; set; } = "40001";
            public string MACaddress1 { get; set; } = "";
            public string MACaddress2 { get; set; } = "";
            public string MACaddress3 { get; set; } = "";
            public string MACaddress4 { get; set; } = "";
            public string MACaddress5 { get; set; } = "";
            public string MACaddress6 { get; set; } = "";
            private int _IP_AutoManual = 1;
            public int IP_AutoManual { get { return _IP_AutoManual; } set { Set(ref _IP_AutoManual, value); } }
            private int _TimeOutAutoManual = 1;
            public int TimeOutAutoManual { get { return _TimeOutAutoManual; } set { Set(ref _TimeOutAutoManual, value); } }
            /// <summary>
            /// Timeout held as minute and second text, 0 minutes 30 seconds by default; Common
            /// gives 0 to 60 and 1 to 59 as their ranges.
            /// </summary>
            public string TimeOut_min { get; set; } = "0";
            public string TimeOut_sec { get; set; } = "30";
            private int _dAlarmAble;
            public int dAlarmAble { get { return _dAlarmAble; } set { Set(ref _dAlarmAble, value); } }
        }

        [Serializable]
        public class ParameterData_N : NotifyBase
        {
            /// <summary>
            /// Times are decimal text such as "0.2". The three on/off pairs are numbered like the
            /// ONOFF1 to ONOFF3 patterns that HowOUT selects.
            /// </summary>
            private string _txtONOFFroop1_1 = "0.2";
            public string txtONOFFroop1_1 { get { return _txtONOFFroop1_1; } set { Set(ref _txtONOFFroop1_1, value); } }
            private string _txtONOFFroop1_2 = "0.3";
            public string txtONOFFroop1_2 { get { return _txtONOFFroop1_2; } set { Set(ref _txtONOFFroop1_2, value); } }
            private string _txtONOFFroop2_1 = "0.5";
            public string txtONOFFroop2_1 { get { return _txtONOFFroop2_1; } set { Set(ref _txtONOFFroop2_1, value); } }
            private string _txtONOFFroop2_2 = "0.5";
            public string txtONOFFroop2_2 { get { return _txtONOFFroop2_2; } set { Set(ref _txtONOFFroop2_2, value); } }
            private string _txtONOFFroop3_1 = "0.5";
            public string txtONOFFroop3_1 { get { return _txtONOFFroop3_1; } set { Set(ref _txtONOFFroop3_1, value); } }
            private string _txtONOFFroop3_2 = "1.2";
            public string txtONOFFroop3_2 { get { return _txtONOFFroop3_2; } set { Set(ref _txtONOFFroop3_2, value); } }
            private string _txtRunInitialTime = "1.0";
            public string txtRunInitialTime { get { return _txtRunInitialTime; } set { Set(ref _txtRunInitialTime, value); } }
            private string _txtHardTimerT1 = "5.0";
            public string txtHardTimerT1 { get { return _txtHardTimerT1; } set { Set(ref _txtHardTimerT1, value); } }
            private string _txtHardTimerT2 = "5.0";
            public string txtHardTimerT2 { get { return _txtHardTimerT2; } set { Set(ref _txtHardTimerT2, value); } }
            private string _txtName = "";
            public string txtName { get { return _txtName; } set { Set(ref _txtName, value); } }
        }

        /// <summary>
        /// 複数選択の１信号（check: "1"で選択, onoff: 0=OFF 1=ON）
        /// </summary>
        [Serializable]
        public class Multi_Data : NotifyBase
        {
            /// <summary>
            /// check stays a string so CheckStringConverter can bind it to a checkbox: "1" shows
            /// checked, and unchecking writes "0".
            /// </summary>
            private string _check = "0";
            public string check { get { return _check; } set { Set(ref _check, value); } }
            private int _onoff;
            public int onoff { get { return _onoff; } set { Set(ref _onoff, value); } }
        }

        [Serializable]
        public class MultiData_G : NotifyBase
        {
            /// <summary>
            /// AndOr starts at 1 in every entry.
            /// </summary>
            private int _AndOr = 1;
            public int AndOr { get { return _AndOr; } set { Set(ref _AndOr, value); } }
            public SignalItem signalItem { get; set; } = new SignalItem();
            /// <summary>
            /// Each entry builds 128 GFLAG items plus 16 + 16 + 256 items for each of the eight
            /// IDs: 128 + 8 × 288 = 2432 Multi_Data objects. The 80 entries of one SelectData_G
            /// therefore hold 194,560.
            /// </summary>
            public Multi_Data[] GFLAG_Data { get; set; } = New_Multi<Multi_Data>(Common.D_GFLG_NUM);
            public List<Multi_Data[]> IN_Data { get; set; } = New_Unit_Data(Common.D_N1_IN_NUM);
            public List<Multi_Data[]> OUT_Data { get; set; } = New_Unit_Data(Common.D_N1_OUT_NUM);
            public List<Multi_Data[]> FLAG_Data { get; set; } = New_Unit_Data(Common.D_N1_FLG_NUM);

            /// <summary>
            /// One array per ID, in ID order.
            /// </summary>
            private static List<Multi_Data[]> New_Unit_Data(int count)
            {
                var list = new List<Multi_Data[]>();
                for (int n = 0; n < Common.D_N1_NUM; n++)
                {
                    list.Add(New_Multi<Multi_Data>(count));
                }
                return list;
            }
        }

        [Serializable]
        public class MultiData_N : NotifyBase
        {
            private int _AndOr = 1;
            public int AndOr { get { return _AndOr; } set { Set(ref _AndOr, value); } }
            public SignalItem signalItem { get; set; } = new SignalItem();
            /// <summary>
            /// 16 + 16 + 256 = 288 Multi_Data objects per entry; with 80 entries per ID that is
            /// 23,040 for each SelectData_N.
            /// </summary>
            public Multi_Data[] IN_Data { get; set; } = New_Multi<Multi_Data>(Common.D_N1_IN_NUM);
            public Multi_Data[] OUT_Data { get; set; } = New_Multi<Multi_Data>(Common.D_N1_OUT_NUM);
            public Multi_Data[] FLAG_Data { get; set; } = New_Multi<Multi_Data>(Common.D_N1_FLG_NUM);
        }

        /// <summary>
        /// 複数選択の一覧の１行
        /// </summary>
        public class Multi_select
        {
            /// <summary>
            /// Pairs a signal with the Multi_Data that holds its check and on/off state.
            /// </summary>
            public string lst_row1_Text { get; set; }
            public SignalItem signalitem { get; set; }
            public Multi_Data Data { get; set; }
            public int select_tab { get; set; }
        }

        /// <summary>
        /// 信号選択の一覧の１行
        /// </summary>
        public class SelItemListClass : NotifyBase
        {
            /// <summary>
            /// The signal is the shared SignalItem; lst_row_visi starts true and notifies on
            /// change.
            /// </summary>
            public SignalItem signalitem { get; set; }
            private bool _lst_row_visi = true;
            public bool lst_row_visi { get { return _lst_row_visi; } set { Set(ref _lst_row_visi, value); } }
        }

        /// <summary>
        /// 複数選択ツリーの項目（Item: 0 新, 1 旧, 9000/9001 見出し；Tag: 番号）
        /// </summary>
        public class CTreeViewDataClass : NotifyBase
        {
            /// <summary>
            /// Headers from New_Tree keep their children in Multi_tree_childoren; child items leave
            /// it null.
            /// </summary>
            public List<CTreeViewDataClass> Multi_tree_childoren { get; set; }
            public SignalItem signalItem { get; set; }
            public int Item { get; set; }
            public int Tag { get; set; }
            private bool _IsExpanded;
            /// <summary>
            /// IsExpanded, IsSelected and Err notify on change, so a bound tree reflects them when
            /// they are set.
            /// </summary>
            public bool IsExpanded { get { return _IsExpanded; } set { Set(ref _IsExpanded, value); } }
            private bool _IsSelected;
            public bool IsSelected { get { return _IsSelected; } set { Set(ref _IsSelected, value); } }
            private int _Err;
            public int Err { get { return _Err; } set { Set(ref _Err, value); } }
        }

        /// <summary>
        /// タブの状態
        /// </summary>
        public class TabItemData : NotifyBase
        {
            /// <summary>
            /// The CommonData constructor sets Visible on every tab, showing only tab 0.
            /// </summary>
            private Visibility _Visible;
            public Visibility Visible { get { return _Visible; } set { Set(ref _Visible, value); } }
            private int _color;
            public int color { get { return _color; } set { Set(ref _color, value); } }
            private int _color1;
            public int color1 { get { return _color1; } set { Set(ref _color1, value); } }
            private int _color4;
            public int color4 { get { return _color4; } set { Set(ref _color4, value); } }
            /// <summary>
            /// Plain property with no change notification.
            /// </summary>
            public MainWindow frmProgramG { get; set; }
        }

        public class MonitorPaletteData
        {
            /// <summary>
            /// Typed as IList so it can take items of any type; it starts as an empty
            /// ObservableCollection&lt;object&gt;.
            /// </summary>
            public IList viewItems_BookMark_lst { get; set; } = new ObservableCollection<object>();
        }

        /// <summary>
        /// 点検の結果１件（Unit: 255=CalteVia, 0～=ID；Row: 行；Code: エラーの種類）
        /// </summary>
        public class CompairData
        {
            /// <summary>
            /// Instances are collected in Common.CompairDataAll.
            /// </summary>
            public int Unit { get; set; }
            public int Row { get; set; }
            public int Code { get; set; }
        }
    }
}
