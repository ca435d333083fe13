/*
 * Builds the edit tabs in code: first the _G unit's program lists, memo lists, parameter page and
 * multi-select tree, then the same set for each ID. Every row control gets its row object as
 * DataContext plus its position, so edits go straight into the static m_CommonData. The static
 * reset helpers refresh the display after data is reinitialised: memo character counts, parameter
 * page bindings and multi-select error marks. Init_View must run before the parameter resets,
 * because those reach the pages through m_CommonData.main.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuadeTec
{
    /// <summary>
    /// 編集画面（タブごとのプログラム・メモ・パラメータ・複数選択）と、その初期化・表示のリセット
    /// </summary>
    public partial class MainWindow
    {
        //　CalteVia のプログラム一覧（FLG・出力）
        public ListBox GFLG_ListBox;
        public ListBox OUT_ListBox;

        //　パラメータ画面（[0]～[7] ID1～ID8）
        private Parameta_G parameta_G;
        /// <summary>
        /// One parameter page per ID, created and bound in Init_View. Parameta_Reset_N reaches it
        /// again by index.
        /// </summary>
        private Parameta_N[] parameta_N = new Parameta_N[Common.D_N1_NUM];

        /// <summary>
        /// タブの中身を置く
        /// </summary>
        private void Init_View()
        {
            //　CalteVia
            GFLG_ListBox = new ListBox();
            OUT_ListBox = new ListBox();
            // Flag rows get OUTorFLG 0 and output rows get 1. Index restarts at 0 in each list, so
            // a row is identified by the pair.
            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                GFLG_ListBox.Items.Add(new CCProgram_G { DataContext = m_CommonData.selectData_G.SelectFlgObject[i], mainwindow = this, index = i, OUTorFLG = 0 });
            }
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                OUT_ListBox.Items.Add(new CCProgram_G { DataContext = m_CommonData.selectData_G.SelectMiOIOObject[i], mainwindow = this, index = i, OUTorFLG = 1 });
            }
            // The last child of a DockPanel fills the remaining space, so the output list sits on
            // top and the flag list takes the rest.
            DockPanel program_G = new DockPanel();
            DockPanel.SetDock(OUT_ListBox, Dock.Top);
            program_G.Children.Add(OUT_ListBox);
            program_G.Children.Add(GFLG_ListBox);

            TabControl memo_G = new TabControl();
            // Each number after the list becomes one Garbage control in the section header. The
            // parameter tab gets five and the program tab one.
            memo_G.Items.Add(Tab("IN", Section(Memo_List_G(m_CommonData.signalIN_G, Common.Signal_Type_G.In), 3)));
            memo_G.Items.Add(Tab("OUT", Section(Memo_List_G(m_CommonData.signalOUT_G, Common.Signal_Type_G.Out), 4)));
            memo_G.Items.Add(Tab("GFLAG", Section(Memo_List_G(m_CommonData.signalGFLAG_G, Common.Signal_Type_G.Gflag), 2)));
            memo_G.Items.Add(Tab("TP", Section(Memo_List_G(m_CommonData.signalTP_G, Common.Signal_Type_G.Tp), 6)));
            memo_G.Items.Add(Tab("Ether", Section(Memo_List_G(m_CommonData.signalEther_G, Common.Signal_Type_G.Ether), 5)));
            memo_G.Items.Add(Tab("New_Multi", Section(Memo_List_G(m_CommonData.signalNewMulti_G, Common.Signal_Type_G.NewMulti), 7)));
            memo_G.Items.Add(Tab("Old_Multi", Section(Memo_List_G(m_CommonData.signalOldMulti_G, Common.Signal_Type_G.OldMulti), 8)));

            parameta_G = new Parameta_G();

            TabControl tab_G = new TabControl();
            tab_G.Items.Add(Tab("プログラム", Section(program_G, 1)));
            tab_G.Items.Add(Tab("メモ", memo_G));
            tab_G.Items.Add(Tab("パラメータ", Section(parameta_G, 9, 10, 11, 12, 13)));
            tab_G.Items.Add(Tab("複数選択", new Multi_Tree_Home_G { mainwindow = this }));
            Tab_CalteVia.Content = tab_G;
            // Registers this window on the first tab entry, which also holds the error colours
            // bound below.
            m_CommonData.TabItems[0].frmProgramG = this;
            // Err_Tab relies on this tab order: item 0 is the program tab and item 3 the
            // multi-select tab.
            Err_Tab(tab_G, "TabItems[0]");

            //　ID1～ID8
            TabItem[] tabs = { Tab_ID1, Tab_ID2, Tab_ID3, Tab_ID4, Tab_ID5, Tab_ID6, Tab_ID7, Tab_ID8 };
            for (int id = 0; id < Common.D_N1_NUM; id++)
            {
                CommonData.SelectData_N data = m_CommonData.selectData_N[id];
                ListBox program_N = new ListBox();
                // In each ID list the start row comes first (OUTorFLG 0), then the outputs (1),
                // then the flags (2).
                program_N.Items.Add(new CCProgram_N { DataContext = data.SelectStartObject, mainwindow = this, ID = id, index = 0, OUTorFLG = 0 });
                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    program_N.Items.Add(new CCProgram_N { DataContext = data.SelectOutObject[i], mainwindow = this, ID = id, index = i, OUTorFLG = 1 });
                }
                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    program_N.Items.Add(new CCProgram_N { DataContext = data.SelectFlgObject[i], mainwindow = this, ID = id, index = i, OUTorFLG = 2 });
                }

                TabControl memo_N = new TabControl();
                memo_N.Items.Add(Tab("IN", Section(Memo_List_N(m_CommonData.signalIN_N[id], Common.Signal_Type_N.In, id), 31)));
                memo_N.Items.Add(Tab("OUT", Section(Memo_List_N(m_CommonData.signalOUT_N[id], Common.Signal_Type_N.Out, id), 32)));
                memo_N.Items.Add(Tab("FLAG", Section(Memo_List_N(m_CommonData.signalFLAG_N[id], Common.Signal_Type_N.Flag, id), 33)));
                memo_N.Items.Add(Tab("New_Multi", Section(Memo_List_N(m_CommonData.signalNewMulti_N[id], Common.Signal_Type_N.NewMulti, id), 34)));
                memo_N.Items.Add(Tab("Old_Multi", Section(Memo_List_N(m_CommonData.signalOldMulti_N[id], Common.Signal_Type_N.OldMulti, id), 35)));

                parameta_N[id] = new Parameta_N();
                // Binds the page to this ID's data. Parameta_Reset_N repeats the call to re-read
                // it.
                parameta_N[id].Bind_This(id);

                TabControl tab_N = new TabControl();
                tab_N.Items.Add(Tab("プログラム", Section(program_N, 30)));
                tab_N.Items.Add(Tab("メモ", memo_N));
                tab_N.Items.Add(Tab("パラメータ", Section(parameta_N[id], 36, 37, 38, 39)));
                tab_N.Items.Add(Tab("複数選択", new Multi_Tree_Home_N(id) { mainwindow = this }));
                tabs[id].Content = tab_N;
                // Tab entry 0 belongs to the _G unit, so ID index id uses entry id + 1.
                Err_Tab(tab_N, "TabItems[" + (id + 1) + "]");
            }
        }

        private static TabItem Tab(string header, object content)
        {
            return new TabItem { Header = header, Content = content };
        }

        //　エラーの印（Tag が 1 で見出しが赤）：プログラムのタブは color1、複数選択のタブは color4
        private void Err_Tab(TabControl tab, string item)
        {
            // FindResource throws if the style is missing. The Tag bindings set the value the
            // style uses to turn the header red.
            Style style = (Style)Main_tab.FindResource("ErrTabStyle");
            ((TabItem)tab.Items[0]).Style = style;
            ((TabItem)tab.Items[0]).SetBinding(TabItem.TagProperty, item + ".color1");
            ((TabItem)tab.Items[3]).Style = style;
            ((TabItem)tab.Items[3]).SetBinding(TabItem.TagProperty, item + ".color4");
        }

        /// <summary>
        /// 上にごみ箱（kind ごとに１つ）を並べた欄
        /// </summary>
        private static DockPanel Section(UIElement body, params int[] kinds)
        {
            // The header row of bins is docked on top and the body fills the rest, because the
            // body is added last.
            StackPanel head = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (int kind in kinds)
            {
                head.Children.Add(new Garbage { kind = kind });
            }
            DockPanel section = new DockPanel();
            DockPanel.SetDock(head, Dock.Top);
            section.Children.Add(head);
            section.Children.Add(body);
            return section;
        }

        //　メモ一覧（FLAG は旧 FLAG の後に区切りを置く）
        private static ListBox Memo_List_G(CommonData.SignalItem[] items, Common.Signal_Type_G type)
        {
            ListBox list = new ListBox();
            for (int i = 0; i < items.Length; i++)
            {
                // A separator goes in before the first new flag, so the list holds one more item
                // than the array. Each MemoInput_G still keeps its array index i.
                if (type == Common.Signal_Type_G.Gflag && i == Common.D_OLD_GFLG_NUM)
                {
                    list.Items.Add(new Separator());
                }
                list.Items.Add(new MemoInput_G { DataContext = items[i], index = i, memo_type = type, list = list });
            }
            return list;
        }

        private static ListBox Memo_List_N(CommonData.SignalItem[] items, Common.Signal_Type_N type, int id)
        {
            ListBox list = new ListBox();
            for (int i = 0; i < items.Length; i++)
            {
                // Same split as in Memo_List_G, at D_N1_OLD_FLG_NUM, for the ID flags.
                if (type == Common.Signal_Type_N.Flag && i == Common.D_N1_OLD_FLG_NUM)
                {
                    list.Items.Add(new Separator());
                }
                list.Items.Add(new MemoInput_N { DataContext = items[i], ID = id, index = i, memo_type = type, list = list });
            }
            return list;
        }

        /// <summary>
        /// 表示の倍率（size: %）
        /// </summary>
        public void FontSize_Chenge(int size)
        {
            // Zero or negative sizes are ignored. 150 scales the tab content by 1.5 in both
            // directions.
            if (size > 0)
            {
                Main_tab.LayoutTransform = new ScaleTransform(size / 100.0, size / 100.0);
            }
        }

        //　メモの初期化のあと：文字数の表示を合わせる
        private static void Memo_Reset(CommonData.SignalItem[] items)
        {
            foreach (CommonData.SignalItem item in items)
            {
                // Recomputes the shown character count from the restored memo text.
                item.MemoNum = item.strMemo.Length;
            }
        }

        /// <summary>
        /// One wrapper per signal kind. The _N versions take the ID index n.
        /// </summary>
        public static void MEMO_GFLAG_Collor_Reset_G() { Memo_Reset(m_CommonData.signalGFLAG_G); }
        public static void MEMO_IN_Collor_Reset_G() { Memo_Reset(m_CommonData.signalIN_G); }
        public static void MEMO_OUT_Collor_Reset_G() { Memo_Reset(m_CommonData.signalOUT_G); }
        public static void MEMO_Ether_Collor_Reset_G() { Memo_Reset(m_CommonData.signalEther_G); }
        public static void MEMO_TP_Collor_Reset_G() { Memo_Reset(m_CommonData.signalTP_G); }
        public static void MEMO_N_MLT_Collor_Reset_G() { Memo_Reset(m_CommonData.signalNewMulti_G); }
        public static void MEMO_O_MLT_Collor_Reset_G() { Memo_Reset(m_CommonData.signalOldMulti_G); }
        public static void MEMO_IN_Collor_Reset_N(int n) { Memo_Reset(m_CommonData.signalIN_N[n]); }
        public static void MEMO_OUT_Collor_Reset_N(int n) { Memo_Reset(m_CommonData.signalOUT_N[n]); }
        public static void MEMO_FLAG_Collor_Reset_N(int n) { Memo_Reset(m_CommonData.signalFLAG_N[n]); }
        public static void MEMO_N_MLT_Collor_Reset_N(int n) { Memo_Reset(m_CommonData.signalNewMulti_N[n]); }
        public static void MEMO_O_MLT_Collor_Reset_N(int n) { Memo_Reset(m_CommonData.signalOldMulti_N[n]); }

        //　パラメータの初期化のあと：画面に読み直す
        private static void Parameta_Reset_G()
        {
            // Setting DataContext to null and then back forces every binding to re-read, even
            // though it is the same object.
            Parameta_G page = m_CommonData.main.parameta_G;
            page.Left.DataContext = null;
            page.Left.DataContext = m_CommonData;
            page.Ether_GroupBox.DataContext = null;
            page.Ether_GroupBox.DataContext = m_CommonData.selectData_G.ParameterObject;
        }

        private static void Parameta_Reset_N(int n)
        {
            m_CommonData.main.parameta_N[n].Bind_This(n);
        }

        /// <summary>
        /// All five _G resets do the same full rebind of the parameter page.
        /// </summary>
        public static void ONOFFROOP_Reset_G() { Parameta_Reset_G(); }
        public static void INIT_Reset_G() { Parameta_Reset_G(); }
        public static void EtherSetting_Reset_G() { Parameta_Reset_G(); }
        public static void IPAdress_Reset_G() { Parameta_Reset_G(); }
        public static void TimeOUutSetting_Reset_G() { Parameta_Reset_G(); }
        public static void ONOFFROOP_Reset_N(int n) { Parameta_Reset_N(n); }
        public static void INIT_Reset_N(int n) { Parameta_Reset_N(n); }
        public static void HARDTIMA_Reset_N(int n) { Parameta_Reset_N(n); }
        public static void txtName_Reset_N(int n) { Parameta_Reset_N(n); }

        //　複数選択ツリーのエラー表示を消す
        private static void MultiTree_Reset(CommonData.CTreeViewDataClass top)
        {
            // Only the direct children of the given top node are cleared.
            foreach (CommonData.CTreeViewDataClass child in top.Multi_tree_childoren)
            {
                child.Err = 0;
            }
        }

        /// <summary>
        /// Tree 0 holds the new multi-select and tree 1 the old one, matching CheckData, where code
        /// -2 marks tree 0.
        /// </summary>
        public static void MultiTree_Collor_Reset_New_G() { MultiTree_Reset(m_CommonData.cTreeViewDatas_G[0]); }
        public static void MultiTree_Collor_Reset_Old_G() { MultiTree_Reset(m_CommonData.cTreeViewDatas_G[1]); }
        public static void MultiTree_Collor_Reset_New_N(int n) { MultiTree_Reset(m_CommonData.cTreeViewDatas_N[n][0]); }
        public static void MultiTree_Collor_Reset_Old_N(int n) { MultiTree_Reset(m_CommonData.cTreeViewDatas_N[n][1]); }
    }
}
