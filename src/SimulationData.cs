namespace QuadeTec
{
    /// <summary>
    /// シミュレーションの CalteVia（G）側の信号
    /// </summary>
    public class SimulationData_G
    {
        public SimulationIO RUNSimulationIO = new SimulationIO();
        public SimulationIO INITSimulationIO = new SimulationIO();
        public SimulationIO[] INSimulationIO = New(Common.D_CalteVia_IN_NUM);
        public SimulationIO[] OUTSimulationIO = New(Common.D_CalteVia_OUT_NUM);
        public SimulationIO[] FLAGSimulationIO = New(Common.D_GFLG_NUM);
        public SimulationIO[] EtherSimulationIO = New(Common.D_ETHER_NUM);
        public SimulationIO[] TPSimulationIO = New(Common.D_TP_NUM);
        public SimulationIO[] TP_CounterSimulationIO = New(Common.D_TP_Counter_NUM);
        public SimulationIO[] TP_TimerSimulationIO = New(Common.D_TP_Timer_NUM);
        public SimulationIO[] OldMultiSimulationIO_ON = New(Common.D_BIT_NUM);
        public SimulationIO[] OldMultiSimulationIO_OFF = New(Common.D_BIT_NUM);
        public SimulationIO[] NewMultiSimulationIO = New(Common.D_NEW_BIT_NUM);

        internal static SimulationIO[] New(int num)
        {
            SimulationIO[] array = new SimulationIO[num];
            for (int i = 0; i < num; i++)
            {
                array[i] = new SimulationIO();
            }
            return array;
        }
    }

    /// <summary>
    /// シミュレーションの ID（N）側の信号
    /// </summary>
    public class SimulationData_N
    {
        public SimulationIO RUNSimulationIO = new SimulationIO();
        public SimulationIO INITSimulationIO = new SimulationIO();
        public SimulationIO UntenSimuIO = new SimulationIO();
        public SimulationIO[] INSimulationIO = SimulationData_G.New(Common.D_N1_IN_NUM);
        public SimulationIO[] OUTSimulationIO = SimulationData_G.New(Common.D_N1_OUT_NUM);
        public SimulationIO[] FLAGSimulationIO = SimulationData_G.New(Common.D_N1_FLG_NUM);
        public SimulationIO[] OldMultiSimulationIO_ON = SimulationData_G.New(Common.D_N1_BIT_NUM);
        public SimulationIO[] OldMultiSimulationIO_OFF = SimulationData_G.New(Common.D_N1_BIT_NUM);
        public SimulationIO[] NewMultiSimulationIO = SimulationData_G.New(Common.D_N1_NEW_BIT_NUM);
    }
}
