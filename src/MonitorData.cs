/*
 * Holds the live state that the monitor screens bind to. MonitorIO is one signal's lamp,
 * forced-output flag, timers and counter, and each setter raises change notice through
 * NotifyBase.Set. MonitorData_G and MonitorData_N group fixed-size arrays of MonitorIO for the
 * master and for each slave. The arrays are filled by CommonData.New_Multi at construction, so
 * their lengths stay fixed for the object's life. ForceOutputData carries one forced-output
 * request to the communication queue, and g wraps a single value for a DataContext.
 */
using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// モニタの信号１つ（ランプ・強制出力・タイマ・カウンタ）
    /// </summary>
    public class MonitorIO : NotifyBase
    {
        private bool _IO_State;
        public bool IO_State
        {
            get { return _IO_State; }
            set { Set(ref _IO_State, value); }
        }

        private bool _ForcedOutput;
        public bool ForcedOutput
        {
            get { return _ForcedOutput; }
            set { Set(ref _ForcedOutput, value); }
        }

        /// <summary>
        /// The lamp starts shown and the forced-output marker starts hidden; changes go through Set
        /// so bound controls update.
        /// </summary>
        private Visibility _IO_Lump_Visibility = Visibility.Visible;
        public Visibility IO_Lump_Visibility
        {
            get { return _IO_Lump_Visibility; }
            set { Set(ref _IO_Lump_Visibility, value); }
        }

        private Visibility _ForcedOutput_Visibility = Visibility.Collapsed;
        public Visibility ForcedOutput_Visibility
        {
            get { return _ForcedOutput_Visibility; }
            set { Set(ref _ForcedOutput_Visibility, value); }
        }

        /// <summary>
        /// The three timers hold seconds: StrIn_Set divides the raw tenths value by 10, so a raw 25
        /// becomes 2.5.
        /// </summary>
        private double _ONTimer;
        public double ONTimer
        {
            get { return _ONTimer; }
            set { Set(ref _ONTimer, value); }
        }

        private double _OFFTimer1;
        public double OFFTimer1
        {
            get { return _OFFTimer1; }
            set { Set(ref _OFFTimer1, value); }
        }

        private double _OFFTimer2;
        public double OFFTimer2
        {
            get { return _OFFTimer2; }
            set { Set(ref _OFFTimer2, value); }
        }

        private int _Count;
        public int Count
        {
            get { return _Count; }
            set { Set(ref _Count, value); }
        }


    }

    /// <summary>
    /// CalteVia（マスタ）のモニタデータ
    /// </summary>
    public class MonitorData_G : NotifyBase
    {
        public MonitorIO RUNMonitorIO = new MonitorIO();
        public MonitorIO INITMonitorIO = new MonitorIO();
        public MonitorIO AlarmMonitorIO = new MonitorIO();
        /// <summary>
        /// Alarm_errType is a plain field, so unlike Alarm_Text it raises no change notice when
        /// written.
        /// </summary>
        public int Alarm_errType;

        private string _Alarm_Text = "";
        public string Alarm_Text
        {
            get { return _Alarm_Text; }
            set { Set(ref _Alarm_Text, value); }
        }

        public MonitorIO[] INMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_CalteVia_IN_NUM);
        public MonitorIO[] OUTMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_CalteVia_OUT_NUM);
        public MonitorIO[] FLAGMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_GFLG_NUM);
        /// <summary>
        /// Old multi-select signals keep separate ON and OFF arrays of the same length.
        /// Debug_Allocation_G picks the ON array when the ON/OFF text is "1" or "FF00", and
        /// Debug_Allocation_N when it is "01" or "FF00". Window_Draw binds only the ON array to
        /// lamps.
        /// </summary>
        public MonitorIO[] OldMultiMonitorIO_ON = CommonData.New_Multi<MonitorIO>(Common.D_BIT_NUM);
        public MonitorIO[] OldMultiMonitorIO_OFF = CommonData.New_Multi<MonitorIO>(Common.D_BIT_NUM);
        public MonitorIO[] NewMultiMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_NEW_BIT_NUM);
        public MonitorIO[] EtherMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_ETHER_NUM);
        public MonitorIO[] TPMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_TP_NUM);

    }

    /// <summary>
    /// ID1～ID8（スレーブ）のモニタデータ
    /// </summary>
    public class MonitorData_N
    {
        /// <summary>
        /// MonitorData_N does not derive from NotifyBase, so only the MonitorIO members inside it
        /// notify. One instance per slave sits in m_MonitorData_N at index slave number minus one.
        /// UntenMonitorIO has no lamp array and is filled from block 4 by StrIn_N.
        /// </summary>
        public MonitorIO RUNMonitorIO = new MonitorIO();
        public MonitorIO INITMonitorIO = new MonitorIO();
        public MonitorIO UntenMonitorIO = new MonitorIO();
        public MonitorIO[] INMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_N1_IN_NUM);
        public MonitorIO[] OUTMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_N1_OUT_NUM);
        public MonitorIO[] FLAGMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_N1_FLG_NUM);
        public MonitorIO[] OldMultiMonitorIO_ON = CommonData.New_Multi<MonitorIO>(Common.D_N1_BIT_NUM);
        public MonitorIO[] OldMultiMonitorIO_OFF = CommonData.New_Multi<MonitorIO>(Common.D_N1_BIT_NUM);
        public MonitorIO[] NewMultiMonitorIO = CommonData.New_Multi<MonitorIO>(Common.D_N1_NEW_BIT_NUM);
    }

    /// <summary>
    /// 強制出力の要求１件（OnOff: 1=ON, 0=OFF；ID: スレーブ番号-1, CalteViaは99）
    /// </summary>
    public class ForceOutputData
    {
        public UC_MonitorLump.IO_Type IO_Type;
        public int IO_Index;
        /// <summary>
        /// OnOff is copied from the lamp's ForcedOutput when ForceOutputData_Push queues the
        /// request: 1 for true and 0 for false.
        /// </summary>
        public int OnOff;
        public int ID;
    }

    /// <summary>
    /// 値１つを DataContext に渡す入れ物
    /// </summary>
    public class g<T>
    {
        public T Value { get; set; }

        public g(T value)
        {
            Value = value;
        }
    }
}
