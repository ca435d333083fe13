/*
 * A WPF momentary push-button that simulates one I/O input. On mouse down it turns its switch on,
 * sets the IO_State of one entry in the shared simulation data to true, and sends a snapshot to
 * the simulation window through Sim_Disp. On mouse up it turns the switch off and sets the same
 * entry back to false. IO_Type picks the list the entry comes from, IO_Index picks the entry, and
 * IO_ID is also used for SiO_In. These properties and the static SimWin must be set before the
 * control loads or is pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuadeTec
{
   public partial class UC_Sim_IO : UserControl
   {
      #region ### 프로퍼티 ###
      public int IO_Index { get; set; }
      /// <summary>
      /// Used only for SiO_In, to select the element of m_SimulationData_N before IO_Index is
      /// applied.
      /// </summary>
      public int IO_ID { get; set; }

      public enum Type { CalteVia_In, CalteVia_Ether, SiO_In, TP }
      public Type IO_Type { get; set; }

      /// <summary>
      /// Static, so every instance sends to the same window; Sim_Disp dereferences it on each
      /// press.
      /// </summary>
      public static SimulationWindow SimWin { get; set; }

      private bool m_Running;

      private long SET_IN_CALTEVIA;
      private long SET_ETHER;

      private List<int> nSlaveList = new List<int>();

      #endregion

      /// <summary>
      /// 기본 생성자
      /// </summary>
      public UC_Sim_IO()
      {
         InitializeComponent();

         // Deferred to Loaded because property setters run only after the constructor returns, so
         // IO_Type, IO_Index and IO_ID are not yet known here.
         Loaded += (s, e) =>
         {
            // 초기화
            if (IO_Type == Type.CalteVia_In)
            {
               IO_ToggleSwich.DataContext = SimulationWindow.m_SimulationData_G.INSimulationIO[IO_Index].IO_State;
            }
            else if (IO_Type == Type.CalteVia_Ether)
            {
               IO_ToggleSwich.DataContext = SimulationWindow.m_SimulationData_G.EtherSimulationIO[IO_Index].IO_State;
            }
            else if (IO_Type == Type.TP)
            {
               IO_ToggleSwich.DataContext = SimulationWindow.m_SimulationData_G.TPSimulationIO[IO_Index].IO_State;
            }
            else if (IO_Type == Type.SiO_In)
            {
               IO_ToggleSwich.DataContext = SimulationWindow.m_SimulationData_N[IO_ID].INSimulationIO[IO_Index].IO_State;
            }
         };
      }

      #region ### 메소드 ###
      /// <summary>
      /// SimulationWindow로 데이터 보내기
      /// </summary>
      private void Sim_Disp()
      {
         // A new object is built on each call and replaces SimWin.InIn rather than changing the
         // current one.
         var InIO = new Common.IOInfo_All
         {
            N1info = { nInList = nSlaveList, nCalteViaIn = SET_IN_CALTEVIA, nEther = SET_ETHER },
            bRUN = m_Running
         };
         SimWin.InIn = InIO;
      }
      #endregion

      #region ### 이벤트 함수 ###
      private void Button_PreviewMouseDown(object sender, MouseButtonEventArgs e)
      {
         IO_ToggleSwich.IsOn = true;

         if (IO_Type == Type.CalteVia_In)
         {
            SimulationWindow.m_SimulationData_G.INSimulationIO[IO_Index].IO_State = true;
         }
         else if (IO_Type == Type.CalteVia_Ether)
         {
            SimulationWindow.m_SimulationData_G.EtherSimulationIO[IO_Index].IO_State = true;
         }
         else if (IO_Type == Type.TP)
         {
            SimulationWindow.m_SimulationData_G.TPSimulationIO[IO_Index].IO_State = true;
         }
         else if (IO_Type == Type.SiO_In)
         {
            SimulationWindow.m_SimulationData_N[IO_ID].INSimulationIO[IO_Index].IO_State = true;
         }

         // Only the press notifies the window; the release handler changes the data but does not
         // call Sim_Disp.
         Sim_Disp();
      }

      private void Button_PreviewMouseUp(object sender, MouseButtonEventArgs e)
      {
         // Mirrors the press handler with false, using the same IO_Type branch order.
         IO_ToggleSwich.IsOn = false;

         if (IO_Type == Type.CalteVia_In)
         {
            SimulationWindow.m_SimulationData_G.INSimulationIO[IO_Index].IO_State = false;
         }
         else if (IO_Type == Type.CalteVia_Ether)
         {
            SimulationWindow.m_SimulationData_G.EtherSimulationIO[IO_Index].IO_State = false;
         }
         else if (IO_Type == Type.TP)
         {
            SimulationWindow.m_SimulationData_G.TPSimulationIO[IO_Index].IO_State = false;
         }
         else if (IO_Type == Type.SiO_In)
         {
            SimulationWindow.m_SimulationData_N[IO_ID].INSimulationIO[IO_Index].IO_State = false;
         }
      }

      private void IO_ToggleSwich_PreviewMouseUp(object sender, MouseButtonEventArgs e) { }
      #endregion
   }
}
