/*
 * Holds the shared constants of the program: element counts for CalteVia and the eight SiO IDs,
 * value ranges, communication sizes, default multiple-selection strings and the bracketed section
 * headers for project data. It also keeps mutable static state that windows read and write
 * directly, such as the open file name, connection flags, the USB device object and the monitor
 * timer and counter buffers. Static fields initialize in textual order on first use of Common.
 * SelectDataAll_G_Default and SelectDataAll_N_Default construct CommonData types, whose
 * initializers read these values back, so anything they read must be declared above them.
 */
using System;
using System.Collections.Generic;

namespace QuadeTec
{
    /// <summary>
    /// 共通定義（件数・範囲・ファイルの見出し）と、画面をまたいで使う状態
    /// </summary>
    public static class Common
    {
        //　バージョン
        public const string D_VERSION = "Ver1.00";

        //　件数
        public const int D_N1_NUM = 8;                  //　SiO（ID1～ID8）
        /// <summary>
        /// CalteVia plus the eight SiO IDs gives 8 + 1 = 9; SelectData_G uses this count as the
        /// length of every inner bit list.
        /// </summary>
        public const int D_CONT_NUM = D_N1_NUM + 1;     //　CalteVia＋SiO
        public const int D_N1_CONECT_NUM = D_CONT_NUM;
        /// <summary>
        /// These counts size the arrays and lists built in CommonData, e.g. D_GFLG_NUM gives 128
        /// program rows and 128 GFLAG signals, and D_N1_FLG_NUM gives 256 flag rows per ID.
        /// </summary>
        public const int D_GFLG_NUM = 128;
        public const int D_OLD_GFLG_NUM = 48;
        public const int D_CalteVia_IN_NUM = 2;
        public const int D_CalteVia_OUT_NUM = 2;
        public const int D_ETHER_NUM = 64;
        public const int D_TP_NUM = 128;
        public const int D_TP_Timer_NUM = 16;
        public const int D_TP_Counter_NUM = 16;
        public const int D_BIT_NUM = 16;
        public const int D_NEW_BIT_NUM = 64;
        public const int D_N1_IN_NUM = 16;
        public const int D_N1_OUT_NUM = 16;
        public const int D_N1_FLG_NUM = 256;
        public const int D_N1_OLD_FLG_NUM = 48;
        public const int D_N1_UNTEN_NUM = 1;
        public const int D_N1_BIT_NUM = 16;
        public const int D_N1_NEW_BIT_NUM = 64;

        //　範囲
        public const double D_TIMER_MAX = 6000;
        /// <summary>
        /// Limits come in D_MIN_ and D_MAX_ pairs for the same setting; the time limits are decimal
        /// values such as 0.1.
        /// </summary>
        public const double D_COUNT_MAX = 9999;
        public const double D_MIN_TIME_WAIT = 0;
        public const double D_MIN_TIME_ON = 0.1;
        public const double D_MAX_TIME = 6000;
        public const double D_MIN_FLASH_INT_TIM = 0.1;
        public const double D_MAX_FLASH_INT_TIM = 6000;
        public const double D_MIN_FLASH_ON_TIM = 0.1;
        public const double D_MAX_FLASH_ON_TIM = 6000;
        public const double D_MIN_INITTIM = 0;
        public const double D_MAX_INITTIM = 6000;
        public const double D_MIN_HARDTIM = 0.1;
        public const double D_MAX_HARDTIM = 6000;
        public const int D_MIN_MyIP = 0;
        public const int D_MAX_MyIP = 255;
        /// <summary>
        /// The same range as TCP and UDP port numbers, 1 to 65535.
        /// </summary>
        public const int D_MIN_MyPortNo = 1;
        public const int D_MAX_MyPortNo = 65535;
        /// <summary>
        /// The Ether timeout is bounded separately for minutes (0 to 60) and seconds (1 to 59).
        /// </summary>
        public const int D_MIN_TimeOutMini_Ether = 0;
        public const int D_MAX_TimeOutMini_Ether = 60;
        public const int D_MIN_TimeOutSec_Ether = 1;
        public const int D_MAX_TimeOutSec_Ether = 59;
        public const int D_POINT = 2;
        public const int NotTPCorresponds = 140;

        //　通信
        public const int D_USB_TIME_OUT = 5000;
        public const int D_SEND_LENGTH = 64;
        public const int C_LENGTH_TWO = 2;
        public const int C_LENGTH_FOUR = 4;
        public const string C_QUOTATION_ZERO = "0";
        public const bool D_VISIBLE_0 = false;

        //　複数選択の初期値
        public static readonly string D_BIT_DEFAULT = "1" + new string('0', 72);
        /// <summary>
        /// The ID counterpart, read by SelectData_N when SelectDataAll_N_Default is built further
        /// down, so it must also stay above that field.
        /// </summary>
        public static readonly string D_N1_BIT_DEFAULT = "1" + new string('0', 72);

