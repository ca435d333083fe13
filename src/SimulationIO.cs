
/*
 * Holds the state of one simulated signal (lamp state, timers, counter, TP value) as properties
 * that store through NotifyBase.Set, so each change goes through the base class's notification
 * path; SimulationOperation_IO carries no data.
 */
namespace QuadeTec
{
    /// <summary>
    /// シミュレーションの信号 1 点（ランプ、タイマ、カウンタ、TP 設定値）
    /// </summary>
    public class SimulationIO : NotifyBase
    {
        private bool _IO_State;
        public bool IO_State
        {
            get { return this._IO_State; }
            set { Set(ref _IO_State, value); }
        }

        private double _ONTimer;
        public double ONTimer
        {
            get { return this._ONTimer; }
            set { Set(ref _ONTimer, value); }
        }

        private double _OFFTimer1;
        public double OFFTimer1
        {
            get { return this._OFFTimer1; }
            set { Set(ref _OFFTimer1, value); }
        }

        private double _OFFTimer2;
        public double OFFTimer2
        {
            get { return this._OFFTimer2; }
            set { Set(ref _OFFTimer2, value); }
        }

        private int _Count;
        public int Count
        {
            get { return this._Count; }
            set { Set(ref _Count, value); }
        }

        /// <summary>
        /// Starts as "0" rather than null, so a TP entry already has a value before anything is
        /// written to it.
        /// </summary>
        private string _TP_Value = "0";
        public string TP_Value
        {
            get { return this._TP_Value; }
            set { Set(ref _TP_Value, value); }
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
