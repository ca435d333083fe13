/*
 * Header control that docks itself to the top of its parent DockPanel. It binds its XAML to a
 * change-notifying model that holds one integer, which is exposed as "a".
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;

namespace QuadeTec
{
    /// <summary>
    /// ProgramHedder.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgramHedder : UserControl
    {
        #region Color_Model 定義
        /// <summary>
        /// The model raises PropertyChanged for "model" on every set, even when the value is
        /// unchanged.
        /// </summary>
        public class Color_Model : INotifyPropertyChanged
        {
            /// <summary>
            /// NonSerialized on the event's backing field keeps subscribers out of any
            /// serialization of the model.
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// CallerMemberName fills in the caller's name, while the model setter uses
            /// NotifyPropertyChanged with an explicit name instead.
            /// </summary>
            public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// 色名
            /// </summary>
            private int _model;
            public int model
            {
                get { return _model; }
                set
                {
                    _model = value;
                    NotifyPropertyChanged("model");
                }
            }

            private void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
        public Color_Model color = new Color_Model();
        #endregion

        public int a
        {
            get { return color.model; }
            set { color.model = value; }
        }
        public ProgramHedder()
        {
            InitializeComponent();
            System.Windows.Controls.DockPanel.SetDock(this, Dock.Top);
            // The DataContext is the same instance that "a" reads and writes, so setting "a"
            // refreshes the XAML bindings.
            DataContext = color;
        }
    }
}