        //　ファイルの見出し
        public const string D_HEADER_INPUTBOX = "[INPUTBOX]";
        /// <summary>
        /// Section header strings, brackets included, one for each block of project data.
        /// </summary>
        public const string D_HEADER_COMMENT = "[COMMENT]";
        public const string D_HEADER_SETTING = "[SETTING]";
        public const string D_CalteVia_GFLG_PROGRAM = "[CalteVia_GFLG_PROGRAM]";
        public const string D_CalteVia_IO_PROGRAM = "[CalteVia_IO_PROGRAM]";
        public const string D_CalteVia_GFLG_COMMENT = "[CalteVia_GFLG_COMMENT]";
        public const string D_CalteVia_IO_COMMENT = "[CalteVia_IO_COMMENT]";
        public const string D_CalteVia_GBIT_COMMENT = "[CalteVia_GBIT_COMMENT]";
        public const string D_CalteVia_SETTING = "[CalteVia_SETTING]";
        public const string D_CalteVia_BIT_SETTING = "[CalteVia_BIT_SETTING]";
        public const string D_CalteVia_NEW_BIT_SETTING = "[CalteVia_NEW_BIT_SETTING]";
        public const string D_CalteVia_NEW_BIT_ONOFF_SETTING = "[CalteVia_NEW_BIT_ONOFF_SETTING]";
        public const string D_TP_COMMENT = "[TP_COMMENT]";
        public const string D_Ether_COMMENT = "[Ether_COMMENT]";
        public const string D_N1_PROGRAM = "[N1_PROGRAM]";
        public const string D_N1_START_PROGRAM = "[N1_START_PROGRAM]";
        public const string D_N1_COMMENT = "[N1_COMMENT]";
        public const string D_N1_INPUT_COMMENT = "[N1_INPUT_COMMENT]";
        public const string D_N1_OUTPUT_COMMENT = "[N1_OUTPUT_COMMENT]";
        public const string D_N1_FLG_COMMENT = "[N1_FLG_COMMENT]";
        public const string D_N1_NBIT_COMMENT = "[N1_NBIT_COMMENT]";
        public const string D_N1_NEW_NBIT_COMMENT = "[N1_NEW_NBIT_COMMENT]";
        public const string D_N1_SETTING = "[N1_SETTING]";
        public const string D_N1_BIT_SETTING = "[N1_BIT_SETTING]";
        public const string D_N1_NEW_BIT_SETTING = "[N1_NEW_BIT_SETTING]";
        public const string D_N1_NEW_BIT_ONOFF_SETTING = "[N1_NEW_BIT_ONOFF_SETTING]";

        /// <summary>
        /// Two-state output flag; OUTPUT_FLAG_OFF has the value 0 and OUTPUT_FLAG_ON the value 1.
        /// </summary>
        public enum OUTPUT_FLAG { OUTPUT_FLAG_OFF, OUTPUT_FLAG_ON }
        /// <summary>
        /// Signal categories: seven for CalteVia and, in Signal_Type_N, five for an SiO ID, which
        /// has Flag in place of Gflag and no Tp or Ether.
        /// </summary>
        public enum Signal_Type_G { In, Out, Gflag, Tp, Ether, OldMulti, NewMulti }
        public enum Signal_Type_N { In, Out, Flag, OldMulti, NewMulti }

        //　状態
        public static string g_FileName = "";
        /// <summary>
        /// Mutable process-wide state: any window can change these fields, and the changes are seen
        /// everywhere.
        /// </summary>
        public static string calteviaFilePass = "";
        public static string DHCP_PWOFF = "";
        public static bool b_Connecting = false;
        public static bool MonitorCancel = false;
        public static int Select_Tab = 0;
        /// <summary>
        /// A plain object with no data of its own; only its identity is shared.
        /// </summary>
        public static object g_Comm = new object();
        /// <summary>
        /// These instances are created when Common is first touched, so their constructors run at
        /// that moment.
        /// </summary>
        public static CtrlUsbDevice ctrlUsbDevice = new CtrlUsbDevice();
        public static FrmSimMenu.SimMenu_class simMenu = new FrmSimMenu.SimMenu_class();
        public static WinComu_class _class = new WinComu_class();
        /// <summary>
        /// Collects check results; see CompairData for the meaning of Unit, Row and Code.
        /// </summary>
        public static List<CommonData.CompairData> CompairDataAll = new List<CommonData.CompairData>();
        public static MultiSettingWindow MultiSettingWindowData = new MultiSettingWindow();

        //　モニタで読む タイマ・カウンタ
        public static int[] Counter_Timer_CalteVia = new int[16];
        /// <summary>
        /// Indexed as [unit, slot]: D_N1_NUM + 1 = 9 rows of 20 values.
        /// </summary>
        public static int[,] Counter_Timer_N1 = new int[D_N1_NUM + 1, 20];
        /// <summary>
        /// 128 + 2 = 130 slots; the elements start as null until something assigns a TC_Class to
        /// them.
        /// </summary>
        public static TC_Class[] Counter_Timer_CalteVia_V200 = new TC_Class[D_GFLG_NUM + D_CalteVia_OUT_NUM];
        /// <summary>
        /// Starts empty.
        /// </summary>
        public static List<TC_Class[]> Counter_Timer_N1_V400 = new List<TC_Class[]>();

