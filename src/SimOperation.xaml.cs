/*
 * Builds the simulation operation window in code, with one tab of controls per input source. The
 * CalteVia tab holds input switches and then Ether switches, all with ID 0. The TP tab holds
 * counter and timer value boxes bound to the simulation data, then TP switches. Each ID then gets
 * its own tab of SiO_In switches. AddTab creates a scrolling tab and returns its panel. NewSwitch
 * and NewValue build each row.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// シミュレーションの操作画面（入力スイッチ、TP、RUN）
    /// </summary>
    public partial class SimOperation : Window
    {
        public SimOperation(SimulationWindow simulationWindow)
        {
            InitializeComponent();

            // Assigned before any switch is created below.
            UC_Sim_IO.SimWin = simulationWindow;
            RUN_Switch.DataContext = SimulationWindow.m_SimulationData_G.RUNSimulationIO;

            // CalteVia 入力、Ether
            StackPanel panel = AddTab("CalteVia");
            for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++)
            {
                panel.Children.Add(NewSwitch(UC_Sim_IO.Type.CalteVia_In, 0, i, MainWindow.m_CommonData.signalIN_G[i]));
            }
            for (int i = 0; i < Common.D_ETHER_NUM; i++)
            {
                panel.Children.Add(NewSwitch(UC_Sim_IO.Type.CalteVia_Ether, 0, i, MainWindow.m_CommonData.signalEther_G[i]));
            }

            // TP 入力、TP カウンタ、TP タイマ
            panel = AddTab("TP");
            for (int i = 0; i < Common.D_TP_Counter_NUM; i++)
            {
                // FindResource throws if the key is not found, so these resource keys must exist.
                panel.Children.Add(NewValue((string)FindResource("TPカウンタ") + " " + (i + 1).ToString(), SimulationWindow.m_SimulationData_G.TP_CounterSimulationIO[i]));
            }
            for (int i = 0; i < Common.D_TP_Timer_NUM; i++)
            {
                panel.Children.Add(NewValue((string)FindResource("TPタイマ") + " " + (i + 1).ToString(), SimulationWindow.m_SimulationData_G.TP_TimerSimulationIO[i]));
            }
            for (int i = 0; i < Common.D_TP_NUM; i++)
            {
                panel.Children.Add(NewSwitch(UC_Sim_IO.Type.TP, 0, i, MainWindow.m_CommonData.signalTP_G[i]));
            }

            // ID1～8 入力
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                panel = AddTab("ID" + (n + 1).ToString());
                // EnableControll is read at n + 1, matching the tab header "ID" + (n + 1). A
                // disabled ID's tab is only hidden: its switches are still built.
                if (Common.simMenu.EnableControll[n + 1].Pro == 0)
                {
                    ((TabItem)Tab_Operation.Items[Tab_Operation.Items.Count - 1]).Visibility = Visibility.Collapsed;
                }
                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                {
                    panel.Children.Add(NewSwitch(UC_Sim_IO.Type.SiO_In, n, i, MainWindow.m_CommonData.signalIN_N[n][i]));
                }
            }
        }

        private StackPanel AddTab(string header)
        {
            StackPanel panel = new StackPanel();
            // The ScrollViewer lets long switch lists scroll inside the tab.
            Tab_Operation.Items.Add(new TabItem { Header = header, Content = new ScrollViewer { Content = panel } });
            return panel;
        }

        private UC_Sim_IO NewSwitch(UC_Sim_IO.Type type, int id, int index, CommonData.SignalItem signal)
        {
            UC_Sim_IO io = new UC_Sim_IO { IO_Type = type, IO_ID = id, IO_Index = index };
            // Name and memo are copied as text when the switch is built, not bound, so later
            // changes to the signal are not shown.
            io.IO_Label.Content = signal.strName;
            io.IO_Memo_Label.Content = signal.strMemo;
            return io;
        }

        private StackPanel NewValue(string name, SimulationIO simulationIO)
        {
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(new Label { Content = name, Width = 120 });
            TextBox box = new TextBox { Width = 80, DataContext = simulationIO };
            // Binds the box to TP_Value on the given SimulationIO. In WPF, TextBox.Text binds
            // two-way by default and updates the source when the box loses focus.
            box.SetBinding(TextBox.TextProperty, "TP_Value");
            row.Children.Add(box);
            return row;
        }
    }
}
