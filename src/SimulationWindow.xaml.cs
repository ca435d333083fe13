/*
 * Builds the simulation window. The constructor shares the main window's resources, opens a
 * SimOperation window, and adds one UC_Debug row per enabled G flag, CalteVia output and
 * N-sequence start, output and flag item. Each row's lamps are bound to SimulationIO objects and
 * labelled with its ON condition, wait state, OFF condition and output pattern. The constructor
 * then marks counter and timer use in Common.Counter_Timer_N1_V400 and Counter_Timer_N1, sizes the
 * per-sequence state lists, and encodes every item, bit setting and parameter set as text records
 * for USB_COM, TUUSIN_W, the MULTISET calls and SET_PARA0. Lists filled alongside the TUUSIN_W
 * records, and Counter_Timer_N1_V400, hold an extra leading entry, so sequence n sits at index n +
 * 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.IO.Ports;


namespace QuadeTec
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : Window
    {
        /// <summary>
        /// S:スタート 初動はTRUE
        /// </summary>
        private bool bStart = true;

        public int[] DisplayNum = new int[20];

        /// <summary>
        /// Current G-side IO snapshot. The constructor gives its nOutGN list D_GFLG_NUM / 4 zeros,
        /// nOutCALTEVIA one zero per CalteVia output, and nBit and nBit_OFF D_BIT_NUM / 2 zeros
        /// each, before any record is sent.
        /// </summary>
        public Common.IOInfo_GFLG m_info = new Common.IOInfo_GFLG();
        /// <summary>
        /// The instance created here is replaced in the constructor by a CopyHelper.DeepCopy of
        /// m_info, taken only after m_info's lists are filled, so this before-state starts with the
        /// same list lengths and all-zero values.
        /// </summary>
        public Common.IOInfo_GFLG m_Beforeinfo = new Common.IOInfo_GFLG();

        /// <summary>
        /// Touch-panel IO state whose nTp list receives one zero per D_TP_NUM entry in the
        /// constructor, so valid indices run from 0 to D_TP_NUM - 1 afterwards.
        /// </summary>
        public Common.IOInfoTP m_infoTP = new Common.IOInfoTP();
        public Common.IOInfoTP m_BeforeinfoTP = new Common.IOInfoTP();

        /// <summary>
        /// Ether IO state; the constructor appends one zero to nEther for each of the D_ETHER_NUM
        /// entries, so index k maps to the k-th ether slot from 0.
        /// </summary>
        public Common.IOInfoEther m_infoEther = new Common.IOInfoEther();
        public Common.IOInfoEther m_BeforeinfoEther = new Common.IOInfoEther();

        /// <summary>
        /// One IOInfo_N1 per N sequence, indexed directly by sequence number 0 to D_N1_NUM - 1 with
        /// no leading extra entry. Each is a deep copy of a zero-filled template whose nIn, nOut
        /// and nFlg lists hold a quarter of the input, output and flag counts, its nUnten list one
        /// entry per D_N1_UNTEN_NUM and its nBit lists D_BIT_NUM / 4 entries.
        /// </summary>
        public List<Common.IOInfo_N1> m_info_N1 = new List<Common.IOInfo_N1>();
        /// <summary>
        /// Before-state counterpart of m_info_N1, filled from the same template in the same
        /// constructor loop, so both lists always have equal length and entries of matching shape.
        /// </summary>
        public List<Common.IOInfo_N1> m_Beforeinfo_N = new List<Common.IOInfo_N1>();

        /// <summary>
        /// Update markers. The constructor appends one false per N sequence and then one more right
        /// after m_CountSecInfoALL_G is assigned, giving D_N1_NUM + 1 entries in total, the last
        /// one added after the G-side template.
        /// </summary>
        public List<bool> m_UpDate = new List<bool>();

        /// <summary>
        /// Per-sequence count and time information indexed 0 to D_N1_NUM - 1. The constructor first
        /// adds placeholder objects and then overwrites each entry with a DeepCopy of
        /// infosOne_Tim_N, so the entries start from the zero-filled template rather than from an
        /// empty CountSecInfoALL.
        /// </summary>
        public List<Common.CountSecInfoALL> m_CountSecInfoALL_N1 = new List<Common.CountSecInfoALL>();
        /// <summary>
        /// Before-state twin of m_CountSecInfoALL_N1, built the same way from the same template in
        /// the same two loops, so the two lists line up index for index.
        /// </summary>
        public List<Common.CountSecInfoALL> m_Before_CountSecInfoALL_N = new List<Common.CountSecInfoALL>();
        /// <summary>
        /// Zero-filled template for one N sequence. Seven of its arrays get one zero for each N
        /// output plus N flag, and the constructor stores DeepCopy results of it rather than the
        /// template itself in both per-sequence lists.
        /// </summary>
        public Common.CountSecInfoALL infosOne_Tim_N = new Common.CountSecInfoALL();
        /// <summary>
        /// Zero-filled template for the G side. OnCounterArray receives D_GFLG_NUM +
        /// D_CalteVia_OUT_NUM zeros because both G loops append to it; the flag and Off-out arrays
        /// get D_GFLG_NUM zeros and the CalteVia arrays D_CalteVia_OUT_NUM zeros. It is deep-copied
        /// into m_CountSecInfoALL_G.
        /// </summary>
        public Common.CountSecInfoALL infosOne_Tim_G = new Common.CountSecInfoALL();

        private Common.IOInfo_All Ininfo = new Common.IOInfo_All();


        /// <summary>
        /// 送信（G）
        /// </summary>
        // <!--「時間指定」-->
        private int[] Span2_flag = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];

        /// <summary>
        /// Like its neighbours, one slot per G flag followed by one per CalteVia output: the G
        /// record loop in the constructor treats indices below D_GFLG_NUM as flags and index k at
        /// or above it as CalteVia output k - D_GFLG_NUM.
        /// </summary>
        private int[] Cond_memo = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        /// <summary>
        /// Same combined G-then-CalteVia indexing as Cond_memo, so a given index names the same
        /// item in both arrays.
        /// </summary>
        private int[] PRG_flag = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];

        //2.2.0 対応 UI<->通信品目間のシーケンス情報のコンバート
        // 文字列を配列に格納しなおすことにより直接数値参照ができるようにする。
        private int[,] charPRG = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM, 30];

        //A接対応（スタート品目）
        private long[] counter = new long[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        /// <summary>
        /// Sized identically to counter, so any index valid there is valid here; both follow the
        /// combined G-then-CalteVia layout.
        /// </summary>
        private long[] counter1 = new long[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];  //前回値保持用
        /// <summary>
        /// One entry per combined G flag and CalteVia output, zero until written.
        /// </summary>
        private int[] PRG_Time = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];

        //カウンタ、カウンタ有効（Start品目、出力品目）
        private int[] CNT_ENA = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        /// <summary>
        /// Twelve integer columns per combined G/CalteVia item, the same column count used by PRG_N
        /// and U_PRG on the N side.
        /// </summary>
        private int[,] PRG = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM, 12];


        //2.2.0 対応 UI<->通信品目間のシーケンス情報のコンバート
        // チェックボックスより直接送信bufを生成するより中間バッファを使用するほうが好ましい。
        private ulong[,,] CB_Flag = new ulong[16, 16, 5];
        /// <summary>
        /// Sixteen rows of two 64-bit words; each word has room for one bit per OUT_table mask.
        /// </summary>
        private ulong[,] CB_G_FLAG = new ulong[16, 2];
        /// <summary>
        /// Sixteen entries, the same first dimension as CB_Flag and CB_G_FLAG, so one index covers
        /// a row in all three.
        /// </summary>
        private int[] CB_ANDOR = new int[16];

        char[] PRG_NAME = new char[8];
        /// <summary>
        /// Fixed 96-character buffer, the same length as CNT_PARA below.
        /// </summary>
        char[] PARA = new char[96];

        char[] CNT_PARA = new char[96];
        /// <summary>
        /// Twenty-one slots, written as 16 + 5.
        /// </summary>
        int[] CNT_Hensu = new int[16 + 5];

        /// <summary>
        /// Sixteen touch-panel counter values, the same count as the TP counter labels 1 to 16 that
        /// the constructor derives from status codes FF11 to FF20.
        /// </summary>
        public int[] TP_CNT = new int[16];
        /// <summary>
        /// Sixteen touch-panel timer values, matching the TP timer labels 1 to 16 built from wait
        /// codes FF11 to FF20.
        /// </summary>
        public long[] TP_Timer = new long[16];

        /// <summary>
        /// Sixty-four integer working slots, zero at construction.
        /// </summary>
        int[] g_buf = new int[64];
        char[] Read_Data = new char[64];
        char[] uart_buffer = new char[128];
        /// <summary>
        /// 256-character receive buffer, the same size as Jushin_moji and g_rx_char0.
        /// </summary>
        char[] g_rx_char = new char[256];

        // glfg_serva->chq
        int[] Jushin_moji = new int[256];
        //-------------------------

        char[] TimeOut_Slave = new char[16];
        /// <summary>
        /// This block of sixteen-element arrays, SET_IN through N1_RUN, shares one length, so an
        /// index from 0 to 15 is valid in every one of them.
        /// </summary>
        long[] SET_IN = new long[16];
        long[] SET_ETHER = new long[16];
        /// <summary>
        /// Relay_OUT to Relay_OUT5 are 64-bit words, so each element can hold one bit per OUT_table
        /// mask, bits 0 to 63.
        /// </summary>
        ulong[] Relay_OUT = new ulong[16];
        ulong[] Relay_OUT2 = new ulong[16];
        ulong[] Relay_OUT3 = new ulong[16];
        ulong[] Relay_OUT4 = new ulong[16];
        ulong[] Relay_OUT5 = new ulong[16];
        /// <summary>
        /// Signed 64-bit counterpart of the relay words, sixteen entries like the rest of this
        /// block.
        /// </summary>
        long[] Ready_OUT = new long[16];
        long[] SET_CB = new long[16];
        char[] N1_RUN = new char[16];
        /// <summary>
        /// Sixteen rows of 256 integers each, 4096 slots in total.
        /// </summary>
        int[,] SET_CNT = new int[16, 256];
        /// <summary>
        /// Sixty-four longs per combined G flag and CalteVia output item.
        /// </summary>
        long[,] PRG_ID = new long[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM, 64];
        /// <summary>
        /// Second 256-character buffer, same size as g_rx_char.
        /// </summary>
        char[] g_rx_char0 = new char[256];


        /// <summary>
        /// One enable entry per combined G flag and CalteVia output, zero (disabled) until written.
        /// </summary>
        private int[] PRG_ENA = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        /// <summary>
        /// Same combined index layout as PRG_ENA.
        /// </summary>
        private int[] MOVE_flag = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];

        /// <summary>
        /// Cond1_Sel through Span2_Sel are four parallel arrays over the combined G/CalteVia items;
        /// their N-side counterparts carry the _N suffix and use the N output-plus-flag count
        /// instead.
        /// </summary>
        private int[] Cond1_Sel = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        private int[] Cond2_Sel = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        private int[] Span1_Sel = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        private int[] Span2_Sel = new int[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        /// <summary>
        /// Single-bit masks indexed by bit number: entry k has only bit k set and equals 1UL
        /// &lt;&lt; k, for example entry 5 is 0x20 and entry 32 is 0x1_00000000. Valid indices are
        /// 0 to 63; 64 or more throws IndexOutOfRangeException.
        /// </summary>
        private ulong[] OUT_table = { 	0x00000000_00000001, 0x00000000_00000002, 0x00000000_00000004, 0x00000000_00000008,//0~3
                							0x00000000_00000010, 0x00000000_00000020, 0x00000000_00000040, 0x00000000_00000080,//4~7
                							0x00000000_00000100, 0x00000000_00000200, 0x00000000_00000400, 0x00000000_00000800,//8~11
                							0x00000000_00001000, 0x00000000_00002000, 0x00000000_00004000, 0x00000000_00008000,//12~15
                							0x00000000_00010000, 0x00000000_00020000, 0x00000000_00040000, 0x00000000_00080000,//16~19
                							0x00000000_00100000, 0x00000000_00200000, 0x00000000_00400000, 0x00000000_00800000,//20~23
                							0x00000000_01000000, 0x00000000_02000000, 0x00000000_04000000, 0x00000000_08000000,//24~27
                							0x00000000_10000000, 0x00000000_20000000, 0x00000000_40000000, 0x00000000_80000000,//28~31
                							0x00000001_00000000, 0x00000002_00000000, 0x00000004_00000000, 0x00000008_00000000,//32~35
                							0x00000010_00000000, 0x00000020_00000000, 0x00000040_00000000, 0x00000080_00000000,//36~39
                							0x00000100_00000000, 0x00000200_00000000, 0x00000400_00000000, 0x00000800_00000000,//40~43
                							0x00001000_00000000, 0x00002000_00000000, 0x00004000_00000000, 0x00008000_00000000,//44~47
                							0x00010000_00000000, 0x00020000_00000000, 0x00040000_00000000, 0x00080000_00000000,//48~51
                							0x00100000_00000000, 0x00200000_00000000, 0x00400000_00000000, 0x00800000_00000000,//52~55
                							0x01000000_00000000, 0x02000000_00000000, 0x04000000_00000000, 0x08000000_00000000,//56~59
                							0x10000000_00000000, 0x20000000_00000000, 0x40000000_00000000, 0x80000000_00000000 //60~63
                						};

        /// <summary>
        /// 受信
        /// </summary>
        long MNOP = Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM;

        /// <summary>
        /// Sixteen integers, zero at construction.
        /// </summary>
        int[] RUN_OFF_memo_N = new int[16];
        /// <summary>
        /// Working enable array for one N sequence, sized N outputs plus N flags. After each
        /// sequence's TUUSIN_W records the constructor deep-copies it into ListPRG_ENA_N and then
        /// replaces it with a new zeroed array.
        /// </summary>
        int[] PRG_ENA_N = new int[Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM];
        /// <summary>
        /// Holds D_N1_NUM + 1 arrays: index 0 from the pass over selectData_N[0] before the
        /// per-sequence loop, then sequence n at index n + 1.
        /// </summary>
        List<int[]> ListPRG_ENA_N = new List<int[]>();

        /// <summary>
        /// Cond1_Sel_N through Span2_Sel_N are flag-plus-output sized working arrays that follow
        /// the same snapshot-then-reallocate cycle as PRG_ENA_N, feeding the List_*_Sel_N lists.
        /// </summary>
        int[] Cond1_Sel_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        int[] Cond2_Sel_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        int[] Span1_Sel_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        int[] Span2_Sel_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];

        /// <summary>
        /// These four lists receive DeepCopy snapshots of the matching working arrays, so each has
        /// D_N1_NUM + 1 entries with sequence n at index n + 1.
        /// </summary>
        List<int[]> List_Cond1_Sel_N = new List<int[]>();
        List<int[]> List_Cond2_Sel_N = new List<int[]>();
        List<int[]> List_Span1_Sel_N = new List<int[]>();
        List<int[]> List_Span2_Sel_N = new List<int[]>();

        /// <summary>
        /// One counter per N output or flag for a single sequence; the per-sequence lists below get
        /// their own fresh arrays instead of copies of this one.
        /// </summary>
        long[] counter_N = new long[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        long[] counter1_N = new long[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];

        /// <summary>
        /// Gets a fresh zero array before the per-sequence loop and one more per sequence inside
        /// it, so it also has D_N1_NUM + 1 entries with sequence n at n + 1.
        /// </summary>
        List<long[]> Listcounter_N = new List<long[]>();
        /// <summary>
        /// Built in step with Listcounter_N, so the two lists always have the same count.
        /// </summary>
        List<long[]> Listcounter1_N = new List<long[]>();

        // フラッシュ制御が繰り返し行われてもTピークで固定となるように変更
        List<int> ListFlash_CNT1_N = new List<int>();
        /// <summary>
        /// This and the other ListFlash lists start empty. List indexing before any Add throws
        /// ArgumentOutOfRangeException, so entries must be appended before any per-sequence lookup.
        /// </summary>
        List<int> ListFlash_CNT2_N = new List<int>();
        List<int> ListFlash_CNT3_N = new List<int>();
        List<int> ListFlash_flag1_N = new List<int>();
        List<int> ListFlash_flag2_N = new List<int>();
        List<int> ListFlash_flag3_N = new List<int>();
        List<int> ListFlash_ON_Span1_N = new List<int>();
        List<int> ListFlash_OFF_Span1_N = new List<int>();
        List<int> ListFlash_ON_Span2_N = new List<int>();
        List<int> ListFlash_OFF_Span2_N = new List<int>();
        List<int> ListFlash_ON_Span3_N = new List<int>();
        List<int> ListFlash_OFF_Span3_N = new List<int>();

        /// <summary>
        /// Twelve columns per N output or flag. The constructor deep-copies it into PRGList_N after
        /// each sequence's TUUSIN_W records and then reallocates it, so the next sequence starts
        /// from zeros.
        /// </summary>
        int[,] PRG_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM, 12];
        /// <summary>
        /// D_N1_NUM + 1 snapshots of PRG_N: entry 0 from the pass over selectData_N[0], then
        /// sequence n at n + 1.
        /// </summary>
        List<int[,]> PRGList_N = new List<int[,]>();

        // シミュレーション用 動作条件一覧をリストで取っていくように修正
        int[] U_Cond1_Sel = new int[3];
        /// <summary>
        /// Three-entry working arrays. They are added to the List_U_* lists by reference, without
        /// DeepCopy, and are then replaced by new arrays, so each list entry keeps the array object
        /// that was current for that pass.
        /// </summary>
        int[] U_Cond2_Sel = new int[3];
        int[] U_Span1_Sel = new int[3];
        int[] U_Span2_Sel = new int[3];
        /// <summary>
        /// Like the other List_U_* lists, ends with D_N1_NUM + 1 entries in the same order as
        /// PRGList_N.
        /// </summary>
        List<int[]> List_U_Cond1_Sel = new List<int[]>();
        List<int[]> List_U_Cond2_Sel = new List<int[]>();
        List<int[]> List_U_Span1_Sel = new List<int[]>();
        List<int[]> List_U_Span2_Sel = new List<int[]>();

        // フラッシュ制御が繰り返し行われてもTピークで固定となるように変更
        List<int> ListU_Flash_flag1 = new List<int>();
        /// <summary>
        /// These ListU_Flash lists also start empty; indexing them before entries are appended
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        List<int> ListU_Flash_CNT1 = new List<int>();
        List<int> ListU_Flash_ON_Span1 = new List<int>();
        List<int> ListU_Flash_OFF_Span1 = new List<int>();
        List<int> ListU_Flash_flag2 = new List<int>();
        List<int> ListU_Flash_CNT2 = new List<int>();
        List<int> ListU_Flash_ON_Span2 = new List<int>();
        List<int> ListU_Flash_OFF_Span2 = new List<int>();
        List<int> ListU_Flash_flag3 = new List<int>();
        List<int> ListU_Flash_CNT3 = new List<int>();
        List<int> ListU_Flash_ON_Span3 = new List<int>();
        List<int> ListU_Flash_OFF_Span3 = new List<int>();

        /// <summary>
        /// Three rows of twelve columns, the same column count as PRG_N; stored into ListU_PRG by
        /// reference and then reallocated.
        /// </summary>
        int[,] U_PRG = new int[3, 12];
        /// <summary>
        /// Three enable entries stored into ListU_PRG_ENA by reference, then reallocated, so each
        /// pass gets its own array.
        /// </summary>
        int[] U_PRG_ENA = new int[3];
        /// <summary>
        /// Entry n + 1 is the U_PRG array that was current while sequence n's records were built;
        /// entry 0 belongs to the preliminary pass.
        /// </summary>
        List<int[,]> ListU_PRG = new List<int[,]>();
        List<int[]> ListU_PRG_ENA = new List<int[]>();

        /// <summary>
        /// SET_OUT_N through SET_OUT6_N are six sixteen-word arrays of 64-bit values, one bit per
        /// OUT_table_N mask.
        /// </summary>
        ulong[] SET_OUT_N = new ulong[16];
        ulong[] SET_OUT2_N = new ulong[16];
        ulong[] SET_OUT3_N = new ulong[16];
        ulong[] SET_OUT4_N = new ulong[16];
        ulong[] SET_OUT5_N = new ulong[16];
        ulong[] SET_OUT6_N = new ulong[16];
        /// <summary>
        /// Each entry is a new five-element array of zeros made by
        /// Enumerable.Repeat(...).ToArray(), so entries never share an array; indexing matches the
        /// other per-sequence lists, D_N1_NUM + 1 entries.
        /// </summary>
        List<ulong[]> ListSET_OUT_memo = new List<ulong[]>();

        /// <summary>
        /// Sixteen 64-bit words, zero at construction, same width as the relay words above.
        /// </summary>
        ulong[] SET_OUTPUT = new ulong[16];
        ulong[] SET_EX_OUT = new ulong[16];

        /// <summary>
        /// Receives the value of temp_SET_CHECKBOX_ON_N once for the preliminary pass and once per
        /// sequence, so it ends with D_N1_NUM + 1 entries; a long is stored by value, so later
        /// changes to the field do not touch stored entries.
        /// </summary>
        List<long> Listtemp_SET_CHECKBOX_ON_N = new List<long>();
        /// <summary>
        /// Filled in step with Listtemp_SET_CHECKBOX_ON_N from temp_SET_CHECKBOX_OFF_N, same count
        /// and same value semantics.
        /// </summary>
        List<long> Listtemp_SET_CHECKBOX_OFF_N = new List<long>();

        /// <summary>
        /// Gets a fresh zero array before the per-sequence loop and one per sequence, D_N1_NUM + 1
        /// in all, independent of Cond_memo_N.
        /// </summary>
        List<int[]> ListCond_memo_N = new List<int[]>();
        int[] Cond_memo_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];

        /// <summary>
        /// Starts at 5 in every slot, unlike the zero-initialised arrays around it; its length
        /// follows D_CONT_NUM, the same count the bit loops in the constructor step through for
        /// each bit.
        /// </summary>
        long[] SET_TIMER1 = Enumerable.Repeat(5L, Common.D_CONT_NUM).ToArray();
        /// <summary>
        /// Same length and same starting value 5 as SET_TIMER1.
        /// </summary>
        long[] SET_TIMER2 = Enumerable.Repeat(5L, Common.D_CONT_NUM).ToArray();

        // チカチカ脈動リレー作成時の Tピーク以降の比較方法を変更
        List<int> ListRUN_INI_flag_N = new List<int>();
        /// <summary>
        /// ListRUN_INI_CNT_N and ListRUN_INI_Span start empty like ListRUN_INI_flag_N; indexing
        /// before Add throws ArgumentOutOfRangeException.
        /// </summary>
        List<int> ListRUN_INI_CNT_N = new List<int>();
        List<int> ListRUN_INI_Span = new List<int>();

        char[] PRG_NAME_N = new char[8];
        char[] PRG_VER = new char[32];
        /// <summary>
        /// One entry per N flag or output for a single sequence; ListPRG_Time_N gets its own fresh
        /// arrays rather than copies of this one.
        /// </summary>
        int[] PRG_Time_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        /// <summary>
        /// D_N1_NUM + 1 fresh zero arrays, entry 0 added before the per-sequence loop.
        /// </summary>
        List<int[]> ListPRG_Time_N = new List<int[]>();
        /// <summary>
        /// Same construction as ListPRG_Time_N: a fresh zero array before the loop and one per
        /// sequence.
        /// </summary>
        List<int[]> ListSpan2_flag_N = new List<int[]>();
        int[] Span2_flag_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        /// <summary>
        /// Receives a DeepCopy of CNT_ENA_N for the preliminary pass and for each sequence,
        /// D_N1_NUM + 1 entries.
        /// </summary>
        List<int[]> ListCNT_ENA_N = new List<int[]>();
        int[] CNT_ENA_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        int[] PARA_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        /// <summary>
        /// DeepCopy snapshots of charPRG_N, one per pass, indexed like PRGList_N.
        /// </summary>
        List<int[,]> CharPRGList_N = new List<int[,]>();
        /// <summary>
        /// Twenty-five integer columns per N output or flag; reallocated right after each snapshot
        /// into CharPRGList_N so each pass starts from zeros.
        /// </summary>
        int[,] charPRG_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM, 25];
        /// <summary>
        /// Three rows of 32 columns; stored into ListU_charPRG by reference and then replaced with
        /// a new array.
        /// </summary>
        int[,] U_charPRG = new int[3, 32];
        /// <summary>
        /// Entry n + 1 holds the U_charPRG array current while sequence n's records were built.
        /// </summary>
        List<int[,]> ListU_charPRG = new List<int[,]>();

        //ポート個別制御チェックフラグ リスト化
        List<int[]> ListPRG_flag_N = new List<int[]>();
        /// <summary>
        /// Working array for one sequence, sized N flags plus outputs; snapshots of it go into
        /// ListPRG_flag_N.
        /// </summary>
        int[] PRG_flag_N = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];

        /// <summary>
        /// Sixteen longs; a DeepCopy of this array is appended to ListcharPRG_checkbox_ANDOR once
        /// per pass.
        /// </summary>
        long[] charPRG_checkbox_ANDOR = new long[16];
        /// <summary>
        /// Sixteen rows of five longs; its DeepCopy is appended to ListcharPRG_checkbox once per
        /// pass.
        /// </summary>
        long[,] charPRG_checkbox = new long[16, 5];

        /// <summary>
        /// ListcharPRG_checkbox_ANDOR and ListcharPRG_checkbox each end with D_N1_NUM + 1 deep
        /// copies, entry 0 from the preliminary pass.
        /// </summary>
        List<long[]> ListcharPRG_checkbox_ANDOR = new List<long[]>();
        List<long[,]> ListcharPRG_checkbox = new List<long[,]>();

        /// <summary>
        /// U_PRG_Time, U_Span2_flag, U_CNT_ENA and U_PRG_flag are three-entry arrays that follow
        /// the store-by-reference-then-reallocate pattern of U_PRG.
        /// </summary>
        int[] U_PRG_Time = new int[3];
        /// <summary>
        /// Indexed like ListU_PRG, one array reference per pass.
        /// </summary>
        List<int[]> ListU_PRG_Time = new List<int[]>();
        int[] U_Span2_flag = new int[3];
        List<int[]> ListU_Span2_flag = new List<int[]>();
        int[] U_CNT_ENA = new int[3];
        List<int[]> ListU_CNT_ENA = new List<int[]>();
        int[] U_PRG_flag = new int[3];
        List<int[]> ListU_PRG_flag = new List<int[]>();
        long[] U_SET_OUT = new long[16];//const
        long[] U_SET_OUT_memo = new long[16];

        //運転条件
        int[] U_Cond_memo = new int[3];
        /// <summary>
        /// Indexed like ListU_PRG; entry n + 1 is the U_Cond_memo array current for sequence n.
        /// </summary>
        List<int[]> ListU_Cond_memo = new List<int[]>();

        /// <summary>
        /// Holds the U_SET_OUT_PRG0 value for each pass; a ulong is stored by value, so resetting
        /// the field to zero afterwards leaves stored entries unchanged. ListU_SET_OUT_PRG1 and
        /// ListU_SET_OUT_PRG2 work the same way.
        /// </summary>
        List<ulong> ListU_SET_OUT_PRG0 = new List<ulong>();
        List<ulong> ListU_SET_OUT_PRG1 = new List<ulong>();
        List<ulong> ListU_SET_OUT_PRG2 = new List<ulong>();
        int[] U_SET_OUT_PRG_flag = new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM];
        /// <summary>
        /// One entry per pass, D_N1_NUM + 1 in total, added at the same points as the other ListU_
        /// lists.
        /// </summary>
        List<int[]> ListU_SET_OUT_PRG_flag = new List<int[]>();

        /// <summary>
        /// U_PRG0_OFF_memo through U_PRG2_flag are sixteen-entry integer arrays, zero at
        /// construction.
        /// </summary>
        int[] U_PRG0_OFF_memo = new int[16];
        int[] U_PRG1_OFF_memo = new int[16];
        int[] U_PRG2_OFF_memo = new int[16];
        int[] U_PRG0_flag = new int[16];
        int[] U_PRG1_flag = new int[16];
        int[] U_PRG2_flag = new int[16];

        /// <summary>
        /// Same 64 single-bit masks as OUT_table, entry k equal to 1UL &lt;&lt; k, for example
        /// entry 63 is 0x80000000_00000000; kept as a separate array for the N-side code.
        /// </summary>
        ulong[] OUT_table_N = {0x00000000_00000001, 0x00000000_00000002, 0x00000000_00000004, 0x00000000_00000008, 0x00000000_00000010, 0x00000000_00000020, 0x00000000_00000040, 0x00000000_00000080,
                0x00000000_00000100,0x00000000_00000200,0x00000000_00000400,0x00000000_00000800,0x00000000_00001000,0x00000000_00002000,0x00000000_00004000,0x00000000_00008000,
                0x00000000_00010000,0x00000000_00020000,0x00000000_00040000,0x00000000_00080000,0x00000000_00100000,0x00000000_00200000,0x00000000_00400000,0x00000000_00800000,
                0x00000000_01000000,0x00000000_02000000,0x00000000_04000000,0x00000000_08000000,0x00000000_10000000,0x00000000_20000000,0x00000000_40000000,0x00000000_80000000,
                0x00000001_00000000,0x00000002_00000000,0x00000004_00000000,0x00000008_00000000,0x00000010_00000000,0x00000020_00000000,0x00000040_00000000,0x00000080_00000000,
                0x00000100_00000000,0x00000200_00000000,0x00000400_00000000,0x00000800_00000000,0x00001000_00000000,0x00002000_00000000,0x00004000_00000000,0x00008000_00000000,
                0x00010000_00000000,0x00020000_00000000,0x00040000_00000000,0x00080000_00000000,0x00100000_00000000,0x00200000_00000000,0x00400000_00000000,0x00800000_00000000,
                0x01000000_00000000,0x02000000_00000000,0x04000000_00000000,0x08000000_00000000,0x10000000_00000000,0x20000000_00000000,0x40000000_00000000,0x80000000_00000000};

        /// <summary>
        /// Three-entry counters; ListU_counter receives fresh three-entry arrays instead of this
        /// one.
        /// </summary>
        long[] U_counter = new long[3];
        long[] U_counter1 = new long[3];
        /// <summary>
        /// Gets a fresh three-entry zero array before the per-sequence loop and one per sequence,
        /// D_N1_NUM + 1 entries; ListU_counter1 is built in step with it.
        /// </summary>
        List<long[]> ListU_counter = new List<long[]>();
        List<long[]> ListU_counter1 = new List<long[]>();

        /// <summary>
        /// Four IN buffers and, below, four OUT buffers, each eight longs.
        /// </summary>
        long[] Trans_N1_1_IN_data2 = new long[8];
        long[] Trans_N1_2_IN_data2 = new long[8];
        long[] Trans_N1_3_IN_data2 = new long[8];
        long[] Trans_N1_4_IN_data2 = new long[8];

        long[] Trans_N1_1_OUT_data2 = new long[8];
        long[] Trans_N1_2_OUT_data2 = new long[8];
        long[] Trans_N1_3_OUT_data2 = new long[8];
        long[] Trans_N1_4_OUT_data2 = new long[8];

        /// <summary>
        /// Sixteen by D_NEW_BIT_NUM by five 64-bit words, the same shape as charPRG_checkbox_ONOFF.
        /// </summary>
        ulong[,,] CB_ONOFF_temp = new ulong[16, Common.D_NEW_BIT_NUM, 5];
        /// <summary>
        /// D_NEW_BIT_NUM rows of two words, matching the two-word rows of CB_G_FLAG.
        /// </summary>
        ulong[,] CB_ONOFF_temp_GFLAG = new ulong[Common.D_NEW_BIT_NUM, 2];

        ulong[,,] charPRG_checkbox_ONOFF = new ulong[16, Common.D_NEW_BIT_NUM, 5];
        /// <summary>
        /// D_NEW_BIT_NUM rows of 25 words each.
        /// </summary>
        ulong[,] charPRG_checkbox_ONOFF_GFLAG = new ulong[Common.D_NEW_BIT_NUM, 25];
        /// <summary>
        /// Sixty-four entries, written as 4 * 16.
        /// </summary>
        int[] charPRG_checkbox_ONOFF_ANDOR = new int[4 * 16];


        /// <summary>
        /// N-side counterpart of CB_ONOFF_temp sized by D_N1_NEW_BIT_NUM instead of D_NEW_BIT_NUM.
        /// </summary>
        ulong[,,] CB_ONOFF_temp_N = new ulong[16, Common.D_N1_NEW_BIT_NUM, 5];
        ulong[,,] charPRG_checkbox_ONOFF_N = new ulong[16, Common.D_N1_NEW_BIT_NUM, 5];
        /// <summary>
        /// Sixteen rows of sixty-four integers, one row per leading index of the ONOFF_N arrays.
        /// </summary>
        int[,] charPRG_checkbox_ONOFF_ANDOR_N = new int[16, 4 * 16];

        /// <summary>
        /// Sixteen 64-bit words, zero at construction.
        /// </summary>
        ulong[] _SET_CHECKBOX_ONOFF_N = new ulong[16];

        /// <summary>
        /// Requires MainWindow.m_CommonData to be fully populated for the G side and every N
        /// sequence: every selectData entry is read, hex fields are parsed with
        /// Convert.ToInt32(..., 16) and number fields with int.Parse, so an empty or malformed
        /// field throws and aborts construction of the window.
        /// </summary>
        public SimulationWindow(MainWindow main)
        {
            // Must run before anything else here, since the named controls filled below, such as
            // SimOutPanel, SimFlagListBox and Tab_Simulation, only exist after it.
            InitializeComponent();
            Title = "CalteVia-Simulation : CalteVia-Programmer " + Common.D_VERSION;

            // MainWin is read right away for its Resources and Left, so it must be assigned before
            // the SimOperation window is configured.
            MainWin = main;
            m_SimulationOperationData = new SimulationOperation_IO();
            m_SimulationData_G = new SimulationData_G();
            // One SimulationData_N per N sequence, added in order so that m_SimulationData_N[i]
            // belongs to sequence i; every N row below binds to these by that same index.
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                SimulationData_N _SimulationData_N = new SimulationData_N();

                m_SimulationData_N.Add(_SimulationData_N);
            }

            // Created after the simulation data objects exist and given this window; its owner is
            // set to the main window rather than to this one.
            this.SimOperation = new SimOperation(this);
            // Shares the main window's resource dictionary. The FindResource lookups below, for
            // keys such as GFLAG, OUT, FLAG and TPタイマ, depend on it and throw
            // ResourceNotFoundException when a key is absent.
            this.Resources = MainWin.Resources;
            this.SimOperation.Resources = MainWin.Resources;
            this.SimOperation.Owner = main;
            // Places SimOperation to the right of the main window's left edge by this window's
            // width minus 120 units; for example main Left 100 and Width 800 give 780.
            this.SimOperation.Left = MainWin.Left + this.Width - 120f;
            // Shown modelessly, so the constructor keeps running while it is open.
            this.SimOperation.Show();

            // Shared by every OFF condition slot in all the loops below. A branch that shows a
            // timer sets it true so the ON/OFF label for that slot is skipped, and the following
            // check always resets it to false, so each slot starts clean.
            bool bFlag = false;

            // 2.2.0 対応 UI<->通信品目間のシーケンス情報のコンバート
            #region GFLG1～16
            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                // Only enabled G flags get a row; disabled ones leave no placeholder, so a row's
                // position in SimOutPanel can differ from its flag number.
                if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Output_Enable)
                {
                    UC_Debug ucOD = new UC_Debug();
                    // G and CalteVia rows all get ID 99, while N rows get their sequence index 0
                    // and up.
                    ucOD.ID = 99;
                    // Gives the row a reference back to this window; every UC_Debug built in the
                    // constructor gets it.
                    ucOD.SimulationWin = this;
                    // Because this.Resources was replaced above, the row receives the main
                    // window's dictionary.
                    ucOD.RD = this.Resources;
                    ucOD.WinType = DebugMultiWin.MonitorOrSimlation.Simu;

                    // Label is the GFLAG resource text followed by the one-based flag number, so
                    // index 0 shows as number 1.
                    ucOD.Output_Lump_Name.Text = ((string)this.FindResource("GFLAG")) + (i + 1).ToString();
                    // An empty memo shows four dashes instead; strMemo must not be null, since its
                    // Length is read.
                    if (MainWindow.m_CommonData.signalGFLAG_G[i].strMemo.Length == 0)
                    {
                        ucOD.Output_Lump_Memo.Text = "----";
                    }
                    else
                    {
                        ucOD.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalGFLAG_G[i].strMemo;
                    }
                    // The output lamp binds to the flag's own SimulationIO, the same object its
                    // state panel and timer displays bind to below.
                    ucOD.Output_Lump.DataContext = m_SimulationData_G.FLAGSimulationIO[i];

                    // These locals are reused for every condition slot of the row; each
                    // Debug_Allocation_G call overwrites all six through its out parameters.
                    UC_Debug.IO_Type IOType = new UC_Debug.IO_Type();
                    SimulationIO simulationIO = null;
                    string str_Lump_Name = "";
                    string str_Lump_Memo = "";
                    Visibility vis_MemoGrid = Visibility.Visible;
                    bool b_IsEnabled = false;

                    // An empty strNo leaves ON1_Lump_Index untouched; a non-numeric value makes
                    // int.Parse throw FormatException.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1.strNo != "")
                    {
                        ucOD.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                    }
                    // Passes the first signal item and its ON/OFF code; the six out values are
                    // copied straight into the matching ON1 controls below.
                    Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1,
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2,
                        out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                    ucOD.ON1_Type = IOType;
                    ucOD.ON1_Lump.DataContext = simulationIO;
                    ucOD.ON1_Lump_Name.Text = str_Lump_Name;
                    ucOD.ON1_Lump_Memo.Text = str_Lump_Memo;
                    ucOD.ON1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                    ucOD.ON1_Lump.IsEnabled = b_IsEnabled;
                    // G records use one-character codes: "1" shows ON, "2" shows OFF, anything
                    // else a dash.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2 == "1")
                    {
                        ucOD.ON1_ONOFF.Content = "ON";
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2 == "2")
                    {
                        ucOD.ON1_ONOFF.Content = "OFF";
                    }
                    else
                    {
                        ucOD.ON1_ONOFF.Content = "-";
                    }

                    // "0" means no second ON condition, so the joiner label, the second lamp, its
                    // label and its panel are all hidden; "1" and "2" pick the joiner text
                    // resource.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin == "0")
                    {
                        ucOD.ON_AndOr.Visibility = Visibility.Hidden;
                        ucOD.ON2_Lump.Visibility = Visibility.Hidden;
                        ucOD.ON2_ONOFF.Visibility = Visibility.Hidden;
                        ucOD.ON2_Panel.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin == "1")
                    {
                        ucOD.ON_AndOr.Content = (string)this.FindResource("さらに");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin == "2")
                    {
                        ucOD.ON_AndOr.Content = (string)this.FindResource("または");
                    }

                    // The second ON slot is only filled when a joiner is set; otherwise its type
                    // is set to Non below so the row treats it as absent.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin != "0")
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2.strNo != "")
                        {
                            ucOD.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2.strNo) - 1; // 2020/04/16 調査結果反映（BugNo.3321）
                        }
                        // Same helper as for the first condition, now with signal item 2 and its
                        // own ON/OFF code.
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2,
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2,
                        out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                        ucOD.ON2_Type = IOType;
                        ucOD.ON2_Lump.DataContext = simulationIO;
                        ucOD.ON2_Lump_Name.Text = str_Lump_Name;
                        ucOD.ON2_Lump_Memo.Text = str_Lump_Memo;
                        ucOD.ON2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                        ucOD.ON2_Lump.IsEnabled = b_IsEnabled;
                        // Same "1"/"2"/other mapping as the first ON condition.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2 == "1")
                        {
                            ucOD.ON2_ONOFF.Content = "ON";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2 == "2")
                        {
                            ucOD.ON2_ONOFF.Content = "OFF";
                        }
                        else
                        {
                            ucOD.ON2_ONOFF.Content = "-";
                        }
                    }
                    else
                    {
                        // Marks the unused second ON slot as Non.
                        ucOD.ON2_Type = UC_Debug.IO_Type.Non;
                    }


                    // strStatus "0001" gets a Debug_Then panel, "0002" a Debug_Timer panel, and
                    // every other value, including TP counter codes, a Debug_Count panel.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "0001")
                    {
                        Debug_Then dt = new Debug_Then();
                        // The current-time display binds to the flag's SimulationIO, the same
                        // object as the output lamp.
                        dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                        // 2.2.0 対応 完了したら表示するTPタイマの対応

                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF11")
                        {
                            // Wait codes FF11 to FF20 show as TP timer 1 to 16, the number being
                            // the code minus 0xFF10; for example FF1A gives 10 and FF20 gives 16.
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF12")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF13")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF14")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF15")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF16")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF17")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF18")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF19")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1A")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1B")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1C")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1D")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1E")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1F")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF20")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 16";
                        }
                        else
                        {
                            // Any other wait code falls back to the preformatted strWaitTime_Disp
                            // text.
                            dt.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime_Disp;
                        }

                        // Exactly one state panel is added per row, chosen by strStatus above.
                        ucOD.State_panel.Children.Add(dt);
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "0002")
                    {
                        // Timer variant: same wait-label mapping as the Then panel, but a
                        // Debug_Timer control.
                        Debug_Timer dt = new Debug_Timer();
                        dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];

                        // 2.2.0 対応 完了したら表示するTPタイマの対応
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF11")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF12")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF13")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF14")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF15")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF16")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF17")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF18")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF19")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1A")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1B")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1C")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1D")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1E")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1F")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF20")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 16";
                        }
                        else
                        {
                            // Non-TP wait codes show strWaitTime_Disp, as in the Then case.
                            dt.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime_Disp;
                        }


                        ucOD.State_panel.Children.Add(dt);
                    }
                    else
                    {
                        // Count variant: binds both the time and the count displays to the flag's
                        // SimulationIO.
                        Debug_Count dc = new Debug_Count();
                        dc.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                        dc.NowCount.DataContext = m_SimulationData_G.FLAGSimulationIO[i];

                        // 2.2.0 対応 完了したら表示するTPタイマの対応
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF11")
                        {
                            // For the count panel, strStatus itself can name a TP counter: FF11 to
                            // FF20 map to TP counter 1 to 16, for example FF1C gives 12.
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF12")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF13")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF14")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF15")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF16")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF17")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF18")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF19")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1A")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1B")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1C")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1D")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1E")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF1F")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus == "FF20")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 16";
                        }
                        else
                        {
                            // Any other status shows the preformatted strStatusCount_Disp text.
                            dc.CountNum.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatusCount_Disp;
                        }


                        // The wait label uses the same FF11 to FF20 to TP timer 1 to 16 mapping as
                        // the other two panel types.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF11")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF12")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF13")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF14")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF15")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF16")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF17")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF18")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF19")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1A")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1B")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1C")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1D")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1E")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF1F")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime == "FF20")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 16";
                        }
                        else
                        {
                            dc.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime_Disp;
                        }

                        // Added last, after both its labels are set.
                        ucOD.State_panel.Children.Add(dc);
                    }

                    // OFF-side index follows the same empty-string and parse rules as the ON-side
                    // index.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strNo != "")
                    {
                        ucOD.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                    }
                    // Branch order matters: ON_Condition first, then names containing "Time", then
                    // names containing upper-case "TPTIMER". Contains is case-sensitive, so
                    // "TPTimer3" is caught by the "Time" branch while "TPTIMER3" falls through to
                    // the G-NEW branch.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Contains("ON_Condition"))
                    {
                        ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                        ucOD.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                        ucOD.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                        // An ON_Condition slot has no separate signal, so its lamp binds to the
                        // flag's own SimulationIO.
                        ucOD.OFF1_Lump.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Contains("Time"))
                    {
                        // A period code of 0xFF11 or more, for example "FF13", is shown as a TP
                        // timer; lower codes show the fixed time text. The code must parse as
                        // hexadecimal or Convert.ToInt32 throws.
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2, 16) >= 0xff11 ||
                            Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2, 16) >= 0xff20) //0xff11～
                        {
                            ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF1_Panel.Children.Clear();
                            // Clears the lamp panel and puts a Debug_OffTime into the time panel
                            // instead, so the slot shows an elapsed time rather than a lamp.
                            Debug_OffTime dt = new Debug_OffTime();
                            // Removes the exact text "TPTimer" from the name and parses the rest,
                            // for example "TPTimer3" shows TP timer 3; any other leftover text
                            // makes Convert.ToInt32 throw FormatException.
                            dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Replace("TPTimer", "")).ToString();
                            dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                            // NowTime shows the OFFTimer1 property of the flag's SimulationIO; the
                            // second OFF slot binds OFFTimer2 instead.
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            ucOD.OFF1_Panel_Time.Children.Add(dt);
                            // Suppresses the FF00/FF01 ON/OFF label below for this slot.
                            bFlag = true;
                        }
                        else
                        {
                            ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF1_Panel.Children.Clear();
                            Debug_OffTime dt = new Debug_OffTime();
                            // Fixed-time variant: the set time comes from the preformatted
                            // strPeriodTime1_Disp.
                            dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriodTime1_Disp;
                            dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            ucOD.OFF1_Panel_Time.Children.Add(dt);
                            bFlag = true;
                        }
                    }
                    // G-NEW形式 
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.Contains("TPTIMER"))
                    {
                        // Reached only when the name holds upper-case "TPTIMER" but not the
                        // mixed-case "Time"; the name is upper-cased before the Replace, for
                        // example "TPTIMER12" shows TP timer 12.
                        ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                        ucOD.OFF1_Panel.Children.Clear();
                        Debug_OffTime dt = new Debug_OffTime();
                        // 2.2.0  対応 G-NEWシーケンスの完了したら表示するTPTimerの対応
                        dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strName_origin.ToUpper().Replace("TPTIMER", "")).ToString();
                        dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                        // Binds to OFFTimer1 like the other first-slot timer displays.
                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                        ucOD.OFF1_Panel_Time.Children.Add(dt);
                        bFlag = true;
                    }

                    else
                    {
                        // An ordinary signal: allocated like the ON conditions, with strPeriod2 as
                        // its ON/OFF code.
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3,
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2,
                            out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                        ucOD.OFF1_Type = IOType;
                        ucOD.OFF1_Lump.DataContext = simulationIO;
                        ucOD.OFF1_Lump_Name.Text = str_Lump_Name;
                        ucOD.OFF1_Lump_Memo.Text = str_Lump_Memo;
                        ucOD.OFF1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                        ucOD.OFF1_Lump.IsEnabled = b_IsEnabled;
                    }

                    // Only a lamp slot gets a label: "FF00" shows ON, "FF01" shows OFF, and any
                    // other code leaves the label as it was.
                    if (bFlag == false)
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2 == "FF00")
                        {
                            ucOD.OFF1_ONOFF.Content = "ON";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2 == "FF01")
                        {
                            ucOD.OFF1_ONOFF.Content = "OFF";
                        }
                    }
                    else
                    {
                        // Resets the shared flag so the second OFF slot and later rows start from
                        // false.
                        bFlag = false;
                    }

                    // OFF joiners have four values: "0" hides the joiner and the second OFF panel,
                    // "1" and "2" match the ON side, and "3" adds the "の後に" option that only the
                    // OFF side has.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "0")
                    {
                        ucOD.OFF_AndOr.Visibility = Visibility.Hidden;
                        ucOD.OFF2_Panel.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "1")
                    {
                        ucOD.OFF_AndOr.Content = (string)this.FindResource("さらに");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "2")
                    {
                        ucOD.OFF_AndOr.Content = (string)this.FindResource("または");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin == "3")
                    {
                        ucOD.OFF_AndOr.Content = (string)this.FindResource("の後に");
                    }

                    // The second OFF slot is only built when a joiner is set; otherwise its type
                    // becomes Non below.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin != "0")
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strNo != "")
                        {
                            ucOD.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                        }
                        // Same four-way branch order as the first OFF slot, with signal item 4,
                        // strPeriod4, strPeriodTime2_Disp and OFFTimer2 in place of their
                        // first-slot counterparts.
                        if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Contains("ON_Condition"))
                        {
                            ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                            ucOD.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                            ucOD.OFF2_Lump.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Contains("Time"))
                        {
                            // Same 0xFF11 threshold as the first slot, applied to strPeriod4.
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4, 16) >= 0xff11 ||
                                Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4, 16) >= 0xff20) //0xff11～
                            {
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF2_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                // Parses the TP timer number from signal item 4's name, for
                                // example "TPTimer7" gives 7.
                                dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Replace("TPTimer", "")).ToString();
                                dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                                // Second-slot timer displays bind OFFTimer2.
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                ucOD.OFF2_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else
                            {
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF2_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                // Fixed time for the second slot comes from strPeriodTime2_Disp.
                                dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriodTime2_Disp;
                                dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                ucOD.OFF2_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                        }
                        // G-NEW形式
                        else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.Contains("TPTIMER"))
                        {
                            // G-NEW second slot, reached for upper-case "TPTIMER" names just like
                            // the first slot.
                            ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF2_Panel.Children.Clear();
                            Debug_OffTime dt = new Debug_OffTime();
                            // 2.2.0  対応 G-NEWシーケンスの完了したら表示するTPTimerの対応
                            dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strName_origin.ToUpper().Replace("TPTIMER", "")).ToString();
                            // Binds the same flag SimulationIO as every other display in this row.
                            dt.NowTime.DataContext = m_SimulationData_G.FLAGSimulationIO[i];
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                            ucOD.OFF2_Panel_Time.Children.Add(dt);
                            bFlag = true;
                        }

                        else
                        {
                            // Ordinary signal for the second slot, with strPeriod4 as its ON/OFF
                            // code.
                            Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4,
                                MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4,
                                out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                            ucOD.OFF2_Type = IOType;
                            ucOD.OFF2_Lump.DataContext = simulationIO;
                            ucOD.OFF2_Lump_Name.Text = str_Lump_Name;
                            ucOD.OFF2_Lump_Memo.Text = str_Lump_Memo;
                            ucOD.OFF2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                            ucOD.OFF2_Lump.IsEnabled = b_IsEnabled;
                        }
                        // Same FF00/FF01 label rule as the first slot, skipped when a timer
                        // display was built.
                        if (bFlag == false)
                        {
                            if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4 == "FF00")
                            {
                                ucOD.OFF2_ONOFF.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4 == "FF01")
                            {
                                ucOD.OFF2_ONOFF.Content = "OFF";
                            }
                        }
                        else
                        {
                            // Returns the shared flag to false before the next row.
                            bFlag = false;
                        }
                    }
                    else
                    {
                        // Marks the second OFF slot as Non when no OFF joiner is set.
                        ucOD.OFF2_Type = UC_Debug.IO_Type.Non;
                    }

                    // HowOUT 0 shows the literal ON, 1 to 3 show the ONOFF1 to ONOFF3 resources,
                    // and any other value leaves OUT_Pattern as UC_Debug set it.
                    if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 0)
                    {
                        ucOD.OUT_Pattern.Content = "ON";
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 1)
                    {
                        ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF1");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 2)
                    {
                        ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF2");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT == 3)
                    {
                        ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF3");
                    }

                    // G flag rows go to SimOutPanel; CalteVia output rows go to SimFlagListBox in
                    // the next loop.
                    SimOutPanel.Items.Add(ucOD);
                }
            }
            #endregion
            #region 出力M～T
            // CalteVia outputs follow the G flag logic branch for branch, but read
            // SelectMiOIOObject, label rows with the OUT resource, take memos from signalOUT_G and
            // bind to OUTSimulationIO.
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                // Only enabled outputs get a row, so row order in SimFlagListBox skips disabled
                // outputs.
                if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Output_Enable)
                {
                    UC_Debug ucOD = new UC_Debug();
                    // Same fixed ID as the G flag rows.
                    ucOD.ID = 99;
                    ucOD.SimulationWin = this;
                    ucOD.RD = this.Resources;
                    ucOD.WinType = DebugMultiWin.MonitorOrSimlation.Simu;

                    // For example output index 0 is labelled with the OUT resource text followed
                    // by 1.
                    ucOD.Output_Lump_Name.Text = ((string)this.FindResource("OUT")) + (i + 1).ToString();
                    // Memo comes from the output signal list, with the same four-dash fallback for
                    // an empty memo.
                    if (MainWindow.m_CommonData.signalOUT_G[i].strMemo.Length == 0)
                    {
                        ucOD.Output_Lump_Memo.Text = "----";
                    }
                    else
                    {
                        ucOD.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalOUT_G[i].strMemo;
                    }
                    // Output lamp binds to the output's own SimulationIO, which every display in
                    // the row shares.
                    ucOD.Output_Lump.DataContext = m_SimulationData_G.OUTSimulationIO[i];

                    // Locals are overwritten by each Debug_Allocation_G call for this row.
                    UC_Debug.IO_Type IOType = new UC_Debug.IO_Type();
                    SimulationIO simulationIO = null;
                    string str_Lump_Name = "";
                    string str_Lump_Memo = "";
                    Visibility vis_MemoGrid = Visibility.Visible;
                    bool b_IsEnabled = false;

                    // Same empty-string and int.Parse rules as the G flag rows.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_1.strNo != "")
                    {
                        ucOD.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_1.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                    }
                    // First ON condition allocated from the output's signal item 1 and its ON/OFF
                    // code.
                    Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_1,
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition1_2,
                        out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                    ucOD.ON1_Type = IOType;
                    ucOD.ON1_Lump.DataContext = simulationIO;
                    ucOD.ON1_Lump_Name.Text = str_Lump_Name;
                    ucOD.ON1_Lump_Memo.Text = str_Lump_Memo;
                    ucOD.ON1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                    ucOD.ON1_Lump.IsEnabled = b_IsEnabled;

                    // Same one-character ON/OFF codes as G flag rows.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition1_2 == "1")
                    {
                        ucOD.ON1_ONOFF.Content = "ON";
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition1_2 == "2")
                    {
                        ucOD.ON1_ONOFF.Content = "OFF";
                    }
                    else
                    {
                        ucOD.ON1_ONOFF.Content = "-";
                    }

                    // "0" hides the joiner, the second lamp, its label and its panel, exactly as
                    // for G flags.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin == "0")
                    {
                        ucOD.ON_AndOr.Visibility = Visibility.Hidden;
                        ucOD.ON2_Lump.Visibility = Visibility.Hidden;
                        ucOD.ON2_ONOFF.Visibility = Visibility.Hidden;
                        ucOD.ON2_Panel.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin == "1")
                    {
                        ucOD.ON_AndOr.Content = (string)this.FindResource("さらに");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin == "2")
                    {
                        ucOD.ON_AndOr.Content = (string)this.FindResource("または");
                    }

                    // Second ON condition only when a joiner is set.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin != "0")
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_2.strNo != "")
                        {
                            ucOD.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_2.strNo) - 1; // 2020/04/16 調査結果反映（BugNo.3321）
                        }
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_2,
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition2_2,
                            out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                        ucOD.ON2_Type = IOType;
                        ucOD.ON2_Lump.DataContext = simulationIO;
                        ucOD.ON2_Lump_Name.Text = str_Lump_Name;
                        ucOD.ON2_Lump_Memo.Text = str_Lump_Memo;
                        ucOD.ON2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                        ucOD.ON2_Lump.IsEnabled = b_IsEnabled;

                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition2_2 == "1")
                        {
                            ucOD.ON2_ONOFF.Content = "ON";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition2_2 == "2")
                        {
                            ucOD.ON2_ONOFF.Content = "OFF";
                        }
                        else
                        {
                            ucOD.ON2_ONOFF.Content = "-";
                        }
                    }
                    else
                    {
                        // No joiner, so the second ON slot is typed Non.
                        ucOD.ON2_Type = UC_Debug.IO_Type.Non;
                    }

                    // Same three-way panel choice as G flags: "0001" Then, "0002" Timer, anything
                    // else Count.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "0001")
                    {
                        Debug_Then dt = new Debug_Then();
                        dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                        // 2.2.0 対応 完了したら表示するTPタイマの対応

                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF11")
                        {
                            // FF11 to FF20 again map to TP timer 1 to 16.
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF12")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF13")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF14")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF15")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF16")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF17")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF18")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF19")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1A")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1B")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1C")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1D")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1E")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1F")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF20")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 16";
                        }

                        else
                        {
                            // Non-TP wait codes show strWaitTime_Disp.
                            dt.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime_Disp;
                        }

                        ucOD.State_panel.Children.Add(dt);
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "0002")
                    {
                        // Timer panel bound to the output's SimulationIO.
                        Debug_Timer dt = new Debug_Timer();
                        dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];

                        // 2.2.0 対応 完了したら表示するTPタイマの対応
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF11")
                        {
                            // Same TP timer mapping for the timer panel.
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF12")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF13")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF14")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF15")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF16")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF17")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF18")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF19")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1A")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1B")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1C")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1D")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1E")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1F")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF20")
                        {
                            dt.SecLater.Content = FindResource("TPタイマ").ToString() + " 16";
                        }

                        else
                        {
                            dt.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime_Disp;
                        }

                        ucOD.State_panel.Children.Add(dt);
                    }
                    else
                    {
                        // Count panel: both the time and the count displays bind to the output's
                        // SimulationIO.
                        Debug_Count dc = new Debug_Count();
                        dc.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                        dc.NowCount.DataContext = m_SimulationData_G.OUTSimulationIO[i];

                        // 2.2.0 対応 完了したら表示するTPタイマの対応
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF11")
                        {
                            // strStatus FF11 to FF20 names TP counter 1 to 16 here, for example
                            // FF15 gives 5.
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF12")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF13")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF14")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF15")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF16")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF17")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF18")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF19")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1A")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1B")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1C")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1D")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1E")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF1F")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus == "FF20")
                        {
                            dc.CountNum.Content = FindResource("TPカウンタ").ToString() + " 16";
                        }
                        else
                        {
                            // Other status values show strStatusCount_Disp.
                            dc.CountNum.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatusCount_Disp;
                        }


                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF11")
                        {
                            // Wait label on the count panel uses the same TP timer mapping.
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 1";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF12")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 2";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF13")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 3";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF14")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 4";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF15")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 5";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF16")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 6";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF17")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 7";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF18")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 8";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF19")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 9";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1A")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 10";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1B")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 11";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1C")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 12";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1D")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 13";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1E")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 14";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF1F")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 15";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime == "FF20")
                        {
                            dc.SecLater.Content = FindResource("TPタイマ").ToString() + " 16";
                        }
                        else
                        {
                            dc.SecLater.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime_Disp;
                        }

                        ucOD.State_panel.Children.Add(dc);
                    }


                    // OFF-side lamp index for outputs, same parsing rules.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strNo != "")
                    {
                        ucOD.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                    }
                    // Same ON_Condition, "Time", "TPTIMER", else order as the G flags, with the
                    // same case-sensitivity consequence.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Contains("ON_Condition"))
                    {
                        ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                        ucOD.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                        ucOD.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                        // An ON_Condition slot binds to the output's own SimulationIO.
                        ucOD.OFF1_Lump.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Contains("Time"))
                    {
                        // Codes from 0xFF11 upward show a TP timer; strPeriod2 must be valid
                        // hexadecimal.
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2, 16) >= 0xff11 ||
                            Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2, 16) >= 0xff20) //0xff11～
                        {
                            ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF1_Panel.Children.Clear();
                            Debug_OffTime dt = new Debug_OffTime();
                            // Timer number parsed from the name after removing "TPTimer", for
                            // example "TPTimer2" gives 2.
                            dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Replace("TPTimer", "")).ToString();
                            dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            ucOD.OFF1_Panel_Time.Children.Add(dt);
                            bFlag = true;
                        }
                        else
                        {
                            ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF1_Panel.Children.Clear();
                            Debug_OffTime dt = new Debug_OffTime();
                            // Fixed time from strPeriodTime1_Disp.
                            dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriodTime1_Disp;
                            dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            ucOD.OFF1_Panel_Time.Children.Add(dt);
                            bFlag = true;
                        }
                    }
                    // G-NEW形式
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.Contains("TPTIMER"))
                    {
                        ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                        ucOD.OFF1_Panel.Children.Clear();
                        Debug_OffTime dt = new Debug_OffTime();
                        // Upper-case G-NEW name, for example "TPTIMER16" gives 16.
                        dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3.strName_origin.ToUpper().Replace("TPTIMER", "")).ToString();
                        dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                        ucOD.OFF1_Panel_Time.Children.Add(dt);
                        bFlag = true;
                    }

                    else
                    {
                        // Ordinary signal in the first OFF slot.
                        Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3,
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2,
                            out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                        ucOD.OFF1_Type = IOType;
                        ucOD.OFF1_Lump.DataContext = simulationIO;
                        ucOD.OFF1_Lump_Name.Text = str_Lump_Name;
                        ucOD.OFF1_Lump_Memo.Text = str_Lump_Memo;
                        ucOD.OFF1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                        ucOD.OFF1_Lump.IsEnabled = b_IsEnabled;
                    }

                    // ON/OFF label only for lamp slots: FF00 ON, FF01 OFF.
                    if (bFlag == false)
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2 == "FF00")
                        {
                            ucOD.OFF1_ONOFF.Content = "ON";
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2 == "FF01")
                        {
                            ucOD.OFF1_ONOFF.Content = "OFF";
                        }
                    }
                    else
                    {
                        // Reset so the next slot starts from false.
                        bFlag = false;
                    }

                    // Same four OFF joiner values as the G flags.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "0")
                    {
                        ucOD.OFF_AndOr.Visibility = Visibility.Hidden;
                        ucOD.OFF2_Panel.Visibility = Visibility.Hidden;
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "1")
                    {
                        ucOD.OFF_AndOr.Content = (string)this.FindResource("さらに");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "2")
                    {
                        ucOD.OFF_AndOr.Content = (string)this.FindResource("または");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin == "3")
                    {
                        ucOD.OFF_AndOr.Content = (string)this.FindResource("の後に");
                    }

                    // Second OFF slot only when an OFF joiner is set.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin != "0")
                    {
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strNo != "")
                        {
                            ucOD.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                        }
                        // Branch order as for the first slot, using signal item 4.
                        if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Contains("ON_Condition"))
                        {
                            ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                            ucOD.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                            ucOD.OFF2_Lump.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                        }
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Contains("Time"))
                        {
                            // Threshold test on strPeriod4 for the second slot.
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4, 16) >= 0xff11 ||
                                Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4, 16) >= 0xff20) //0xff11～
                            {
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF2_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                // TP timer number from signal item 4's name.
                                dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Replace("TPTimer", "")).ToString();
                                dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                ucOD.OFF2_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else
                            {
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF2_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                // Fixed time for the second slot from strPeriodTime2_Disp.
                                dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriodTime2_Disp;
                                dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                ucOD.OFF2_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                        }
                        // G-NEW形式
                        else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.Contains("TPTIMER"))
                        {
                            ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF2_Panel.Children.Clear();
                            Debug_OffTime dt = new Debug_OffTime();
                            // Upper-case G-NEW second-slot name parsed after ToUpper and Replace.
                            dt.SecElapsed.Content = FindResource("TPタイマ").ToString() + " " + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4.strName_origin.ToUpper().Replace("TPTIMER", "")).ToString();
                            dt.NowTime.DataContext = m_SimulationData_G.OUTSimulationIO[i];
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                            ucOD.OFF2_Panel_Time.Children.Add(dt);
                            bFlag = true;
                        }

                        else
                        {
                            // Ordinary signal in the second OFF slot with strPeriod4 as its code.
                            Debug_Allocation_G(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4,
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4,
                            out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out b_IsEnabled);

                            ucOD.OFF2_Type = IOType;
                            ucOD.OFF2_Lump.DataContext = simulationIO;
                            ucOD.OFF2_Lump_Name.Text = str_Lump_Name;
                            ucOD.OFF2_Lump_Memo.Text = str_Lump_Memo;
                            ucOD.OFF2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                            ucOD.OFF2_Lump.IsEnabled = b_IsEnabled;
                        }
                        // Same FF00/FF01 rule; skipped after a timer display.
                        if (bFlag == false)
                        {
                            if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4 == "FF00")
                            {
                                ucOD.OFF2_ONOFF.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4 == "FF01")
                            {
                                ucOD.OFF2_ONOFF.Content = "OFF";
                            }
                        }
                        else
                        {
                            bFlag = false;
                        }
                    }
                    else
                    {
                        // Second OFF slot typed Non without a joiner.
                        ucOD.OFF2_Type = UC_Debug.IO_Type.Non;
                    }

                    // Same HowOUT mapping as the G flags; values above 3 leave the pattern text
                    // unchanged.
                    if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 0)
                    {
                        ucOD.OUT_Pattern.Content = "ON";
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 1)
                    {
                        ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF1");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 2)
                    {
                        ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF2");
                    }
                    else if (MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT == 3)
                    {
                        ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF3");
                    }

                    // CalteVia output rows go to SimFlagListBox.
                    SimFlagListBox.Items.Add(ucOD);
                }
            }
            #endregion



            // Common.Counter_Timer_N1_V400 is static shared state, so it is emptied here before
            // being rebuilt; without this, each new simulation window would append onto the
            // previous window's entries.
            Common.Counter_Timer_N1_V400.Clear();

            #region Nシーケンス１～８


            // Leading entry so that sequence i sits at index i + 1. Each array has 1 + N outputs +
            // N flags slots: slot 0 for the start item, 1 to D_N1_OUT_NUM for outputs, then the
            // flags; Select builds a separate TC_Class for every slot.
            Common.TC_Class[] tctemp = Enumerable.Range(0, 1 + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM).Select(x => new Common.TC_Class()).ToArray();
            // Index 0 of the list, before any per-sequence entry.
            Common.Counter_Timer_N1_V400.Add(tctemp);

            // One pass per N sequence; tab i + 1 and EnableControll[i + 1] belong to sequence i.
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                // Every sequence gets its array even when its tab is hidden, so the i + 1 indexing
                // stays aligned.
                Common.TC_Class[] tctemp2 = Enumerable.Range(0, 1 + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM).Select(x => new Common.TC_Class()).ToArray();
                Common.Counter_Timer_N1_V400.Add(tctemp2);

                // Nシーケンスが使用可能でない場合はタブを非表示にする
                if (Common.simMenu.EnableControll[i + 1].Pro == 0)
                {
                    ((TabItem)(this.Tab_Simulation.Items[i + 1])).Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Start item row, built only when the start item is enabled.
                    if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.Output_Enable)
                    {
                        UC_Debug ucOD = new UC_Debug();
                        // N rows carry the sequence index as ID instead of 99.
                        ucOD.ID = i;
                        ucOD.RD = this.Resources;
                        ucOD.SimulationWin = this;
                        ucOD.WinType = DebugMultiWin.MonitorOrSimlation.Simu;

                        // Start rows are labelled with the 運転準備 resource and hide the memo grid,
                        // since they have no memo.
                        ucOD.Output_Lump_Name.Text = (string)this.FindResource("運転準備");
                        ucOD.Output_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                        // Start row lamps bind to the sequence's UntenSimuIO.
                        ucOD.Output_Lump.DataContext = m_SimulationData_N[i].UntenSimuIO;

                        // Row locals are overwritten by each Debug_Allocation_N call.
                        UC_Debug.IO_Type IOType = new UC_Debug.IO_Type();
                        SimulationIO simulationIO = null;
                        string str_Lump_Name = "";
                        string str_Lump_Memo = "";
                        Visibility vis_MemoGrid = Visibility.Visible;
                        bool bflg_IsEnabled = false;

                        // Same empty-string and parse rules as the G rows.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_1.strNo != "")
                        {
                            ucOD.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_1.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                        }
                        // N allocation also takes the sequence index i, unlike the G helper.
                        Debug_Allocation_N(i,
                            MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_1,
                            MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strCondition1_2,
                            out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                        ucOD.ON1_Type = IOType;
                        ucOD.ON1_Lump.DataContext = simulationIO;
                        ucOD.ON1_Lump_Name.Text = str_Lump_Name;
                        ucOD.ON1_Lump_Memo.Text = str_Lump_Memo;
                        ucOD.ON1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                        ucOD.ON1_Lump.IsEnabled = bflg_IsEnabled;

                        // N records use two-character codes: "01" ON, "02" OFF, anything else a
                        // dash.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strCondition1_2 == "01")
                        {
                            ucOD.ON1_ONOFF.Content = "ON";
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strCondition1_2 == "02")
                        {
                            ucOD.ON1_ONOFF.Content = "OFF";
                        }
                        else
                        {
                            ucOD.ON1_ONOFF.Content = "-";
                        }

                        // "00" hides the joiner, the second lamp and its label; unlike the G rows,
                        // ON2_Panel is left visible here.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strJoin == "00")
                        {
                            ucOD.ON_AndOr.Visibility = Visibility.Hidden;
                            ucOD.ON2_Lump.Visibility = Visibility.Hidden;
                            ucOD.ON2_ONOFF.Visibility = Visibility.Hidden;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strJoin == "01")
                        {
                            ucOD.ON_AndOr.Content = (string)this.FindResource("さらに");
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strJoin == "02")
                        {
                            ucOD.ON_AndOr.Content = (string)this.FindResource("または");
                        }

                        // Second ON condition only when the joiner is not "00".
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strJoin != "00")
                        {
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_2.strNo != "")
                            {
                                ucOD.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_2.strNo) - 1; // 2020/04/16 調査結果反映（BugNo.3321）
                            }
                            // Second condition allocated with signal item 2 and its code.
                            Debug_Allocation_N(i,
                                MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_2,
                                MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strCondition2_2,
                                out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                            ucOD.ON2_Type = IOType;
                            ucOD.ON2_Lump.DataContext = simulationIO;
                            ucOD.ON2_Lump_Name.Text = str_Lump_Name;
                            ucOD.ON2_Lump_Memo.Text = str_Lump_Memo;
                            ucOD.ON2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                            ucOD.ON2_Lump.IsEnabled = bflg_IsEnabled;

                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strCondition2_2 == "01")
                            {
                                ucOD.ON2_ONOFF.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strCondition2_2 == "02")
                            {
                                ucOD.ON2_ONOFF.Content = "OFF";
                            }
                            else
                            {
                                ucOD.ON2_ONOFF.Content = "-";
                            }
                        }
                        else
                        {
                            // No joiner, so the second ON slot is Non.
                            ucOD.ON2_Type = UC_Debug.IO_Type.Non;
                        }

                        // Same three-way choice: "0001" Then, "0002" Timer, anything else Count.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strStatus == "0001")
                        {
                            Debug_Then dt = new Debug_Then();
                            dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                            // 2.2.0 対応 完了したら表示するTPタイマの対応
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime == "FE00")
                            {
                                // N wait codes FE00 and FE01 show T1 and T2; there is no TP timer
                                // mapping on the N side.
                                dt.SecLater.Content = "T1";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime == "FE01")
                            {
                                dt.SecLater.Content = "T2";
                            }
                            else
                            {
                                // Other wait codes show strWaitTime_Disp.
                                dt.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime_Disp;
                            }
                            ucOD.State_panel.Children.Add(dt);
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strStatus == "0002")
                        {
                            // Timer panel bound to UntenSimuIO.
                            Debug_Timer dt = new Debug_Timer();
                            dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                            // 2.2.0 対応 完了したら表示するTPタイマの対応
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime == "FE00")
                            {
                                // Same FE00/FE01 mapping as the Then panel.
                                dt.SecLater.Content = "T1";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime == "FE01")
                            {
                                dt.SecLater.Content = "T2";
                            }
                            else
                            {
                                dt.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime_Disp;
                            }
                            ucOD.State_panel.Children.Add(dt);
                        }
                        else
                        {
                            // Count panel: both displays bound to UntenSimuIO.
                            Debug_Count dc = new Debug_Count();
                            dc.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                            dc.NowCount.DataContext = m_SimulationData_N[i].UntenSimuIO;
                            // 2.2.0 対応 完了したら表示するTPタイマの対応
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime == "FE00")
                            {
                                // FE00 gives T1 and FE01 gives T2 here as well.
                                dc.SecLater.Content = "T1";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime == "FE01")
                            {
                                dc.SecLater.Content = "T2";
                            }
                            else
                            {
                                dc.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime_Disp;
                            }
                            // On N rows the count label is always strStatusCount_Disp; there is no
                            // TP counter mapping.
                            dc.CountNum.Content = MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strStatusCount_Disp;
                            ucOD.State_panel.Children.Add(dc);
                        }

                        // OFF-side lamp index, same rules.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strNo != "")
                        {
                            ucOD.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                        }
                        // N branch order: ON_Condition, names containing "Time", names with T1 but
                        // not OUT, names with T2 but not OUT, then an ordinary signal.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strName_origin.Contains("ON_Condition"))
                        {
                            ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                            ucOD.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                            ucOD.OFF1_Lump.DataContext = m_SimulationData_N[i].UntenSimuIO;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strName_origin.Contains("Time"))
                        {
                            // Within the "Time" branch, FE00 shows T1, FE01 shows T2, and any
                            // other code shows the fixed time text.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod2 == "FE00")
                            {
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                // T1 label for the first OFF slot; NowTime still binds OFFTimer1.
                                dt.SecElapsed.Content = "T1";
                                dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                ucOD.OFF1_Panel_Time.Children.Add(dt);
                                bFlag = true;

                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod2 == "FE01")
                            {
                                // T2 label; the binding stays OFFTimer1 because the slot, not the
                                // timer, picks the property.
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = "T2";
                                dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                ucOD.OFF1_Panel_Time.Children.Add(dt);
                                bFlag = true;

                            }
                            else
                            {
                                // Fixed time from strPeriodTime1_Disp.
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriodTime1_Disp;
                                dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                ucOD.OFF1_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strName_origin.Contains("T1")
                            && !MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strName_origin.Contains("OUT"))
                        {
                            // The OUT test keeps output names from matching: "OUT1" and "OUT10" to
                            // "OUT19" all contain "T1", so without it they would show as timer T1.
                            ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF1_Panel.Children.Clear();
                            Debug_OffTime dt = new Debug_OffTime();
                            dt.SecElapsed.Content = "T1";
                            dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            ucOD.OFF1_Panel_Time.Children.Add(dt);
                            bFlag = true;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strName_origin.Contains("T2")
                            && !MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strName_origin.Contains("OUT"))
                        {
                            // Same guard for T2: "OUT2" and "OUT20" contain "T2".
                            ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                            ucOD.OFF1_Panel.Children.Clear();
                            Debug_OffTime dt = new Debug_OffTime();
                            dt.SecElapsed.Content = "T2";
                            dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                            dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            ucOD.OFF1_Panel_Time.Children.Add(dt);
                            bFlag = true;
                        }
                        else
                        {
                            // Ordinary signal in the first OFF slot, with strPeriod2 as its code.
                            Debug_Allocation_N(i,
                                MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3,
                                MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod2,
                                out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                            ucOD.OFF1_Type = IOType;
                            ucOD.OFF1_Lump.DataContext = simulationIO;
                            ucOD.OFF1_Lump_Name.Text = str_Lump_Name;
                            ucOD.OFF1_Lump_Memo.Text = str_Lump_Memo;
                            ucOD.OFF1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                            ucOD.OFF1_Lump.IsEnabled = bflg_IsEnabled;
                        }

                        // Lamp slots get ON for FF00 and OFF for FF01; other codes leave the label
                        // unchanged.
                        if (bFlag == false)
                        {
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod2 == "FF00")
                            {
                                ucOD.OFF1_ONOFF.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod2 == "FF01")
                            {
                                ucOD.OFF1_ONOFF.Content = "OFF";
                            }
                        }
                        else
                        {
                            // Reset for the next slot.
                            bFlag = false;
                        }

                        // Two-character OFF joiners "00" to "03", matching the G values "0" to
                        // "3".
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPerJoin == "00")
                        {
                            ucOD.OFF_AndOr.Visibility = Visibility.Hidden;
                            ucOD.OFF2_Panel.Visibility = Visibility.Hidden;
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPerJoin == "01")
                        {
                            ucOD.OFF_AndOr.Content = (string)this.FindResource("さらに");
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPerJoin == "02")
                        {
                            ucOD.OFF_AndOr.Content = (string)this.FindResource("または");
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPerJoin == "03")
                        {
                            ucOD.OFF_AndOr.Content = (string)this.FindResource("の後に");
                        }

                        // Second OFF slot only when the joiner is not "00".
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPerJoin != "00")
                        {
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strNo != "")
                            {
                                ucOD.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                            }
                            // Same branch order as the first slot, with signal item 4.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strName_origin.Contains("ON_Condition"))
                            {
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                ucOD.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                ucOD.OFF2_Lump.DataContext = m_SimulationData_N[i].UntenSimuIO;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strName_origin.Contains("Time"))
                            {
                                // FE00 in strPeriod4 gives T1 on OFFTimer2.
                                if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod4 == "FE00")
                                {
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T1";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                    ucOD.OFF2_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod4 == "FE01")
                                {
                                    // FE01 gives T2 on OFFTimer2.
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T2";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                    ucOD.OFF2_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else
                                {
                                    // Fixed time for the second slot from strPeriodTime2_Disp.
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriodTime2_Disp;
                                    dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                    ucOD.OFF2_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strName_origin.Contains("T1")
                                && !MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strName_origin.Contains("OUT"))
                            {
                                // Name holds T1 but not OUT, so it is the T1 timer, not an output.
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF2_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = "T1";
                                dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                ucOD.OFF2_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strName_origin.Contains("T2")
                                && !MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strName_origin.Contains("OUT"))
                            {
                                // Name holds T2 but not OUT.
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF2_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = "T2";
                                dt.NowTime.DataContext = m_SimulationData_N[i].UntenSimuIO;
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                ucOD.OFF2_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else
                            {
                                // Ordinary signal in the second OFF slot with strPeriod4 as its
                                // code.
                                Debug_Allocation_N(i,
                            MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4,
                            MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod4,
                            out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                                ucOD.OFF2_Type = IOType;
                                ucOD.OFF2_Lump.DataContext = simulationIO;
                                ucOD.OFF2_Lump_Name.Text = str_Lump_Name;
                                ucOD.OFF2_Lump_Memo.Text = str_Lump_Memo;
                                ucOD.OFF2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                                ucOD.OFF2_Lump.IsEnabled = bflg_IsEnabled;
                            }

                            // FF00/FF01 label for lamp slots only.
                            if (bFlag == false)
                            {
                                if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod4 == "FF00")
                                {
                                    ucOD.OFF2_ONOFF.Content = "ON";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strPeriod4 == "FF01")
                                {
                                    ucOD.OFF2_ONOFF.Content = "OFF";
                                }
                            }
                            else
                            {
                                bFlag = false;
                            }
                        }
                        else
                        {
                            // Second OFF slot typed Non without a joiner.
                            ucOD.OFF2_Type = UC_Debug.IO_Type.Non;
                        }

                        // HowOUT 0 to 3 mapping as on the G side.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.HowOUT == 0)
                        {
                            ucOD.OUT_Pattern.Content = "ON";
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.HowOUT == 1)
                        {
                            ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF1");
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.HowOUT == 2)
                        {
                            ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF2");
                        }
                        else if (MainWindow.m_CommonData.selectData_N[i].SelectStartObject.HowOUT == 3)
                        {
                            ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF3");
                        }

                        // Counter_Timer_N1 columns come in groups of five: 0 to 4 counter, 5 to 9
                        // ON timer, 10 to 14 OFF timer 1, 15 to 19 OFF timer 2. Within a group,
                        // offset 0 is outputs below 16, 1 to 3 are flag bands, and 4 is the start
                        // item. A status of 0x0B or more counts, for example "000B" is 11.
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strStatus, 16) >= 0x0B)
                        {
                            // Start item is slot 0 of the sequence's V400 entry.
                            Common.Counter_Timer_N1_V400[i + 1][0].Counter = 1;
                            // Start item counter is column 4.
                            Common.Counter_Timer_N1[(i + 1), 4] = 1;
                        }

                        // 2019/12/12 No38 Not 1 mean is offcount
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.strWaitTime, 16) > 0)
                        {
                            // Any positive wait code marks the ON timer, FE00 included; "0000"
                            // parses to 0 and marks nothing.
                            Common.Counter_Timer_N1_V400[i + 1][0].ONTimer = 1;
                            // Start item ON timer is column 9.
                            Common.Counter_Timer_N1[(i + 1), 9] = 1;
                        }

                        // Signal item 3's command must parse as hexadecimal; only the exact value
                        // 0xF1303 marks OFF timer 1.
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_3.strCommand, 16) == 0xf1303) /// 20200409
                        {
                            // Start item OFF timer 1 goes to slot 0 and column 14.
                            Common.Counter_Timer_N1_V400[i + 1][0].OFFTimer1 = 1;
                            Common.Counter_Timer_N1[(i + 1), 14] = 1;
                        }

                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectStartObject.signalitem_4.strCommand, 16) == 0xf1303) /// 20200409
                        {
                            // Same test on signal item 4 marks OFF timer 2, column 19.
                            Common.Counter_Timer_N1_V400[i + 1][0].OFFTimer2 = 1;
                            Common.Counter_Timer_N1[(i + 1), 19] = 1;
                        }

                        // Sequences 0 to 7 each have their own panel; a start row for a higher
                        // index is built but added to none.
                        if (i == 0)
                        {
                            SimOutPanel_ID1.Items.Add(ucOD);
                        }
                        if (i == 1)
                        {
                            SimOutPanel_ID2.Items.Add(ucOD);
                        }
                        if (i == 2)
                        {
                            SimOutPanel_ID3.Items.Add(ucOD);
                        }
                        if (i == 3)
                        {
                            SimOutPanel_ID4.Items.Add(ucOD);
                        }
                        if (i == 4)
                        {
                            SimOutPanel_ID5.Items.Add(ucOD);
                        }
                        if (i == 5)
                        {
                            SimOutPanel_ID6.Items.Add(ucOD);
                        }
                        if (i == 6)
                        {
                            SimOutPanel_ID7.Items.Add(ucOD);
                        }
                        if (i == 7)
                        {
                            SimOutPanel_ID8.Items.Add(ucOD);
                        }
                    }

                    // One row per enabled output of this sequence.
                    for (int j = 0; j < Common.D_N1_OUT_NUM; j++)
                    {
                        // Disabled outputs get no row, so row order skips them.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].Output_Enable)
                        {
                            UC_Debug ucOD = new UC_Debug();
                            // Sequence index as ID, like the start row.
                            ucOD.ID = i;
                            ucOD.RD = this.Resources;
                            ucOD.SimulationWin = this;
                            ucOD.WinType = DebugMultiWin.MonitorOrSimlation.Simu;

                            // For example output index 4 shows the OUT resource text followed by
                            // 5.
                            ucOD.Output_Lump_Name.Text = ((string)this.FindResource("OUT")) + (j + 1).ToString();
                            // Memo from signalOUT_N for this sequence and output, with the
                            // four-dash fallback.
                            if (MainWindow.m_CommonData.signalOUT_N[i][j].strMemo.Length == 0)
                            {
                                ucOD.Output_Lump_Memo.Text = "----";
                            }
                            else
                            {
                                ucOD.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalOUT_N[i][j].strMemo;
                            }
                            // Output lamp bound to OUTSimulationIO[j] of this sequence.
                            ucOD.Output_Lump.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];

                            UC_Debug.IO_Type IOType = new UC_Debug.IO_Type();
                            SimulationIO simulationIO = null;
                            string str_Lump_Name = "";
                            string str_Lump_Memo = "";
                            Visibility vis_MemoGrid = Visibility.Visible;
                            bool bflg_IsEnabled = false;

                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_1.strNo != "")
                            {
                                ucOD.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_1.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                            }
                            // First ON condition, allocated with the sequence index.
                            Debug_Allocation_N(i,
                                MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_1,
                                MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strCondition1_2,
                                out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                            ucOD.ON1_Type = IOType;
                            ucOD.ON1_Lump.DataContext = simulationIO;
                            ucOD.ON1_Lump_Name.Text = str_Lump_Name;
                            ucOD.ON1_Lump_Memo.Text = str_Lump_Memo;
                            ucOD.ON1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                            ucOD.ON1_Lump.IsEnabled = bflg_IsEnabled;

                            // "01" ON, "02" OFF, otherwise a dash.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strCondition1_2 == "01")
                            {
                                ucOD.ON1_ONOFF.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strCondition1_2 == "02")
                            {
                                ucOD.ON1_ONOFF.Content = "OFF";
                            }
                            else
                            {
                                ucOD.ON1_ONOFF.Content = "-";
                            }

                            // "00" hides the joiner, the second lamp and its label.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strJoin == "00")
                            {
                                ucOD.ON_AndOr.Visibility = Visibility.Hidden;
                                ucOD.ON2_Lump.Visibility = Visibility.Hidden;
                                ucOD.ON2_ONOFF.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strJoin == "01")
                            {
                                ucOD.ON_AndOr.Content = (string)this.FindResource("さらに");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strJoin == "02")
                            {
                                ucOD.ON_AndOr.Content = (string)this.FindResource("または");
                            }

                            // Second ON condition only for "01" and "02" style joiners.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strJoin != "00")
                            {
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_2.strNo != "")
                                {
                                    ucOD.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_2.strNo) - 1; // 2020/04/16 調査結果反映（BugNo.3321）
                                }
                                Debug_Allocation_N(i,
                                    MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_2,
                                    MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strCondition2_2,
                                    out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                                ucOD.ON2_Type = IOType;
                                ucOD.ON2_Lump.DataContext = simulationIO;
                                ucOD.ON2_Lump_Name.Text = str_Lump_Name;
                                ucOD.ON2_Lump_Memo.Text = str_Lump_Memo;
                                ucOD.ON2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                                ucOD.ON2_Lump.IsEnabled = bflg_IsEnabled;

                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strCondition2_2 == "01")
                                {
                                    ucOD.ON2_ONOFF.Content = "ON";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strCondition2_2 == "02")
                                {
                                    ucOD.ON2_ONOFF.Content = "OFF";
                                }
                                else
                                {
                                    ucOD.ON2_ONOFF.Content = "-";
                                }
                            }
                            else
                            {
                                ucOD.ON2_Type = UC_Debug.IO_Type.Non;
                            }

                            // Same Then, Timer or Count choice by strStatus.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strStatus == "0001")
                            {
                                Debug_Then dt = new Debug_Then();
                                dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                // 2.2.0 対応 完了したら表示するTPタイマの対応
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime == "FE00")
                                {
                                    // FE00 gives T1, FE01 gives T2.
                                    dt.SecLater.Content = "T1";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime == "FE01")
                                {
                                    dt.SecLater.Content = "T2";
                                }
                                else
                                {
                                    dt.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime_Disp;
                                }
                                ucOD.State_panel.Children.Add(dt);
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strStatus == "0002")
                            {
                                Debug_Timer dt = new Debug_Timer();
                                dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                // 2.2.0 対応 完了したら表示するTPタイマの対応
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime == "FE00")
                                {
                                    dt.SecLater.Content = "T1";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime == "FE01")
                                {
                                    dt.SecLater.Content = "T2";
                                }
                                else
                                {
                                    dt.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime_Disp;
                                }
                                ucOD.State_panel.Children.Add(dt);
                            }
                            else
                            {
                                Debug_Count dc = new Debug_Count();
                                dc.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                dc.NowCount.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                // 2.2.0 対応 完了したら表示するTPタイマの対応
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime == "FE00")
                                {
                                    dc.SecLater.Content = "T1";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime == "FE01")
                                {
                                    dc.SecLater.Content = "T2";
                                }
                                else
                                {
                                    dc.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime_Disp;
                                }
                                // Count label from strStatusCount_Disp, as for every N row.
                                dc.CountNum.Content = MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strStatusCount_Disp;
                                ucOD.State_panel.Children.Add(dc);
                            }

                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strNo != "")
                            {
                                ucOD.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                            }
                            // Same five-way OFF branch order as the start row.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strName_origin.Contains("ON_Condition"))
                            {
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                ucOD.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                ucOD.OFF1_Lump.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strName_origin.Contains("Time"))
                            {
                                // FE00 and FE01 pick T1 or T2 inside the "Time" branch; other
                                // codes show strPeriodTime1_Disp.
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod2 == "FE00")
                                {
                                    ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF1_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T1";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                    ucOD.OFF1_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod2 == "FE01")
                                {
                                    ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF1_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T2";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                    ucOD.OFF1_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else
                                {
                                    ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF1_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriodTime1_Disp;
                                    dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                    ucOD.OFF1_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strName_origin.Contains("T1")
                                && !MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // OUT guard stops output names such as "OUT1" from matching T1.
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = "T1";
                                dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                ucOD.OFF1_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strName_origin.Contains("T2")
                                && !MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // OUT guard for T2, for example "OUT2".
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = "T2";
                                dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                ucOD.OFF1_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else
                            {
                                // Ordinary signal for the first OFF slot.
                                Debug_Allocation_N(i,
                                    MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3,
                                    MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod2,
                                    out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                                ucOD.OFF1_Type = IOType;
                                ucOD.OFF1_Lump.DataContext = simulationIO;
                                ucOD.OFF1_Lump_Name.Text = str_Lump_Name;
                                ucOD.OFF1_Lump_Memo.Text = str_Lump_Memo;
                                ucOD.OFF1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                                ucOD.OFF1_Lump.IsEnabled = bflg_IsEnabled;
                            }

                            // ON/OFF label only when no timer display was built.
                            if (bFlag == false)
                            {
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod2 == "FF00")
                                {
                                    ucOD.OFF1_ONOFF.Content = "ON";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod2 == "FF01")
                                {
                                    ucOD.OFF1_ONOFF.Content = "OFF";
                                }
                            }
                            else
                            {
                                bFlag = false;
                            }

                            // Joiners "00" to "03" as for the start row.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPerJoin == "00")
                            {
                                ucOD.OFF_AndOr.Visibility = Visibility.Hidden;
                                ucOD.OFF2_Panel.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPerJoin == "01")
                            {
                                ucOD.OFF_AndOr.Content = (string)this.FindResource("さらに");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPerJoin == "02")
                            {
                                ucOD.OFF_AndOr.Content = (string)this.FindResource("または");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPerJoin == "03")
                            {
                                ucOD.OFF_AndOr.Content = (string)this.FindResource("の後に");
                            }

                            // Second OFF slot built only with a joiner.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPerJoin != "00")
                            {
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strNo != "")
                                {
                                    ucOD.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                                }
                                if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strName_origin.Contains("ON_Condition"))
                                {
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                    ucOD.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                    ucOD.OFF2_Lump.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strName_origin.Contains("Time"))
                                {
                                    // FE00 on strPeriod4 shows T1 bound to OFFTimer2.
                                    if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod4 == "FE00")
                                    {
                                        ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                        ucOD.OFF2_Panel.Children.Clear();
                                        Debug_OffTime dt = new Debug_OffTime();
                                        dt.SecElapsed.Content = "T1";
                                        dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                        ucOD.OFF2_Panel_Time.Children.Add(dt);
                                        bFlag = true;
                                    }
                                    else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod4 == "FE01")
                                    {
                                        ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                        ucOD.OFF2_Panel.Children.Clear();
                                        Debug_OffTime dt = new Debug_OffTime();
                                        dt.SecElapsed.Content = "T2";
                                        dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                        ucOD.OFF2_Panel_Time.Children.Add(dt);
                                        bFlag = true;
                                    }
                                    else
                                    {
                                        ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                        ucOD.OFF2_Panel.Children.Clear();
                                        Debug_OffTime dt = new Debug_OffTime();
                                        dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriodTime2_Disp;
                                        dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                        ucOD.OFF2_Panel_Time.Children.Add(dt);
                                        bFlag = true;
                                    }
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strName_origin.Contains("T1")
                                    && !MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    // T1 name without OUT in the second slot.
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T1";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                    ucOD.OFF2_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strName_origin.Contains("T2")
                                    && !MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T2";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].OUTSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                    ucOD.OFF2_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else
                                {
                                    // Ordinary signal for the second OFF slot.
                                    Debug_Allocation_N(i,
                                MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4,
                                MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod4,
                                out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                                    ucOD.OFF2_Type = IOType;
                                    ucOD.OFF2_Lump.DataContext = simulationIO;
                                    ucOD.OFF2_Lump_Name.Text = str_Lump_Name;
                                    ucOD.OFF2_Lump_Memo.Text = str_Lump_Memo;
                                    ucOD.OFF2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                                    ucOD.OFF2_Lump.IsEnabled = bflg_IsEnabled;
                                }

                                // FF00/FF01 label rule, then reset of the shared flag.
                                if (bFlag == false)
                                {
                                    if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod4 == "FF00")
                                    {
                                        ucOD.OFF2_ONOFF.Content = "ON";
                                    }
                                    else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strPeriod4 == "FF01")
                                    {
                                        ucOD.OFF2_ONOFF.Content = "OFF";
                                    }
                                }
                                else
                                {
                                    bFlag = false;
                                }
                            }
                            else
                            {
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Non;
                            }

                            // HowOUT 0 to 3 mapping.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].HowOUT == 0)
                            {
                                ucOD.OUT_Pattern.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].HowOUT == 1)
                            {
                                ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF1");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].HowOUT == 2)
                            {
                                ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF2");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].HowOUT == 3)
                            {
                                ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF3");
                            }

                            // Output counters are marked in V400 for every output, but in
                            // Counter_Timer_N1 column 0 only for j below 16. For example j = 20
                            // sets V400[i + 1][21].Counter and no Counter_Timer_N1 column.
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strStatus, 16) >= 0x0B)
                            {
                                // Output j uses V400 slot j + 1, since slot 0 is the start item.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1].Counter = 1;
                                // 0x10 is 16, the width of the output band in Counter_Timer_N1.
                                if (j < 0x10)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 0] = 1;
                                }
                            }

                            // 2019/12/12 No38 Not 1 mean is offcount
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].strWaitTime, 16) > 0)
                            {
                                // Output ON timer: V400 for all j, column 5 for j below 16.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1].ONTimer = 1;
                                if (j < 0x10)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 5] = 1;
                                }
                            }

                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_3.strCommand, 16) == 0xf1303) /// 20200409
                            {
                                // Output OFF timer 1: column 10 for j below 16.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1].OFFTimer1 = 1;
                                if (j < 0x10)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 10] = 1;
                                }
                            }

                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectOutObject[j].signalitem_4.strCommand, 16) == 0xf1303) /// 20200409
                            {
                                // Output OFF timer 2: column 15 for j below 16.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1].OFFTimer2 = 1;
                                if (j < 0x10)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 15] = 1;
                                }
                            }

                            // Output rows for sequences 0 to 7 go to SimOutPanel_ID1 to ID8, the
                            // same panels as the start row.
                            if (i == 0)
                            {
                                SimOutPanel_ID1.Items.Add(ucOD);
                            }
                            if (i == 1)
                            {
                                SimOutPanel_ID2.Items.Add(ucOD);
                            }
                            if (i == 2)
                            {
                                SimOutPanel_ID3.Items.Add(ucOD);
                            }
                            if (i == 3)
                            {
                                SimOutPanel_ID4.Items.Add(ucOD);
                            }
                            if (i == 4)
                            {
                                SimOutPanel_ID5.Items.Add(ucOD);
                            }
                            if (i == 5)
                            {
                                SimOutPanel_ID6.Items.Add(ucOD);
                            }
                            if (i == 6)
                            {
                                SimOutPanel_ID7.Items.Add(ucOD);
                            }
                            if (i == 7)
                            {
                                SimOutPanel_ID8.Items.Add(ucOD);
                            }
                        }
                    }

                    // One row per enabled flag of this sequence.
                    for (int j = 0; j < Common.D_N1_FLG_NUM; j++)
                    {
                        // Disabled flags get no row.
                        if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].Output_Enable)
                        {
                            UC_Debug ucOD = new UC_Debug();
                            ucOD.ID = i;
                            ucOD.RD = this.Resources;
                            ucOD.SimulationWin = this;
                            ucOD.WinType = DebugMultiWin.MonitorOrSimlation.Simu;

                            // For example flag index 0 shows the FLAG resource text followed by 1.
                            ucOD.Output_Lump_Name.Text = ((string)this.FindResource("FLAG")) + (j + 1).ToString();
                            // Memo from signalFLAG_N for this sequence and flag, with the
                            // four-dash fallback.
                            if (MainWindow.m_CommonData.signalFLAG_N[i][j].strMemo.Length == 0)
                            {
                                ucOD.Output_Lump_Memo.Text = "----";
                            }
                            else
                            {
                                ucOD.Output_Lump_Memo.Text = MainWindow.m_CommonData.signalFLAG_N[i][j].strMemo;
                            }
                            // Flag lamp bound to FLAGSimulationIO[j] of this sequence.
                            ucOD.Output_Lump.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];

                            UC_Debug.IO_Type IOType = new UC_Debug.IO_Type();
                            SimulationIO simulationIO = null;
                            string str_Lump_Name = "";
                            string str_Lump_Memo = "";
                            Visibility vis_MemoGrid = Visibility.Visible;
                            bool bflg_IsEnabled = false;

                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_1.strNo != "")
                            {
                                ucOD.ON1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_1.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                            }
                            // First ON condition of the flag with its sequence index.
                            Debug_Allocation_N(i,
                                MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_1,
                                MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strCondition1_2,
                                out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                            ucOD.ON1_Type = IOType;
                            ucOD.ON1_Lump.DataContext = simulationIO;
                            ucOD.ON1_Lump_Name.Text = str_Lump_Name;
                            ucOD.ON1_Lump_Memo.Text = str_Lump_Memo;
                            ucOD.ON1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                            ucOD.ON1_Lump.IsEnabled = bflg_IsEnabled;

                            // Two-character ON/OFF codes as for outputs.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strCondition1_2 == "01")
                            {
                                ucOD.ON1_ONOFF.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strCondition1_2 == "02")
                            {
                                ucOD.ON1_ONOFF.Content = "OFF";
                            }
                            else
                            {
                                ucOD.ON1_ONOFF.Content = "-";
                            }

                            // "00" hides the joiner, the second lamp and its label.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strJoin == "00")
                            {
                                ucOD.ON_AndOr.Visibility = Visibility.Hidden;
                                ucOD.ON2_Lump.Visibility = Visibility.Hidden;
                                ucOD.ON2_ONOFF.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strJoin == "01")
                            {
                                ucOD.ON_AndOr.Content = (string)this.FindResource("さらに");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strJoin == "02")
                            {
                                ucOD.ON_AndOr.Content = (string)this.FindResource("または");
                            }

                            // Second ON condition when a joiner is set.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strJoin != "00")
                            {
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_2.strNo != "")
                                {
                                    ucOD.ON2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_2.strNo) - 1; // 2020/04/16 調査結果反映（BugNo.3321）
                                }
                                Debug_Allocation_N(i,
                                    MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_2,
                                    MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strCondition2_2,
                                    out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                                ucOD.ON2_Type = IOType;
                                ucOD.ON2_Lump.DataContext = simulationIO;
                                ucOD.ON2_Lump_Name.Text = str_Lump_Name;
                                ucOD.ON2_Lump_Memo.Text = str_Lump_Memo;
                                ucOD.ON2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                                ucOD.ON2_Lump.IsEnabled = bflg_IsEnabled;

                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strCondition2_2 == "01")
                                {
                                    ucOD.ON2_ONOFF.Content = "ON";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strCondition2_2 == "02")
                                {
                                    ucOD.ON2_ONOFF.Content = "OFF";
                                }
                                else
                                {
                                    ucOD.ON2_ONOFF.Content = "-";
                                }
                            }
                            else
                            {
                                ucOD.ON2_Type = UC_Debug.IO_Type.Non;
                            }

                            // Same status-driven panel choice.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strStatus == "0001")
                            {
                                Debug_Then dt = new Debug_Then();
                                dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                // 2.2.0 対応 完了したら表示するTPタイマの対応
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime == "FE00")
                                {
                                    // FE00 gives T1, FE01 gives T2.
                                    dt.SecLater.Content = "T1";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime == "FE01")
                                {
                                    dt.SecLater.Content = "T2";
                                }
                                else
                                {
                                    dt.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime_Disp;
                                }
                                ucOD.State_panel.Children.Add(dt);
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strStatus == "0002")
                            {
                                Debug_Timer dt = new Debug_Timer();
                                dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                // 2.2.0 対応 完了したら表示するTPタイマの対応
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime == "FE00")
                                {
                                    dt.SecLater.Content = "T1";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime == "FE01")
                                {
                                    dt.SecLater.Content = "T2";
                                }
                                else
                                {
                                    dt.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime_Disp;
                                }
                                ucOD.State_panel.Children.Add(dt);
                            }
                            else
                            {
                                Debug_Count dc = new Debug_Count();
                                dc.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                dc.NowCount.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                // 2.2.0 対応 完了したら表示するTPタイマの対応
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime == "FE00")
                                {
                                    dc.SecLater.Content = "T1";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime == "FE01")
                                {
                                    dc.SecLater.Content = "T2";
                                }
                                else
                                {
                                    dc.SecLater.Content = MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime_Disp;
                                }
                                // Count label from strStatusCount_Disp.
                                dc.CountNum.Content = MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strStatusCount_Disp;
                                ucOD.State_panel.Children.Add(dc);
                            }

                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strNo != "")
                            {
                                ucOD.OFF1_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                            }
                            // Same OFF branch order as output rows.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strName_origin.Contains("ON_Condition"))
                            {
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                ucOD.OFF1_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                ucOD.OFF1_Lump.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strName_origin.Contains("Time"))
                            {
                                // FE00/FE01 inside the "Time" branch pick T1 or T2.
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod2 == "FE00")
                                {
                                    ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF1_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T1";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                    ucOD.OFF1_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod2 == "FE01")
                                {
                                    ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF1_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T2";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                    ucOD.OFF1_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else
                                {
                                    ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF1_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriodTime1_Disp;
                                    dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                    ucOD.OFF1_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strName_origin.Contains("T1")
                                && !MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // T1 timer, guarded against output names.
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = "T1";
                                dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                ucOD.OFF1_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strName_origin.Contains("T2")
                                && !MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strName_origin.Contains("OUT"))
                            {
                                // T2 timer, guarded against output names.
                                ucOD.OFF1_Type = UC_Debug.IO_Type.Else;
                                ucOD.OFF1_Panel.Children.Clear();
                                Debug_OffTime dt = new Debug_OffTime();
                                dt.SecElapsed.Content = "T2";
                                dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                                ucOD.OFF1_Panel_Time.Children.Add(dt);
                                bFlag = true;
                            }
                            else
                            {
                                // Ordinary signal for the first OFF slot.
                                Debug_Allocation_N(i,
                                    MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3,
                                    MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod2,
                                    out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                                ucOD.OFF1_Type = IOType;
                                ucOD.OFF1_Lump.DataContext = simulationIO;
                                ucOD.OFF1_Lump_Name.Text = str_Lump_Name;
                                ucOD.OFF1_Lump_Memo.Text = str_Lump_Memo;
                                ucOD.OFF1_Lump_MemoGrid.Visibility = vis_MemoGrid;
                                ucOD.OFF1_Lump.IsEnabled = bflg_IsEnabled;
                            }

                            // ON/OFF label only for lamp slots.
                            if (bFlag == false)
                            {
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod2 == "FF00")
                                {
                                    ucOD.OFF1_ONOFF.Content = "ON";
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod2 == "FF01")
                                {
                                    ucOD.OFF1_ONOFF.Content = "OFF";
                                }
                            }
                            else
                            {
                                bFlag = false;
                            }

                            // Four OFF joiner codes as before.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPerJoin == "00")
                            {
                                ucOD.OFF_AndOr.Visibility = Visibility.Hidden;
                                ucOD.OFF2_Panel.Visibility = Visibility.Hidden;
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPerJoin == "01")
                            {
                                ucOD.OFF_AndOr.Content = (string)this.FindResource("さらに");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPerJoin == "02")
                            {
                                ucOD.OFF_AndOr.Content = (string)this.FindResource("または");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPerJoin == "03")
                            {
                                ucOD.OFF_AndOr.Content = (string)this.FindResource("の後に");
                            }

                            // Second OFF slot only with a joiner.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPerJoin != "00")
                            {
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strNo != "")
                                {
                                    ucOD.OFF2_Lump_Index = int.Parse(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strNo) - 1; // -1は入力X1のインデックスが1以上のため
                                }
                                if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strName_origin.Contains("ON_Condition"))
                                {
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Lump_Name.Text = this.FindResource("ONの条件") as string;
                                    ucOD.OFF2_Lump_MemoGrid.Visibility = Visibility.Collapsed;
                                    ucOD.OFF2_Lump.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strName_origin.Contains("Time"))
                                {
                                    // FE00 on strPeriod4 shows T1 bound to OFFTimer2.
                                    if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod4 == "FE00")
                                    {
                                        ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                        ucOD.OFF2_Panel.Children.Clear();
                                        Debug_OffTime dt = new Debug_OffTime();
                                        dt.SecElapsed.Content = "T1";
                                        dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                        ucOD.OFF2_Panel_Time.Children.Add(dt);
                                        bFlag = true;
                                    }
                                    else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod4 == "FE01")
                                    {
                                        ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                        ucOD.OFF2_Panel.Children.Clear();
                                        Debug_OffTime dt = new Debug_OffTime();
                                        dt.SecElapsed.Content = "T2";
                                        dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                        ucOD.OFF2_Panel_Time.Children.Add(dt);
                                        bFlag = true;
                                    }
                                    else
                                    {
                                        ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                        ucOD.OFF2_Panel.Children.Clear();
                                        Debug_OffTime dt = new Debug_OffTime();
                                        dt.SecElapsed.Content = MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriodTime2_Disp;
                                        dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                        dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                        ucOD.OFF2_Panel_Time.Children.Add(dt);
                                        bFlag = true;
                                    }
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strName_origin.Contains("T1")
                                    && !MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    // T1 name without OUT in the second slot.
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T1";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                    ucOD.OFF2_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strName_origin.Contains("T2")
                                    && !MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strName_origin.Contains("OUT"))
                                {
                                    // T2 name without OUT in the second slot.
                                    ucOD.OFF2_Type = UC_Debug.IO_Type.Else;
                                    ucOD.OFF2_Panel.Children.Clear();
                                    Debug_OffTime dt = new Debug_OffTime();
                                    dt.SecElapsed.Content = "T2";
                                    dt.NowTime.DataContext = m_SimulationData_N[i].FLAGSimulationIO[j];
                                    dt.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                    ucOD.OFF2_Panel_Time.Children.Add(dt);
                                    bFlag = true;
                                }
                                else
                                {
                                    // Ordinary signal for the second OFF slot.
                                    Debug_Allocation_N(i,
                                MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4,
                                MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod4,
                                out simulationIO, out IOType, out str_Lump_Name, out str_Lump_Memo, out vis_MemoGrid, out bflg_IsEnabled);

                                    ucOD.OFF2_Type = IOType;
                                    ucOD.OFF2_Lump.DataContext = simulationIO;
                                    ucOD.OFF2_Lump_Name.Text = str_Lump_Name;
                                    ucOD.OFF2_Lump_Memo.Text = str_Lump_Memo;
                                    ucOD.OFF2_Lump_MemoGrid.Visibility = vis_MemoGrid;
                                    ucOD.OFF2_Lump.IsEnabled = bflg_IsEnabled;
                                }

                                // FF00/FF01 label rule, then reset.
                                if (bFlag == false)
                                {
                                    if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod4 == "FF00")
                                    {
                                        ucOD.OFF2_ONOFF.Content = "ON";
                                    }
                                    else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strPeriod4 == "FF01")
                                    {
                                        ucOD.OFF2_ONOFF.Content = "OFF";
                                    }
                                }
                                else
                                {
                                    bFlag = false;
                                }
                            }
                            else
                            {
                                ucOD.OFF2_Type = UC_Debug.IO_Type.Non;
                            }

                            // HowOUT 0 to 3 mapping.
                            if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].HowOUT == 0)
                            {
                                ucOD.OUT_Pattern.Content = "ON";
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].HowOUT == 1)
                            {
                                ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF1");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].HowOUT == 2)
                            {
                                ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF2");
                            }
                            else if (MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].HowOUT == 3)
                            {
                                ucOD.OUT_Pattern.Content = (string)this.FindResource("ONOFF3");
                            }

                            // Flags sit after the outputs in V400, at j + 1 + D_N1_OUT_NUM.
                            // Counter_Timer_N1 columns 1, 2 and 3 cover flags 16 to 31, 32 to 47
                            // and 48 to 63, so j = 40 sets column 2 and flags below 16 set only
                            // the V400 entry.
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strStatus, 16) >= 0x0B)
                            {
                                // Every counted flag is marked in V400 whatever its index.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1 + Common.D_N1_OUT_NUM].Counter = 1;
                                // First flag band, indices 16 to 31.
                                if (j > 15 && j < 32)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 1] = 1;
                                }
                                if (j > 31 && j < 48)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 2] = 1;
                                }
                                if (j > 47 && j < 64)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 3] = 1;
                                }
                            }

                            // 2019/12/12 No38 Not 1 mean is offcount
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].strWaitTime, 16) > 0)
                            {
                                // Flag ON timers use columns 6 to 8 for the same three bands.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1 + Common.D_N1_OUT_NUM].ONTimer = 1;
                                if (j > 15 && j < 32)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 6] = 1;
                                }
                                if (j > 31 && j < 48)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 7] = 1;
                                }
                                if (j > 47 && j < 64)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 8] = 1;
                                }
                            }

                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_3.strCommand, 16) == 0xf1303) /// 20200409
                            {
                                // Flag OFF timer 1 uses columns 11 to 13.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1 + Common.D_N1_OUT_NUM].OFFTimer1 = 1;
                                if (j > 15 && j < 32)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 11] = 1;
                                }
                                if (j > 31 && j < 48)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 12] = 1;
                                }
                                if (j > 47 && j < 64)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 13] = 1;
                                }
                            }

                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[i].SelectFlgObject[j].signalitem_4.strCommand, 16) == 0xf1303) /// 20200409
                            {
                                // Flag OFF timer 2 uses columns 16 to 18.
                                Common.Counter_Timer_N1_V400[i + 1][j + 1 + Common.D_N1_OUT_NUM].OFFTimer2 = 1;
                                if (j > 15 && j < 32)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 16] = 1;
                                }
                                if (j > 31 && j < 48)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 17] = 1;
                                }
                                if (j > 47 && j < 64)
                                {
                                    Common.Counter_Timer_N1[(i + 1), 18] = 1;
                                }
                            }

                            // Flag rows for sequences 0 to 7 go to SimFlagListBox_ID1 to ID8.
                            if (i == 0)
                            {
                                SimFlagListBox_ID1.Items.Add(ucOD);
                            }
                            if (i == 1)
                            {
                                SimFlagListBox_ID2.Items.Add(ucOD);
                            }
                            if (i == 2)
                            {
                                SimFlagListBox_ID3.Items.Add(ucOD);
                            }
                            if (i == 3)
                            {
                                SimFlagListBox_ID4.Items.Add(ucOD);
                            }
                            if (i == 4)
                            {
                                SimFlagListBox_ID5.Items.Add(ucOD);
                            }
                            if (i == 5)
                            {
                                SimFlagListBox_ID6.Items.Add(ucOD);
                            }
                            if (i == 6)
                            {
                                SimFlagListBox_ID7.Items.Add(ucOD);
                            }
                            if (i == 7)
                            {
                                SimFlagListBox_ID8.Items.Add(ucOD);
                            }
                        }
                    }
                }
            }

            // Leading entries, index 0, for these counter and memo lists; each Add creates a new
            // zeroed array, so no two entries share storage.
            Listcounter_N.Add(new long[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
            Listcounter1_N.Add(new long[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
            ListCond_memo_N.Add(new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
            ListSpan2_flag_N.Add(new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
            ListPRG_Time_N.Add(new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
            ListU_counter.Add(new long[3]);
            ListU_counter1.Add(new long[3]);
            for (int i = 0; i < (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM); i++)
            {
                if (i < (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM))
                {
                    if (i < Common.D_N1_OUT_NUM)
                    {
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strEnable, 16) < 0x0A)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strEnable, 16) < 0x0A)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strEnable, 16) >= 0x0A)
                    {
                        break;
                    }
                }
            }

            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                if (n < Common.D_N1_NUM)
                {
                    // One fresh array per sequence after the leading entry, so sequence n ends at
                    // index n + 1 in each of these seven lists.
                    Listcounter_N.Add(new long[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
                    Listcounter1_N.Add(new long[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
                    ListCond_memo_N.Add(new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
                    ListSpan2_flag_N.Add(new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
                    ListPRG_Time_N.Add(new int[Common.D_N1_FLG_NUM + Common.D_N1_OUT_NUM]);
                    ListU_counter.Add(new long[3]);
                    ListU_counter1.Add(new long[3]);
                    for (int i = 0; i < (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM); i++)
                    {
                        if (i < (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM))
                        {
                            if (i < Common.D_N1_OUT_NUM)
                            {
                                if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strEnable, 16) < 0x0A)
                                {
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strEnable, 16) < 0x0A)
                                {
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (Convert.ToInt32(MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strEnable, 16) >= 0x0A)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            #endregion


            // 起動時動作有効フラグを取得
            for (int i = 0; i < Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM; i++)
            {
                if (i < Common.D_GFLG_NUM)
                {
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strEnable, 16) < 0x0A)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strEnable, 16) >= 0x0A)
                    {
                        break;
                    }
                }
            }

            for (int i = 0; i < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM; i++)
            {
                // Seven zero entries per N output or flag in the N template.
                infosOne_Tim_N.OnCounterArray.Add(0);
                infosOne_Tim_N.OnOutArray.Add(0);
                infosOne_Tim_N.OnFlgArray.Add(0);
                infosOne_Tim_N.OffOutArray.Add(0);
                infosOne_Tim_N.OffFlgArray.Add(0);
                infosOne_Tim_N.OffOutArray2.Add(0);
                infosOne_Tim_N.OffFlgArray2.Add(0);
            }

            // Placeholders first, so the indexed assignments in the next loop have entries to
            // overwrite.
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                m_CountSecInfoALL_N1.Add(new Common.CountSecInfoALL());
                m_Before_CountSecInfoALL_N.Add(new Common.CountSecInfoALL());
            }
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                // Each entry is replaced by a DeepCopy of the template instead of the template
                // object itself.
                m_CountSecInfoALL_N1[n] = CopyHelper.DeepCopy(infosOne_Tim_N);
                m_Before_CountSecInfoALL_N[n] = CopyHelper.DeepCopy(infosOne_Tim_N);
                // One false per sequence; one more is appended after the G template.
                m_UpDate.Add(false);
            }

            // G flags add to OnCounterArray and to the four flag/Off-out arrays.
            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                infosOne_Tim_G.OnCounterArray.Add(0);
                infosOne_Tim_G.OnFlgArray.Add(0);
                infosOne_Tim_G.OffFlgArray.Add(0);
                infosOne_Tim_G.OffFlgArray2.Add(0);
                infosOne_Tim_G.OffOutArray.Add(0);
                infosOne_Tim_G.OffOutArray2.Add(0);
            }

            // CalteVia outputs add to OnCounterArray too, so its length is the flag count plus the
            // output count, while the CalteVia arrays hold outputs only.
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                infosOne_Tim_G.OnCounterArray.Add(0);
                infosOne_Tim_G.OnCalteViaArray.Add(0);
                infosOne_Tim_G.OffCalteViaArray.Add(0);
                infosOne_Tim_G.OffCalteViaArray2.Add(0);
            }

            // Taken after both template loops, so it holds the full-length arrays.
            m_CountSecInfoALL_G = CopyHelper.DeepCopy(infosOne_Tim_G);
            // Last m_UpDate entry, index D_N1_NUM.
            m_UpDate.Add(false);



            // Integer division: for 16 flags this gives 4 entries, and a count that is not a
            // multiple of 4 drops the remainder.
            for (int i = 0; i < Common.D_GFLG_NUM / 4; i++)
            {
                m_info.nOutGN.Add(0);
            }

            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                m_info.nOutCALTEVIA.Add(0);
            }

            // G bit lists get D_BIT_NUM / 2 entries, while the N template below uses D_BIT_NUM /
            // 4.
            for (int i = 0; i < Common.D_BIT_NUM / 2; i++)
            {
                m_info.nBit.Add(0);
                m_info.nBit_OFF.Add(0);
            }
            // Copied only after all m_info lists are filled, so both snapshots start identical.
            m_Beforeinfo = CopyHelper.DeepCopy(m_info);



            // Zero-filled N template; each sequence receives its own DeepCopy in the loop below.
            Common.IOInfo_N1 ri = new Common.IOInfo_N1();
            for (int i = 0; i < Common.D_N1_IN_NUM / 4; i++)
            {
                ri.nIn.Add(0);
            }

            for (int i = 0; i < Common.D_N1_OUT_NUM / 4; i++)
            {
                ri.nOut.Add(0);
            }

            for (int i = 0; i < Common.D_N1_FLG_NUM / 4; i++)
            {
                ri.nFlg.Add(0);
            }

            for (int i = 0; i < Common.D_N1_UNTEN_NUM; i++)
            {
                ri.nUnten.Add(0);
            }

            // D_BIT_NUM / 4 entries in each of nBit and nBit_OFF.
            for (int vz = 0; vz < Common.D_BIT_NUM / 4; vz++)
            {
                ri.nBit.Add(0);
                ri.nBit_OFF.Add(0);
            }

            // Two copies per sequence, one current and one before-state.
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                m_info_N1.Add(CopyHelper.DeepCopy(ri));
                m_Beforeinfo_N.Add(CopyHelper.DeepCopy(ri));
            }


            // One zero per touch-panel slot.
            for (int i = 0; i < Common.D_TP_NUM; i++)
            {
                m_infoTP.nTp.Add(0);
            }

            // One zero per ether slot.
            for (int i = 0; i < Common.D_ETHER_NUM; i++)
            {
                m_infoEther.nEther.Add(0);
            }

            #region GFLAG信号生成
            // One record per G flag, then one per CalteVia output, all passed to USB_COM in this
            // order.
            for (int i = 0; i < (Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM); i++)
            {
                string strtemp = "";
                // ①ｱﾄﾞﾚｽ（0x500:GFLG1～16、Er:MIOUT１～）
                // ②品目設定
                // ③デバッグ関数
                if (i < Common.D_GFLG_NUM)
                {
                    // "0WD" plus the one-based flag number as two hex digits, for example index 9
                    // gives "0WD0A". The setting fields follow back to back with no separators, so
                    // their order is part of the record format.
                    strtemp = "0WD" + (i + 1).ToString("X2")
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strEnable
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4;
                }
                else
                {
                    // Outputs restart numbering at 1: the first output, at i = D_GFLG_NUM, gives
                    // "0WM01". The fields follow in the same order as the flag record.
                    strtemp = "0WM" + (i + 1 - Common.D_GFLG_NUM).ToString("X2")
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strEnable
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].signalitem_1.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strCondition1_2
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strJoin
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].signalitem_2.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strCondition2_2
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strStatus
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strWaitTime
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].signalitem_3.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strPeriod2
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strPerJoin
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].signalitem_4.strCommand
                        + MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i - Common.D_GFLG_NUM].strPeriod4;
                }
                // Each record is handed over as soon as it is built.
                USB_COM(strtemp);
            }

            // TH-5用に関数を１つに
            SET_PRG();

            #endregion

            #region Bit設定,HardTimer,ON/OFFループ G
            // ④ﾊｰﾄﾞﾀｲﾏｰ＋ｸﾛｯｸ1～3 2.2.0 対応 0x100 を0WHFFに変更
            for (int i = 0; i < Common.D_BIT_NUM; i++)
            {
                // One record per bit number and per D_CONT_NUM index.
                for (int j = 0; j < Common.D_CONT_NUM; j++)
                {
                    string strtemp = "";
                    if (j == 0)
                    {
                        // For j = 0 the third field is the literal "FF" instead of a number, so
                        // the field reads FF, 02, 03 for j = 0, 1, 2; for example bit 0 gives
                        // "0WHFF01FF" followed by OldBitObject[0][0].
                        strtemp = "0WHFF" + (i + 1).ToString("X2") + "FF" + MainWindow.m_CommonData.selectData_G.OldBitObject[i][j];
                    }
                    else
                    {
                        // For j of 1 or more the field is j + 1 in two hex digits, for example bit
                        // 0 with j = 1 gives "0WHFF0102".
                        strtemp = "0WHFF" + (i + 1).ToString("X2") + (j + 1).ToString("X2") + MainWindow.m_CommonData.selectData_G.OldBitObject[i][j];
                    }
                    // OldBitObject must hold D_BIT_NUM lists of at least D_CONT_NUM strings each,
                    // or the indexing above throws.
                    MULTISET_G(strtemp);
                }
            }

            // Same scheme for the new bit settings, with "0Wb" instead of "0WH" and a second
            // ON/OFF record for each pair.
            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
            {
                for (int j = 0; j < Common.D_CONT_NUM; j++)
                {
                    string strtemp = "";
                    string strtemp2 = "";
                    if (j == 0)
                    {
                        // First record of the pair carries the NewBitObject value.
                        strtemp = "0WbFF" + (i + 1).ToString("X2") + "FF" + MainWindow.m_CommonData.selectData_G.NewBitObject[i][j];
                        // Second record has the same prefix plus a "0" before the ON/OFF value.
                        strtemp2 = "0WbFF" + (i + 1).ToString("X2") + "FF0" + MainWindow.m_CommonData.selectData_G.NewBitObject_ONOFF[i][j];
                    }
                    else
                    {
                        strtemp = "0WbFF" + (i + 1).ToString("X2") + (j + 1).ToString("X2") + MainWindow.m_CommonData.selectData_G.NewBitObject[i][j];
                        strtemp2 = "0WbFF" + (i + 1).ToString("X2") + (j + 1).ToString("X2") + "0" + MainWindow.m_CommonData.selectData_G.NewBitObject_ONOFF[i][j];
                    }
                    // The two records are passed together as one call.
                    NEWMULTISET_G(strtemp, strtemp2);
                }
            }
            #endregion



            // Nine G parameters, each converted by NumberChange with format X4 and concatenated;
            // for each ON/OFF loop the _2 value comes before the _1 value, and the run initial
            // time comes last.
            string strPARA = (MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtHardTimerT1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtHardTimerT2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_G.ParameterObject.txtRunInitialTime, "X4"));
            // Called once for the G side, after all G records and bit settings.
            SET_PARA0(strPARA);


            #region Nシーケンス１～８
            // Preliminary pass over selectData_N[0]: D_N1_OUT_NUM output records, then
            // D_N1_FLG_NUM flag records, then D_N1_UNTEN_NUM + 2 start records.
            for (int i = 0; i < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM + 2; i++)
            {
                string strtemp = "";
                // Outputs use "0Wd" plus the one-based number in three hex digits, for example i =
                // 0 gives "0Wd001"; N records use strCommand_SiO where G records used strCommand,
                // and end with "0000".
                if (i < Common.D_N1_OUT_NUM)
                {
                    // ｢＋3」としているのはOFF条件は2点とEXitが用意されているため

                    strtemp = "0Wd" + (i + 1).ToString("X3")
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strEnable
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].signalitem_1.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strCondition1_2
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strJoin
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].signalitem_2.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strCondition2_2
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strStatus
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strWaitTime
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].signalitem_3.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strPeriod2
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strPerJoin
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].signalitem_4.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectOutObject[i].strPeriod4
                        + "0000"; //Timer.1(Self T1) Condition.3(Self T2) + PRGNameＨEX4字を追加して終了データとする。
                }
                else if (i < (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM))
                {
                    // ｢＋3」としているのはOFF条件は2点とEXitが用意されているため

                    strtemp = "0Wd" + (i + 1).ToString("X3")
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strEnable
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_1.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strCondition1_2
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strJoin
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_2.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strCondition2_2
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strStatus
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strWaitTime
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_3.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strPeriod2
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strPerJoin
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_4.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectFlgObject[i - Common.D_N1_OUT_NUM].strPeriod4
                        + "0000"; //Timer.1(Self T1) Condition.3(Self T2) + PRGNameＨEX4字を追加して終了データとする。
                }
                else
                {
                    // Start records get a suffix chosen by their one-based number.
                    string strtemp2 = "";
                    // Number 1 gets "FFFF000000", number 2 "FFFFFFFF00", number 3 the same as
                    // number 1, and any other number an empty suffix.
                    if (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1 == 1)
                    {
                        strtemp2 = "FFFF000000";
                    }
                    else if (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1 == 2)
                    {
                        strtemp2 = "FFFFFFFF00";
                    }
                    else if (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1 == 3)
                    {
                        strtemp2 = "FFFF000000";
                    }
                    // Every start record reuses SelectStartObject's fields; only the "0WU" number
                    // and the suffix differ between them.
                    strtemp = "0WU" + (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1).ToString("X2")         // アドレス
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strEnable       // 有効/無効
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.signalitem_1.strCommand_SiO     // Siguenal1_1
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strCondition1_2                           // Siguenal1_2
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strJoin                           // 条件文
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.signalitem_2.strCommand_SiO     // Siguenal2_1
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strCondition2_2                           // Siguenal2_2
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strStatus
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strWaitTime
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.signalitem_3.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strPeriod2
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strPerJoin
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.signalitem_4.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[0].SelectStartObject.strPeriod4
                        + strtemp2; //End of SEND Transition
                }


                //シグナルバッファを値をXmlバッファに変換し、送り先ごとのバッファに書き込む
                TUUSIN_W(strtemp);
            }

            //Array[N][UNITNo] = ｼｸｴﾝｽPRG,DATA の形
            PRGList_N.Add(CopyHelper.DeepCopy(PRG_N));
            // These snapshots capture whatever the working arrays hold after the TUUSIN_W loop;
            // moving them after the reallocation below would store only zeros. They become index 0
            // of each list.
            List_Cond1_Sel_N.Add(CopyHelper.DeepCopy(Cond1_Sel_N));
            List_Cond2_Sel_N.Add(CopyHelper.DeepCopy(Cond2_Sel_N));
            List_Span1_Sel_N.Add(CopyHelper.DeepCopy(Span1_Sel_N));
            List_Span2_Sel_N.Add(CopyHelper.DeepCopy(Span2_Sel_N));
            CharPRGList_N.Add(CopyHelper.DeepCopy(charPRG_N));
            ListPRG_ENA_N.Add(CopyHelper.DeepCopy(PRG_ENA_N));
            ListPRG_flag_N.Add(CopyHelper.DeepCopy(PRG_flag_N));
            ListCNT_ENA_N.Add(CopyHelper.DeepCopy(CNT_ENA_N));

            // Five zero words for this pass; the Repeat result replaces the array allocated on the
            // line before.
            ulong[] temp_SET_OUT_N = new ulong[5];
            temp_SET_OUT_N = Enumerable.Repeat(0x00ul, 5).ToArray();//2020/02/12

            // New array each pass, so entries never share storage.
            ListSET_OUT_memo.Add(temp_SET_OUT_N);
            // The U arrays are added by reference, without DeepCopy. The reallocation below is
            // what keeps this entry separate from the next pass, so it must stay after these Adds.
            ListU_PRG.Add(U_PRG);
            ListU_PRG_ENA.Add(U_PRG_ENA);
            List_U_Cond1_Sel.Add(U_Cond1_Sel);
            List_U_Cond2_Sel.Add(U_Cond2_Sel);
            List_U_Span1_Sel.Add(U_Span1_Sel);
            List_U_Span2_Sel.Add(U_Span2_Sel);
            ListU_charPRG.Add(U_charPRG);
            ListU_Cond_memo.Add(U_Cond_memo);
            ListU_Span2_flag.Add(U_Span2_flag);
            ListU_PRG_Time.Add(U_PRG_Time);
            ListU_PRG_flag.Add(U_PRG_flag);
            ListU_CNT_ENA.Add(U_CNT_ENA);
            ListU_SET_OUT_PRG0.Add(U_SET_OUT_PRG0);
            ListU_SET_OUT_PRG1.Add(U_SET_OUT_PRG1);
            ListU_SET_OUT_PRG2.Add(U_SET_OUT_PRG2);
            ListU_SET_OUT_PRG_flag.Add(U_SET_OUT_PRG_flag);

            // Fresh zeroed working arrays so the next pass starts clean and the snapshots just
            // taken are not touched.
            PRG_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM), 12];
            PRG_ENA_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
            Cond1_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
            Cond2_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
            Span1_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
            Span2_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
            charPRG_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM), 25];

            // New U arrays replace the ones now held by the ListU_ lists.
            U_PRG = new int[3, 12];
            U_PRG_ENA = new int[3];
            U_Cond1_Sel = new int[3];
            U_Cond2_Sel = new int[3];
            U_Span1_Sel = new int[3];
            U_Span2_Sel = new int[3];
            U_charPRG = new int[3, 32];
            U_Cond_memo = new int[3];
            U_Span2_flag = new int[3];
            U_PRG_Time = new int[3];
            U_PRG_flag = new int[3];
            U_CNT_ENA = new int[3];
            // The ulong values are already stored by value, so resetting them to zero only affects
            // the next pass.
            U_SET_OUT_PRG1 = 0x00;
            U_SET_OUT_PRG2 = 0x00;
            U_SET_OUT_PRG0 = 0x00;

            #region 受信バッファの作成
            // Same nine-parameter layout as the G string, for sequence 0.
            string strPARA_N = (MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtHardTimerT1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtHardTimerT2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtONOFFroop1_2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtONOFFroop1_1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtONOFFroop2_2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtONOFFroop2_1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtONOFFroop3_2, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtONOFFroop3_1, "X4") +
                MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[0].ParameterObject.txtRunInitialTime, "X4"));
            // Index 0 is the preliminary pass; the per-sequence loop uses n + 1.
            SET_PARA0_N(strPARA_N, 0);

            List<string> Buff = new List<string>();

            // 2.2.0 対応	中間バッファの利用
            Buff = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_N[0].OldBitObject);
            for (int i = 0; i < Buff.Count; i++)
            {
                string temp = Buff[i].Substring(0, 1);
            }
            // N bit records are "0WH" plus the bit number and the stored string, without the FF
            // and sub-index fields of the G records; Buff must hold at least D_BIT_NUM entries.
            for (int i = 0; i < Common.D_BIT_NUM; i++)
            {
                string strtemp = "0WH" + (i + 1).ToString("X2") + Buff[i];
                MULTISET_N(strtemp);
            }

            //運転条件
            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
            {
                // "01" appears twice because 1.ToString("X2") is "01"; for example i = 2 gives
                // "0Wb010301" followed by NewBitObject[2].
                string strtemp = "0Wb" + 1.ToString("X2") + (i + 1).ToString("X2") + 1.ToString("X2")
                        + MainWindow.m_CommonData.selectData_N[0].NewBitObject[i];
                // ON/OFF twin with a "0" before the value, as on the G side.
                string strtemp2 = "0Wb" + 1.ToString("X2") + (i + 1).ToString("X2") + 1.ToString("X2")
                        + "0" + MainWindow.m_CommonData.selectData_N[0].NewBitObject_ONOFF[i];
                // Both records are passed together.
                NEWMULTISET_N(strtemp, strtemp2);

            }
            #endregion

            // Deep copies of the checkbox arrays, index 0 of their lists.
            ListcharPRG_checkbox_ANDOR.Add(CopyHelper.DeepCopy(charPRG_checkbox_ANDOR));
            ListcharPRG_checkbox.Add(CopyHelper.DeepCopy(charPRG_checkbox));

            // Long values appended by value.
            Listtemp_SET_CHECKBOX_ON_N.Add(temp_SET_CHECKBOX_ON_N);
            Listtemp_SET_CHECKBOX_OFF_N.Add(temp_SET_CHECKBOX_OFF_N);

            // 配列１（１３番）を利用して配列３（14~19番）を初期化する
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                // Repeats the preliminary pass for every sequence, now reading selectData_N[n] and
                // using n + 1 in the parameter and bit-record calls.
                for (int i = 0; i < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM + Common.D_N1_UNTEN_NUM + 2; i++)
                {
                    // Rebuilt for each record; numbering restarts at 1 for every sequence.
                    string strtemp = "";
                    if (i < Common.D_N1_OUT_NUM)
                    {
                        // ｢＋3」としているのはOFF条件は2点とEXitが用意されているため

                        strtemp = "0Wd" + (i + 1).ToString("X3")
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strEnable
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].signalitem_1.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strCondition1_2
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strJoin
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].signalitem_2.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strCondition2_2
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strStatus
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strWaitTime
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].signalitem_3.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strPeriod2
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strPerJoin
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].signalitem_4.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectOutObject[i].strPeriod4
                            + "0000"; //Timer.1(Self T1) Condition.3(Self T2) + PRGNameＨEX4字を追加して終了データとする。
                    }
                    else if (i < (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM))
                    {
                        // ｢＋3」としているのはOFF条件は2点とEXitが用意されているため

                        strtemp = "0Wd" + (i + 1).ToString("X3")
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strEnable
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_1.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strCondition1_2
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strJoin
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_2.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strCondition2_2
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strStatus
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strWaitTime
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_3.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strPeriod2
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strPerJoin
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].signalitem_4.strCommand_SiO
                            + MainWindow.m_CommonData.selectData_N[n].SelectFlgObject[i - Common.D_N1_OUT_NUM].strPeriod4
                            + "0000"; //Timer.1(Self T1) Condition.3(Self T2) + PRGNameＨEX4字を追加して終了データとする。
                    }
                    else
                    {
                        // Same start-record suffix table as the preliminary pass.
                        string strtemp2 = "";
                        if (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1 == 1)
                        {
                            strtemp2 = "FFFF000000";
                        }
                        else if (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1 == 2)
                        {
                            strtemp2 = "FFFFFFFF00";
                        }
                        else if (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1 == 3)
                        {
                            strtemp2 = "FFFF000000";
                        }
                        // Start records again share one object's fields and differ only by number
                        // and suffix.
                        strtemp = "0WU" + (i - (Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM) + 1).ToString("X2")         // アドレス
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strEnable       // 有効/無効
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.signalitem_1.strCommand_SiO     // Siguenal1_1
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strCondition1_2                           // Siguenal1_2
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strJoin                           // 条件文
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.signalitem_2.strCommand_SiO     // Siguenal2_1
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strCondition2_2                           // Siguenal2_2
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strStatus
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strWaitTime
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.signalitem_3.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strPeriod2
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strPerJoin
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.signalitem_4.strCommand_SiO
                        + MainWindow.m_CommonData.selectData_N[n].SelectStartObject.strPeriod4
                        + strtemp2; //End of SEND Transition
                    }

                    //①~④のソースから「00」を除去するように処理を変更。自分（####）,相手番号（相手先のみ＃）は仮の番号を用いる
                    TUUSIN_W(strtemp);
                }

                // Snapshots for sequence n at index n + 1, taken before the working arrays are
                // reallocated.
                PRGList_N.Add(CopyHelper.DeepCopy(PRG_N));
                List_Cond1_Sel_N.Add(CopyHelper.DeepCopy(Cond1_Sel_N));
                List_Cond2_Sel_N.Add(CopyHelper.DeepCopy(Cond2_Sel_N));
                List_Span1_Sel_N.Add(CopyHelper.DeepCopy(Span1_Sel_N));
                List_Span2_Sel_N.Add(CopyHelper.DeepCopy(Span2_Sel_N));
                CharPRGList_N.Add(CopyHelper.DeepCopy(charPRG_N));
                ListPRG_ENA_N.Add(CopyHelper.DeepCopy(PRG_ENA_N));
                ListPRG_flag_N.Add(CopyHelper.DeepCopy(PRG_flag_N));
                ListCNT_ENA_N.Add(CopyHelper.DeepCopy(CNT_ENA_N));

                // Fresh five-zero array for this sequence.
                temp_SET_OUT_N = Enumerable.Repeat(0x00ul, 5).ToArray();//2020/02/12

                ListSET_OUT_memo.Add(temp_SET_OUT_N);
                // U arrays stored by reference; they are replaced below so this entry keeps its
                // own array.
                ListU_PRG.Add(U_PRG);
                ListU_PRG_ENA.Add(U_PRG_ENA);
                List_U_Cond1_Sel.Add(U_Cond1_Sel);
                List_U_Cond2_Sel.Add(U_Cond2_Sel);
                List_U_Span1_Sel.Add(U_Span1_Sel);
                List_U_Span2_Sel.Add(U_Span2_Sel);
                ListU_charPRG.Add(U_charPRG);
                ListU_Cond_memo.Add(U_Cond_memo);
                ListU_Span2_flag.Add(U_Span2_flag);
                ListU_PRG_Time.Add(U_PRG_Time);
                ListU_PRG_flag.Add(U_PRG_flag);
                ListU_CNT_ENA.Add(U_CNT_ENA);
                ListU_SET_OUT_PRG0.Add(U_SET_OUT_PRG0);
                ListU_SET_OUT_PRG1.Add(U_SET_OUT_PRG1);
                ListU_SET_OUT_PRG2.Add(U_SET_OUT_PRG2);
                ListU_SET_OUT_PRG_flag.Add(U_SET_OUT_PRG_flag);

                // Reallocation so sequence n + 1 starts from zeros.
                PRG_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM), 12];
                PRG_ENA_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
                Cond1_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
                Cond2_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
                Span1_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
                Span2_Sel_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)];
                charPRG_N = new int[(Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM), 25];

                // New U arrays for the next sequence.
                U_PRG = new int[3, 12];
                U_PRG_ENA = new int[3];
                U_Cond1_Sel = new int[3];
                U_Cond2_Sel = new int[3];
                U_Span1_Sel = new int[3];
                U_Span2_Sel = new int[3];
                U_charPRG = new int[3, 32];
                U_Cond_memo = new int[3];
                U_Span2_flag = new int[3];
                U_PRG_Time = new int[3];
                U_PRG_flag = new int[3];
                U_CNT_ENA = new int[3];
                U_SET_OUT_PRG1 = 0x00;
                U_SET_OUT_PRG2 = 0x00;
                U_SET_OUT_PRG0 = 0x00;

                //② Send Transition END
                #region 受信バッファの作成
                string PRM;
                // Parameters of sequence n in the same order as the G string.
                PRM = (MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtHardTimerT1, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtHardTimerT2, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtONOFFroop1_2, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtONOFFroop1_1, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtONOFFroop2_2, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtONOFFroop2_1, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtONOFFroop3_2, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtONOFFroop3_1, "X4") +
                    MainWindow.NumberChange(MainWindow.m_CommonData.selectData_N[n].ParameterObject.txtRunInitialTime, "X4"));
                // Sequence n uses index n + 1, leaving 0 to the preliminary pass.
                SET_PARA0_N(PRM, (n + 1));    //TH-5積算ﾃﾞﾊﾞｯｸ＆ﾓﾆﾀ用

                List<string> Buffer = new List<string>();

                // 2.2.0 対応 中間バッファの利用
                Buffer = CopyHelper.DeepCopy(MainWindow.m_CommonData.selectData_N[n].OldBitObject);
                for (int i = 0; i < Buffer.Count; i++)
                {
                    string temp = Buffer[i].Substring(0, 1);
                }
                for (int i = 0; i < Common.D_BIT_NUM; i++)
                {
                    // Buffer must hold at least D_BIT_NUM entries for this sequence.
                    string strtemp = "0WH" + (i + 1).ToString("X2") + Buffer[i];
                    MULTISET_N(strtemp);
                }

                //運転条件
                for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                {
                    // Sequence number n + 1 appears in both the second and fourth fields; for
                    // example n = 2 and i = 4 give "0Wb030503".
                    string strtemp = "0Wb" + (n + 1).ToString("X2") +
                        (i + 1).ToString("X2") + (n + 1).ToString("X2")
                        + MainWindow.m_CommonData.selectData_N[n].NewBitObject[i];
                    // ON/OFF twin with the extra "0".
                    string strtemp2 = "0Wb" + (n + 1).ToString("X2") +
                        (i + 1).ToString("X2") + (n + 1).ToString("X2")
                        + "0" + MainWindow.m_CommonData.selectData_N[n].NewBitObject_ONOFF[i];
                    // Pair passed together as in the preliminary pass.
                    NEWMULTISET_N(strtemp, strtemp2);
                }
                #endregion
                // Deep copies for sequence n at index n + 1.
                ListcharPRG_checkbox_ANDOR.Add(CopyHelper.DeepCopy(charPRG_checkbox_ANDOR));
                ListcharPRG_checkbox.Add(CopyHelper.DeepCopy(charPRG_checkbox));

                // Long values appended by value for this sequence.
                Listtemp_SET_CHECKBOX_ON_N.Add(temp_SET_CHECKBOX_ON_N);
                Listtemp_SET_CHECKBOX_OFF_N.Add(temp_SET_CHECKBOX_OFF_N);
            }
            #endregion


            // After all records are sent, every simulated CalteVia input starts off.
            for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++)
            {
                m_SimulationData_G.INSimulationIO[i].IO_State = false;
            }

            // Ether inputs start off.
            for (int i = 0; i < Common.D_ETHER_NUM; i++)
            {
                m_SimulationData_G.EtherSimulationIO[i].IO_State = false;
            }

            // Touch-panel inputs start off.
            for (int i = 0; i < Common.D_TP_NUM; i++)
            {
                m_SimulationData_G.TPSimulationIO[i].IO_State = false;
            }

            // TP counter inputs start off.
            for (int i = 0; i < Common.D_TP_Counter_NUM; i++)
            {
                m_SimulationData_G.TP_CounterSimulationIO[i].IO_State = false;
            }

            // TP timer inputs start off.
            for (int i = 0; i < Common.D_TP_Timer_NUM; i++)
            {
                m_SimulationData_G.TP_TimerSimulationIO[i].IO_State = false;
            }

            // Every N sequence's inputs start off, indexed directly by sequence number.
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                {
                    m_SimulationData_N[n].INSimulationIO[i].IO_State = false;
                }
            }
        }
    }
}