        //　初期値
        public static CommonData.SelectData_G SelectDataAll_G_Default = new CommonData.SelectData_G();
        /// <summary>
        /// Default data for the eight IDs, built by CommonData.New_SelectData_N with the same rows
        /// as a new project.
        /// </summary>
        public static CommonData.SelectData_N[] SelectDataAll_N_Default = CommonData.New_SelectData_N();

        /// <summary>
        /// 登録・印刷の選択画面
        /// </summary>
        public class WinComu_class
        {
            /// <summary>
            /// Choices for the registration and printing dialog; all four checkboxes start checked.
            /// </summary>
            public string WinComu_btn1_Text = "";
            public bool WinComu_cbox1_Check = true;
            public bool WinComu_cbox2_Check = true;
            public bool WinComu_cbox3_Check = true;
            public bool WinComu_cbox4_Check = true;
        }

        /// <summary>
        /// 開いている複数選択の詳細画面
        /// </summary>
        public class MultiSettingWindow
        {
            /// <summary>
            /// One open flag for each multiple-selection entry: 16 old and 64 new for CalteVia, and
            /// 8 × 16 and 8 × 64 for the IDs.
            /// </summary>
            public bool[] OldMulti_Open_G = new bool[D_BIT_NUM];
            public bool[] NewMulti_Open_G = new bool[D_NEW_BIT_NUM];
            public bool[][] OldMulti_Open_N = New_Jagged<bool>(D_N1_NUM, D_N1_BIT_NUM);
            public bool[][] NewMulti_Open_N = New_Jagged<bool>(D_N1_NUM, D_N1_NEW_BIT_NUM);
        }

        /// <summary>
        /// Builds n separate rows of m default values each; New_Jagged&lt;bool&gt;(8, 16) gives
        /// eight rows of 16 false values with no shared row.
        /// </summary>
        public static T[][] New_Jagged<T>(int n, int m)
        {
            T[][] a = new T[n][];
            for (int i = 0; i < n; i++) a[i] = new T[m];
            return a;
        }

        /// <summary>
        /// Four values for one slot, read by the monitor.
        /// </summary>
        public class TC_Class
        {
            public int ONTimer;
            public int Counter;
            public int OFFTimer1;
            public int OFFTimer2;
        }

        public class CounterClass
        {
            public List<int> nData = new List<int>();
            public int nNo;
            public int nKind;
        }
        //　シミュレーションの入出力・タイマ状態
        [Serializable]
        public class IOInfo_GFLG
        {
            /// <summary>
            /// Simulation state as integer lists. The Serializable classes can be copied by binary
            /// serialization, unlike IOInfo_N1_In and IOInfo_All.
            /// </summary>
            public List<int> nOutGN = new List<int>();
            public List<int> nOutCALTEVIA = new List<int>();
            public List<int> nBit = new List<int>();
            public List<int> nBit_OFF = new List<int>();
        }

        [Serializable]
        public class IOInfo_N1
        {
            public List<int> nIn = new List<int>();
            public List<int> nOut = new List<int>();
            public List<int> nFlg = new List<int>();
            public List<int> nUnten = new List<int>();
            public List<int> nBit = new List<int>();
            public List<int> nBit_OFF = new List<int>();
        }

        [Serializable]
        public class IOInfoTP
        {
            public List<int> nTp = new List<int>();
        }

        [Serializable]
        public class IOInfoEther
        {
            public List<int> nEther = new List<int>();
        }

        public class IOInfo_N1_In
        {
            public List<int> nInList = new List<int>();
            public long nCalteViaIn;
            public long nEther;
        }

        public class IOInfo_All
        {
            public IOInfo_N1_In N1info = new IOInfo_N1_In();
            public bool bRUN;
        }

        [Serializable]
        public class CountSecInfoALL
        {
            /// <summary>
            /// Lists come in On, Off and Off2 groups for each signal kind (Flg, Out, CalteVia),
            /// plus a single list for counters.
            /// </summary>
            public List<double> OnFlgArray = new List<double>();
            public List<double> OffFlgArray = new List<double>();
            public List<double> OffFlgArray2 = new List<double>();
            public List<double> OnOutArray = new List<double>();
            public List<double> OffOutArray = new List<double>();
            public List<double> OffOutArray2 = new List<double>();
            public List<double> OnCalteViaArray = new List<double>();
            public List<double> OffCalteViaArray = new List<double>();
            public List<double> OffCalteViaArray2 = new List<double>();
            public List<double> OnCounterArray = new List<double>();
        }
    }
}
