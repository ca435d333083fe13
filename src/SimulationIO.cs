using System.ComponentModel;

namespace QuadeTec
{
    /// <summary>
    /// シミュレーションの信号 1 点（ランプ、タイマ、カウンタ、TP 設定値）
    /// </summary>
    public class SimulationIO : INotifyPropertyChanged
    {
        private bool _IO_State;
        public bool IO_State
        {
            get { return this._IO_State; }
            set { this._IO_State = value; this.OnPropertyChanged("IO_State"); }
        }

        private double _ONTimer;
        public double ONTimer
        {
            get { return this._ONTimer; }
            set { this._ONTimer = value; this.OnPropertyChanged("ONTimer"); }
        }

        private double _OFFTimer1;
        public double OFFTimer1
        {
            get { return this._OFFTimer1; }
            set { this._OFFTimer1 = value; this.OnPropertyChanged("OFFTimer1"); }
        }

        private double _OFFTimer2;
        public double OFFTimer2
        {
            get { return this._OFFTimer2; }
            set { this._OFFTimer2 = value; this.OnPropertyChanged("OFFTimer2"); }
        }

        private int _Count;
        public int Count
        {
            get { return this._Count; }
            set { this._Count = value; this.OnPropertyChanged("Count"); }
        }

        private string _TP_Value = "0";
        public string TP_Value
        {
            get { return this._TP_Value; }
            set { this._TP_Value = value; this.OnPropertyChanged("TP_Value"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// シミュレーション操作画面のデータ
    /// </summary>
    public class SimulationOperation_IO
    {
        public SimulationOperation_IO()
        {
        }
    }
}
