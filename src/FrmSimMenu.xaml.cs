/*
 * A WPF user control for a simulation menu, backed by the shared Common.simMenu object. The
 * constructor appends flag entries to that object's two lists and binds the control to it. Each
 * button's Tag carries an integer index, which the handlers use either to toggle an entry in
 * EnableControll or to show and select the matching tab in the main window. The Conect and Alarm
 * buttons call ConnectReset on mainwindow, which must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace QuadeTec
{
    /// <summary>
    /// FrmSimMenu.xaml の相互作用ロジック
    /// </summary>
    public partial class FrmSimMenu : UserControl
    {
        /// <summary>
        /// Holds two parallel lists of IntPro_class addressed by button index; assigning a whole
        /// list raises a change notification, but adding items does not, so item changes reach the
        /// UI through each IntPro_class.
        /// </summary>
        [Serializable]
        public class SimMenu_class : INotifyPropertyChanged
        {
            /// <summary>
            /// Marking the backing field NonSerialized keeps event subscribers out of serialization
            /// of the object.
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            private void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            }

            private List< IntPro_class> _ConnectController = new List< IntPro_class>();
            public List< IntPro_class> ConnectController
            {
                get { return _ConnectController; }
                set { _ConnectController = value; NotifyPropertyChanged("ConnectController"); }
            }
            private List<IntPro_class>  _EnableControll= new List<IntPro_class>();
            public List< IntPro_class> EnableControll
            {
                get { return _EnableControll; }
                set { _EnableControll = value; NotifyPropertyChanged("EnableControll"); }
            }
        }

        /// <summary>
        /// Wraps one int so a bound element is notified when it changes; EnableControll entries use
        /// it as a 0/1 flag.
        /// </summary>
        public class IntPro_class : INotifyPropertyChanged
        {
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            private void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            }

            private int _Pro;
            public int Pro
            {
                get { return _Pro; }
                set { _Pro = value; NotifyPropertyChanged("Pro"); }
            }
        }

        /// <summary>
        /// The click handlers dereference this without a null check, so it must be set before any
        /// button is used.
        /// </summary>
        private MainWindow _mainwindow;
        public MainWindow mainwindow
        {
            get { return _mainwindow; }
            set { _mainwindow = value; }
        }

        public FrmSimMenu()
        {
            InitializeComponent();

            //シミュレーションメニュー画面(機種ごとに2つ)のインスタンス
            for (int cnt = 0; cnt <= Common.D_N1_NUM; cnt++)
            {
                // Because the loop uses <=, it runs D_N1_NUM + 1 times; for example, 3 adds four
                // entries to each list. It appends to shared static state, so each new instance
                // extends the lists.
                Common.simMenu.ConnectController.Add(new IntPro_class());
                Common.simMenu.EnableControll.Add(new IntPro_class());
            }
            // XAML bindings on this control resolve against the shared Common.simMenu object.
            this.DataContext =  Common.simMenu;


        }

        private void Button_Click_1(object sender, RoutedEventArgs  e)
        {
            // Tag must hold the index as numeric text, or Convert.ToInt32 throws, and the index
            // must lie within the list.
            int buttonLavel = Convert.ToInt32((sender as Button).Tag.ToString());
            // Toggles the flag: 0 becomes 1, and any other value, not only 1, becomes 0.
            if (Common.simMenu.EnableControll[buttonLavel].Pro == 0)
            {
                Common.simMenu.EnableControll[buttonLavel].Pro = 1;
            }
            else
            {
                Common.simMenu.EnableControll[buttonLavel].Pro = 0;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs  e)
        {
            int buttonLavel = Convert.ToInt32((sender as Button).Tag.ToString());
            // The same index addresses both the tab item list and the tab control, so the two
            // orders must match.
            MainWindow.m_CommonData.TabItems[buttonLavel].Visible = System.Windows.Visibility.Visible;
            mainwindow.Main_tab.SelectedIndex = buttonLavel;
        }

        private void Conect_Click(object sender, RoutedEventArgs e)
        {
            mainwindow.ConnectReset();
        }

        private void Alarm_Click(object sender, RoutedEventArgs e)
        {
            string alarm;
            alarm = mainwindow.ConnectReset();
            // The message appears only when ConnectReset returns an empty string; otherwise
            // nothing is shown here.
            if (alarm == "")
            {
                mainwindow.MassageBox_Ex_Window(0, 0,this.FindResource ("アラームはありません")?.ToString() + "\r\n" );
            }
        }
    }
}
