using System.ComponentModel;
using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// モニタの信号１つ（ランプ・強制出力・タイマ・カウンタ）
    /// </summary>
    public class MonitorIO : INotifyPropertyChanged
    {
        private bool _IO_State;
        public bool IO_State
        {
            get { return _IO_State; }
            set { _IO_State = value; OnPropertyChanged("IO_State"); }
        }

        private bool _ForcedOutput;
        public bool ForcedOutput
        {
            get { return _ForcedOutput; }
            set { _ForcedOutput = value; OnPropertyChanged("ForcedOutput"); }
        }

        private Visibility _IO_Lump_Visibility = Visibility.Visible;
        public Visibility IO_Lump_Visibility
        {
            get { return _IO_Lump_Visibility; }
            set { _IO_Lump_Visibility = value; OnPropertyChanged("IO_Lump_Visibility"); }
        }

        private Visibility _ForcedOutput_Visibility = Visibility.Collapsed;
        public Visibility ForcedOutput_Visibility
        {
            get { return _ForcedOutput_Visibility; }
            set { _ForcedOutput_Visibility = value; OnPropertyChanged("ForcedOutput_Visibility"); }
        }

        private double _ONTimer;
        public double ONTimer
        {
            get { return _ONTimer; }
            set { _ONTimer = value; OnPropertyChanged("ONTimer"); }
        }

        private double _OFFTimer1;
        public double OFFTimer1
        {
            get { return _OFFTimer1; }
            set { _OFFTimer1 = value; OnPropertyChanged("OFFTimer1"); }
        }

        private double _OFFTimer2;
        public double OFFTimer2
        {
            get { return _OFFTimer2; }
            set { _OFFTimer2 = value; OnPropertyChanged("OFFTimer2"); }
        }

        private int _Count;
        public int Count
        {
            get { return _Count; }
            set { _Count = value; OnPropertyChanged("Count"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public static MonitorIO[] New_Array(int num)
        {
            MonitorIO[] io = new MonitorIO[num];
            for (int i = 0; i < num; i++)
            {
                io[i] = new MonitorIO();
            }
            return io;
        }
    }

    /// <summary>
    /// CalteVia（マスタ）のモニタデータ
    /// </summary>
    public class MonitorData_G : INotifyPropertyChanged
    {
        public MonitorIO RUNMonitorIO = new MonitorIO();
        public MonitorIO INITMonitorIO = new MonitorIO();
        public MonitorIO AlarmMonitorIO = new MonitorIO();
        public int Alarm_errType;

        private string _Alarm_Text = "";
        public string Alarm_Text
        {
            get { return _Alarm_Text; }
            set { _Alarm_Text = value; OnPropertyChanged("Alarm_Text"); }
        }

        public MonitorIO[] INMonitorIO = MonitorIO.New_Array(Common.D_CalteVia_IN_NUM);
        public MonitorIO[] OUTMonitorIO = MonitorIO.New_Array(Common.D_CalteVia_OUT_NUM);
        public MonitorIO[] FLAGMonitorIO = MonitorIO.New_Array(Common.D_GFLG_NUM);
        public MonitorIO[] OldMultiMonitorIO_ON = MonitorIO.New_Array(Common.D_BIT_NUM);
        public MonitorIO[] OldMultiMonitorIO_OFF = MonitorIO.New_Array(Common.D_BIT_NUM);
        public MonitorIO[] NewMultiMonitorIO = MonitorIO.New_Array(Common.D_NEW_BIT_NUM);
        public MonitorIO[] EtherMonitorIO = MonitorIO.New_Array(Common.D_ETHER_NUM);
        public MonitorIO[] TPMonitorIO = MonitorIO.New_Array(Common.D_TP_NUM);

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// ID1～ID8（スレーブ）のモニタデータ
    /// </summary>
    public class MonitorData_N
    {
        public MonitorIO RUNMonitorIO = new MonitorIO();
        public MonitorIO INITMonitorIO = new MonitorIO();
        public MonitorIO UntenMonitorIO = new MonitorIO();
        public MonitorIO[] INMonitorIO = MonitorIO.New_Array(Common.D_N1_IN_NUM);
        public MonitorIO[] OUTMonitorIO = MonitorIO.New_Array(Common.D_N1_OUT_NUM);
        public MonitorIO[] FLAGMonitorIO = MonitorIO.New_Array(Common.D_N1_FLG_NUM);
        public MonitorIO[] OldMultiMonitorIO_ON = MonitorIO.New_Array(Common.D_N1_BIT_NUM);
        public MonitorIO[] OldMultiMonitorIO_OFF = MonitorIO.New_Array(Common.D_N1_BIT_NUM);
        public MonitorIO[] NewMultiMonitorIO = MonitorIO.New_Array(Common.D_N1_NEW_BIT_NUM);
    }

    /// <summary>
    /// 強制出力の要求１件（OnOff: 1=ON, 0=OFF；ID: スレーブ番号-1, CalteViaは99）
    /// </summary>
    public class ForceOutputData
    {
        public UC_MonitorLump.IO_Type IO_Type;
        public int IO_Index;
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
