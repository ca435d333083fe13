/*
 * Implements a search-and-replace dialog over the program data in MainWindow.m_CommonData. The
 * user picks a signal item through SelItemWindow_G; Search_Pro then scans the group data
 * (selectData_G), the per-ID data (selectData_N) and the old and new multi-select bit tables,
 * lists each hit in a bound ObservableCollection and marks the hit slots and tree nodes.
 * Button_Click_3 rewrites matching condition slots through FrmMain's
 * SignalItem_Command_Change_G/_N. It also moves multi-select bits from the search item to the
 * replacement by decoding hex strings into bool arrays and encoding them back. Results live in two
 * static collections and messages reach the XAML through a Search_Chikann_Data DataContext.
 * FrmMain must be set through frmMain before use, because picking and replacing always call it and
 * a search with no hits does too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace QuadeTec
{
    /// <summary>
    /// FormSearch.xaml の相互作用ロジック
    /// </summary>
    public partial class FormSearch : Window
    {
        /// <summary>
        /// Imports the Win32 GetWindowLong from user32. OnSourceInitialized reads the whole window
        /// style word through it, so one bit can be cleared and every other bit written back
        /// unchanged.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Imports SetWindowLong, the write half of the read-modify-write in OnSourceInitialized.
        /// It replaces the whole style word, so it must receive the value read by GetWindowLong
        /// with only the wanted bit changed, or every other style bit would be lost.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// GWL_STYLE (-16) is the Win32 index that makes GetWindowLong and SetWindowLong address
        /// the window style word rather than another per-window value.
        /// </summary>
        private const int GWL_STYLE = -16;
        /// <summary>
        /// WS_SYSMENU is the Win32 style bit for the title-bar system menu. The caption's minimize,
        /// maximize and close buttons are shown only while it is set, so clearing it removes them
        /// from this dialog.
        /// </summary>
        private const int WS_SYSMENU = 0x00080000;
        /// <summary>
        /// Runs after WPF has created the native window. WindowInteropHelper(this).Handle is still
        /// zero before this point, so the style cannot be edited in the constructor. The base call
        /// raises SourceInitialized for any subscribers before the style changes.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            IntPtr handle = new WindowInteropHelper(this).Handle;
            // Reads the current style so that only WS_SYSMENU changes. For example, a style with
            // the caption and system-menu bits set keeps its caption bit after the mask below.
            int style = GetWindowLong(handle, GWL_STYLE);

            style &= ~WS_SYSMENU;  // ウィンドウメニューを無効にする
            SetWindowLong(handle, GWL_STYLE, style);
        }

        // 検索結果
        public static ObservableCollection<ListClass> _viewItems_lst_Search = new ObservableCollection<ListClass>();
        /// <summary>
        /// The instance property reads and writes the static field, so every FormSearch shares one
        /// search-result collection and its rows survive closing the window. The constructor gives
        /// Search_lst the collection object current at that moment. Assigning a new collection
        /// through this setter later does not reach an already-bound list; clearing and adding to
        /// the existing collection does.
        /// </summary>
        public ObservableCollection<ListClass> viewItems_selitem_lst_Search
        {
            get { return FormSearch._viewItems_lst_Search; }
            set { FormSearch._viewItems_lst_Search = value; }
        }      
        // 置換結果
        public static ObservableCollection<ListClass> _viewItems_lst_Chikann = new ObservableCollection<ListClass>();
        /// <summary>
        /// Same arrangement for the replace list. This static collection is filled by
        /// Button_Click_6 (search for the item to replace) and by Button_Click_3 (replace results).
        /// Chikann_lst stays bound to the object it received in the constructor.
        /// </summary>
        public ObservableCollection<ListClass> viewItems_selitem_lst_Chikann
        {
            get { return FormSearch._viewItems_lst_Chikann; }
            set { FormSearch._viewItems_lst_Chikann = value; }
        }

        /// <summary>
        /// Row model for both result lists. It wraps one SignalItem and raises PropertyChanged with
        /// "signalitem" when the item is replaced through the property, so a bound ListView cell
        /// refreshes. This class creates rows only through ListClass_Make.
        /// </summary>
        public class ListClass: INotifyPropertyChanged
        {
            /// <summary>
            /// Public backing field, initialized to an empty SignalItem so a row never starts with
            /// a null item. Writing the field directly skips the notification that the signalitem
            /// setter raises.
            /// </summary>
            public CommonData.SignalItem _signalitem = new CommonData.SignalItem();   // ダミー
            public CommonData.SignalItem signalitem
            {
                get { return _signalitem; }
                set
                {
                    _signalitem = value;
                    this.OnPropertyChanged("signalitem");
                }
            }

            /// <summary>
            /// The field: target puts NonSerialized on the compiler-generated delegate field behind
            /// the event. Serializing a row then does not try to serialize the bindings subscribed
            /// to it.
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// CallerMemberName fills propertyName with the calling member's name when no argument
            /// is passed. The setter in this class uses OnPropertyChanged with an explicit name
            /// instead, and both paths raise the same event.
            /// </summary>
            private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            {
                if (this.PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>
            /// Raises PropertyChanged under the given name. The null check skips the call when
            /// nothing has subscribed, which is the case before the row is added to a bound
            /// collection.
            /// </summary>
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// DataContext of the window. S_signalitem is the search-tab item, CS_signalitem the item
        /// to find on the replace tab and CC_signalitem the item put in its place. S_ResultMessage
        /// and C_ResultMessage carry each tab's count message. Every setter raises PropertyChanged
        /// under its own property name so the XAML bindings refresh on assignment.
        /// </summary>
        public class Search_Chikann_Data : INotifyPropertyChanged
        {
            /// <summary>
            /// Each backing field here is public and initialized to an empty SignalItem. Assigning
            /// a field directly instead of its property leaves the bound controls showing the old
            /// value until some other notification arrives.
            /// </summary>
            public CommonData.SignalItem _S_signalitem = new CommonData.SignalItem();
            public CommonData.SignalItem S_signalitem
            {
                get { return _S_signalitem; }
                set
                {
                    _S_signalitem = value;
                    this.OnPropertyChanged("S_signalitem");
                }
            }
            public CommonData.SignalItem _CC_signalitem = new CommonData.SignalItem();
            public CommonData.SignalItem CC_signalitem
            {
                get { return _CC_signalitem; }
                set
                {
                    _CC_signalitem = value;
                    this.OnPropertyChanged("CC_signalitem");
                }
            }
            public CommonData.SignalItem _CS_signalitem = new CommonData.SignalItem();
            public CommonData.SignalItem CS_signalitem
            {
                get { return _CS_signalitem; }
                set
                {
                    _CS_signalitem = value;
                    this.OnPropertyChanged("CS_signalitem");
                }
            }
            /// <summary>
            /// Both messages start empty and are cleared at the start of each search or replace
            /// run. A result is written as a count followed by a localized resource string, for
            /// example 3 followed by the "件見つかりました" resource.
            /// </summary>
            public string _S_ResultMessage = "";
            public string S_ResultMessage
            {
                get { return _S_ResultMessage; }
                set
                {
                    _S_ResultMessage = value;
                    this.OnPropertyChanged("S_ResultMessage");
                }
            }
            public string _C_ResultMessage = "";
            public string C_ResultMessage
            {
                get { return _C_ResultMessage; }
                set
                {
                    _C_ResultMessage = value;
                    this.OnPropertyChanged("C_ResultMessage");
                }
            }

            /// <summary>
            /// Same NonSerialized handling of the event's delegate field as in ListClass, so the
            /// data object can be serialized without its subscribers.
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Public here, unlike in ListClass. With no argument, CallerMemberName supplies the
            /// caller's name, so a call from inside a property setter notifies that property.
            /// </summary>
            public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            {
                if (this.PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// Used by the setters above with literal names. Those literals must match the property
            /// names used in the XAML bindings; renaming a property without its string would stop
            /// the refresh without any error.
            /// </summary>
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        // タブ
        private enum 選択しているタブ
        {
            Search,
            Replace,
        }

        // 代入
        private Search_Chikann_Data S_C_Data = new Search_Chikann_Data();

        // 選択項目
        private MainWindow FrmMain;
        /// <summary>
        /// Write-only link to the main window, which the opener must set before any button is used.
        /// SignalSelect_Pro reads FrmMain.Resources, Button_Click_3 calls several FrmMain methods,
        /// and Search_Pro calls FrmMain.MassageBox_Ex_Window when nothing is found. None of them
        /// checks for null.
        /// </summary>
        public MainWindow frmMain { set { this.FrmMain = value; } }

        // ショートカットキー
        private enum Shortcutkey
        {
            F,
            H,
        }
        private byte Disply_Shortcutkey;
        /// <summary>
        /// Write-only setter that stores a raw byte in Disply_Shortcutkey. The Shortcutkey enum
        /// above gives F the value 0 and H the value 1, by declaration order.
        /// </summary>
        public byte disply_shortcutkey { set { this.Disply_Shortcutkey = value; } }

        // メニュー
        private enum MenuItem
        {
            /// <summary>
            /// Members take the default values 0 upward in declaration order, so ー is 0, ONの条件 is 1
            /// and Ether is 10.
            /// </summary>
            ー,
            ONの条件,
            IN,
            OUT,
            FLAG,
            複数選択,
            RUN,
            時間,
            T1,
            T2,
            Ether,
        }
        // 種類項目
        private enum Kind
        {
            /// <summary>
            /// Numeric kinds returned by KindOfItem and switched on by txtChangeCommand. Values
            /// start at 1, so the 0 that KindOfItem returns for unrecognized text matches no case
            /// and yields an empty command string.
            /// </summary>
            INIT = 1,
            RUN = 2,
            時間 = 3,
            T1 = 4,
            T2 = 5,
            IN = 6,
            OUT = 7,
            FLAG = 8,       
            複数選択 = 9,
            Ether = 10,
            新複数選択 = 11,
        }

        // 項目切り替え
        private string[] switchStrings = { "-", "RUN", "INIT", "GFLAG", "TP", "ETHER", "ID", "IN", "OUT", "FLAG" ,"N_MLT","O_MLT", "ETHER"};
        /// <summary>
        /// Both arrays are searched with First/FirstOrDefault, so their order decides the match. In
        /// switchStrings, "-", "RUN" and "INIT" are tried first, "GFLAG" before "FLAG", and "ID"
        /// before "IN", "OUT" and "FLAG". Here, a name containing "IN" is classed IN even if it
        /// also contains OUT or FLAG.
        /// </summary>
        private string[] switchStrings_S = { "IN", "OUT", "FLAG" };

        // 検索項目の初期値
        public CommonData.SignalItem signalItem_Search_Shoki = new CommonData.SignalItem()
        {
            strMemo = "",
            strCommand = "00000",
            strCommand_SiO = "0000",
            strName = Application.Current.FindResource("検索する項目を選択してください").ToString()
        };

        // 置換項目の初期値
        public CommonData.SignalItem signalItem_Chikann_Shoki = new CommonData.SignalItem()
        {
            strMemo = "",
            strCommand = "00000",
            strCommand_SiO = "0000",
            strName = Application.Current.FindResource("置換する項目を選択してください").ToString()
        };

        /// <summary>
        /// Binds the two list views to the static result collections and makes S_C_Data the
        /// DataContext. Field initializers, including the FindResource calls that fill the
        /// placeholder names, have already run when this body starts. FindResource throws if either
        /// resource key is missing. Both placeholders carry strCommand "00000" and strCommand_SiO
        /// "0000", the pair the click handlers read as nothing chosen.
        /// </summary>
        public FormSearch()
        {
            InitializeComponent();

            // 検索項目の初期設定
            this.S_C_Data.S_signalitem = this.signalItem_Search_Shoki;
            // The replace tab's find slot also starts at the search placeholder, the value
            // Button_Click_5 restores when "-" is picked. The change slot below uses the replace
            // placeholder, whose name text differs.
            this.S_C_Data.CS_signalitem = this.signalItem_Search_Shoki;
            // 置換項目の初期設定
            this.S_C_Data.CC_signalitem = this.signalItem_Chikann_Shoki;
            // 検索結果
            this.Search_lst.ItemsSource = this.viewItems_selitem_lst_Search;
            // 置換結果
            this.Chikann_lst.ItemsSource = this.viewItems_selitem_lst_Chikann;

            // Every path in the XAML bindings resolves against S_C_Data. The result lists are not
            // bound through it; their ItemsSource is set directly above.
            DataContext = S_C_Data;
        }

        // 検索項目
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The button is disabled while the modal picker is open and re-enabled after it
            // returns. If SignalSelect_Pro throws, the button stays disabled.
            Button button = (Button)sender;
            button.IsEnabled = false;
            // Type 0 makes the picker show the extra search-tab rows. Picking "-" resets the slot
            // to the search placeholder; closing the picker without a choice keeps the current
            // item.
            this.S_C_Data.S_signalitem = SignalSelect_Pro(this.S_C_Data.S_signalitem, this.signalItem_Search_Shoki, 0);
            button.IsEnabled = true;
        }

        // 検索
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // A search item that still carries both placeholder commands means nothing was chosen,
            // so the search is skipped without a message. An item with only one placeholder
            // passes, and Search_Pro then skips only the pass whose command is the placeholder.
            if (this.S_C_Data.S_signalitem.strCommand == "00000" && this.S_C_Data.S_signalitem.strCommand_SiO == "0000")
            {
                return;
            }

            // Type 0 sends the count message to S_ResultMessage. The rows go to the shared static
            // search collection.
            this.Search_Pro(this.Search_lst, this.S_C_Data.S_signalitem, this.viewItems_selitem_lst_Search, 0);
        }

        /// <summary>
        /// Wraps a SignalItem in a new row. Every call creates a fresh ListClass, so the same item
        /// added twice gives two independent rows.
        /// </summary>
        private ListClass ListClass_Make(CommonData.SignalItem signalItem)
        {
            ListClass tempItem = new ListClass()
            {
                signalitem = signalItem,
            };

            return tempItem;
        }

        // 検索結果一覧をクリック
        private void Search_lst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when nothing is selected, and the as cast gives null for any
            // other object. The test keeps Result_Row_Select from running in either case.
            ListClass listClass = ((ListView)sender).SelectedItem as ListClass;
            if (listClass != null)
            {
                // Selecting a result row highlights the matching row in the program view through
                // Result_Row_Select.
                this.Result_Row_Select(listClass.signalitem);
            }
        }

        // 結果の行を選択（結果の信号の種類で）
        private void Result_Row_Select(CommonData.SignalItem resultItem)
        {
            // Selects the matching row in the first tab's frmProgramG lists. strNo is a 1-based
            // row number, so "12" selects index 11; an empty strNo returns before conversion. Only
            // the GFLAG and OUT kinds select a row; O_MLT, N_MLT and every other kind do nothing.
            int i = 0;
            if (resultItem.strNo == "") return;   // 運転準備（番号なし）
            i = System.Convert.ToInt32(resultItem.strNo) - 1;
            // The first switchStrings entry contained in the uppercased strName_origin decides the
            // case. A name containing "-" or "RUN" resolves there and selects nothing. A name
            // containing "ID" resolves to "ID" before "IN", "OUT" or "FLAG" are tried.
            string switchStr = switchStrings.FirstOrDefault(s => resultItem.strName_origin.ToUpper().Contains(s));
            switch (switchStr)
            {
                case "O_MLT":
                    break;
                case "N_MLT":
                    break;
                case "GFLAG":
                    // Both handled kinds act on TabItems[0], whichever tab is current, and use the
                    // same zero-based index i.
                    MainWindow.m_CommonData.TabItems[0].frmProgramG.GFLG_ListBox.SelectedIndex = (int)i;
                    break;
                case "OUT":
                    MainWindow.m_CommonData.TabItems[0].frmProgramG.OUT_ListBox.SelectedIndex = (int)i;
                    break;
            }
        }

        // 閉じる
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Clears the highlight of every connection before closing, so marks set by searches do
            // not stay in the program view.
            for (int i = 0; i < Common.D_N1_CONECT_NUM; i++)
            {
                MainWindow.All_Collor_Reset(i);
            }
            // Clearing main.formSearch before Close lets the main window open a new FormSearch
            // later. The static result collections are not cleared, so their rows reappear in that
            // window.
            MainWindow.m_CommonData.main.formSearch = null;
            this.Close();
        }

        // 置換項目
        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            // Picks the item to be replaced, with type 1 so the picker hides the extra rows.
            // Picking "-" resets it to the search placeholder, not the replace one.
            Button button = (Button)sender;
            button.IsEnabled = false;
            this.S_C_Data.CS_signalitem = SignalSelect_Pro(this.S_C_Data.CS_signalitem, this.signalItem_Search_Shoki, 1);
            button.IsEnabled = true;
        }

        // 変更項目
        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            // Picks the replacement item with type 1. Picking "-" resets it to
            // signalItem_Chikann_Shoki, whose name text asks for a replacement item.
            Button button = (Button)sender;
            button.IsEnabled = false;
            this.S_C_Data.CC_signalitem = SignalSelect_Pro(this.S_C_Data.CC_signalitem, this.signalItem_Chikann_Shoki, 1);
            button.IsEnabled = true;
        }

        // 置換項目を検索
        private void Button_Click_6(object sender, RoutedEventArgs e)
        {
            // Same placeholder test as the search tab, applied to the item to be replaced.
            if (this.S_C_Data.CS_signalitem.strCommand == "00000" && this.S_C_Data.CS_signalitem.strCommand_SiO == "0000")
            {
                return;
            }

            // Type 1 sends the count to C_ResultMessage and fills the replace list, the same list
            // Button_Click_3 clears before writing its results.
            this.Search_Pro(this.Chikann_lst, this.S_C_Data.CS_signalitem, this.viewItems_selitem_lst_Chikann, 1);
        }

        // 置換
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Both the item to replace (CS) and the replacement (CC) must be chosen. An item still
            // carrying the placeholder pair "00000"/"0000" stops the run before anything is
            // changed, cleared or undone, and no message is shown.
            if (
                (this.S_C_Data.CS_signalitem.strCommand == "00000" && this.S_C_Data.CS_signalitem.strCommand_SiO == "0000")
                ||
                (this.S_C_Data.CC_signalitem.strCommand == "00000" && this.S_C_Data.CC_signalitem.strCommand_SiO == "0000")
                )
            {
                return;
            }
            // 通常項目の置換結果あり
            bool hikakuData = false;
            // No
            List<int> No = new List<int>();
            // 出力実行種類のNo
            List<int> No_N = new List<int>();
            // ID
            List<int> ID = new List<int>();
            // 比較データ
            string searchCommand = "";
            // The group pass compares strCommand; these two variables are reassigned to
            // strCommand_SiO before the per-ID pass. No collects group indexes whose slots were
            // rewritten. No_N and ID collect the per-ID slot number and ID index of each rewritten
            // per-ID entry and are always added together.
            string replaceCommand = "";

            // 置換用
            CommonData.SelectedData transferData;
            CommonData.SelectedData_N transferData_N;

            // エラー箇所
            bool replaceFail = false;
            // KeyData_Err receives each helper's return value (true when at least one slot of the
            // entry was rewritten) and is reset after every entry. replaceFail is set when slot 3
            // or 4 matched but the replacement command was "1002", which those slots refuse.
            bool KeyData_Err = false;
            // OFF条件の置換失敗
            List<int> OFF_No_R = new List<int>();
            // OFF_No_R holds group indexes with a refused slot 3 or 4. This list holds {ID index,
            // b} pairs for the same case in the per-ID pass, with b numbered as in that pass's
            // loop.
            List<int[]> OFF_replace_ID_No = new List<int[]>();

            // 旧複数選択用
            bool oldMultiFound = false;
            // mutiItemFlg is true when the search item is an IN, OUT or FLAG name and mutiItemFlg2
            // when the replacement is one. The _R lists address the group old table
            // selectData_G.OldBitObject[entry][column]. The _RD lists address one ID's own table
            // selectData_N[id].OldBitObject[entry].
            bool mutiItemFlg = false;
            bool mutiItemFlg2 = false;
            // OFF_ID/OFF_No record group entries where the replacement bit is already set.
            // OFF_replace_No/OFF_replace_ID record the per-ID counterpart. Entries found here
            // cannot take the replacement bit again.
            List<int> OFF_ID = new List<int>();
            List<int> OFF_No = new List<int>();
            List<int> OFF_replace_No = new List<int>();
            List<int> OFF_replace_ID = new List<int>();
            // Matching entries have the search bit set. NonMatching entries are those whose
            // replacement bit is free; they are moved. Duplicate entries already have the
            // replacement bit and are reported instead.
            List<int> mutiItemNonMatching_ID_R = new List<int>();
            List<int> mutiItemNonMatching_No_R = new List<int>();
            List<int> mutiItemNonMatching_No_RD = new List<int>();
            List<int> mutiItemNonMatching_ID_RD = new List<int>();
            List<int> mutiItemDuplicate_ID_R = new List<int>();
            List<int> mutiItemDuplicate_No_R = new List<int>();
            List<int> mutiItemDuplicate_No_RD = new List<int>();
            List<int> mutiItemDuplicate_ID_RD = new List<int>();
            // In the _R lists, ID_R holds the entry index i and No_R the column within
            // OldBitObject[i]. In the _RD lists, No_RD holds the entry and ID_RD the zero-based
            // ID. The NonMatching and Duplicate lists keep the same pairing.
            List<int> mutiItemMatching_ID_R = new List<int>();
            List<int> mutiItemMatching_No_R = new List<int>();
            List<int> mutiItemMatching_ID_RD = new List<int>();
            List<int> mutiItemMatching_No_RD = new List<int>();
            // String forms taken from the names by numberTake. The _Multi strings hold the 1-based
            // bit number and the checkmutiItem strings the ID number, e.g. "3" and "2" for a name
            // such as ID.2 IN3.
            string searchCommand_Multi = "";
            string oldcheckmutiItem = "";
            string replaceCommand_Multi = "";
            string newcheckmutiItem = "";
            // Scratch arrays refilled by every multiselectCheck* call. Each call overwrites only
            // the positions it decodes, so positions outside that field keep values from earlier
            // calls. Each array has one element more than its count constant.
            bool[] oldmultiselect = new bool[Common.D_N1_IN_NUM + 1];
            bool[] oldmultiselect2 = new bool[Common.D_N1_OUT_NUM + 1];
            bool[] oldmultiselect3 = new bool[Common.D_N1_FLG_NUM + 1];
            bool[] oldmultiselect4 = new bool[Common.D_GFLG_NUM + 1];

            // 新複数選択用
            bool newMultiFound = false;
            // Computed from the same tests as mutiItemFlg and mutiItemFlg2, so each pair always
            // holds equal values. This pair drives the new-table half of the replace.
            bool Old_New_S_C = false;
            bool Old_New_C_C = false;
            // In the new-table lists, No holds the entry index. ID holds the column of
            // selectData_G.NewBitObject[entry] in the _G lists and the zero-based ID into
            // selectData_N in the _N lists. Search, Replace, NonMatching and Duplicate play the
            // same roles as in the old-table lists.
            List<int> NewReplace_No_G = new List<int>();
            List<int> NewReplace_ID_G = new List<int>();
            List<int> NewNonMatching_No_G = new List<int>();
            List<int> NewNonMatching_ID_G = new List<int>();
            List<int> NewDuplicate_No_G = new List<int>();
            List<int> NewDuplicate_ID_G = new List<int>();
            List<int> NewSearch_No_G = new List<int>();
            List<int> NewSearch_ID_G = new List<int>();
            List<int> NewReplace_No_N = new List<int>();
            List<int> NewReplace_ID_N = new List<int>();
            List<int> NewNonMatching_No_N = new List<int>();
            List<int> NewNonMatching_ID_N = new List<int>();
            List<int> NewDuplicate_No_N = new List<int>();
            List<int> NewDuplicate_ID_N = new List<int>();
            List<int> NewSearch_No_N = new List<int>();
            List<int> NewSearch_ID_N = new List<int>();
            // replaceID_New is first taken from the replacement name when the search name contains
            // an ID. The search-side scans compare it with searchID_New to decide whether the
            // per-ID new table is scanned as well.
            string searchCommand_New = "";
            string searchID_New = "";
            string replaceCommand_New = "";
            string replaceID_New = "";
            // Scratch arrays for mode 1 decoding of the new table, reused in the same way as the
            // old-table arrays above.
            bool[] newmultiselect = new bool[Common.D_N1_IN_NUM + 1];
            bool[] newmultiselect2 = new bool[Common.D_N1_OUT_NUM + 1];
            bool[] newmultiselect3 = new bool[Common.D_N1_FLG_NUM + 1];
            bool[] newmultiselect4 = new bool[Common.D_N1_FLG_NUM + 1];

            // 置換アンドゥ
            FrmMain.Multi_CommandChange();

            // Multi_CommandChange, called just above, is paired with Multi_CommandChange_Reverse
            // after the multi-select edits and messages. The early return when nothing is found
            // leaves between the two calls.
            S_C_Data.C_ResultMessage = "";
            this.viewItems_selitem_lst_Chikann.Clear();

            // 出力リセット
            for (int i = 0; i < Common.D_N1_CONECT_NUM; i++)
            {
                // Highlights from earlier searches are reset for every connection, so only this
                // run's marks remain.
                MainWindow.All_Collor_Reset(i);
            }

            searchCommand = this.S_C_Data.CS_signalitem.strCommand;
            replaceCommand = this.S_C_Data.CC_signalitem.strCommand;
            // 正規部
            for (int a = 0; a < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; a++)
            {
                // The group pass is skipped only when both strCommand values are "00000". If only
                // one is, the loop runs: a search command of "00000" would then match any slot
                // whose command is "00000".
                if (searchCommand == "00000" && replaceCommand == "00000")
                {
                    break;
                }
                // For a below D_GFLG_NUM the entry is SelectFlgObject[a]; the rest is
                // SelectMiOIOObject[a - D_GFLG_NUM]. So a = D_GFLG_NUM is MiOIO entry 0.
                if (a < Common.D_GFLG_NUM)
                {
                    // Disabled entries (strEnable "0") are neither rewritten nor counted nor
                    // reported.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[a].strEnable == "0")
                    {
                        continue;
                    }
                    // Rewrites every slot of this entry whose command equals searchCommand. The
                    // returned flag marks the entry as changed for the result list.
                    KeyData_Err = this.inputbox_checkSetting_replace(searchCommand, replaceCommand, out transferData, out replaceFail, MainWindow.m_CommonData.selectData_G.SelectFlgObject[a]);
                }
                else
                {
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[a - Common.D_GFLG_NUM].strEnable == "0")
                    {
                        continue;
                    }
                    KeyData_Err = this.inputbox_checkSetting_replace(searchCommand, replaceCommand, out transferData, out replaceFail, MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[a - Common.D_GFLG_NUM]);
                }
                // A refused slot 3 or 4 is recorded by index even when slot 1 or 2 of the same
                // entry was rewritten. One entry can therefore appear in both OFF_No_R and No.
                if (replaceFail)
                {
                    OFF_No_R.Add(a);
                    replaceFail = false;
                }
                if (KeyData_Err)
                {
                    No.Add(a);
                }
                KeyData_Err = false;
            }

            // 出力実行種類
            searchCommand = this.S_C_Data.CS_signalitem.strCommand_SiO;
            // The per-ID pass compares strCommand_SiO values, the commands that
            // SignalItem_Command_Change_N builds replacements from.
            replaceCommand = this.S_C_Data.CC_signalitem.strCommand_SiO;
            // list_ID_Search ties an item to one ID when its result contains "ID". The number
            // after "ID" is 1-based, so a result of "ID3" gives index 2. Any other result leaves
            // -1, which means every ID.
            string strMatchingID = SelItemWindow_G.list_ID_Search(this.S_C_Data.CS_signalitem.strName_origin);
            int iMatchingID = -1;
            if (strMatchingID.Contains("ID"))
            {
                iMatchingID = Convert.ToInt32(strMatchingID.Replace("ID", ""));
                iMatchingID--;
            }
            // Same lookup for the replacement item. Both limits apply at once in the loop below.
            string strMatchingID2 = SelItemWindow_G.list_ID_Search(this.S_C_Data.CC_signalitem.strName_origin);
            int iMatchingID2 = -1;
            if (strMatchingID2.Contains("ID"))
            {
                iMatchingID2 = Convert.ToInt32(strMatchingID2.Replace("ID", ""));
                iMatchingID2--;
            }

            // 検索置換項目に入力がなければ行わない
            if (replaceCommand != "0000" && searchCommand != "0000")
            {
                // Both SiO commands must differ from "0000". Unlike the group pass, one unset side
                // skips the whole per-ID pass.
                for (int idx = 0; idx < Common.D_N1_NUM; idx++)
                {
                    // An ID is visited only if it fits both limits. For example, iMatchingID 1 and
                    // iMatchingID2 2 exclude every ID, while iMatchingID 1 and iMatchingID2 -1
                    // visit only index 1.
                    if ((iMatchingID < 0 || idx == iMatchingID) && (iMatchingID2 < 0 || idx == iMatchingID2))
                    {
                        // b = 0 is the ID's start object, b from 1 to D_N1_OUT_NUM is
                        // SelectOutObject[b - 1], and higher b is SelectFlgObject[b - D_N1_OUT_NUM
                        // - 1]. The D_N1_OUT_NUM + D_N1_FLG_NUM + 1 steps visit each slot once.
                        for (int b = 0; b < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + 1; b++)
                        {
                            if (b == 0)
                            {
                                if (MainWindow.m_CommonData.selectData_N[idx].SelectStartObject.strEnable == "0")
                                {
                                    continue;
                                }
                                // idx is passed so SignalItem_Command_Change_N can build the
                                // replacement for this ID.
                                KeyData_Err = this.inputbox_checkSetting_replace_N(searchCommand, replaceCommand, out transferData_N, out replaceFail, MainWindow.m_CommonData.selectData_N[idx].SelectStartObject, idx);
                            }
                            else if (b <= Common.D_N1_OUT_NUM)
                            {
                                if (MainWindow.m_CommonData.selectData_N[idx].SelectOutObject[b - 1].strEnable == "0")
                                {
                                    continue;
                                }
                                KeyData_Err = this.inputbox_checkSetting_replace_N(searchCommand, replaceCommand, out transferData_N, out replaceFail, MainWindow.m_CommonData.selectData_N[idx].SelectOutObject[b - 1], idx);
                            }
                            else
                            {
                                if (MainWindow.m_CommonData.selectData_N[idx].SelectFlgObject[b - Common.D_N1_OUT_NUM - 1].strEnable == "0")
                                {
                                    continue;
                                }
                                KeyData_Err = this.inputbox_checkSetting_replace_N(searchCommand, replaceCommand, out transferData_N, out replaceFail, MainWindow.m_CommonData.selectData_N[idx].SelectFlgObject[b - Common.D_N1_OUT_NUM - 1], idx);
                            }
                            // The pair keeps both the ID index and b so the message loop below can
                            // name the slot.
                            if (replaceFail)
                            {
                                int[] d = { idx, b };
                                OFF_replace_ID_No.Add(d);
                                replaceFail = false;
                            }
                            // No_N and ID grow together, so No_N[k] and ID[k] always name the same
                            // rewritten entry when the result list is built.
                            if (KeyData_Err)
                            {
                                No_N.Add(b);
                                ID.Add(idx);
                            }
                            KeyData_Err = false;
                        }
                    }
                }
            }

            // Builds one message for refused group slots. The list is split at its first index at
            // or above D_CalteVia_OUT_NUM; OFF_No_flg records whether such an index exists and
            // OFF_No_flg_num where it is.
            if (OFF_No_R.Count > 0)
            {
                string OFF_No_tmp = "";
                string OFF_No_tmp2 = "";
                bool OFF_No_flg = false;
                int OFF_No_flg_num = 0;
                for (int j = 0; j < OFF_No_R.Count; j++)
                {
                    if (OFF_No_R[j] >= Common.D_CalteVia_OUT_NUM)
                    {
                        OFF_No_flg_num = j;
                        OFF_No_flg = true;
                        break;
                    }
                }
                if (!OFF_No_flg)
                {
                    // With no index at the threshold, every entry is listed 1-based under OUT,
                    // commas between. For example {2, 5} gives "No.3,No.6".
                    for (int k = 0; k < OFF_No_R.Count; k++)
                    {
                        if (k == OFF_No_R.Count - 1)
                        {
                            OFF_No_tmp = OFF_No_tmp + "No." + (OFF_No_R[k] + 1).ToString();
                        }
                        else
                        {
                            OFF_No_tmp = OFF_No_tmp + "No." + (OFF_No_R[k] + 1).ToString() + ",";
                        }
                    }
                    FrmMain.MassageBox_Ex_Window(0, 1, this.FindResource("OFF条件の置換に失敗しました").ToString() + "\r\n" + this.FindResource("出力").ToString() + "\r\n" + "OUT " + OFF_No_tmp);
                }
                if (OFF_No_flg)
                {
                    // Entries before the split are printed as stored, without adding 1. Entries
                    // from the split on are printed under FLAG as index - D_GFLG_NUM + 1, so an
                    // index of D_GFLG_NUM prints as No.1.
                    for (int j = 0; j < OFF_No_flg_num; j++)
                    {
                        if (j == OFF_No_flg_num - 1)
                        {
                            OFF_No_tmp = OFF_No_tmp + "No." + OFF_No_R[j].ToString();
                        }
                        else
                        {
                            OFF_No_tmp = OFF_No_tmp + "No." + OFF_No_R[j].ToString() + ",";
                        }
                    }
                    for (int j = OFF_No_flg_num; j < OFF_No_R.Count; j++)
                    {
                        if (j == OFF_No_R.Count - 1)
                        {
                            OFF_No_tmp2 = OFF_No_tmp2 + "No." + (OFF_No_R[j] - Common.D_GFLG_NUM + 1).ToString();
                        }
                        else
                        {
                            OFF_No_tmp2 = OFF_No_tmp2 + "No." + (OFF_No_R[j] - Common.D_GFLG_NUM + 1).ToString() + ",";
                        }
                    }
                    FrmMain.MassageBox_Ex_Window(0, 1, this.FindResource("OFF条件の置換に失敗しました").ToString() + "\r\n" + this.FindResource("出力").ToString() + "\r\n" + "OUT " + OFF_No_tmp + "\r\n" + "FLAG " + OFF_No_tmp2);
                }
            }
            // Refused per-ID slots are reported one message box per pair. b 0 gives a start-object
            // message with the 1-based ID. Other pairs go to the OUT text when b is at least
            // D_N1_OUT_NUM and to the FLAG text otherwise.
            if (OFF_replace_ID_No.Count > 0)
            {
                string OFF_tmp = "";
                string OFF_tmp2 = "";
                for (int j = 0; j < OFF_replace_ID_No.Count; j++)
                {
                    if (OFF_replace_ID_No[j][1] == 0)
                    {
                        FrmMain.MassageBox_Ex_Window(0, 1, this.FindResource("OFF条件の置換に失敗しました").ToString() + "\r\n" + this.FindResource("出力").ToString() + "\r\n" + this.FindResource("運転準備").ToString() + " ID." + (OFF_replace_ID_No[j][0] + 1).ToString());
                    }
                    else if (OFF_replace_ID_No[j][1] >= Common.D_N1_OUT_NUM)
                    {
                        if (j == OFF_replace_ID_No.Count - 1)
                        {
                            OFF_tmp = OFF_tmp + "ID." + (OFF_replace_ID_No[j][0] + 1).ToString() + "No." + OFF_replace_ID_No[j][1].ToString();
                        }
                        else
                        {
                            OFF_tmp = OFF_tmp + "ID." + (OFF_replace_ID_No[j][0] + 1).ToString() + "No." + OFF_replace_ID_No[j][1].ToString() + ",";
                        }
                        FrmMain.MassageBox_Ex_Window(0, 1, this.FindResource("OFF条件の置換に失敗しました").ToString() + "\r\n" + this.FindResource("出力").ToString()+"\r\n"+"OUT " + OFF_tmp);
                    }
                    else
                    {
                        if (j == OFF_replace_ID_No.Count - 1)
                        {
                            OFF_tmp2 = OFF_tmp2 + "ID." + (OFF_replace_ID_No[j][0] + 1).ToString() + "No." + OFF_replace_ID_No[j][1].ToString();
                        }
                        else
                        {
                            OFF_tmp2 = OFF_tmp2 + "ID." + (OFF_replace_ID_No[j][0] + 1).ToString() + "No." + OFF_replace_ID_No[j][1].ToString() + ",";
                        }
                        FrmMain.MassageBox_Ex_Window(0, 1, this.FindResource("OFF条件の置換に失敗しました").ToString() + "\r\n" + this.FindResource("出力").ToString() + "\r\n" + "FLAG " + OFF_tmp2);
                    }
                }
            }

            // True when any slot was rewritten in either pass. It is read only by the
            // nothing-to-replace test further down.
            if (No.Count > 0 || No_N.Count > 0)
            {
                hikakuData = true;
            }
            else
            {
                hikakuData = false;
            }

            // 検索項目・置換項目の名称
            string searchName = this.S_C_Data.CS_signalitem.strName;
            // strName (the display name) decides the multi-select kind here, while the search
            // helpers use strName_origin.
            string replaceName = this.S_C_Data.CC_signalitem.strName;
            // INIT contains "IN" and is excluded explicitly, as are CalteVia names. FLAG also
            // matches GFLAG names, which the FLAG branches below separate again.
            bool searchIsIN = searchName.Contains("IN") && !searchName.Contains("INIT") && !searchName.Contains("CalteVia");
            bool searchIsOUT = searchName.Contains("OUT") && !searchName.Contains("CalteVia");
            bool searchIsFLAG = searchName.Contains("FLAG");
            bool replaceIsIN = replaceName.Contains("IN") && !replaceName.Contains("INIT") && !replaceName.Contains("CalteVia");
            bool replaceIsOUT = replaceName.Contains("OUT") && !replaceName.Contains("CalteVia");
            bool replaceIsFLAG = replaceName.Contains("FLAG");

            // 複数選択のID
            if (searchName.Contains("ID"))
            {
                // Reads five characters from "ID", e.g. "ID.2 " in "ID.2 IN3", which gives "2". A
                // replacement name without "ID" gives "". That matches no search ID, so the per-ID
                // scans gated on equal IDs are skipped. A search name without "ID" leaves both
                // variables "".
                replaceID_New = replaceName.Contains("ID") ? numberTake(replaceName.Substring(replaceName.IndexOf("ID"), 5)) : "";
                newcheckmutiItem = replaceID_New;   // 置換項目の ID（検索項目と同じ ID のときだけ ID の旧複数選択を置換）
            }

            // Only IN, OUT and FLAG search names take part in the old-table scan.
            if (searchIsIN || searchIsOUT || searchIsFLAG)
            {
                mutiItemFlg = true;
            }
            if (replaceIsIN || replaceIsOUT || replaceIsFLAG)
            {
                mutiItemFlg2 = true;
            }
            // The condition reduces to mutiItemFlg alone. Whenever the search item is a
            // multi-select name, its matches are collected, whatever the replacement is. The tail
            // of the method relies on this when it reports or subtracts them.
            if (mutiItemFlg && mutiItemFlg2 == true || mutiItemFlg && mutiItemFlg2 == false)
            {
                // 旧複数選択の[IN-x],[OUT-x],[FLAG-x]を選択した場合
                if (searchIsIN)
                {
                    // For a name such as ID.2 IN3, the text from "IN" to the end gives bit "3",
                    // and the text from "ID" up to "IN" gives ID "2". The loop below then tests
                    // index 2 of column 2 in each of the D_BIT_NUM group entries.
                    searchCommand_Multi = numberTake(searchName.Substring(searchName.IndexOf("IN"), (searchName.Length - searchName.IndexOf("IN"))));
                    oldcheckmutiItem = numberTake(searchName.Substring(searchName.IndexOf("ID"), (searchName.IndexOf("IN") - searchName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                    {
                        // Column 0 of OldBitObject[i] holds the GFLAG bits, so the group table
                        // takes the ID number itself as its column. selectData_N takes the number
                        // minus 1. Mode 2 selects the old-table hex layout.
                        oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.OldBitObject[i][Int32.Parse(oldcheckmutiItem)], oldmultiselect, 2);
                        if (oldmultiselect[int.Parse(searchCommand_Multi) - 1])
                        {
                            mutiItemMatching_ID_R.Add(i);
                            mutiItemMatching_No_R.Add(Int32.Parse(oldcheckmutiItem));
                        }
                    }
                    // The ID's own table is scanned only when the replacement carries the same ID.
                    // Otherwise the _RD lists stay empty and no per-ID old entry is moved or
                    // reported.
                    if (oldcheckmutiItem == newcheckmutiItem)
                    {
                        for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                        {
                            oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(oldcheckmutiItem) - 1].OldBitObject[i], oldmultiselect, 2);
                            if (oldmultiselect[int.Parse(searchCommand_Multi) - 1])
                            {
                                mutiItemMatching_No_RD.Add(i);
                                mutiItemMatching_ID_RD.Add(Int32.Parse(oldcheckmutiItem) - 1);
                            }
                        }
                    }
                }
                if (searchIsOUT)
                {
                    // OUT follows the IN pattern but reads the OUT field of the same entry strings
                    // through multiselectCheckOUT.
                    searchCommand_Multi = numberTake(searchName.Substring(searchName.IndexOf("OUT"), (searchName.Length - searchName.IndexOf("OUT"))));
                    oldcheckmutiItem = numberTake(searchName.Substring(searchName.IndexOf("ID"), (searchName.IndexOf("OUT") - searchName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                    {
                        oldmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.OldBitObject[i][Int32.Parse(oldcheckmutiItem)], oldmultiselect2, 2);
                        if (oldmultiselect2[int.Parse(searchCommand_Multi) - 1])
                        {
                            mutiItemMatching_ID_R.Add(i);
                            mutiItemMatching_No_R.Add(Int32.Parse(oldcheckmutiItem));
                        }
                    }
                    if (oldcheckmutiItem == newcheckmutiItem)
                    {
                        for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                        {
                            oldmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_N[Int32.Parse(oldcheckmutiItem) - 1].OldBitObject[i], oldmultiselect2, 2);
                            if (oldmultiselect2[int.Parse(searchCommand_Multi) - 1])
                            {
                                mutiItemMatching_No_RD.Add(i);
                                mutiItemMatching_ID_RD.Add(Int32.Parse(oldcheckmutiItem) - 1);
                            }
                        }
                    }
                }
                if (searchIsFLAG)
                {
                    if (searchName.Contains("GFLAG"))
                    {
                        // A GFLAG name carries no ID, so all digits of the whole name form the bit
                        // number. For example, "GFLAG5" gives 5 and tests index 4 of column 0 in
                        // each entry. No per-ID scan exists for GFLAG.
                        searchCommand_Multi = numberTake(searchName);
                        for (int i = 0; i < Common.D_BIT_NUM; i++)
                        {
                            oldmultiselect3 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[i][0], oldmultiselect3, 2);
                            if (oldmultiselect3[int.Parse(searchCommand_Multi) - 1])
                            {
                                mutiItemMatching_ID_R.Add(i);
                                mutiItemMatching_No_R.Add(0);
                            }
                        }
                    }
                    else
                    {
                        // A non-global FLAG name is split like IN and OUT: the bit number after
                        // "FLAG" and the ID between "ID" and "FLAG".
                        searchCommand_Multi = numberTake(searchName.Substring(searchName.IndexOf("FLAG"), (searchName.Length - searchName.IndexOf("FLAG"))));
                        oldcheckmutiItem = numberTake(searchName.Substring(searchName.IndexOf("ID"), (searchName.IndexOf("FLAG") - searchName.IndexOf("ID"))));
                        for (int i = 0; i < Common.D_BIT_NUM; i++)
                        {
                            oldmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[i][Int32.Parse(oldcheckmutiItem)], oldmultiselect3, 2);
                            if (oldmultiselect3[int.Parse(searchCommand_Multi) - 1])
                            {
                                mutiItemMatching_ID_R.Add(i);
                                mutiItemMatching_No_R.Add(Int32.Parse(oldcheckmutiItem));
                            }
                        }
                        if (oldcheckmutiItem == newcheckmutiItem)
                        {
                            for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                            {
                                oldmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_N[Int32.Parse(oldcheckmutiItem) - 1].OldBitObject[i], oldmultiselect3, 2);
                                if (oldmultiselect3[int.Parse(searchCommand_Multi) - 1])
                                {
                                    mutiItemMatching_No_RD.Add(i);
                                    mutiItemMatching_ID_RD.Add(Int32.Parse(oldcheckmutiItem) - 1);
                                }
                            }
                        }
                    }
                }

                // 旧複数選択の[IN-x].[OUT-x].[FLAG-x]を置換した場合
                if (replaceIsIN)
                {
                    // The replacement scan records entries that already hold the replacement bit.
                    // Those entries cannot take it again and are later reported as duplicates.
                    replaceCommand_Multi = numberTake(replaceName.Substring(replaceName.IndexOf("IN"), (replaceName.Length - replaceName.IndexOf("IN"))));
                    newcheckmutiItem = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("IN") - replaceName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                    {
                        oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.OldBitObject[i][Int32.Parse(newcheckmutiItem)], oldmultiselect, 2);
                        if (oldmultiselect[int.Parse(replaceCommand_Multi) - 1])
                        {
                            OFF_ID.Add(i);
                            OFF_No.Add(Int32.Parse(newcheckmutiItem));
                        }
                    }
                    // For IN, the replacement ID's own table is scanned without the same-ID test
                    // used on the search side.
                    for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                    {
                        oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[i], oldmultiselect, 2);
                        if (oldmultiselect[int.Parse(replaceCommand_Multi) - 1])
                        {
                            OFF_replace_No.Add(i);
                            OFF_replace_ID.Add(Int32.Parse(newcheckmutiItem) - 1);
                        }
                    }
                }
                // For OUT, only the group table is scanned, so OFF_replace_No gets no OUT entries.
                if (replaceIsOUT)
                {
                    replaceCommand_Multi = numberTake(replaceName.Substring(replaceName.IndexOf("OUT"), (replaceName.Length - replaceName.IndexOf("OUT"))));
                    newcheckmutiItem = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("OUT") - replaceName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                    {
                        oldmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.OldBitObject[i][Int32.Parse(newcheckmutiItem)], oldmultiselect2, 2);
                        if (oldmultiselect2[int.Parse(replaceCommand_Multi) - 1])
                        {
                            OFF_ID.Add(i);
                            OFF_No.Add(Int32.Parse(newcheckmutiItem));
                        }
                    }
                }
                if (replaceIsFLAG)
                {
                    // GFLAG replacements use column 0 of the group table and record 0 as the
                    // column.
                    if (replaceName.Contains("GFLAG"))
                    {
                        replaceCommand_Multi = numberTake(replaceName);
                        for (int i = 0; i < Common.D_BIT_NUM; i++)
                        {
                            oldmultiselect4 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[i][0], oldmultiselect4, 2);
                            if (oldmultiselect4[int.Parse(replaceCommand_Multi) - 1])
                            {
                                OFF_ID.Add(i);
                                OFF_No.Add(0);
                            }
                        }
                    }
                    else
                    {
                        replaceCommand_Multi = numberTake(replaceName.Substring(replaceName.IndexOf("FLAG"), (replaceName.Length - replaceName.IndexOf("FLAG"))));
                        newcheckmutiItem = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("FLAG") - replaceName.IndexOf("ID"))));
                        for (int i = 0; i < Common.D_BIT_NUM; i++)
                        {
                            for (int j = 1; j < Common.D_CONT_NUM; j++)
                            {
                                oldmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[i][Int32.Parse(newcheckmutiItem)], oldmultiselect3, 2);
                                if (oldmultiselect3[int.Parse(replaceCommand_Multi) - 1])
                                {
                                    OFF_ID.Add(i);
                                    OFF_No.Add(Int32.Parse(newcheckmutiItem));
                                }
                            }
                        }
                    }
                }

                // 旧複数選択の置換先有無の判断
                for (int i = 0; i < mutiItemMatching_ID_R.Count; i++)
                {
                    // Membership is tested on the entry index alone. For example, matching entries
                    // {0, 4} against OFF_ID {4} give NonMatching {0} and Duplicate {4}, whichever
                    // columns were involved.
                    if (!OFF_ID.Contains(mutiItemMatching_ID_R[i]))
                    {
                        mutiItemNonMatching_ID_R.Add(mutiItemMatching_ID_R[i]);
                        mutiItemNonMatching_No_R.Add(mutiItemMatching_No_R[i]);
                    }
                    if (OFF_ID.Contains(mutiItemMatching_ID_R[i]))
                    {
                        mutiItemDuplicate_ID_R.Add(mutiItemMatching_ID_R[i]);
                        mutiItemDuplicate_No_R.Add(mutiItemMatching_No_R[i]);
                    }
                }
                // The per-ID split compares entry numbers only, against the OFF_replace_No list
                // filled by the replacement scans.
                for (int i = 0; i < mutiItemMatching_No_RD.Count; i++)
                {
                    if (!OFF_replace_No.Contains(mutiItemMatching_No_RD[i]))
                    {
                        mutiItemNonMatching_No_RD.Add(mutiItemMatching_No_RD[i]);
                        mutiItemNonMatching_ID_RD.Add(mutiItemMatching_ID_RD[i]);
                    }
                    if (OFF_replace_No.Contains(mutiItemMatching_No_RD[i]))
                    {
                        mutiItemDuplicate_No_RD.Add(mutiItemMatching_No_RD[i]);
                        mutiItemDuplicate_ID_RD.Add(mutiItemMatching_ID_RD[i]);
                    }
                }
            }
            // 旧複数選択の登録の確認
            if (mutiItemMatching_ID_R.Count > 0 || mutiItemMatching_No_RD.Count > 0)
            {
                // Counts as found whenever any entry holds the search bit, even if every one is a
                // duplicate. The flag is read only by the nothing-to-replace test.
                oldMultiFound = true;
            }
            if (mutiItemMatching_ID_R.Count == 0 && mutiItemMatching_No_RD.Count == 0)
            {
                oldMultiFound = false;
            }

            // 新複数選択IDの項目に対するチェック
            if (searchIsIN || searchIsOUT || searchIsFLAG)
            {
                // Mirrors mutiItemFlg for the new table.
                Old_New_S_C = true;
            }
            if (replaceIsIN || replaceIsOUT || replaceIsFLAG)
            {
                Old_New_C_C = true;
            }
            // Like the old-table test, this reduces to Old_New_S_C. New-table matches are
            // collected for any multi-select search name.
            if (Old_New_S_C && Old_New_C_C == true || Old_New_S_C && Old_New_C_C == false)
            {
                // 新複数選択の[IN-x],[OUT-x],[FLAG-x]を選択した場合
                if (searchIsIN)
                {
                    // Same name parsing as the old table, but the new table is read with mode 1
                    // and has D_NEW_BIT_NUM entries.
                    searchCommand_New = numberTake(searchName.Substring(searchName.IndexOf("IN"), (searchName.Length - searchName.IndexOf("IN"))));
                    searchID_New = numberTake(searchName.Substring(searchName.IndexOf("ID"), (searchName.IndexOf("IN") - searchName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                    {
                        // NewBitObject[i] of the group table is indexed by the ID number, with
                        // column 0 for GFLAG, like the old table.
                        newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.NewBitObject[i][Int32.Parse(searchID_New)], newmultiselect, 1);
                        if (newmultiselect[int.Parse(searchCommand_New) - 1])
                        {
                            NewSearch_No_G.Add(i);
                            NewSearch_ID_G.Add(Int32.Parse(searchID_New));
                        }
                    }
                    // replaceID_New here is still the value taken from the replacement name before
                    // this block. The per-ID new table is scanned only when it equals the search
                    // ID.
                    if (searchID_New == replaceID_New)
                    {
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(searchID_New) - 1].NewBitObject[i], newmultiselect, 1);
                            if (newmultiselect[int.Parse(searchCommand_New) - 1])
                            {
                                NewSearch_No_N.Add(i);
                                NewSearch_ID_N.Add(Int32.Parse(searchID_New) - 1);
                            }
                        }
                    }
                }
                if (searchIsOUT)
                {
                    searchCommand_New = numberTake(searchName.Substring(searchName.IndexOf("OUT"), (searchName.Length - searchName.IndexOf("OUT"))));
                    searchID_New = numberTake(searchName.Substring(searchName.IndexOf("ID"), (searchName.IndexOf("OUT") - searchName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                    {
                        newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.NewBitObject[i][Int32.Parse(searchID_New)], newmultiselect2, 1);
                        if (newmultiselect2[int.Parse(searchCommand_New) - 1])
                        {
                            NewSearch_No_G.Add(i);
                            NewSearch_ID_G.Add(Int32.Parse(searchID_New));
                        }
                    }
                    if (searchID_New == replaceID_New)
                    {
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_N[Int32.Parse(searchID_New) - 1].NewBitObject[i], newmultiselect2, 1);
                            if (newmultiselect2[int.Parse(searchCommand_New) - 1])
                            {
                                NewSearch_No_N.Add(i);
                                NewSearch_ID_N.Add(Int32.Parse(searchID_New) - 1);
                            }
                        }
                    }
                }
                if (searchIsFLAG)
                {
                    if (searchName.Contains("GFLAG"))
                    {
                        // GFLAG again takes the digits of the whole name and reads column 0 of
                        // each new entry.
                        searchCommand_New = numberTake(searchName);
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect4 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[i][0], newmultiselect4, 1);
                            if (newmultiselect4[int.Parse(searchCommand_New) - 1])
                            {
                                NewSearch_No_G.Add(i);
                                NewSearch_ID_G.Add(0);
                            }
                        }
                    }
                    else
                    {
                        searchCommand_New = numberTake(searchName.Substring(searchName.IndexOf("FLAG"), (searchName.Length - searchName.IndexOf("FLAG"))));
                        searchID_New = numberTake(searchName.Substring(searchName.IndexOf("ID"), (searchName.IndexOf("FLAG") - searchName.IndexOf("ID"))));
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[i][Int32.Parse(searchID_New)], newmultiselect3, 1);
                            if (newmultiselect3[int.Parse(searchCommand_New) - 1])
                            {
                                NewSearch_No_G.Add(i);
                                NewSearch_ID_G.Add(Int32.Parse(searchID_New));
                            }
                        }
                        if (searchID_New == replaceID_New)
                        {
                            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                            {
                                newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_N[Int32.Parse(searchID_New) - 1].NewBitObject[i], newmultiselect3, 1);
                                if (newmultiselect3[int.Parse(searchCommand_New) - 1])
                                {
                                    NewSearch_No_N.Add(i);
                                    NewSearch_ID_N.Add(Int32.Parse(searchID_New) - 1);
                                }
                            }
                        }
                    }
                }
                // 新複数選択の[IN-x].[OUT-x].[FLAG-x]を置換した場合
                if (replaceIsIN)
                {
                    // The replacement name sets replaceID_New afresh. The per-ID tests in the
                    // replace branches below compare this value with searchID_New.
                    replaceCommand_New = numberTake(replaceName.Substring(replaceName.IndexOf("IN"), (replaceName.Length - replaceName.IndexOf("IN"))));
                    replaceID_New = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("IN") - replaceName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                    {
                        newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.NewBitObject[i][Int32.Parse(replaceID_New)], newmultiselect, 1);
                        if (newmultiselect[int.Parse(replaceCommand_New) - 1])
                        {
                            NewReplace_No_G.Add(i);
                            NewReplace_ID_G.Add(Int32.Parse(replaceID_New));
                        }
                    }
                    // Per-ID replacement entries are collected only when both names carry the same
                    // ID, matching the search-side test.
                    if (searchID_New == replaceID_New)
                    {
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[i], newmultiselect, 1);
                            if (newmultiselect[int.Parse(replaceCommand_New) - 1])
                            {
                                NewReplace_No_N.Add(i);
                                NewReplace_ID_N.Add(Int32.Parse(replaceID_New) - 1);
                            }
                        }
                    }
                }
                if (replaceIsOUT)
                {
                    replaceCommand_New = numberTake(replaceName.Substring(replaceName.IndexOf("OUT"), (replaceName.Length - replaceName.IndexOf("OUT"))));
                    replaceID_New = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("OUT") - replaceName.IndexOf("ID"))));
                    for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                    {
                        newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.NewBitObject[i][Int32.Parse(replaceID_New)], newmultiselect2, 1);
                        if (newmultiselect2[int.Parse(replaceCommand_New) - 1])
                        {
                            NewReplace_No_G.Add(i);
                            NewReplace_ID_G.Add(Int32.Parse(replaceID_New));
                        }
                    }
                    if (searchID_New == replaceID_New)
                    {
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[i], newmultiselect2, 1);
                            if (newmultiselect2[int.Parse(replaceCommand_New) - 1])
                            {
                                NewReplace_No_N.Add(i);
                                NewReplace_ID_N.Add(Int32.Parse(replaceID_New) - 1);
                            }
                        }
                    }
                }
                if (replaceIsFLAG)
                {
                    if (replaceName.Contains("GFLAG"))
                    {
                        replaceCommand_New = numberTake(replaceName);
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect4 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[i][0], newmultiselect4, 1);
                            if (newmultiselect4[int.Parse(replaceCommand_New) - 1])
                            {
                                NewReplace_No_G.Add(i);
                                NewReplace_ID_G.Add(0);
                            }
                        }
                    }
                    else
                    {
                        replaceCommand_New = numberTake(replaceName.Substring(replaceName.IndexOf("FLAG"), (replaceName.Length - replaceName.IndexOf("FLAG"))));
                        replaceID_New = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("FLAG") - replaceName.IndexOf("ID"))));
                        for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                        {
                            newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[i][Int32.Parse(replaceID_New)], newmultiselect3, 1);
                            if (newmultiselect3[int.Parse(replaceCommand_New) - 1])
                            {
                                NewReplace_No_G.Add(i);
                                NewReplace_ID_G.Add(Int32.Parse(replaceID_New));
                            }
                        }
                        if (searchID_New == replaceID_New)
                        {
                            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                            {
                                newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[i], newmultiselect3, 1);
                                if (newmultiselect3[int.Parse(replaceCommand_New) - 1])
                                {
                                    NewReplace_No_N.Add(i);
                                    NewReplace_ID_N.Add(Int32.Parse(replaceID_New) - 1);
                                }
                            }
                        }
                    }
                }

                // 新複数選択の置換先有無の判断
                for (int i = 0; i < NewSearch_No_G.Count; i++)
                {
                    // Same split as for the old table: a new entry is moved when the replacement
                    // bit is free and reported when it is already set, compared by entry index
                    // only.
                    if (!NewReplace_No_G.Contains(NewSearch_No_G[i]))
                    {
                        NewNonMatching_No_G.Add(NewSearch_No_G[i]);
                        NewNonMatching_ID_G.Add(NewSearch_ID_G[i]);
                    }
                    if (NewReplace_No_G.Contains(NewSearch_No_G[i]))
                    {
                        NewDuplicate_No_G.Add(NewSearch_No_G[i]);
                        NewDuplicate_ID_G.Add(NewSearch_ID_G[i]);
                    }
                }
                // Per-ID new entries are split against NewReplace_No_N by entry index.
                for (int i = 0; i < NewSearch_No_N.Count; i++)
                {
                    if (!NewReplace_No_N.Contains(NewSearch_No_N[i]))
                    {
                        NewNonMatching_No_N.Add(NewSearch_No_N[i]);
                        NewNonMatching_ID_N.Add(NewSearch_ID_N[i]);
                    }
                    if (NewReplace_No_N.Contains(NewSearch_No_N[i]))
                    {
                        NewDuplicate_No_N.Add(NewSearch_No_N[i]);
                        NewDuplicate_ID_N.Add(NewSearch_ID_N[i]);
                    }
                }
            }
            // 新複数選択の登録の確認
            if (NewSearch_No_G.Count > 0 || NewSearch_No_N.Count > 0)
            {
                // Found whenever any new entry holds the search bit. The flag is read only by the
                // nothing-to-replace test.
                newMultiFound = true;
            }
            if (NewSearch_No_G.Count == 0 && NewSearch_No_N.Count == 0)
            {
                newMultiFound = false;
            }

            // 置換対象なし
            if (!hikakuData && !oldMultiFound && !newMultiFound && OFF_No_R.Count == 0 && OFF_replace_ID_No.Count == 0)
            {
                // Reached only when no slot was rewritten, no refusal was recorded and no
                // multi-select entry holds the search bit. The return here also skips
                // undo_redo_setting.
                FrmMain.MassageBox_Ex_Window(0, 1, this.FindResource("置換対象の項目が見つかりません").ToString());
                return;
            }

            // 旧複数選択の置換
            if (mutiItemFlg)
            {
                // Bits are moved only when the replacement is also a multi-select name. Otherwise
                // the matches are reported near the end of the method instead.
                if (mutiItemFlg2)
                {
                    // Changes are made only if at least one entry is free to take the replacement
                    // bit. If every match already has it, nothing is written and the check after
                    // this block reports them all.
                    if (mutiItemNonMatching_ID_R.Count > 0 || mutiItemNonMatching_No_RD.Count > 0)
                    {
                        // 検索項目の選択を外す
                        if (searchIsIN)
                        {
                            // First pass of the move: the search bit is cleared in each free
                            // entry, group entries first, then the ID's own entries.
                            for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                            {
                                oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect, 2);
                                // The test before clearing only skips a redundant write. The entry
                                // is re-encoded and stored whether or not the bit was set.
                                if (oldmultiselect[int.Parse(searchCommand_Multi) - 1])
                                {
                                    oldmultiselect[int.Parse(searchCommand_Multi) - 1] = false;
                                }
                                // multiselectSaveIN writes the two IN bytes back into the entry
                                // string and copies the rest. Clearing one bit therefore leaves
                                // every other selection of that entry as it was.
                                MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect, 2);
                            }
                            // Per-ID entries are addressed by the zero-based ID and entry number
                            // recorded during the scan.
                            for (int i = 0; i < mutiItemNonMatching_No_RD.Count; i++)
                            {
                                oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect, 2);
                                if (oldmultiselect[int.Parse(searchCommand_Multi) - 1])
                                {
                                    oldmultiselect[int.Parse(searchCommand_Multi) - 1] = false;
                                }
                                MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect, 2);
                            }
                        }
                        if (searchIsOUT)
                        {
                            for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                            {
                                oldmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect2, 2);
                                if (oldmultiselect2[int.Parse(searchCommand_Multi) - 1])
                                {
                                    oldmultiselect2[int.Parse(searchCommand_Multi) - 1] = false;
                                }
                                MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect2, 2);
                            }
                            for (int i = 0; i < mutiItemNonMatching_No_RD.Count; i++)
                            {
                                oldmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect2, 2);
                                if (oldmultiselect2[int.Parse(searchCommand_Multi) - 1])
                                {
                                    oldmultiselect2[int.Parse(searchCommand_Multi) - 1] = false;
                                }
                                MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect2, 2);
                            }
                        }
                        if (searchIsFLAG)
                        {
                            if (searchName.Contains("GFLAG"))
                            {
                                searchCommand_Multi = numberTake(searchName);
                                for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                                {
                                    // The column comes from mutiItemNonMatching_No_R, which the
                                    // GFLAG scan filled with 0. There is no per-ID loop because
                                    // that scan records no per-ID GFLAG entries.
                                    oldmultiselect4 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect4, 2);
                                    if (oldmultiselect4[int.Parse(searchCommand_Multi) - 1])
                                    {
                                        oldmultiselect4[int.Parse(searchCommand_Multi) - 1] = false;
                                    }
                                    MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]] = this.multiselectSaveGFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect4, 2);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                                {
                                    oldmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect3, 2);
                                    if (oldmultiselect3[int.Parse(searchCommand_Multi) - 1])
                                    {
                                        oldmultiselect3[int.Parse(searchCommand_Multi) - 1] = false;
                                    }
                                    MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][mutiItemNonMatching_No_R[i]], oldmultiselect3, 2);
                                }
                                for (int i = 0; i < mutiItemNonMatching_No_RD.Count; i++)
                                {
                                    oldmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect3, 2);
                                    if (oldmultiselect3[int.Parse(searchCommand_Multi) - 1])
                                    {
                                        oldmultiselect3[int.Parse(searchCommand_Multi) - 1] = false;
                                    }
                                    MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_N[mutiItemNonMatching_ID_RD[i]].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect3, 2);
                                }
                            }
                        }
                        // 置換項目を選択する
                        if (replaceIsIN)
                        {
                            // Second pass of the move: bit number and ID are re-read from the
                            // replacement name before setting its bit.
                            replaceCommand_Multi = numberTake(replaceName.Substring(replaceName.IndexOf("IN"), (replaceName.Length - replaceName.IndexOf("IN"))));
                            newcheckmutiItem = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("IN") - replaceName.IndexOf("ID"))));
                            for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                            {
                                // The bit is set in the same entry i but in the replacement's
                                // column. For example, moving from ID.2 IN3 to ID.3 IN1 clears bit
                                // 3 in column 2 and sets bit 1 in column 3 of that entry.
                                oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)], oldmultiselect, 2);
                                if (!oldmultiselect[int.Parse(replaceCommand_Multi) - 1])
                                {
                                    oldmultiselect[int.Parse(replaceCommand_Multi) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)], oldmultiselect, 2);
                            }
                            for (int i = 0; i < mutiItemNonMatching_No_RD.Count; i++)
                            {
                                // Per-ID entries are written to selectData_N[newcheckmutiItem - 1]
                                // at the entry numbers found for the search ID. These lists are
                                // filled only when both names carry the same ID, so this is the
                                // same table.
                                oldmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect, 2);
                                if (!oldmultiselect[int.Parse(replaceCommand_Multi) - 1])
                                {
                                    oldmultiselect[int.Parse(replaceCommand_Multi) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect, 2);
                            }
                        }
                        if (replaceIsOUT)
                        {
                            replaceCommand_Multi = numberTake(replaceName.Substring(replaceName.IndexOf("OUT"), (replaceName.Length - replaceName.IndexOf("OUT"))));
                            newcheckmutiItem = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("OUT") - replaceName.IndexOf("ID"))));
                            for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                            {
                                oldmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)], oldmultiselect2, 2);
                                if (!oldmultiselect2[int.Parse(replaceCommand_Multi) - 1])
                                {
                                    oldmultiselect2[int.Parse(replaceCommand_Multi) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)], oldmultiselect2, 2);
                            }
                            for (int i = 0; i < mutiItemNonMatching_No_RD.Count; i++)
                            {
                                oldmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect2, 2);
                                if (!oldmultiselect2[int.Parse(replaceCommand_Multi) - 1])
                                {
                                    oldmultiselect2[int.Parse(replaceCommand_Multi) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect2, 2);
                            }
                        }
                        if (replaceIsFLAG)
                        {
                            if (replaceName.Contains("GFLAG"))
                            {
                                // A GFLAG replacement sets its bit in column 0 of each moved group
                                // entry.
                                replaceCommand_Multi = numberTake(replaceName);
                                for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                                {
                                    oldmultiselect4 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][0], oldmultiselect4, 2);
                                    if (!oldmultiselect4[int.Parse(replaceCommand_Multi) - 1])
                                    {
                                        oldmultiselect4[int.Parse(replaceCommand_Multi) - 1] = true;
                                    }
                                    MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][0] = this.multiselectSaveGFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][0], oldmultiselect4, 2);
                                }
                            }
                            else
                            {
                                replaceCommand_Multi = numberTake(replaceName.Substring(replaceName.IndexOf("FLAG"), (replaceName.Length - replaceName.IndexOf("FLAG"))));
                                newcheckmutiItem = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("FLAG") - replaceName.IndexOf("ID"))));
                                for (int i = 0; i < mutiItemNonMatching_ID_R.Count; i++)
                                {
                                    oldmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)], oldmultiselect3, 2);
                                    if (!oldmultiselect3[int.Parse(replaceCommand_Multi) - 1])
                                    {
                                        oldmultiselect3[int.Parse(replaceCommand_Multi) - 1] = true;
                                    }
                                    MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_G.OldBitObject[mutiItemNonMatching_ID_R[i]][Int32.Parse(newcheckmutiItem)], oldmultiselect3, 2);
                                }
                                for (int i = 0; i < mutiItemNonMatching_No_RD.Count; i++)
                                {
                                    oldmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect3, 2);
                                    if (!oldmultiselect3[int.Parse(replaceCommand_Multi) - 1])
                                    {
                                        oldmultiselect3[int.Parse(replaceCommand_Multi) - 1] = true;
                                    }
                                    MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_N[Int32.Parse(newcheckmutiItem) - 1].OldBitObject[mutiItemNonMatching_No_RD[i]], oldmultiselect3, 2);
                                }
                            }
                        }
                        // 既に置換項目が選択されている場合のエラー出し
                        if (mutiItemDuplicate_ID_R.Count > 0 || mutiItemDuplicate_No_RD.Count > 0)
                        {
                            // Lists entries that already held the replacement bit: "No.n" with the
                            // 1-based entry for group entries, "IDxNo.n" with 1-based ID and entry
                            // for per-ID ones. The two parts are joined without a separator, e.g.
                            // group entry 4 and ID index 1 entry 0 give "No.5ID2No.1".
                            string mutiItemOff = "";
                            for (int i = 0; i < mutiItemDuplicate_ID_R.Count; i++)
                            {
                                if (i == mutiItemDuplicate_ID_R.Count - 1)
                                {
                                    mutiItemOff = mutiItemOff + "No." + (mutiItemDuplicate_ID_R[i] + 1).ToString();
                                }
                                else
                                {
                                    mutiItemOff = mutiItemOff + "No." + (mutiItemDuplicate_ID_R[i] + 1).ToString() + ",";
                                }
                            }
                            for (int i = 0; i < mutiItemDuplicate_No_RD.Count; i++)
                            {
                                if (i == mutiItemDuplicate_No_RD.Count - 1)
                                {
                                    mutiItemOff = mutiItemOff + "ID" + (mutiItemDuplicate_ID_RD[i] + 1).ToString() + "No." + (mutiItemDuplicate_No_RD[i] + 1).ToString();
                                }
                                else
                                {
                                    mutiItemOff = mutiItemOff + "ID" + (mutiItemDuplicate_ID_RD[i] + 1).ToString() + "No." + (mutiItemDuplicate_No_RD[i] + 1).ToString() + ",";
                                }
                            }
                            FrmMain.MassageBox_Ex_Window(0, 2, this.FindResource("旧複数選択の置換に失敗しました").ToString() + "\r\n" + mutiItemOff);
                        }
                    }
                }
            }

            // 新複数選択の置換
            if (Old_New_S_C)
            {
                // The new-table move follows the old one, using mode 1 decoding and encoding and
                // the _G/_N lists.
                if (Old_New_C_C)
                {
                    // Nothing is written unless at least one new entry can take the replacement
                    // bit.
                    if (NewNonMatching_No_G.Count > 0 || NewNonMatching_No_N.Count > 0)
                    {
                        // 検索項目の選択を外す
                        if (searchIsIN)
                        {
                            // searchCommand_New is re-read from the search name, because the
                            // replacement scans above overwrote the shared parsing variables only
                            // on the replace side.
                            searchCommand_New = numberTake(searchName.Substring(searchName.IndexOf("IN"), (searchName.Length - searchName.IndexOf("IN"))));
                            for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                            {
                                // Group new entries are addressed as NewBitObject[entry][column],
                                // with entry and column as recorded during the search scan.
                                newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect, 1);
                                if (newmultiselect[int.Parse(searchCommand_New) - 1])
                                {
                                    newmultiselect[int.Parse(searchCommand_New) - 1] = false;
                                }
                                MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect, 1);
                            }
                            for (int i = 0; i < NewNonMatching_No_N.Count; i++)
                            {
                                newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]], newmultiselect, 1);
                                if (newmultiselect[int.Parse(searchCommand_New) - 1])
                                {
                                    newmultiselect[int.Parse(searchCommand_New) - 1] = false;
                                }
                                MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]], newmultiselect, 1);
                            }
                        }
                        if (searchIsOUT)
                        {
                            searchCommand_New = numberTake(searchName.Substring(searchName.IndexOf("OUT"), (searchName.Length - searchName.IndexOf("OUT"))));
                            for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                            {
                                newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect2, 1);
                                if (newmultiselect2[int.Parse(searchCommand_New) - 1])
                                {
                                    newmultiselect2[int.Parse(searchCommand_New) - 1] = false;
                                }
                                MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect2, 1);
                            }
                            for (int i = 0; i < NewNonMatching_No_N.Count; i++)
                            {
                                newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]], newmultiselect2, 1);
                                if (newmultiselect2[int.Parse(searchCommand_New) - 1])
                                {
                                    newmultiselect2[int.Parse(searchCommand_New) - 1] = false;
                                }
                                MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]], newmultiselect2, 1);
                            }
                        }
                        if (searchIsFLAG)
                        {
                            if (searchName.Contains("GFLAG"))
                            {
                                searchCommand_New = numberTake(searchName);
                                for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                                {
                                    newmultiselect4 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect4, 1);
                                    if (newmultiselect4[int.Parse(searchCommand_New) - 1])
                                    {
                                        newmultiselect4[int.Parse(searchCommand_New) - 1] = false;
                                    }
                                    MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]] = this.multiselectSaveGFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect4, 1);
                                }
                            }
                            else
                            {
                                searchCommand_New = numberTake(searchName.Substring(searchName.IndexOf("FLAG"), (searchName.Length - searchName.IndexOf("FLAG"))));
                                for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                                {
                                    newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect3, 1);
                                    if (newmultiselect3[int.Parse(searchCommand_New) - 1])
                                    {
                                        newmultiselect3[int.Parse(searchCommand_New) - 1] = false;
                                    }
                                    MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][NewNonMatching_ID_G[i]], newmultiselect3, 1);
                                }
                                for (int i = 0; i < NewNonMatching_No_N.Count; i++)
                                {
                                    newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]], newmultiselect3, 1);
                                    if (newmultiselect3[int.Parse(searchCommand_New) - 1])
                                    {
                                        newmultiselect3[int.Parse(searchCommand_New) - 1] = false;
                                    }
                                    MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_N[NewNonMatching_ID_N[i]].NewBitObject[NewNonMatching_No_N[i]], newmultiselect3, 1);
                                }
                            }
                        }
                        // 置換項目を選択する
                        if (replaceIsIN)
                        {
                            replaceCommand_New = numberTake(replaceName.Substring(replaceName.IndexOf("IN"), (replaceName.Length - replaceName.IndexOf("IN"))));
                            replaceID_New = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("IN") - replaceName.IndexOf("ID"))));
                            // The replacement bit is set in the same entry at the replacement ID's
                            // column, mirroring the old-table move.
                            for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                            {
                                newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)], newmultiselect, 1);
                                if (!newmultiselect[int.Parse(replaceCommand_New) - 1])
                                {
                                    newmultiselect[int.Parse(replaceCommand_New) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)], newmultiselect, 1);
                            }
                            for (int i = 0; i < NewNonMatching_No_N.Count; i++)
                            {
                                newmultiselect = this.multiselectCheckIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]], newmultiselect, 1);
                                if (!newmultiselect[int.Parse(replaceCommand_New) - 1])
                                {
                                    newmultiselect[int.Parse(replaceCommand_New) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]] = this.multiselectSaveIN(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]], newmultiselect, 1);
                            }
                        }
                        if (replaceIsOUT)
                        {
                            replaceCommand_New = numberTake(replaceName.Substring(replaceName.IndexOf("OUT"), (replaceName.Length - replaceName.IndexOf("OUT"))));
                            replaceID_New = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("OUT") - replaceName.IndexOf("ID"))));
                            for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                            {
                                newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)], newmultiselect2, 1);
                                if (!newmultiselect2[int.Parse(replaceCommand_New) - 1])
                                {
                                    newmultiselect2[int.Parse(replaceCommand_New) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)], newmultiselect2, 1);
                            }
                            for (int i = 0; i < NewNonMatching_No_N.Count; i++)
                            {
                                newmultiselect2 = this.multiselectCheckOUT(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]], newmultiselect2, 1);
                                if (!newmultiselect2[int.Parse(replaceCommand_New) - 1])
                                {
                                    newmultiselect2[int.Parse(replaceCommand_New) - 1] = true;
                                }
                                MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]] = this.multiselectSaveOUT(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]], newmultiselect2, 1);
                            }
                        }
                        if (replaceIsFLAG)
                        {
                            if (replaceName.Contains("GFLAG"))
                            {
                                // A GFLAG replacement sets its bit in column 0 of each moved new
                                // group entry.
                                replaceCommand_New = numberTake(replaceName);
                                for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                                {
                                    newmultiselect4 = this.multiselectCheckGFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][0], newmultiselect4, 1);
                                    if (!newmultiselect4[int.Parse(replaceCommand_New) - 1])
                                    {
                                        newmultiselect4[int.Parse(replaceCommand_New) - 1] = true;
                                    }
                                    MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][0] = this.multiselectSaveGFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][0], newmultiselect4, 1);
                                }
                            }
                            else
                            {
                                replaceCommand_New = numberTake(replaceName.Substring(replaceName.IndexOf("FLAG"), (replaceName.Length - replaceName.IndexOf("FLAG"))));
                                replaceID_New = numberTake(replaceName.Substring(replaceName.IndexOf("ID"), (replaceName.IndexOf("FLAG") - replaceName.IndexOf("ID"))));
                                for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                                {
                                    newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)], newmultiselect3, 1);
                                    if (!newmultiselect3[int.Parse(replaceCommand_New) - 1])
                                    {
                                        newmultiselect3[int.Parse(replaceCommand_New) - 1] = true;
                                    }
                                    MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_G.NewBitObject[NewNonMatching_No_G[i]][Int32.Parse(replaceID_New)], newmultiselect3, 1);
                                }
                                for (int i = 0; i < NewNonMatching_No_N.Count; i++)
                                {
                                    newmultiselect3 = this.multiselectCheckFLAG(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]], newmultiselect3, 1);
                                    if (!newmultiselect3[int.Parse(replaceCommand_New) - 1])
                                    {
                                        newmultiselect3[int.Parse(replaceCommand_New) - 1] = true;
                                    }
                                    MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]] = this.multiselectSaveFLAG(MainWindow.m_CommonData.selectData_N[Int32.Parse(replaceID_New) - 1].NewBitObject[NewNonMatching_No_N[i]], newmultiselect3, 1);
                                }
                            }
                        }
                        // 既に置換項目が選択されている場合のエラー出し
                        if (NewDuplicate_No_G.Count > 0 || NewDuplicate_No_N.Count > 0)
                        {
                            // Same list format as the old-table duplicate message, built from the
                            // new-table duplicates.
                            string mutiItemOff = "";
                            for (int i = 0; i < NewDuplicate_No_G.Count; i++)
                            {
                                if (i == NewDuplicate_No_G.Count - 1)
                                {
                                    mutiItemOff = mutiItemOff + "No." + (NewDuplicate_No_G[i] + 1).ToString();
                                }
                                else
                                {
                                    mutiItemOff = mutiItemOff + "No." + (NewDuplicate_No_G[i] + 1).ToString() + ",";
                                }
                            }
                            for (int i = 0; i < NewDuplicate_No_N.Count; i++)
                            {
                                if (i == NewDuplicate_No_N.Count - 1)
                                {
                                    mutiItemOff = mutiItemOff + "ID" + (NewDuplicate_ID_N[i] + 1).ToString() + "No." + (NewDuplicate_No_N[i] + 1).ToString();
                                }
                                else
                                {
                                    mutiItemOff = mutiItemOff + "ID" + (NewDuplicate_ID_N[i] + 1).ToString() + "No." + (NewDuplicate_No_N[i] + 1).ToString() + ",";
                                }
                            }
                            FrmMain.MassageBox_Ex_Window(0, 2, this.FindResource("複数選択の置換に失敗しました").ToString() + "\r\n" + mutiItemOff);
                        }
                    }
                }
            }

            // 旧複数選択の置換先が全て選択済みの場合のエラー出し
            if (mutiItemFlg)
            {
                if (mutiItemFlg2)
                {
                    // && binds tighter than ||, so this reads: no group entry was moved and some
                    // were duplicates, or no per-ID entry was moved and some were duplicates. It
                    // covers the case where the move block above wrote nothing.
                    if (mutiItemNonMatching_ID_R.Count == 0 && mutiItemDuplicate_ID_R.Count > 0 || mutiItemNonMatching_No_RD.Count == 0 && mutiItemDuplicate_No_RD.Count > 0)
                    {
                        string mutiItemOff = "";
                        for (int i = 0; i < mutiItemDuplicate_ID_R.Count; i++)
                        {
                            if (i == mutiItemDuplicate_ID_R.Count - 1)
                            {
                                mutiItemOff = mutiItemOff + "No." + (mutiItemDuplicate_ID_R[i] + 1).ToString();
                            }
                            else
                            {
                                mutiItemOff = mutiItemOff + "No." + (mutiItemDuplicate_ID_R[i] + 1).ToString() + ",";
                            }
                        }
                        for (int i = 0; i < mutiItemDuplicate_No_RD.Count; i++)
                        {
                            if (i == mutiItemDuplicate_No_RD.Count - 1)
                            {
                                mutiItemOff = mutiItemOff + "ID" + (mutiItemDuplicate_ID_RD[i] + 1).ToString() + "No." + (mutiItemDuplicate_No_RD[i] + 1).ToString();
                            }
                            else
                            {
                                mutiItemOff = mutiItemOff + "ID" + (mutiItemDuplicate_ID_RD[i] + 1).ToString() + "No." + (mutiItemDuplicate_No_RD[i] + 1).ToString() + ",";
                            }
                        }
                        FrmMain.MassageBox_Ex_Window(0, 2, this.FindResource("旧複数選択の置換に失敗しました").ToString() + "\r\n" + mutiItemOff);
                    }
                }
            }
            // 新複数選択の置換先が全て選択済みの場合のエラー出し
            if (Old_New_S_C)
            {
                if (Old_New_C_C)
                {
                    // Same test for the new table, with the _G and _N lists.
                    if (NewNonMatching_No_G.Count == 0 && NewDuplicate_No_G.Count > 0 || NewNonMatching_No_N.Count == 0 && NewDuplicate_No_N.Count > 0)
                    {
                        string mutiItemOff = "";
                        for (int i = 0; i < NewDuplicate_No_G.Count; i++)
                        {
                            if (i == NewDuplicate_No_G.Count - 1)
                            {
                                mutiItemOff = mutiItemOff + "No." + (NewDuplicate_No_G[i] + 1).ToString();
                            }
                            else
                            {
                                mutiItemOff = mutiItemOff + "No." + (NewDuplicate_No_G[i] + 1).ToString() + ",";
                            }
                        }
                        for (int i = 0; i < NewDuplicate_No_N.Count; i++)
                        {
                            if (i == NewDuplicate_No_N.Count - 1)
                            {
                                mutiItemOff = mutiItemOff + "ID" + (NewDuplicate_ID_N[i] + 1).ToString() + "No." + (NewDuplicate_No_N[i] + 1).ToString();
                            }
                            else
                            {
                                mutiItemOff = mutiItemOff + "ID" + (NewDuplicate_ID_N[i] + 1).ToString() + "No." + (NewDuplicate_No_N[i] + 1).ToString() + ",";
                            }
                        }
                        FrmMain.MassageBox_Ex_Window(0, 2, this.FindResource("複数選択の置換に失敗しました").ToString() + "\r\n" + mutiItemOff);
                    }
                }
            }

            // 旧複数選択の項目を複数選択以外に置換しようとした場合のエラー出し
            if (mutiItemFlg && !mutiItemFlg2)
            {
                // A multi-select search item with a non-multi-select replacement changes no bits,
                // because the move block needs mutiItemFlg2. Every entry holding the search bit is
                // listed as a failure instead.
                if (mutiItemMatching_ID_R.Count > 0 || mutiItemMatching_No_RD.Count > 0)
                {
                    string mutiItemOn = "";
                    for (int i = 0; i < mutiItemMatching_ID_R.Count; i++)
                    {
                        if (i == mutiItemMatching_ID_R.Count - 1)
                        {
                            mutiItemOn = mutiItemOn + "No." + (mutiItemMatching_ID_R[i] + 1).ToString();
                        }
                        else
                        {
                            mutiItemOn = mutiItemOn + "No." + (mutiItemMatching_ID_R[i] + 1).ToString() + ",";
                        }
                    }
                    for (int i = 0; i < mutiItemMatching_No_RD.Count; i++)
                    {
                        if (i == mutiItemMatching_No_RD.Count - 1)
                        {
                            mutiItemOn = mutiItemOn + "ID" + (mutiItemMatching_ID_RD[i] + 1).ToString() + "No." + (mutiItemMatching_No_RD[i] + 1).ToString();
                        }
                        else
                        {
                            mutiItemOn = mutiItemOn + "ID" + (mutiItemMatching_ID_RD[i] + 1).ToString() + "No." + (mutiItemMatching_No_RD[i] + 1).ToString() + ",";
                        }
                    }
                    FrmMain.MassageBox_Ex_Window(0, 2, this.FindResource("旧複数選択の置換に失敗しました").ToString() + "\r\n" + mutiItemOn);
                }
            }
            // 新複数選択の項目を複数選択以外に置換しようとした場合のエラー出し
            if (Old_New_S_C && !Old_New_C_C)
            {
                // The new-table counterpart lists every new entry holding the search bit. The
                // entry list is printed 1-based in the same format.
                if (NewSearch_No_G.Count > 0 || NewSearch_No_N.Count > 0)
                {
                    string mutiItemOn = "";
                    for (int i = 0; i < NewSearch_No_G.Count; i++)
                    {
                        if (i == NewSearch_No_G.Count - 1)
                        {
                            mutiItemOn = mutiItemOn + "No." + (NewSearch_No_G[i] + 1).ToString();
                        }
                        else
                        {
                            mutiItemOn = mutiItemOn + "No." + (NewSearch_No_G[i] + 1).ToString() + ",";
                        }
                    }
                    for (int i = 0; i < NewSearch_No_N.Count; i++)
                    {
                        if (i == NewSearch_No_N.Count - 1)
                        {
                            mutiItemOn = mutiItemOn + "ID" + (NewSearch_ID_N[i] + 1).ToString() + "No." + (NewSearch_No_N[i] + 1).ToString();
                        }
                        else
                        {
                            mutiItemOn = mutiItemOn + "ID" + (NewSearch_ID_N[i] + 1).ToString() + "No." + (NewSearch_No_N[i] + 1).ToString() + ",";
                        }
                    }
                    FrmMain.MassageBox_Ex_Window(0, 2, this.FindResource("複数選択の置換に失敗しました").ToString() + "\r\n" + mutiItemOn);
                }
            }
            // Closes the pair opened by Multi_CommandChange, after all multi-select edits and
            // messages. The onoff copy below runs after it.
            FrmMain.Multi_CommandChange_Reverse();
            // 新複数選択の置換先に検索項目の ON/OFF を引き継ぐ
            if (Old_New_S_C && Old_New_C_C)
            {
                // The target is resolved from replaceName and the source from searchName at the
                // same entry index. own false picks the group table and own true the named ID's
                // own table.
                for (int i = 0; i < NewNonMatching_No_G.Count; i++)
                {
                    this.NewMulti_Data(replaceName, NewNonMatching_No_G[i], false).onoff = this.NewMulti_Data(searchName, NewNonMatching_No_G[i], false).onoff;
                }
                for (int i = 0; i < NewNonMatching_No_N.Count; i++)
                {
                    this.NewMulti_Data(replaceName, NewNonMatching_No_N[i], true).onoff = this.NewMulti_Data(searchName, NewNonMatching_No_N[i], true).onoff;
                }
            }

            // 置換成功カウント
            int SuccessCount = 0;
            // Counts rewritten entries and moved multi-select entries. For example, No 2, No_N 1
            // and three moved old group entries give 6.
            SuccessCount = No.Count + No_N.Count + mutiItemNonMatching_ID_R.Count + NewNonMatching_No_G.Count + mutiItemNonMatching_No_RD.Count + NewNonMatching_No_N.Count;
            
            if (replaceFail)
            {
                SuccessCount = SuccessCount - No.Count;
            }
            // The NonMatching lists are filled even when the replacement is not a multi-select
            // name, since the scans run on the search side alone. Those entries were not moved, so
            // they are taken back out: in the example above, 6 - 3 = 3.
            if (!mutiItemFlg2)
            {
                SuccessCount = SuccessCount - mutiItemNonMatching_ID_R.Count;
                SuccessCount = SuccessCount - mutiItemNonMatching_No_RD.Count;
            }
            if (!Old_New_C_C)
            {
                SuccessCount = SuccessCount - NewNonMatching_No_G.Count;
                SuccessCount = SuccessCount - NewNonMatching_No_N.Count;
            }
            // 結果
            if (SuccessCount != 0)
            {
                // FindResource returns an object, and string concatenation calls its ToString,
                // giving text such as "3" followed by the localized suffix.
                S_C_Data.C_ResultMessage = SuccessCount.ToString() + this.FindResource("件置換しました");
                // リスト作成
                // 出力
                for (int result = 0; result < No.Count; result++)
                {
                    // Rewritten group entries are listed by their signalitem_out. Indexes below
                    // D_GFLG_NUM come from SelectFlgObject and the rest from SelectMiOIOObject.
                    if (No[result] < Common.D_GFLG_NUM)
                    {
                        ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.selectData_G.SelectFlgObject[No[result]].signalitem_out);
                        this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                    }
                    else if (No[result] >= Common.D_GFLG_NUM)
                    {
                        ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[No[result] - Common.D_GFLG_NUM].signalitem_out);
                        this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                    }
                }

                // 運転準備・通常出力
                for (int result2 = 0; result2 < No_N.Count; result2++)
                {
                    // Uses the same b numbering as the per-ID pass, with ID[result2] naming the
                    // ID.
                    if (No_N[result2] == 0)
                    {
                        ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.selectData_N[ID[result2]].SelectStartObject.signalitem_out);
                        this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                    }
                    else if (No_N[result2] <= Common.D_N1_OUT_NUM)
                    {
                        ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.selectData_N[ID[result2]].SelectOutObject[No_N[result2] - 1].signalitem_out);
                        this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                    }
                    else
                    {
                        ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.selectData_N[ID[result2]].SelectFlgObject[No_N[result2] - Common.D_N1_OUT_NUM - 1].signalitem_out);
                        this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                    }
                }
                
                // 複数選択の置換結果
                bool mutiItemSeted = false;
                // After the slot outputs, rows follow in this order: moved old group entries,
                // moved new group entries, moved old per-ID entries, moved new per-ID entries.
                // Each moved entry adds one row.
                if (No.Count != 0)
                {
                    mutiItemSeted = true;
                }
                if (mutiItemFlg)
                {
                    if (mutiItemFlg2 && mutiItemNonMatching_ID_R.Count > 0)
                    {
                        for (int j = 0; j < mutiItemNonMatching_ID_R.Count; j++)
                        {
                            if (!mutiItemSeted)
                            {
                                // signalOldMulti_G[entry] is the display item of old group entry
                                // entry; ID_R holds that entry index.
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_G[mutiItemNonMatching_ID_R[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                            if (mutiItemSeted)
                            {
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_G[mutiItemNonMatching_ID_R[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                        }
                    }
                }
                if (No.Count != 0 || mutiItemNonMatching_ID_R.Count != 0)
                {
                    mutiItemSeted = true;
                }
                if (Old_New_S_C)
                {
                    if (Old_New_C_C && NewNonMatching_No_G.Count > 0)
                    {
                        for (int j = 0; j < NewNonMatching_No_G.Count; j++)
                        {
                            if (!mutiItemSeted)
                            {
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_G[NewNonMatching_No_G[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                            if (mutiItemSeted)
                            {
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_G[NewNonMatching_No_G[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                        }
                    }
                }
                if (No.Count != 0)
                {
                    mutiItemSeted = true;
                }
                if (mutiItemFlg)
                {
                    if (mutiItemFlg2 && mutiItemNonMatching_No_RD.Count > 0)
                    {
                        for (int j = 0; j < mutiItemNonMatching_No_RD.Count; j++)
                        {
                            if (!mutiItemSeted)
                            {
                                // Per-ID old entries are shown through signalOldMulti_N[zero-based
                                // ID][entry].
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_N[mutiItemNonMatching_ID_RD[j]][mutiItemNonMatching_No_RD[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                            if (mutiItemSeted)
                            {
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_N[mutiItemNonMatching_ID_RD[j]][mutiItemNonMatching_No_RD[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                        }
                    }
                }
                if (No.Count != 0 || mutiItemNonMatching_No_RD.Count != 0)
                {
                    mutiItemSeted = true;
                }
                if (Old_New_S_C)
                {
                    if (Old_New_C_C && NewNonMatching_No_N.Count > 0)
                    {
                        for (int j = 0; j < NewNonMatching_No_N.Count; j++)
                        {
                            if (!mutiItemSeted)
                            {
                                // Per-ID new entries are shown through signalNewMulti_N[zero-based
                                // ID][entry].
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_N[NewNonMatching_ID_N[j]][NewNonMatching_No_N[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                            if (mutiItemSeted)
                            {
                                ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_N[NewNonMatching_ID_N[j]][NewNonMatching_No_N[j]]);
                                this.viewItems_selitem_lst_Chikann.Add(ch_BlockItem_);
                            }
                        }
                    }
                }
            }

            // Runs on every path that reaches the end, including a run with SuccessCount 0 and an
            // empty list. Only the two early returns skip it.
            MainWindow.undo_redo_setting(); // アンドゥ＆リドゥ処理
        }


        // 検索と置換ボタンコントロール
        public bool inputbox_checkSetting_Search(CommonData.SignalItem signalItem, CommonData.SelectedData programData, ObservableCollection<ListClass> viewItems) // 多条件
        {
            // Checks one group entry against signalItem.strCommand. A hit in slot 1 or 2 sets ON1
            // or ON2 to 2, and a hit in slot 3 or 4 sets OFF1 or OFF2 to 2 after the INIT and
            // timer rules below. A surviving hit adds the entry's signalitem_out row to viewItems
            // once. Returns whether the row was added.
            bool errflg = false;
            string resutlComand = signalItem.strCommand;
            // The row is built before any test but added only if errflg is true at the end, so an
            // entry gives at most one row.
            ListClass ch_BlockItem_ = this.ListClass_Make(programData.signalitem_out);

            // パラメータ 1 検索結果
            if (programData.signalitem_1.strCommand == resutlComand)
            {
                // Slots 1 and 2 match on the command alone; no period check applies to them.
                programData.ON1 = 2;
                errflg = true;

            }
            // パラメータ 2 
            if (programData.signalitem_2.strCommand == resutlComand)
            {
                programData.ON2 = 2;
                errflg = true;
            }
            // パラメータ 3
            if (programData.signalitem_3.strCommand == resutlComand)
            {
                // Slot 3 is ignored entirely when the search item's strName_origin is exactly
                // INIT.
                if (signalItem.strName_origin != "INIT")
                {
                    programData.OFF1 = 2;
                    errflg = true;
                    // For a timer search item, slot 3 stays marked only when strPeriod2 holds the
                    // code paired with it below: T1 with FE00, T2 with FE01, TPTimer1 to TPTimer16
                    // with FF11 to FF20. For example, searching T2 with strPeriod2 "FE00" clears
                    // OFF1.
                    if (signalItem.strName_origin == "T1" || signalItem.strName_origin == "T2" || signalItem.strName_origin.Contains("TPTimer"))
                    {
                        if (programData.strPeriod2 == "FE00" && signalItem.strName_origin == "T1")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FE01" && signalItem.strName_origin == "T2")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF11" && signalItem.strName_origin == "TPTimer1")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF12" && signalItem.strName_origin == "TPTimer2")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF13" && signalItem.strName_origin == "TPTimer3")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF14" && signalItem.strName_origin == "TPTimer4")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF15" && signalItem.strName_origin == "TPTimer5")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF16" && signalItem.strName_origin == "TPTimer6")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF17" && signalItem.strName_origin == "TPTimer7")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF18" && signalItem.strName_origin == "TPTimer8")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF19" && signalItem.strName_origin == "TPTimer9")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF1A" && signalItem.strName_origin == "TPTimer10")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF1B" && signalItem.strName_origin == "TPTimer11")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF1C" && signalItem.strName_origin == "TPTimer12")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF1D" && signalItem.strName_origin == "TPTimer13")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF1E" && signalItem.strName_origin == "TPTimer14")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF1F" && signalItem.strName_origin == "TPTimer15")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod2 == "FF20" && signalItem.strName_origin == "TPTimer16")
                        {
                            programData.OFF1 = 2;
                            errflg = true;
                        }
                        else
                        {
                            // errflg is overwritten rather than combined. A clear here also drops
                            // a hit from slots 1 or 2 out of the row list, while their ON1 or ON2
                            // value stays at 2.
                            programData.OFF1 = 0;
                            errflg = false;
                        }
                    }
                    else if (programData.strPeriod2 == "FE00" || programData.strPeriod2 == "FE01" || programData.strPeriod2 == "FF11" || programData.strPeriod2 == "FF15" || programData.strPeriod2 == "FF19" || programData.strPeriod2 == "FF1D"
                        || programData.strPeriod2 == "FF12" || programData.strPeriod2 == "FF16" || programData.strPeriod2 == "FF1A" || programData.strPeriod2 == "FF1E" || programData.strPeriod2 == "FF13" || programData.strPeriod2 == "FF17" || programData.strPeriod2 == "FF1B" || programData.strPeriod2 == "FF1F" || programData.strPeriod2 == "FF14"
                        || programData.strPeriod2 == "FF18" || programData.strPeriod2 == "FF1C" || programData.strPeriod2 == "FF20")
                    {
                        // A non-timer search item whose command matches slot 3 is not a hit when
                        // strPeriod2 holds any of the timer codes listed here. Such a slot is
                        // reserved for the timer whose code it carries.
                        programData.OFF1 = 0;
                        errflg = false;
                    }
                }
            }
            // パラメータ 4
            if (programData.signalitem_4.strCommand == resutlComand)
            {
                // Slot 4 repeats the slot 3 rules with OFF2 and strPeriod4. A clear there also
                // overrides any earlier hit in errflg.
                if (signalItem.strName_origin != "INIT")
                {
                    programData.OFF2 = 2;
                    errflg = true;
                    if (signalItem.strName_origin == "T1" || signalItem.strName_origin == "T2" || signalItem.strName_origin.Contains("TPTimer"))
                    {
                        if (programData.strPeriod4 == "FE00" && signalItem.strName_origin == "T1")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FE01" && signalItem.strName_origin == "T2")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF11" && signalItem.strName_origin == "TPTimer1")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF12" && signalItem.strName_origin == "TPTimer2")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF13" && signalItem.strName_origin == "TPTimer3")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF14" && signalItem.strName_origin == "TPTimer4")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF15" && signalItem.strName_origin == "TPTimer5")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF16" && signalItem.strName_origin == "TPTimer6")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF17" && signalItem.strName_origin == "TPTimer7")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF18" && signalItem.strName_origin == "TPTimer8")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF19" && signalItem.strName_origin == "TPTimer9")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF1A" && signalItem.strName_origin == "TPTimer10")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF1B" && signalItem.strName_origin == "TPTimer11")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF1C" && signalItem.strName_origin == "TPTimer12")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF1D" && signalItem.strName_origin == "TPTimer13")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF1E" && signalItem.strName_origin == "TPTimer14")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF1F" && signalItem.strName_origin == "TPTimer15")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else if (programData.strPeriod4 == "FF20" && signalItem.strName_origin == "TPTimer16")
                        {
                            programData.OFF2 = 2;
                            errflg = true;
                        }
                        else
                        {
                            programData.OFF2 = 0;
                            errflg = false;
                        }
                    }
                    else if (programData.strPeriod4 == "FE00" || programData.strPeriod4 == "FE01" || programData.strPeriod4 == "FF11" || programData.strPeriod4 == "FF15" || programData.strPeriod4 == "FF19" || programData.strPeriod4 == "FF1D"
                        || programData.strPeriod4 == "FF12" || programData.strPeriod4 == "FF16" || programData.strPeriod4 == "FF1A" || programData.strPeriod4 == "FF1E" || programData.strPeriod4 == "FF13" || programData.strPeriod4 == "FF17" || programData.strPeriod4 == "FF1B" || programData.strPeriod4 == "FF1F" || programData.strPeriod4 == "FF14"
                        || programData.strPeriod4 == "FF18" || programData.strPeriod4 == "FF1C" || programData.strPeriod4 == "FF20")
                    {
                        programData.OFF2 = 0;
                        errflg = false;
                    }
                }
            }

                // 結果登録
                if (errflg )
                {
                // One row per entry, however many slots matched. Search_Pro does not read the
                // return value.
                viewItems.Add(ch_BlockItem_);
            }
            return errflg;
        }
        /// <summary>
        /// Per-ID counterpart of inputbox_checkSetting_Search. It compares strCommand_SiO, does not
        /// exclude INIT from slots 3 and 4, and applies the timer rule only to FE00 and FE01.
        /// </summary>
        public bool inputbox_checkSetting_Search_N(CommonData.SignalItem signalItem, CommonData.SelectedData_N programData, ObservableCollection<ListClass> viewItems) // 多条件
        {
            bool errflg = false;
            // Per-ID slots are compared by strCommand_SiO, so an item with only a group strCommand
            // never matches here.
            string resutlComand = signalItem.strCommand_SiO;
            ListClass ch_BlockItem_ = this.ListClass_Make(programData.signalitem_out);
            // パラメータ 1 検索結果
            if (programData.signalitem_1.strCommand_SiO == resutlComand)
            {
                programData.ON1 = 2;
                errflg = true;
            }

            // パラメータ 2 
            if (programData.signalitem_2.strCommand_SiO == resutlComand)
            {
                programData.ON2 = 2;
                errflg = true;
            }
            // パラメータ 3
            if (programData.signalitem_3.strCommand_SiO == resutlComand)
            {
                // Slot 3 is marked first and then narrowed by the timer rule, as in the group
                // version.
                programData.OFF1 = 2;
                errflg = true;
                // The timer test is by substring. Any strName_origin containing T1 or T2 counts,
                // but one that also contains OUT never does.
                if ((signalItem.strName_origin.Contains("T1") || signalItem.strName_origin.Contains("T2")) && !signalItem.strName_origin.Contains("OUT"))
                {
                    if (programData.strPeriod2 == "FE00" && signalItem.strName_origin.Contains("T1"))
                    {
                        programData.OFF1 = 2;
                        errflg = true;
                    }
                    else if (programData.strPeriod2 == "FE01" && signalItem.strName_origin.Contains("T2"))
                    {
                        programData.OFF1 = 2;
                        errflg = true;
                    }
                    else
                    {
                        // As in the group version, a clear here overwrites errflg and removes an
                        // earlier slot 1 or 2 hit from the row list.
                        programData.OFF1 = 0;
                        errflg = false;
                    }
                }
                else if (programData.strPeriod2 == "FE00" || programData.strPeriod2 == "FE01")
                {
                    // A non-timer item never matches a slot whose strPeriod2 is FE00 or FE01. The
                    // FF timer codes are not considered in the per-ID version.
                    programData.OFF1 = 0;
                    errflg = false;
                }
            }

            // パラメータ 4
            if (programData.signalitem_4.strCommand_SiO == resutlComand)
            {
                
                // Slot 4 repeats the slot 3 rules with OFF2 and strPeriod4.
                programData.OFF2 = 2;
                errflg = true;
                if ((signalItem.strName_origin.Contains("T1") || signalItem.strName_origin.Contains("T2")) && !signalItem.strName_origin.Contains("OUT"))
                {
                    if (programData.strPeriod4 == "FE00" && signalItem.strName_origin.Contains("T1"))
                    {
                        programData.OFF2 = 2;
                        errflg = true;
                    }
                    else if (programData.strPeriod4 == "FE01" && signalItem.strName_origin.Contains("T2"))
                    {
                        programData.OFF2 = 2;
                        errflg = true;
                    }
                    else
                    {
                        programData.OFF2 = 0;
                        errflg = false;
                    }
                }
                else if (programData.strPeriod4 == "FE00" ||programData.strPeriod4 == "FE01")
                {
                    programData.OFF2= 0;
                    errflg = false;
                }
            }
                 
            // 結果登録
            if (errflg )
            {
                // One row per entry, added only if the final errflg is true.
                viewItems.Add(ch_BlockItem_);
            }
            return errflg;
        }
        /// <summary>
        /// Rewrites each slot of programData whose strCommand equals searchCommand, through
        /// FrmMain.SignalItem_Command_Change_G. Returns true if any slot was rewritten. replaceFail
        /// is set when slot 3 or 4 matched but could not take the replacement.
        /// </summary>
        public bool inputbox_checkSetting_replace(string searchCommand , string replaceCommand , out CommonData.SelectedData transferData , out bool replaceFail, CommonData.SelectedData programData) // 多条件
        {
            bool errflg = false;

            replaceFail = false;

            // transferData starts as programData, and the slot assignments below go through it.
            transferData = programData;
            
            // パラメータ 1
            if (transferData.signalitem_1.strCommand == searchCommand)
            {
                // Slots 1 and 2 get the replacement built with false and an empty period.
                transferData.signalitem_1 = FrmMain.SignalItem_Command_Change_G(replaceCommand, false , "");
                errflg = true;
            }

            // パラメータ 2
            if (transferData.signalitem_2.strCommand == searchCommand)
            {
                transferData.signalitem_2 = FrmMain.SignalItem_Command_Change_G(replaceCommand, false, "");
                errflg = true;
            }

            // パラメータ 3
            if (transferData.signalitem_3.strCommand == searchCommand)
            {
                // Slots 3 and 4 refuse the replacement command "1002": the slot keeps its old item
                // and only replaceFail is set. Slots 1 and 2 accept any command.
                if (replaceCommand == "1002")   //RUNが選択されていた場合
                {
                    replaceFail = true;
                }
                else
                {
                    // Slots 3 and 4 pass true and their own period (strPeriod2 or strPeriod4), so
                    // the builder receives the slot's period value.
                    transferData.signalitem_3 = FrmMain.SignalItem_Command_Change_G(replaceCommand, true, transferData.strPeriod2);
                    errflg = true;
                }
            }

            // パラメータ 4
            if (transferData.signalitem_4.strCommand == searchCommand)
            {
                if (replaceCommand == "1002")   //RUNが選択されていた場合
                {
                    replaceFail = true;
                }
                else
                {
                    transferData.signalitem_4 = FrmMain.SignalItem_Command_Change_G(replaceCommand, true, transferData.strPeriod4);
                    errflg = true;
                }
            }
            // Can return true together with replaceFail true, for example when slot 1 was
            // rewritten and slot 4 refused. The caller records both.
            return errflg;
        }
        /// <summary>
        /// Per-ID counterpart that compares strCommand_SiO and builds replacements with
        /// SignalItem_Command_Change_N for the given ID. The slot rules are the same, including the
        /// "1002" refusal on slots 3 and 4.
        /// </summary>
        public bool inputbox_checkSetting_replace_N(string searchCommand, string replaceCommand, out CommonData.SelectedData_N transferData, out bool replaceFail, CommonData.SelectedData_N programData, int Id) // 多条件
        {
            bool errflg = false;

            replaceFail = false;

            transferData = programData;

            // パラメータ 1
            if (transferData.signalitem_1.strCommand_SiO == searchCommand)
            {
                // Only the command and the ID are passed. No slot in the per-ID version hands a
                // period to the builder.
                transferData.signalitem_1 = FrmMain.SignalItem_Command_Change_N(replaceCommand, Id);
                errflg = true;
            }

            // パラメータ 2
            if (transferData.signalitem_2.strCommand_SiO == searchCommand)
            {
                transferData.signalitem_2 = FrmMain.SignalItem_Command_Change_N(replaceCommand, Id);
                errflg = true;
            }

            // パラメータ 3
            if (transferData.signalitem_3.strCommand_SiO == searchCommand)
            {
                if (replaceCommand == "1002")   //RUNが選択されていた場合
                {
                    replaceFail = true;
                }
                else
                {
                    transferData.signalitem_3 = FrmMain.SignalItem_Command_Change_N(replaceCommand, Id);
                    errflg = true;
                }
            }

            // パラメータ 4
            if (transferData.signalitem_4.strCommand_SiO == searchCommand)
            {
                if (replaceCommand == "1002")   //RUNが選択されていた場合
                {
                    replaceFail = true;
                }
                else
                {
                    transferData.signalitem_4 = FrmMain.SignalItem_Command_Change_N(replaceCommand, Id);
                    errflg = true;
                }
            }
            return errflg;
        }

        // Old→New 選択項目の切り替え1
        private bool[] multiselectCheckGFLAG(string multiselect, bool[] checkList, int mode)
        {
            // Decodes an entry string's GFLAG bits into checkList and returns the same array. Mode
            // 1 reads the 32 hex characters at indexes 32 down to 1, each giving four positions
            // lowest bit first. Mode 2 reads 16 two-digit bytes from index 1, where byte k's bit b
            // sets position 8k + b. Any other mode returns checkList unchanged.
            string bitString = "";
            if (mode == 1)
            {
                int Num = 0;
                int sNum = 0;
                string[] str = new string[Common.D_GFLG_NUM];
                // Character 32 fills positions 0 to 3 and character 1 fills positions 124 to 127.
                // For example, character 32 being "9" (1001) sets positions 0 and 3 and clears 1
                // and 2.
                for (int i = 0 + 32; i > 0; i--)
                {
                    str[Num] = multiselect.Substring(i, 1);
                    // MSB, ......, 2, 1, 0
                    bitString = Convert.ToString(Convert.ToInt32(str[Num], 16), 2).PadLeft(4, '0');
                    // j runs from the last binary digit to the first, so the nibble's least
                    // significant bit is written first. PadLeft(4) above keeps a small value such
                    // as 1 ("0001") at four positions.
                    for (int j = bitString.Length - 1; j >= 0; j--)
                    {
                        if (bitString.Substring(j, 1) == "0")
                        {
                            checkList[sNum] = false;
                        }
                        else
                        {
                            checkList[sNum] = true;
                        }
                        sNum++;
                    }
                    Num++;
                }
                return checkList;
            }
            else if (mode == 2)
            {
                // Reads 16 byte pairs at indexes 1, 3, ..., 31, the same layout that
                // multiselectSaveGFLAG writes in mode 2.
                for (int oldNum = 0; oldNum < 16; oldNum++)   // GFLAG 1～128（保存と同じ16バイト）
                {
                    bitString = multiselect.Substring(0 + 1 + (oldNum * 2), 2);
                    //bitString変換処理
                    for (int checkNum = 0; checkNum < 8; checkNum++)//0~7
                    {
                        // For example, byte "05" at oldNum 0 sets positions 0 and 2 and clears
                        // positions 1 and 3 to 7.
                        if ((Convert.ToInt64(bitString, 16) & (1 << checkNum)) > 0)
                        {
                            checkList[checkNum + (oldNum * 8)] = true;
                        }
                        else
                        {
                            checkList[checkNum + (oldNum * 8)] = false;
                        }
                    }

                }
                return checkList;
            }
            return checkList;
        }
        /// <summary>
        /// Decodes the 16 IN bits. Mode 1 reads hex characters 4 down to 1, with character 4 giving
        /// positions 0 to 3. Mode 2 reads the bytes at indexes 1 and 3, with the byte at 3 giving
        /// positions 8 to 15. Positions from 16 on keep their previous values.
        /// </summary>
        private bool[] multiselectCheckIN(string multiselect, bool[] checkList , int mode)
        {
            string bitString = "";
            if (mode == 1)
            {
                int Num = 0;
                int sNum = 0;
                string[] str = new string[Common.D_N1_IN_NUM];
                // Character 4 is the lowest nibble. For example, "0201" at indexes 1 to 4 sets
                // positions 0 and 9.
                for (int i = 0 + 4; i > 0; i--)
                {
                    str[Num] = multiselect.Substring(i, 1);
                    // MSB, ......, 2, 1, 0
                    bitString = Convert.ToString(Convert.ToInt32(str[Num], 16), 2).PadLeft(4, '0');
                    for (int j = bitString.Length - 1; j >= 0; j--)
                    {
                        if (bitString.Substring(j, 1) == "0")
                        {
                            checkList[sNum] = false;
                        }
                        else
                        {
                            checkList[sNum] = true;
                        }
                        sNum++;
                    }
                    Num++;
                }
                return checkList;
            }
            else if (mode == 2)
            {
                // Two byte pairs at indexes 1 and 3, little end first. "0102" sets positions 0 and
                // 9.
                for (int oldNum = 0; oldNum < 2; oldNum++)
                {
                    bitString = multiselect.Substring(0 + 1 + (oldNum * 2), 2);
                    //bitString変換処理
                    for (int checkNum = 0; checkNum < 8; checkNum++)//0~7
                    {
                        if ((Convert.ToInt64(bitString, 16) & (1 << checkNum)) > 0)
                        {
                            checkList[checkNum + (oldNum * 8)] = true;
                        }
                        else
                        {
                            checkList[checkNum + (oldNum * 8)] = false;
                        }
                    }

                }
                return checkList;
            }
            return checkList;
        }
        /// <summary>
        /// OUT bits follow the IN field. Mode 1 reads characters 8 down to 5 and mode 2 the bytes
        /// at indexes 5 and 7. Positions fill the same way as for IN.
        /// </summary>
        private bool[] multiselectCheckOUT(string multiselect, bool[] checkList, int mode)
        {
            string bitString = "";
            if (mode == 1)
            {
                int Num = 0;
                int sNum = 0;
                string[] str = new string[Common.D_N1_OUT_NUM];
                // Character 8 gives positions 0 to 3 and character 5 gives positions 12 to 15.
                for (int i = 0 + 8; i > 0 + 4; i--)
                {
                    str[Num] = multiselect.Substring(i, 1);
                    // MSB, ......, 2, 1, 0
                    bitString = Convert.ToString(Convert.ToInt32(str[Num], 16), 2).PadLeft(4, '0');
                    for (int j = bitString.Length - 1; j >= 0; j--)
                    {
                        if (bitString.Substring(j, 1) == "0")
                        {
                            checkList[sNum] = false;
                        }
                        else
                        {
                            checkList[sNum] = true;
                        }
                        sNum++;
                    }
                    Num++;
                }
                return checkList;
            }
            else if (mode == 2)
            {
                for (int oldNum = 0; oldNum < 2; oldNum++)
                {
                    // The byte at index 5 gives positions 0 to 7 and the byte at index 7 positions
                    // 8 to 15.
                    bitString = multiselect.Substring(0 + 5 + (oldNum * 2), 2);
                    //bitString変換処理
                    for (int checkNum = 0; checkNum < 8; checkNum++)//0~7
                    {
                        if ((Convert.ToInt64(bitString, 16) & (1 << checkNum)) > 0)
                        {
                            checkList[checkNum + (oldNum * 8)] = true;
                        }
                        else
                        {
                            checkList[checkNum + (oldNum * 8)] = false;
                        }
                    }

                }
                return checkList;
            }
            return checkList;
        }
        /// <summary>
        /// FLAG bits follow the OUT field from index 9. Mode 1 reads 64 characters, 72 down to 9,
        /// for 256 positions. Mode 2 reads as many whole bytes as the string holds after index 9.
        /// </summary>
        private bool[] multiselectCheckFLAG(string multiselect, bool[] checkList, int mode)
        {
            string bitString = "";
            if (mode == 1)
            {
                int Num = 0;
                int sNum = 0;
                string[] str = new string[Common.D_N1_FLG_NUM]; 
                // Character 72 gives positions 0 to 3 and character 9 gives positions 252 to 255.
                for (int i = 0 + 72; i > 0 + 8; i--)
                {
                    str[Num] = multiselect.Substring(i, 1);
                    // MSB, ......, 2, 1, 0
                    bitString = Convert.ToString(Convert.ToInt32(str[Num], 16), 2).PadLeft(4, '0');
                    for (int j = bitString.Length - 1; j >= 0; j--)
                    {
                        if (bitString.Substring(j, 1) == "0")
                        {
                            checkList[sNum] = false;
                        }
                        else
                        {
                            checkList[sNum] = true;
                        }
                        sNum++;
                    }
                    Num++;
                }
                return checkList;
            }
            else if (mode == 2)
            {
                // The byte count is derived from the string length. For example, a 73-character
                // string gives (73 - 9) / 2 = 32 bytes, that is 256 positions.
                for (int oldNum = 0; oldNum < ((multiselect.Length - 9) / 2); oldNum++)
                {
                    bitString = multiselect.Substring(0 + 9 + (oldNum * 2), 2);
                    //bitString変換処理
                    for (int checkNum = 0; checkNum < 8; checkNum++)//0~7
                    {
                        // Positions beyond checkList's end are skipped, so a string holding more
                        // bytes than the array has room for does not overrun it.
                        if (checkNum + (oldNum * 8) < checkList.Length)
                        {
                            if ((Convert.ToInt64(bitString, 16) & (1 << checkNum)) > 0)
                            {
                                checkList[checkNum + (oldNum * 8)] = true;
                            }
                            else
                            {
                                checkList[checkNum + (oldNum * 8)] = false;
                            }
                        }
                    }

                }
                return checkList;
            }
            return checkList;
        }

        // New→Old 選択項目の切り替え
        private string multiselectSaveGFLAG(string multiselect, bool[] checkList, int mode)
        {
            // Encodes checkList back into GFLAG hex. Mode 1 writes byte k (positions 8k to 8k+7)
            // to transfer[15 - k], highest byte first, the order mode 1 of multiselectCheckGFLAG
            // reads. Mode 2 writes it to transfer[k], the order mode 2 reads. transfer has 16
            // bytes, so positions from 128 on are not written.
            string bitString = "";

            // 16進で256bitを1bit間隔で追加する値
            int[] transfer = new int[16];
            // Any mode other than 1 or 2 leaves transfer all zero, so every GFLAG bit of the
            // result is cleared.
            if (mode == 1)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < (Common.D_GFLG_NUM / 8); k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            // For example, positions 0 and 9 set in mode 1 give transfer[15] = 1
                            // and transfer[14] = 2, written last and second to last.
                            transfer[15 - k] = transfer[15 - k] + (1 << i);
                        }
                    }
                }
            }
            else if (mode == 2)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < 16; k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            transfer[k] = transfer[k] + (1 << i);
                        }
                    }
                }

            }

            // newの先頭1文字
            bitString = multiselect.Substring(0, 1);

            // Each byte becomes two uppercase hex digits after the kept first character, 32 digits
            // in all.
            for (int i = 0; i < transfer.Length; i++)
            {
                bitString = bitString + transfer[i].ToString("X2");
            }
            // newの結合
            bitString = bitString + multiselect.Substring(9 + transfer.Length * 2, multiselect.Length - (9 + transfer.Length * 2));
   
            // 256bit以下を0にして既存のデータを上書き
            bitString = bitString.PadRight(Common.D_BIT_DEFAULT.Length, '0');
            // The kept tail starts at index 41 (9 + 16 * 2). The result is then right-padded with
            // '0' up to the length of Common.D_BIT_DEFAULT.
            return bitString;
        }
        /// <summary>
        /// Encodes the 16 IN bits into indexes 1 to 4 and keeps the other characters. For example,
        /// positions 0 and 9 give "0201" in mode 1 and "0102" in mode 2, the layouts
        /// multiselectCheckIN reads back.
        /// </summary>
        private string multiselectSaveIN(string multiselect, bool[] checkList ,int mode)
        {
            string bitString = "";

            // 16進で256bitを1bit間隔で追加する値
            int[] transfer = new int[2];
            if (mode == 1)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < (Common.D_N1_IN_NUM / 8); k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            // Mode 1 puts byte 0 in transfer[1], so the lowest byte comes last in
                            // the string.
                            transfer[1 - k] = transfer[1 - k] + (1 << i);
                        }
                    }
                }
            }
            else if (mode == 2)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < 2; k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            transfer[k] = transfer[k] + (1 << i);
                        }
                    }
                }

            }

            // newの先頭1文字
            bitString = multiselect.Substring(0, 1);

            for (int i = 0; i < transfer.Length; i++)
            {
                bitString = bitString + transfer[i].ToString("X2");
            }
            // newの結合
            bitString = bitString + multiselect.Substring(0 + 5, multiselect.Length - 5);

            // The first character and everything from index 5 are copied unchanged, so the result
            // has the same length as the input.
            return bitString;
        }
        /// <summary>
        /// Encodes the 16 OUT bits into indexes 5 to 8. The first five characters, which include
        /// the IN field, and everything from index 9 are copied unchanged.
        /// </summary>
        private string multiselectSaveOUT(string multiselect, bool[] checkList, int mode)
        {
            string bitString = "";

            // 16進で256bitを1bit間隔で追加する値
            int[] transfer = new int[2];
            if (mode == 1)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < (Common.D_N1_OUT_NUM / 8); k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            // Mode 1 reverses the byte order as for IN, matching
                            // multiselectCheckOUT mode 1.
                            transfer[1 - k] = transfer[1 - k] + (1 << i);
                        }
                    }
                }
            }
            else if (mode == 2)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < 2; k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            transfer[k] = transfer[k] + (1 << i);
                        }
                    }
                }
            }
            // newの先頭5文字
            bitString = multiselect.Substring(0, 5);

            for (int i = 0; i < transfer.Length; i++)
            {
                bitString = bitString + transfer[i].ToString("X2");
            }
            // newの結合
            bitString = bitString + multiselect.Substring(0 + 9, multiselect.Length - 9);

            // Same length as the input, with only the OUT field replaced.
            return bitString;
        }
        /// <summary>
        /// Encodes up to 256 FLAG bits into indexes 9 to 72. The first nine characters (prefix, IN
        /// and OUT fields) and everything from index 73 are copied unchanged.
        /// </summary>
        private string multiselectSaveFLAG(string multiselect, bool[] checkList, int mode)
        {
            string bitString = "";

            // 16進で256bitを1bit間隔で追加する値
            int[] transfer = new int[32];
            if (mode == 1)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < (Common.D_N1_FLG_NUM / 8); k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            // Mode 1 puts byte k at transfer[31 - k], highest byte first, for
                            // D_N1_FLG_NUM / 8 bytes. Mode 2 writes all 32 bytes in order.
                            transfer[31 - k] = transfer[31 - k] + (1 << i);
                        }
                    }
                }
            }
            else if (mode == 2)
            {
                // 16進256ビットの切り替え
                for (int k = 0; k < 32; k++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (checkList[i + (k * 8)] == true)
                        {
                            transfer[k] = transfer[k] + (1 << i);
                        }
                    }
                }

            }

            // newの先頭9文字
            bitString = multiselect.Substring(0, 9);

            for (int i = 0; i < transfer.Length; i++)
            {
                bitString = bitString + transfer[i].ToString("X2");
            }
            // newの結合
            bitString = bitString + multiselect.Substring(9 + transfer.Length * 2, multiselect.Length - (9 + transfer.Length * 2));

            // The tail is copied from index 73 (9 + 32 * 2), so the result keeps the input's
            // length.
            return bitString;
        }
        // 新複数選択 No.entry の中の項目（GFLAG5、ID.2 IN3 など）のデータ（own: ID の新複数選択）
        private CommonData.Multi_Data NewMulti_Data(string name, int entry, bool own)
        {
            // Finds a new multi-select item's data from a name such as "ID.2 IN3" or "GFLAG5". For
            // "ID.2 IN3", kind is IN, no is 3 - 1 = 2 and id is 2 - 1 = 1. own true reads
            // selectData_N[1].newMultiData[entry].IN_Data[2]; own false reads the group's
            // IN_Data[1][2]. First throws if the name contains none of IN, OUT or FLAG.
            string kind = switchStrings_S.First(s => name.Contains(s));
            int no = Int32.Parse(numberTake(name.Substring(name.IndexOf(kind)))) - 1;
            if (name.Contains("GFLAG"))
            {
                // GFLAG names carry no ID, so the group's GFLAG_Data is indexed by the bit number
                // alone.
                return MainWindow.m_CommonData.selectData_G.newMultiData[entry].GFLAG_Data[no];
            }
            // The ID is read from five characters starting at "ID", so the name must have at least
            // that many characters from there on.
            int id = Int32.Parse(numberTake(name.Substring(name.IndexOf("ID"), 5))) - 1;
            if (own)
            {
                CommonData.MultiData_N n = MainWindow.m_CommonData.selectData_N[id].newMultiData[entry];
                return (kind == "IN" ? n.IN_Data : kind == "OUT" ? n.OUT_Data : n.FLAG_Data)[no];
            }
            CommonData.MultiData_G g = MainWindow.m_CommonData.selectData_G.newMultiData[entry];
            return (kind == "IN" ? g.IN_Data : kind == "OUT" ? g.OUT_Data : g.FLAG_Data)[id][no];
        }

        // 項目名から数字の切り出し
        private string numberTake(string txt)
        {
            // Keeps only the digits of txt. When txt contains "(", only the part before it counts:
            // "ID.001(003)" gives "001", "GFLAG5" gives "5" and "IN12" gives "12". Text without
            // digits gives "", which the int.Parse and Int32.Parse callers reject with a
            // FormatException.
            string numberTake = "";
            
            // ID.001を除いて取得
            if (!txt.Contains("("))
            {
                numberTake = Regex.Replace(txt, "[^0-9]", "");
            }
            // ID.001(003)に該当する文字を含む場合
            if (txt.Contains("("))
            {
                numberTake = txt.Substring(0, txt.IndexOf("("));
                numberTake = Regex.Replace(numberTake, "[^0-9]", "");
            }
            
            return numberTake;
        }

        // 文字変換
        private string txtChangeCommand(string txt)
        {
            // Turns an item label into a four-digit uppercase hex command through KindOfItem. An
            // unrecognized label gives "".
            string outcome = "";
            // 項目切り替え
            int kind = 0;
            kind = KindOfItem(txt);
            // 項目分け
            switch (kind)
            {
                // INIT
                case (int)Kind.INIT:
                    // INIT, RUN, the time label, T1 and T2 map to fixed codes. The numbered kinds
                    // add an offset to the label's number.
                    outcome = "1002";
                    break;
                // RUN
                case (int)Kind.RUN:
                    outcome = "1001";
                    break;
                // 時間
                case (int)Kind.時間:
                    outcome = "00D3";
                    break;
                // T1
                case (int)Kind.T1:
                    outcome = "FE00";
                    break;
                // T2
                case (int)Kind.T2:
                    outcome = "FE01";
                    break;
                // IN
                case (int)Kind.IN:
                    // The label's digits are read as decimal and written as four hex digits: IN 5
                    // gives "0005" and IN 12 gives "000C".
                    outcome = (int.Parse(this.numberTake(txt))).ToString("X4");
                    break;
                // OUT
                case (int)Kind.OUT:
                    // The offset here is decimal 100, so OUT 5 becomes 105 and is written "0069".
                    outcome = (int.Parse(this.numberTake(txt)) + 100).ToString("X4");
                    break;
                // FLAG
                case (int)Kind.FLAG:
                    // The offset is hex 0x100, so FLAG 5 becomes 261 and is written "0105".
                    outcome = (int.Parse(this.numberTake(txt)) + 0x100).ToString("X4");
                    break;
                // 複数選択
                case (int)Kind.複数選択:
                    // Multi-select number 3 becomes 0x2003, written "2003".
                    outcome = (int.Parse(this.numberTake(txt)) + 0x2000).ToString("X4");
                    break;
                // Ether
                case (int)Kind.Ether:
                    // Ether 1 becomes 0x1100, written "1100".
                    outcome = (int.Parse(this.numberTake(txt)) + 0x10FF).ToString("X4");
                    break;
                // 新複数選択
                case (int)Kind.新複数選択:
                    // New multi-select number 1 becomes 0x2101, written "2101".
                    outcome = (int.Parse(this.numberTake(txt)) + 0x2100).ToString("X4");
                    break;
            }

            return outcome;
        }

        // 文言から切り替え
        private int KindOfItem(string txt)
        {
            // Classifies a label. Exact names are tested first, then substrings in the order IN,
            // OUT, FLAG, new multi-select, multi-select, Ether. A label matching none returns 0.
            int kindOfItem = 0;
            // INIT
            if (txt == "INIT")
            {
                kindOfItem = (int)Kind.INIT;
                return kindOfItem;
            }
            else if (txt == "RUN")
            {
                kindOfItem = (int)Kind.RUN;
                return kindOfItem;
            }
            else if (txt == "時間" || txt == "D-TIME" || txt == "时间")
            {
                // Three spellings of the time label are accepted, each only as an exact match.
                kindOfItem = (int)Kind.時間;
                return kindOfItem;
            }
            else if (txt == "T1")
            {
                kindOfItem = (int)Kind.T1;
                return kindOfItem;
            }
            else if (txt == "T2")
            {
                kindOfItem = (int)Kind.T2;
                return kindOfItem;
            }
            else if (txt.Contains("IN"))
            {
                // The exact INIT test runs first, so "INIT" never reaches this branch. Any other
                // label containing "IN" is classed IN, even one that also contains "OUT".
                kindOfItem = (int)Kind.IN;
                return kindOfItem;
            }
            else if (txt.Contains("OUT"))
            {
                kindOfItem = (int)Kind.OUT;
                return kindOfItem;
            }
            else if (txt.Contains("FLAG"))
            {
                // GFLAG labels contain "FLAG" and are classed FLAG as well.
                kindOfItem = (int)Kind.FLAG;
                return kindOfItem;
            }
            else if (txt.Contains("新複数選択") || txt.Contains("New Multi Sel") || txt.Contains("新多条件选择"))
            {
                // 新複数選択 and its translations are tested before 複数選択 and its translations because
                // each shorter label is part of the longer one. In the reverse order, a new
                // multi-select label would be classed as the old kind.
                kindOfItem = (int)Kind.新複数選択;
                return kindOfItem;
            }
            else if (txt.Contains("複数選択") || txt.Contains("Multi Sel") || txt.Contains("多条件选择"))
            {
                kindOfItem = (int)Kind.複数選択;
                return kindOfItem;
            }
            else if (txt.Contains("Ether"))
            {
                kindOfItem = (int)Kind.Ether;
                return kindOfItem;
            }
            else
            {
                return kindOfItem;
            }
        }

        #region // 項目選択
        /// <summary>
        /// Shows SelItemWindow_G modally with signalItem preselected and returns the pick. type 0
        /// (search tab) shows more rows of the shared RUN lists than other types. A null signal
        /// after the dialog keeps signalItem, and picking "-" returns signalItem_shoki so the slot
        /// falls back to its placeholder.
        /// </summary>
        private CommonData.SignalItem SignalSelect_Pro(CommonData.SignalItem signalItem, CommonData.SignalItem signalItem_shoki, int type)
        {
            // 返り値
            CommonData.SignalItem outcome = signalItem;
            // ウィンドウを開く
            SelItemWindow_G frm_Sel_signal = new SelItemWindow_G(new SelItem() { signalitem = signalItem, onoff = "00"});
            // リソース(Style、Color、グラフィック要素)
            frm_Sel_signal.Resources.MergedDictionaries.Add(FrmMain.Resources);

            // The picker gets the main window's resources merged in so its styles resolve, then
            // its on/off panel is taken out of select_pnl and collapsed, and select_pnl's margin
            // is reset. The SelItem passed in carries onoff "00".
            frm_Sel_signal.select_pnl.Children.Remove(frm_Sel_signal.onoff_pnl);
            frm_Sel_signal.select_pnl.Margin = new Thickness(0, 10, 0, 10);
            frm_Sel_signal.onoff_pnl.Visibility = Visibility.Collapsed;
            // Each old and new multi-select ID column takes the width of N_Width, so all eight ID
            // pairs are laid out alike.
            frm_Sel_signal.NewMulti_ID1.Width = frm_Sel_signal.N_Width.Width;                // 出力表示設定
            frm_Sel_signal.OldMulti_ID1.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.NewMulti_ID2.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.OldMulti_ID2.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.NewMulti_ID3.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.OldMulti_ID3.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.OldMulti_ID4.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.NewMulti_ID4.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.OldMulti_ID5.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.NewMulti_ID5.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.OldMulti_ID6.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.NewMulti_ID6.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.NewMulti_ID7.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.OldMulti_ID7.Width = frm_Sel_signal.N_Width.Width;
            frm_Sel_signal.NewMulti_ID8.Width = frm_Sel_signal.N_Width.Width;                // 出力表示設定
            frm_Sel_signal.OldMulti_ID8.Width = frm_Sel_signal.N_Width.Width;
            // バインド(extra)解除
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[0].lst_row_visi = false;
            // The row flags are written on the shared lists in MainWindow.m_CommonData and are not
            // restored when the picker closes. Other pickers therefore see them until they set
            // their own. Row 0 and row 3 are always hidden here and rows 1 and 2 always shown.
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[1].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[2].lst_row_visi = true;
            MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[3].lst_row_visi = false;
            // The search tab also shows rows 4 to 20 of the group list; the replace tab hides
            // them, leaving only rows 1 and 2.
            if (type == 0)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[5].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[6].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[7].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[8].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[9].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[10].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[11].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[12].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[13].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[14].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[15].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[17].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[18].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[19].lst_row_visi = true;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[20].lst_row_visi = true;
                // Per-ID lists on the search tab: rows 0 and 3 hidden, rows 2, 4, 5 and 6 shown,
                // and row 1 left as it was.
                for (int i = 0; i < Common.D_N1_NUM; i++)
                {
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][0].lst_row_visi = false;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][2].lst_row_visi = true;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][3].lst_row_visi = false;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][4].lst_row_visi = true;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][5].lst_row_visi = true;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][6].lst_row_visi = true;
                }
            }
            else
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[4].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[5].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[6].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[7].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[8].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[9].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[10].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[11].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[12].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[13].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[14].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[15].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[16].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[17].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[18].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[19].lst_row_visi = false;
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[20].lst_row_visi = false;
                // Per-ID lists on the replace tab: rows 0 and 2 to 6 hidden, and row 1 left as it
                // was.
                for (int i = 0; i < Common.D_N1_NUM; i++)
                {
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][0].lst_row_visi = false;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][2].lst_row_visi = false;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][3].lst_row_visi = false;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][4].lst_row_visi = false;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][5].lst_row_visi = false;
                    MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[i][6].lst_row_visi = false;
                }

            }

            // Owner keeps the picker above this dialog. ShowDialog blocks until the picker closes,
            // so outcome is read only after the user has chosen.
            frm_Sel_signal.Owner = Window.GetWindow(this);
            frm_Sel_signal.ShowDialog();
            // リソース挿入
            if (frm_Sel_signal.signal != null)
            {
                // A pick whose strName_origin is "-" returns the placeholder, whose "00000"/"0000"
                // commands the click handlers treat as nothing chosen.
                if (frm_Sel_signal.signal.signalitem.strName_origin == "-")
                {
                    outcome = signalItem_shoki;
                }
                else
                {
                    outcome = frm_Sel_signal.signal.signalitem;
                }
            }

            // Returns signalItem unchanged when the picker's signal is null.
            return outcome;
        }
        /// <summary>
        /// Runs one search for signalItem and fills viewItems; type 0 reports to S_ResultMessage
        /// and any other type to C_ResultMessage. Group condition slots are scanned when strCommand
        /// is set and per-ID slots when strCommand_SiO is set. The group multi-select tables are
        /// scanned by the item's name whatever its commands; the per-ID tables only inside the SiO
        /// branch.
        /// </summary>
        private void Search_Pro(System.Windows.Controls.ListView listView, CommonData.SignalItem signalItem, ObservableCollection<ListClass> viewItems, int type)
        {
            if (type == 0)
            {
                S_C_Data.S_ResultMessage = "";
            }
            else
            {
                S_C_Data.C_ResultMessage = "";
            }
            // Clearing first means a repeated search never adds to old rows. It empties whichever
            // static collection was passed, search or replace.
            viewItems.Clear();
            int rowcount, column;
            
            // Highlights left by an earlier search or replace are reset for every connection
            // before new marks are set.
            for (column = 0; column < Common.D_N1_CONECT_NUM; column++)
            {
                MainWindow.All_Collor_Reset(column);
            }
            // Group slots are compared by strCommand through inputbox_checkSetting_Search, which
            // marks matching slots and adds the entry's output row. Unlike the replace pass,
            // disabled entries are not skipped here.
            if (signalItem.strCommand != "00000")
            {
                for (int a = 0; a < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; a++)
                {
                    if (a < Common.D_GFLG_NUM)
                    {
                        this.inputbox_checkSetting_Search(signalItem, MainWindow.m_CommonData.selectData_G.SelectFlgObject[a], viewItems);
                    }
                    else
                    {
                        this.inputbox_checkSetting_Search(signalItem, MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[a - Common.D_GFLG_NUM], viewItems);

                    }
                }
            }
            // rowcount is the item's zero-based row from strNo, e.g. "7" gives 6. An item without
            // a number uses 0, so its multi-select checks read row 0.
            rowcount = 0;
            if (signalItem.strNo != "")
            {
                rowcount = System.Convert.ToInt32(signalItem.strNo) - 1;
            }
            string switchStr;

            // 旧複数選択(全体)
            if (!signalItem.strName_origin.Contains("INIT"))
            {
                // As in Result_Row_Select, the first switchStrings entry in the uppercased name
                // wins. "GFLAG" scans the GFLAG rows and "ID" the per-ID columns; any other kind
                // skips the old-table scan.
                switchStr = switchStrings.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s));
                switch (switchStr)
                {
                    //旧複数選択をクリック
                    case "GFLAG":
                        // Each of the D_BIT_NUM old group entries is listed when its GFLAG row
                        // rowcount has check "1".
                        for (int listitem = 0; listitem < Common.D_BIT_NUM; listitem++)
                        {
                            ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_G[listitem]);
                            if (MainWindow.m_CommonData.selectData_G.oldMultiData[listitem].GFLAG_Data[rowcount].check == "1")
                            {
                                viewItems.Add(ch_BlockItem_);

                                // The old tree skips one child after the first 16 entries: entry
                                // 15 maps to child 15 and entry 16 to child 17. Err 2 marks the
                                // node as a hit.
                                int treeIndex = 0;
                                if (listitem >= 16)
                                {
                                    treeIndex = listitem + 1;
                                }
                                else
                                {
                                    treeIndex = listitem;
                                }
                                ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren)[treeIndex].Err = 2;
                            }
                        }
                        break;

                    //旧複数選択(ID)をクリック
                    case "ID":
                        // The five characters from "ID" hold the ID number: "ID.2 " gives 2 and
                        // index 1. outcome_block becomes -1 when the text holds no number.
                        int outcome_block = 0;
                        bool intcheckmulti = Int32.TryParse(numberTake(signalItem.strName_origin.Substring(signalItem.strName_origin.IndexOf("ID"), 5)), out outcome_block);
                        outcome_block--;

                        // IN, OUT and FLAG are tried in that order. The first one contained in the
                        // name picks IN_Data, OUT_Data or FLAG_Data[outcome_block][rowcount].
                        switch (switchStrings_S.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                        {
                            //IN;
                            case "IN":
                                for (int listitem = 0; listitem < Common.D_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_G[listitem]);
                                    if (MainWindow.m_CommonData.selectData_G.oldMultiData[listitem].IN_Data[outcome_block][rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);

                                        int treeIndex = 0;
                                        if (listitem >= 16)
                                        {
                                            treeIndex = listitem + 1;
                                        }
                                        else
                                        {
                                            treeIndex = listitem;
                                        }
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren)[treeIndex].Err = 2;
                                    }
                                }
                                break;
                            //OUT
                            case "OUT":
                                for (int listitem = 0; listitem < Common.D_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_G[listitem]);
                                    if (MainWindow.m_CommonData.selectData_G.oldMultiData[listitem].OUT_Data[outcome_block][rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);

                                        int treeIndex = 0;
                                        if (listitem >= 16)
                                        {
                                            treeIndex = listitem + 1;
                                        }
                                        else
                                        {
                                            treeIndex = listitem;
                                        }
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren)[treeIndex].Err = 2;
                                    }
                                }
                                break;
                            //FLAG
                            case "FLAG":
                                for (int listitem = 0; listitem < Common.D_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_G[listitem]);
                                    if (MainWindow.m_CommonData.selectData_G.oldMultiData[listitem].FLAG_Data[outcome_block][rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);

                                        int treeIndex = 0;
                                        if (listitem >= 16)
                                        {
                                            treeIndex = listitem + 1;
                                        }
                                        else
                                        {
                                            treeIndex = listitem;
                                        }
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren)[treeIndex].Err = 2;
                                    }
                                }
                                break;
                        }
                        break;
                }

            }

            // 新複数選択(全体)
            if (!signalItem.strName_origin.Contains("INIT"))
            {
                // The new table has D_NEW_BIT_NUM entries. Its tree (cTreeViewDatas_G[0]) indexes
                // children by entry directly, without the gap used for the old tree.
                switchStr = switchStrings.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s));
                switch (switchStr)
                {
                    //新複数選択をクリック
                    case "GFLAG":
                        for (int listitem = 0; listitem < Common.D_NEW_BIT_NUM; listitem++)
                        {
                            ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_G[listitem]);
                            if (MainWindow.m_CommonData.selectData_G.newMultiData[listitem].GFLAG_Data[rowcount].check == "1")
                            {
                                viewItems.Add(ch_BlockItem_);

                                ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren)[listitem].Err = 2;

                            }
                        }
                        break;
                    //新複数選択(ID)をクリック
                    case "ID":
                        // Same ID parsing as for the old table, applied to the new group table.
                        int outcome_block = 0;
                        bool intcheckmulti = Int32.TryParse(numberTake(signalItem.strName_origin.Substring(signalItem.strName_origin.IndexOf("ID"), 5)), out outcome_block);
                        outcome_block--;

                        switch (switchStrings_S.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                        {
                            //IN;
                            case "IN":
                                for (int listitem = 0; listitem < Common.D_NEW_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_G[listitem]);
                                    if (MainWindow.m_CommonData.selectData_G.newMultiData[listitem].IN_Data[outcome_block][rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);

                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren)[listitem].Err = 2;
                                    }
                                }
                                break;
                            //OUT
                            case "OUT":
                                for (int listitem = 0; listitem < Common.D_NEW_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_G[listitem]);
                                    if (MainWindow.m_CommonData.selectData_G.newMultiData[listitem].OUT_Data[outcome_block][rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);

                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren)[listitem].Err = 2;
                                    }
                                }
                                break;
                            case "FLAG":
                                for (int listitem = 0; listitem < Common.D_NEW_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_G[listitem]);
                                    if (MainWindow.m_CommonData.selectData_G.newMultiData[listitem].FLAG_Data[outcome_block][rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);

                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren)[listitem].Err = 2;
                                    }
                                }
                                break;
                        }
                        break;
                }

            }



            // 出力実行種類
            if (signalItem.strCommand_SiO != "0000")
            {
                // Per-ID slots are scanned for every ID unless the item belongs to one. A
                // list_ID_Search result containing "ID" limits the loop to that 1-based ID, e.g.
                // "ID2" keeps only index 1.
                for (int ID = 0; ID < Common.D_N1_NUM; ID++)
                {
                    string IDmatch = SelItemWindow_G.list_ID_Search(signalItem.strName_origin);
                    if (IDmatch.Contains("ID") && ID + 1 != Convert.ToInt32(IDmatch.Replace("ID", "")))
                    {
                        continue;
                    }
                    // Same b numbering as in the replace pass: 0 is the start object, then the
                    // outputs, then the flags.
                    for (int b = 0; b < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + 1; b++)
                    {
                        if (b == 0)
                        {
                            this.inputbox_checkSetting_Search_N(signalItem, MainWindow.m_CommonData.selectData_N[ID].SelectStartObject, viewItems);
                        }
                        else if (b <= Common.D_N1_OUT_NUM)
                        {
                            this.inputbox_checkSetting_Search_N(signalItem, MainWindow.m_CommonData.selectData_N[ID].SelectOutObject[b - 1], viewItems);
                        }
                        else
                        {
                            this.inputbox_checkSetting_Search_N(signalItem, MainWindow.m_CommonData.selectData_N[ID].SelectFlgObject[b - Common.D_N1_OUT_NUM - 1], viewItems);
                        }
                    }
                }

                // 旧複数(ID)
                if (!signalItem.strName_origin.Contains("INIT"))
                {
                    // The ID's own old table is scanned only inside the SiO branch. An ID item
                    // whose strCommand_SiO is "0000" lists only group-table hits.
                    switchStr = switchStrings.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s));
                    if (switchStr == "ID")
                    {
                        int outcome_block = 0;
                        bool intcheckmulti = Int32.TryParse(numberTake(signalItem.strName_origin.Substring(signalItem.strName_origin.IndexOf("ID"), 5)), out outcome_block);
                        outcome_block--;

                        switch (switchStrings_S.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                        {
                            //IN;
                            case "IN":
                                for (int listitem = 0; listitem < Common.D_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_N[outcome_block][listitem]);
                                    // Per-ID tables have no ID dimension: entry listitem of
                                    // selectData_N[outcome_block] is tested at row rowcount. Its
                                    // tree uses the same gap after 16 entries.
                                    if (MainWindow.m_CommonData.selectData_N[outcome_block].oldMultiData[listitem].IN_Data[rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);
                                        int treeIndex = 0;
                                        if (listitem >= 16)
                                        {
                                            treeIndex = listitem + 1;
                                        }
                                        else
                                        {
                                            treeIndex = listitem;
                                        }
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_N[outcome_block][1].Multi_tree_childoren)[treeIndex].Err = 2;
                                    }
                                }
                                break;
                            //OUT
                            case "OUT":
                                for (int listitem = 0; listitem < Common.D_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_N[outcome_block][listitem]);
                                    if (MainWindow.m_CommonData.selectData_N[outcome_block].oldMultiData[listitem].OUT_Data[rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);
                                        int treeIndex = 0;
                                        if (listitem >= 16)
                                        {
                                            treeIndex = listitem + 1;
                                        }
                                        else
                                        {
                                            treeIndex = listitem;
                                        }
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_N[outcome_block][1].Multi_tree_childoren)[treeIndex].Err = 2;
                                    }
                                }
                                break;
                            //FLAG
                            case "FLAG":
                                for (int listitem = 0; listitem < Common.D_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalOldMulti_N[outcome_block][listitem]);
                                    if (MainWindow.m_CommonData.selectData_N[outcome_block].oldMultiData[listitem].FLAG_Data[rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);
                                        int treeIndex = 0;
                                        if (listitem >= 16)
                                        {
                                            treeIndex = listitem + 1;
                                        }
                                        else
                                        {
                                            treeIndex = listitem;
                                        }
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_N[outcome_block][1].Multi_tree_childoren)[treeIndex].Err = 2;
                                    }
                                }
                                break;
                        }
                    }
                }
                // 新複数(ID)
                if (!signalItem.strName_origin.Contains("INIT"))
                {
                    switchStr = switchStrings.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s));
                    if (switchStr == "ID")
                    {
                        int outcome_block = 0;
                        bool intcheckmulti = Int32.TryParse(numberTake(signalItem.strName_origin.Substring(signalItem.strName_origin.IndexOf("ID"), 5)), out outcome_block);
                        outcome_block--;

                        switch (switchStrings_S.FirstOrDefault(s => signalItem.strName_origin.ToUpper().Contains(s)))
                        {
                            //IN;
                            case "IN":
                                for (int listitem = 0; listitem < Common.D_NEW_BIT_NUM; listitem++)
                                {
                                    // The per-ID new table uses D_NEW_BIT_NUM entries and tree 0
                                    // of that ID, indexed by entry directly.
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_N[outcome_block][listitem]);
                                    if (MainWindow.m_CommonData.selectData_N[outcome_block].newMultiData[listitem].IN_Data[rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_N[outcome_block][0].Multi_tree_childoren)[listitem].Err = 2;
                                    }
                                }
                                break;
                            //OUT
                            case "OUT":
                                for (int listitem = 0; listitem < Common.D_NEW_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_N[outcome_block][listitem]);
                                    if (MainWindow.m_CommonData.selectData_N[outcome_block].newMultiData[listitem].OUT_Data[rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_N[outcome_block][0].Multi_tree_childoren)[listitem].Err = 2;
                                    }
                                }
                                break;
                            //FLAG
                            case "FLAG":
                                for (int listitem = 0; listitem < Common.D_NEW_BIT_NUM; listitem++)
                                {
                                    ListClass ch_BlockItem_ = this.ListClass_Make(MainWindow.m_CommonData.signalNewMulti_N[outcome_block][listitem]);
                                    if (MainWindow.m_CommonData.selectData_N[outcome_block].newMultiData[listitem].FLAG_Data[rowcount].check == "1")
                                    {
                                        viewItems.Add(ch_BlockItem_);
                                        ((List<CommonData.CTreeViewDataClass>)MainWindow.m_CommonData.cTreeViewDatas_N[outcome_block][0].Multi_tree_childoren)[listitem].Err = 2;
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // 結果
            if (viewItems.Count == 0)
            {
                // With no rows, only the message box appears. The result message stays empty
                // because it was cleared at the start.
                FrmMain.MassageBox_Ex_Window(0, 0, this.FindResource("検索項目に一致するものはありません").ToString());
            }
            else
            {
                // Result_Row_Select runs for every row in order. When several rows select in the
                // same list box, the last one's selection remains.
                for (int j = 0; j < viewItems.Count; j++)
                {
                    this.Result_Row_Select(viewItems[j].signalitem);
                }

                if (viewItems.Count > 0)
                {
                    if (type == 0)
                    {
                        // The count is the number of rows, so an entry that matched in several
                        // slots counts once.
                        S_C_Data.S_ResultMessage = viewItems.Count.ToString() + this.FindResource("件見つかりました");
                    }
                    else
                    {
                        S_C_Data.C_ResultMessage = viewItems.Count.ToString() + this.FindResource("件見つかりました");
                    }
                }
            }
        }
        #endregion
    }
}
