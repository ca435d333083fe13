/*
 * A WPF dialog window that shows a message held in a Message_class object, which it sets as its
 * DataContext. Message_class raises PropertyChanged from each setter, so bindings pick up changes
 * made after the window is built. The two click handlers record the user's choice in takeout (true
 * or false) before closing, and a caller can read that flag once the window has closed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;

namespace QuadeTec
{
    /// <summary>
    /// MessageBoxEx.xaml 的交互逻辑
    /// </summary>
    public partial class MessageBoxEX : Window
    {
        /// <summary>
        /// Message_class stores the matching values as plain int, not as these enum types.
        /// </summary>
        public enum Err_Type
        {
            Info = 0,
            Warning = 1,
            Err = 2
        }

        public enum OKCancel_Type
        {
            OK= 0,
            OKCancel = 1
        }


        /// <summary>
        /// Defaults to false, so closing the window without either handler running leaves it false.
        /// </summary>
        bool _takeout;
        public bool takeout {
            set { _takeout = value; }
            get { return _takeout; }
        }

            

        public class Message_class : INotifyPropertyChanged
        {

            public string _Message = "";

            public int _Err_Type;

            public int _OKCancel_Type;

            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged; // 必须实现的事件

            private void RaisePropertyChanged([CallerMemberName]string propertyName = null)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public int OKCancel_Type
            {
                get
                {
                    return _OKCancel_Type;
                }
                set
                {
                    _OKCancel_Type = value;
                    OnPropertyChanged("OKCancel_Type");
                }
            }


            public int Err_Type
            {
                get
                {
                    return _Err_Type;
                }
                set
                {
                    _Err_Type = value;

                    OnPropertyChanged("Err_Type");
                }
            }

            public string Message
            {
                get
                {
                    return _Message;
                }
                set
                {
                    _Message = value;
                    OnPropertyChanged("Message");
                }
            }

            private void OnPropertyChanged(string name)
            {

                // The null check avoids calling a delegate that has no subscribers.
                if (PropertyChanged != null)

                {

                    PropertyChanged(this, new PropertyChangedEventArgs(name));

                }

            }

            private void InvokePropertyChanged(PropertyChangedEventArgs e)
            {

                PropertyChangedEventHandler handler = PropertyChanged;

                if (handler != null) handler(this, e);

            }

        }

        public MessageBoxEX(Message_class message_class)
        {
            InitializeComponent();
            
            // Bindings in the window resolve against this object's Message, Err_Type and
            // OKCancel_Type properties.
            this.DataContext = message_class;

            // Lets the window grow or shrink to fit the message text instead of using a fixed
            // size.
            SizeToContent = System.Windows.SizeToContent.WidthAndHeight;


            // btn_ok is focused only when the layout has an element with that name.
            if (this.FindName("btn_ok") != null)
            {
                btn_ok.Focus();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close so it already holds the choice when the window has
            // closed.
            this.takeout = true;
            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // False marks the second button's choice.
            this.takeout = false;
            this.Close();
        }
    }
}
