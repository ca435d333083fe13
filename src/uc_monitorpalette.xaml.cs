/*
 * Holds one bookmark palette entry for a signal copied from a monitor lamp. IO_name is the shown
 * text and raises a change notification, IO_name_origin is the key that matches
 * MonitorPaletteWindow.IOList, and Signal_Index is the signal number parsed from the lamp.
 * UC_MonitorLump fills these in after construction, along with the checkbox style, the text
 * block's text and the DataContext.
 */
using Microsoft.Win32;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Net.Sockets;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

namespace QuadeTec
{
    /// <summary>
    /// UC_MonitorPalette.xaml の相互作用ロジック
    /// </summary>
    public partial class UC_MonitorPalette : UserControl, INotifyPropertyChanged
    {
        private string _IO_name;
        private string _IO_name_origin;
        private int _Signal_Index;
        private MonitorPaletteWindow _MonitorPaletteWin;

        /// <summary>
        /// Setting it raises PropertyChanged so bindings on IO_name update; the lamp also writes
        /// IO_Name_Text.Text directly.
        /// </summary>
        public string IO_name
        {
            set
            {
                _IO_name = value;
                OnPropertyChanged("IO_name");
            }
            get
            {
                return _IO_name;
            }
        }

        /// <summary>
        /// Same string as the key UC_MonitorLump stores in MonitorPaletteWindow.IOList, such as
        /// "ID.2OUT5"; setting it raises no notification.
        /// </summary>
        public string IO_name_origin
        {
            set
            {
                _IO_name_origin = value;
            }
            get
            {
                return _IO_name_origin;
            }
        }

        /// <summary>
        /// 0 when the lamp's IO_number did not parse.
        /// </summary>
        public int Signal_Index
        {
            set
            {
                _Signal_Index = value;
            }
            get
            {
                return _Signal_Index;
            }
        }

        public MonitorPaletteWindow MonitorPaletteWin
        {
            set
            {
                _MonitorPaletteWin = value;
            }
            get
            {
                return _MonitorPaletteWin;
            }
        }

        public UC_MonitorPalette()
        {
            InitializeComponent();
            // IO_name is still null here because no setter has run yet, so g<string> receives
            // null.
            IO_Name_Text.DataContext = new g<string>(IO_name);
        }

        /// <summary>
        /// Removes this bookmark: the entry from the shared bookmark list and its key from IOList,
        /// so the signal can be added again.
        /// </summary>
        private void Cross_btn_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Remove(this);
            MonitorPaletteWindow.IOList.Remove(IO_name_origin);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the caller's name and returns quietly when there are no
        /// subscribers.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Used by the IO_name setter.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Copies the handler to a local first, so removing it between the check and the call does
        /// not throw.
        /// </summary>
        private void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged == null)
                return;
            propertyChanged(this, e);
        }
    }
}
