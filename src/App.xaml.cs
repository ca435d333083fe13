/*
 * Supplies application-wide font sizes and brushes as change-notifying properties on the
 * Application object, so views can bind to them and follow any later change. Each setter stores
 * the value and raises PropertyChanged with its own property name through RaisePropertyChanged. At
 * startup the code lengthens tooltip display for every element and records the command-line file
 * path in Common.calteviaFilePass.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace QuadeTec
{
    public partial class App : Application , INotifyPropertyChanged
    {
        /// <summary>
        /// Default sizes in device-independent units; each backs the FontType property with the
        /// same number.
        /// </summary>
        private double _FontType_25 = 25;
        private double _FontType_20 = 20;
        private double _FontType_18 = 18;
        private double _FontType_16 = 16;
        private double _FontType_15 = 15;
        private double _FontType_14 = 14;
        private double _FontType_13 = 13;
        private double _FontType_12 = 12;
        private double _FontType_11 = 11;
        private double _FontType_10 = 10;
        private double _FontType_9  =  9;
        private double _FontType_8  =  8;

        public double FontType_25
        {
            get => _FontType_25;
            // Setters store and notify even when the new value equals the old one.
            set
            {
                _FontType_25 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_20
        {
            get => _FontType_20;
            set
            {
                _FontType_20 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_18
        {
            get => _FontType_18;
            set
            {
                _FontType_18 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_16
        {
            get => _FontType_16;
            set
            {
                _FontType_16 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_15
        {
            get => _FontType_15;
            set
            {
                _FontType_15 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_14
        {
            get => _FontType_14;
            set
            {
                _FontType_14 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_13
        {
            get => _FontType_13;
            set
            {
                _FontType_13 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_12
        {
            get => _FontType_12;
            set
            {
                _FontType_12 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_11
        {
            get => _FontType_11;
            set
            {
                _FontType_11 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_10
        {
            get => _FontType_10;
            set
            {
                _FontType_10 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_9
        {
            get => _FontType_9;
            set
            {
                _FontType_9 = value;
                RaisePropertyChanged();
            }
        }

        public double FontType_8
        {
            get => _FontType_8;
            set
            {
                _FontType_8 = value;
                RaisePropertyChanged();
            }
        }


        // INotiryPropertyChangedの実装
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a bare call from a setter
        /// reports that property. With no subscribers the ?. makes the call do nothing.
        /// </summary>
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));



        /// <summary>
        /// Color.FromArgb takes alpha first: 127 is about half opacity, 63 about a quarter, 223
        /// nearly opaque and 255 fully opaque. Both group brushes are half opaque.
        /// </summary>
        private SolidColorBrush _SiOgrp = new SolidColorBrush(Color.FromArgb(127, 176, 226, 255));
        private SolidColorBrush _MiOgrp = new SolidColorBrush(Color.FromArgb(127, 255, 180, 108));

        /// <summary>
        /// Each ON/OFF pair differs at least in alpha, ON at 127 and OFF at 63. The SiO pair keeps
        /// one colour, while the CalteVia and plain tab pairs also change colour. MiOtab and tab start
        /// with identical colours but are separate brush objects, so replacing one property leaves
        /// the other as it was.
        /// </summary>
        private SolidColorBrush _SiOtab_ON = new SolidColorBrush(Color.FromArgb(127, 130, 236, 236));
        private SolidColorBrush _SiOtab_OFF = new SolidColorBrush(Color.FromArgb(63, 130, 236, 236));
        private SolidColorBrush _MiOtab_ON = new SolidColorBrush(Color.FromArgb(127, 255, 180, 108));
        private SolidColorBrush _MiOtab_OFF = new SolidColorBrush(Color.FromArgb(63, 255, 222, 173));
        private SolidColorBrush _tab_ON = new SolidColorBrush(Color.FromArgb(127, 255, 180, 108));
        private SolidColorBrush _tab_OFF = new SolidColorBrush(Color.FromArgb(63, 255, 222, 173));

        /// <summary>
        /// Button brushes are nearly or fully opaque, unlike the half- and quarter-opaque tab
        /// brushes.
        /// </summary>
        private SolidColorBrush _btn_ON = new SolidColorBrush(Color.FromArgb(223, 255, 180, 108));
        private SolidColorBrush _btn_OFF = new SolidColorBrush(Color.FromArgb(255, 255, 222, 173));

        /// <summary>
        /// Assigning a new brush raises PropertyChanged, so elements bound to this property re-read
        /// it.
        /// </summary>
        public SolidColorBrush SiOgrp
        {
            get => _SiOgrp;
            set
            {
                _SiOgrp = value;
                RaisePropertyChanged();
            }
        }

        public SolidColorBrush MiOgrp
        {
            get => _MiOgrp;
            set
            {
                _MiOgrp = value;
                RaisePropertyChanged();
            }
        }
        public SolidColorBrush SiOtab_ON
        {
            get => _SiOtab_ON;
            set
            {
                _SiOtab_ON = value;
                RaisePropertyChanged();
            }
        }
        public SolidColorBrush SiOtab_OFF
        {
            get => _SiOtab_OFF;
            set
            {
                _SiOtab_OFF = value;
                RaisePropertyChanged();
            }
        }

        public SolidColorBrush MiOtab_ON
        {
            get => _MiOtab_ON;
            set
            {
                _MiOtab_ON = value;
                RaisePropertyChanged();
            }
        }
        public SolidColorBrush MiOtab_OFF
        {
            get => _MiOtab_OFF;
            set
            {
                _MiOtab_OFF = value;
                RaisePropertyChanged();
            }
        }
        public SolidColorBrush tab_ON
        {
            get => _tab_ON;
            set
            {
                _tab_ON = value;
                RaisePropertyChanged();
            }
        }

        public SolidColorBrush tab_OFF
        {
            get => _tab_OFF;
            set
            {
                _tab_OFF = value;
                RaisePropertyChanged();
            }
        }

        public SolidColorBrush btn_ON
        {
            get => _btn_ON;
            set
            {
                _btn_ON = value;
                RaisePropertyChanged();
            }
        }
        public SolidColorBrush btn_OFF
        {
            get => _btn_OFF;
            set
            {
                _btn_OFF = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// アプリケーション初期化
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // After base.OnStartup the override makes Int32.MaxValue milliseconds the default
            // ShowDuration for every DependencyObject, so a tooltip stays open while the pointer
            // rests on its element unless that element sets its own duration.
            base.OnStartup(e);

            // ツールチップの表示の伸びる長さをセットする
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject),
                new FrameworkPropertyMetadata(Int32.MaxValue));

            // ファイルパス受け取り
            foreach (string selectFileName in e.Args)
            {
                // Every argument overwrites the same field, so with several arguments the last one
                // wins; with none, Common.calteviaFilePass keeps its prior value.
                Common.calteviaFilePass = selectFileName;
            }
        }

    }
}
