/*
 * Holds one SimulationIO per simulated signal. It is split into the CalteVia side
 * (SimulationData_G) and the ID unit side (SimulationData_N), and CommonData.New_Multi sizes each
 * array from a constant in Common. The engine keeps one static G instance and a list of N
 * instances, one per unit. Debug_Allocation_G and Debug_Allocation_N bind debug rows to these
 * objects by taking the 1-based signal number minus one as the array index.
 */
namespace QuadeTec
{
    /// <summary>
    /// シミュレーションの CalteVia（G）側の信号
    /// </summary>
    public class SimulationData_G
    {
        public SimulationIO RUNSimulationIO = new SimulationIO();
        public SimulationIO INITSimulationIO = new SimulationIO();
        public SimulationIO[] INSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_CalteVia_IN_NUM);
        public SimulationIO[] OUTSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_CalteVia_OUT_NUM);
        public SimulationIO[] FLAGSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_GFLG_NUM);
        /// <summary>
        /// The Ether and TP arrays exist only on the G side, which matches the ETHER and TP cases
        /// that only Debug_Allocation_G handles.
        /// </summary>
        public SimulationIO[] EtherSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_ETHER_NUM);
        public SimulationIO[] TPSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_TP_NUM);
        public SimulationIO[] TP_CounterSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_TP_Counter_NUM);
        public SimulationIO[] TP_TimerSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_TP_Timer_NUM);
        /// <summary>
        /// Old multi-select keeps separate ON and OFF arrays of the same length, and the debug
        /// allocation picks one of them from the item's ON/OFF string.
        /// </summary>
        public SimulationIO[] OldMultiSimulationIO_ON = CommonData.New_Multi<SimulationIO>(Common.D_BIT_NUM);
        public SimulationIO[] OldMultiSimulationIO_OFF = CommonData.New_Multi<SimulationIO>(Common.D_BIT_NUM);
        public SimulationIO[] NewMultiSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_NEW_BIT_NUM);
    }

    /// <summary>
    /// シミュレーションの ID（N）側の信号
    /// </summary>
    public class SimulationData_N
    {
        public SimulationIO RUNSimulationIO = new SimulationIO();
        public SimulationIO INITSimulationIO = new SimulationIO();
        public SimulationIO UntenSimuIO = new SimulationIO();
        public SimulationIO[] INSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_N1_IN_NUM);
        public SimulationIO[] OUTSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_N1_OUT_NUM);
        public SimulationIO[] FLAGSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_N1_FLG_NUM);
        public SimulationIO[] OldMultiSimulationIO_ON = CommonData.New_Multi<SimulationIO>(Common.D_N1_BIT_NUM);
        public SimulationIO[] OldMultiSimulationIO_OFF = CommonData.New_Multi<SimulationIO>(Common.D_N1_BIT_NUM);
        public SimulationIO[] NewMultiSimulationIO = CommonData.New_Multi<SimulationIO>(Common.D_N1_NEW_BIT_NUM);
    }
}
