/*
 * Edits one timer, line-count or period setting of a logic block through a templated spinner and
 * writes the result into the shared block data under MainWindow.m_CommonData. OnApplyTemplate
 * hooks up the template's buttons and text box and fixes the range and decimal rule from ItemType,
 * so ItemType must already be set when the template is applied. Button clicks step the value read
 * from ContentLabel, while typed text is filtered per key and committed only on lost focus after
 * ValueCheck. Every path ends in Change_Valu, which scales the value, stores it as four-digit hex
 * and picks the target block from ALL_Index, GorN_Index and Id_Index.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace QuadeTec
{
    public class UpDownControl : Control
    {
        public static readonly DependencyProperty ContentLabelProperty;
        /// <summary>
        /// Chooses the setting being edited: 0 is the timer (strWaitTime), 1 the line count
        /// (strStatusCount and strStatus), 2 and 3 the strPeriod2 and strPeriod4 fields. Any other
        /// number gets the period range in OnApplyTemplate but is written nowhere by Change_Valu.
        /// </summary>
        public static readonly DependencyProperty ItemTypeProperty;
        /// <summary>
        /// Hex text naming the block. Change_Valu and the lost-focus handler use its value minus
        /// one as the slot index, so "00A" gives 9 and "000" gives -1, which selects the start
        /// block's input.
        /// </summary>
        public static readonly DependencyProperty ALL_IndexProperty;
        /// <summary>
        /// 0 routes writes to selectData_G and 1 to selectData_N[Id_Index]. With any other value
        /// Change_Valu matches neither branch and stores nothing.
        /// </summary>
        public static readonly DependencyProperty GorN_IndexProperty;
        /// <summary>
        /// Picks the selectData_N entry; it is read only when GorN_Index is 1.
        /// </summary>
        public static readonly DependencyProperty Id_IndexProperty;

        /// <summary>
        /// True for every item type except the line count. It lets KeyDown accept one decimal point
        /// and makes ValueCheck format with one decimal.
        /// </summary>
        private bool PeriodPossibility = false;
        /// <summary>
        /// Both bounds stay 0 until OnApplyTemplate assigns them, so before that only a value
        /// checked as 0 passes the range tests in the ContentLabel setter and ValueCheck.
        /// </summary>
        private double MaxValue        = 0;
        private double MinValue        = 0;


        /// <summary>
        /// Registers the dependency properties without metadata, so each starts at its type's
        /// default: null for the two strings and 0 for the ints. ItemType therefore means timer
        /// unless it is set.
        /// </summary>
        static UpDownControl()
        {
            // 静的コンストラクター
            ContentLabelProperty = DependencyProperty.Register("ContentLabel", typeof(string), typeof(UpDownControl));
            ItemTypeProperty     = DependencyProperty.Register("ItemType",     typeof(int),    typeof(UpDownControl));

            ALL_IndexProperty    = DependencyProperty.Register("ALL_Index",    typeof(string), typeof(UpDownControl));
            GorN_IndexProperty   = DependencyProperty.Register("GorN_Index",   typeof(int),    typeof(UpDownControl));
            Id_IndexProperty     = DependencyProperty.Register("Id_Index",     typeof(int),    typeof(UpDownControl));

            // Makes WPF look up the default style keyed to UpDownControl in the theme
            // dictionaries, which is where the template with the named parts must come from.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UpDownControl), new FrameworkPropertyMetadata(typeof(UpDownControl)));
        }

        public string ContentLabel
        {
            get { return (string)GetValue(ContentLabelProperty); }
            // Stores the text only when its number lies within [MinValue, MaxValue]; text outside
            // the range is dropped without error and the old value stays. Text that does not parse
            // is checked as 0, so it is stored exactly when 0 is inside the range, as for the
            // timer.
            set 
            {
                double checkValw = 0;
                double parsedValw;

                if (Ex_France.TryParseFloat(value.ToString(), out parsedValw))
                {
                    checkValw = parsedValw;
                }

                if (MinValue <= checkValw && checkValw <= MaxValue)
                {
                    SetValue(ContentLabelProperty, value);
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public int ItemType
        {
            get { return (int)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        public string ALL_Index
        {
            get { return (string)GetValue(ALL_IndexProperty); }
            set { SetValue(ALL_IndexProperty, value); }
        }
        public int GorN_Index
        {
            get { return (int)GetValue(GorN_IndexProperty); }
            set { SetValue(GorN_IndexProperty, value); }
        }
        public int Id_Index
        {
            get { return (int)GetValue(Id_IndexProperty); }
            set { SetValue(Id_IndexProperty, value); }
        }

        /// <summary>
        /// Handlers are attached here, so they exist only after the template parts do, and each
        /// application of a template attaches them to that template's parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain RepeatButtons named upbtn and downbtn and a TextBox named
            // MyTextBox. The as-cast gives null for a missing or differently typed part, and the
            // += on it then throws NullReferenceException.
            RepeatButton upbtn = this.GetTemplateChild("upbtn") as RepeatButton;
            upbtn.Click += new RoutedEventHandler(this.RepeatButton_Click);

            RepeatButton downbtn = this.GetTemplateChild("downbtn") as RepeatButton;
            downbtn.Click += new RoutedEventHandler(this.RepeatButton_Click_1);

            TextBox MyTextBox = this.GetTemplateChild("MyTextBox") as TextBox;
            // TextChanged only checks and KeyDown filters keys. GotFocus snapshots the value and
            // LostFocus commits it, so typed text reaches the block data only when focus leaves
            // the box.
            MyTextBox.TextChanged         += new TextChangedEventHandler(Txt_TextChanged);
            MyTextBox.KeyDown             += new System.Windows.Input.KeyEventHandler(numTextBox_KeyDown);
            MyTextBox.GotFocus            += new System.Windows.RoutedEventHandler(this.numTextBox_GotFocus);
            MyTextBox.LostFocus           += new System.Windows.RoutedEventHandler(this.numTextBox_LostFocus);

            // The range and decimal rule are fixed here once; changing ItemType later leaves them
            // as they were, although the button step reads ItemType on every click.
            if (this.ItemType == 1)
            {
                //ラインカウント
                PeriodPossibility = false;
                // Line counts are whole numbers from 1 up to Common.D_COUNT_MAX.
                MaxValue = Common.D_COUNT_MAX;
                MinValue = 1;
            }
            else if (this.ItemType == 0)
            {
                //タイマー
                PeriodPossibility = true;
                // Timer values run from 0 up to Common.D_TIMER_MAX and are stored in tenths by
                // Change_Valu.
                MaxValue = Common.D_TIMER_MAX;
                MinValue = 0;
            }
            else
            {
                //ピリオド
                PeriodPossibility = true;
                // Periods (item types 2 and 3) share the timer's upper bound but must be at least
                // 0.1, so zero is rejected.
                MaxValue = Common.D_TIMER_MAX;
                MinValue = 0.1;
            }

        }

        /// <summary>
        /// Checks the text on every edit without changing it. Empty text returns at once, and
        /// unparsable or out-of-range text only marks the event handled, which stops it from
        /// reaching handlers further up the tree; the value is enforced in numTextBox_LostFocus.
        /// </summary>
        private void Txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox MyTextBox = (TextBox)sender;

            if (MyTextBox.Text == "")
            {
                return;
            }

            double checkValw = 0;

            if (!Ex_France.TryParseFloat(MyTextBox.Text, out checkValw))
            {
                e.Handled = true;
                return;
            }

            if (!(MinValue <= checkValw && checkValw <= MaxValue))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Steps up from the stored ContentLabel rather than the box's text, so unfinished typing
        /// is ignored, and an unparsable label counts as 0. Line counts move by 1 and every other
        /// type by 0.1. For a timer at 2.3 the click writes 2.4, stored as 24, "0018".
        /// </summary>
        private void RepeatButton_Click(object sender, RoutedEventArgs e)
        {
            TextBox MyTextBox = this.GetTemplateChild("MyTextBox") as TextBox;
            double  checkValw = 0;
            double  parsedValw;

            if (Ex_France.TryParseFloat(ContentLabel, out parsedValw))
            {
                checkValw = parsedValw;
            }

            // Stepping happens only while the value is below MaxValue; at the maximum a click does
            // nothing.
            if (checkValw < MaxValue)
            {
                if (this.ItemType == 1)
                {
                    //ラインカウント
                    checkValw += 1;
                }
                else
                {
                    //タイマー
                    checkValw += 0.1;
                }
                // The new value goes only to the block data; ContentLabel itself is not set here.
                // double.ToString uses the current culture, and Change_Valu reads the text back
                // with Ex_France.TryParseFloat.
                Change_Valu(checkValw.ToString());
            }
        }

        /// <summary>
        /// Mirror of RepeatButton_Click that steps down only while the value is above MinValue, so
        /// a line count at 1 or a period at 0.1 stays put. A line count of 3 becomes 2 and is
        /// stored as 2 + 10 = 12, hex "000C".
        /// </summary>
        private void RepeatButton_Click_1(object sender, RoutedEventArgs e)
        {
            TextBox MyTextBox = this.GetTemplateChild("MyTextBox") as TextBox;
            double  checkValw = 0;
            double  parsedValw;

            if (Ex_France.TryParseFloat(ContentLabel, out parsedValw))
            {
                checkValw = parsedValw;
            }

            if (MinValue < checkValw)
            {
                if (this.ItemType == 1)
                {
                    //ラインカウント
                    checkValw -= 1;
                }
                else
                {
                    //タイマー
                    checkValw -= 0.1;
                    checkValw = Math.Round(checkValw, 1);
                }
                Change_Valu(checkValw.ToString());
            }
        }

        /// <summary>
        /// Converts a value string into the stored hex form and writes it into the block chosen by
        /// ALL_Index, GorN_Index and Id_Index. Nothing is range-checked here, so callers pass
        /// values they have already checked or stepped within the bounds.
        /// </summary>
        private void Change_Valu(string valu)
        {
            // ALL_Index is read as hex and shifted down by one: "001" gives 0, "010" gives 15 and
            // "000" gives -1.
            int Valu_Index = Convert.ToInt32( this.ALL_Index, 16) - 1;
            int InputValue = 0;

            // ItemType decides both the conversion and the field that receives it; types outside 0
            // to 3 fall through the switch and store nothing.
            switch (this.ItemType)
            {
                case 0://ﾀｲﾏｰ
                    double checkValw = 0;
                    double parsedValw;

                    if (Ex_France.TryParseFloat(valu, out parsedValw))
                    {
                        checkValw = parsedValw;
                    }

                    // Timer values are kept in tenths with the fraction truncated, and X4 pads to
                    // at least four uppercase hex digits: "2.5" gives 25, "0019".
                    InputValue = (int)(checkValw * 10);

                    // In the G data flag blocks come first and CalteVia blocks after them, while in the
                    // N data below outputs come first and flags after, so the same index maps to
                    // different kinds of block.
                    if (GorN_Index == 0)
                    {
                        // An index below D_GFLG_NUM selects SelectFlgObject[index]; an index of
                        // D_GFLG_NUM + 2 selects SelectMiOIOObject[2].
                        if (Valu_Index < Common.D_GFLG_NUM)
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strWaitTime = InputValue.ToString("X4");
                        }
                        else
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strWaitTime = InputValue.ToString("X4");
                        }
                    }
                    else if (GorN_Index == 1)
                    {
                        // A negative index, from ALL_Index "000", means the start block. Outputs
                        // fill the indices below D_N1_OUT_NUM and flags follow, so an index equal
                        // to D_N1_OUT_NUM is flag 0.
                        if (Valu_Index < 0)
                        {
                            //START BlockのInputの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strWaitTime = InputValue.ToString("X4");
                        }
                        else if (Valu_Index < Common.D_N1_OUT_NUM)
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strWaitTime = InputValue.ToString("X4");
                        }
                        else
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strWaitTime = InputValue.ToString("X4");
                        }
                    }
                    break;

                case 1://ｶｳﾝﾄ
                    // The count text must be a whole number, as Convert.ToInt32(string) throws
                    // FormatException on text such as "2.0". The stored value is the count plus
                    // 10, so "5" gives 15, "000F".
                    InputValue = Convert.ToInt32(valu) + 10;

                    if (GorN_Index == 0)
                    {
                        if (Valu_Index < Common.D_GFLG_NUM)
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strStatusCount = InputValue.ToString("X4");
                            // The same hex value goes into strStatus as well as strStatusCount, in
                            // every branch, so the two stay equal after each edit.
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strStatus      = InputValue.ToString("X4");
                        }
                        else
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strStatusCount = InputValue.ToString("X4");
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strStatus      = InputValue.ToString("X4");
                        }
                    }
                    else if (GorN_Index == 1)
                    {
                        if (Valu_Index < 0)
                        {
                            //START BlockのInputの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strStatusCount = InputValue.ToString("X4");
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strStatus      = InputValue.ToString("X4");
                        }
                        else if (Valu_Index < Common.D_N1_OUT_NUM)
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strStatusCount = InputValue.ToString("X4");
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strStatus      = InputValue.ToString("X4");
                        }
                        else
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strStatusCount = InputValue.ToString("X4");
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strStatus      = InputValue.ToString("X4");
                        }
                    }
                    break;

                // Periods use the same tenths conversion as the timer, writing strPeriod2 here and
                // strPeriod4 in the next case; "0.1" gives 1, "0001".
                case 2://ﾋﾟﾘｵﾄﾞ2
                    double checkValw2 = 0;
                    double parsedValw2;

                    if (Ex_France.TryParseFloat(valu, out parsedValw2))
                    {
                        checkValw2 = parsedValw2;
                    }

                    InputValue = (int)(checkValw2 * 10);

                    if (GorN_Index == 0)
                    {
                        if (Valu_Index < Common.D_GFLG_NUM)
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strPeriod2 = InputValue.ToString("X4");
                        }
                        else
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strPeriod2 = InputValue.ToString("X4");
                        }
                    }
                    else if (GorN_Index == 1)
                    {
                        if (Valu_Index < 0)
                        {
                            //START BlockのInputの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strPeriod2 = InputValue.ToString("X4");
                        }
                        else if (Valu_Index < Common.D_N1_OUT_NUM)
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strPeriod2 = InputValue.ToString("X4");
                        }
                        else
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strPeriod2 = InputValue.ToString("X4");
                        }
                    }
                    break;

                case 3://ﾋﾟﾘｵﾄﾞ4
                    double checkValw3 = 0;
                    double parsedValw3;

                    if (Ex_France.TryParseFloat(valu, out parsedValw3))
                    {
                        checkValw3 = parsedValw3;
                    }

                    // The fraction is truncated rather than rounded: "12.34" becomes 123.4 and
                    // then 123, "007B".
                    InputValue = (int)(checkValw3 * 10);

                    if (GorN_Index == 0)
                    {
                        if (Valu_Index < Common.D_GFLG_NUM)
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strPeriod4 = InputValue.ToString("X4");
                        }
                        else
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strPeriod4 = InputValue.ToString("X4");
                        }
                    }
                    else if (GorN_Index == 1)
                    {
                        if (Valu_Index < 0)
                        {
                            //START BlockのInputの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strPeriod4 = InputValue.ToString("X4");
                        }
                        else if (Valu_Index < Common.D_N1_OUT_NUM)
                        {
                            //CalteVia OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strPeriod4 = InputValue.ToString("X4");
                        }
                        else
                        {
                            //FLAG OUT Blockの場合
                            MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strPeriod4 = InputValue.ToString("X4");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Snapshot of ContentLabel taken in numTextBox_GotFocus and written back through
        /// Change_Valu when typed text is rejected. It is empty until the box first gains focus.
        /// </summary>
        string m_spare = "";
        /// <summary>
        /// Valid text is normalised by ValueCheck and written, unless a period slot currently holds
        /// one of the codes tested below; invalid text sets the block data back to the m_spare
        /// snapshot.
        /// </summary>
        private void numTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            string valw = "";

            TextBox MyTextBox  = this.GetTemplateChild("MyTextBox") as TextBox;
            // Same hex-minus-one index as in Change_Valu, needed here to find the period field to
            // test.
            int     Valu_Index = Convert.ToInt32(this.ALL_Index, 16) - 1;

            // A negative index leaves without writing unless ALL_Index is exactly "000"; "0" or
            // "00" also give -1 but stop here, while "000" goes on to the start-block branches.
            if (Valu_Index < 0 && 
                this.ALL_Index!= "000")
            {
                //START BlockのInputの場合
                return;
            }

            // ValueCheck also reformats the text, so "3.14" typed for a timer is committed as
            // "3.1".
            if (ValueCheck(MyTextBox.Text, out valw))
            {
                // For period items the stored field is read first. On the G side a value from
                // 0xFF91 to 0xFFA0 inclusive, and on the N side exactly "FE00" or "FE01", makes
                // the handler return without storing the typed value. The G test parses the field
                // as hex, so the field must hold valid hex text; the N test is a case-sensitive
                // string comparison.
                if (ItemType == 2)
                {
                    //PERIOD2
                    if (GorN_Index == 0)
                    {
                         //G-Code
                        if (Valu_Index < Common.D_GFLG_NUM)
                        {
                            //FLAG OUT Blockの場合
                            if (0xFF91 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strPeriod2, 16) &&
                                Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strPeriod2, 16) <= 0xFFA0)
                            {
                                //非接続定数ならで抜ける
                                return;
                            }
                        }
                        else
                        {
                            //CalteVia OUT Blockの場合
                            if (0xFF91 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strPeriod2, 16) &&
                                Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strPeriod2, 16) <= 0xFFA0)
                            {
                                //非接続定数ならで抜ける
                                return;
                            }
                        }
                    }
                    else if (GorN_Index == 1)
                    {
                        //N-Code
                        if (Valu_Index < 0)
                        {
                            //START BlockのInputの場合
                            if (MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strPeriod2 == "FE00" ||
                                MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strPeriod2 == "FE01")
                            { 
                                //SON HOLDの場合は抜ける
                                return;
                            }
                        }
                        else if (Valu_Index < Common.D_N1_OUT_NUM)
                        {
                            //CalteVia OUT Blockの場合
                            if (MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strPeriod2 == "FE00" ||
                                MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strPeriod2 == "FE01")
                            {
                                //SON HOLDの場合は抜ける
                                return;
                            }
                        }
                        else
                        {
                            //FLAG OUT Blockの場合
                            if (MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strPeriod2 == "FE00" ||
                                MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strPeriod2 == "FE01")
                            { 
                                //SON HOLDの場合は抜ける
                                return;
                            }
                        }
                    }
                }

                else if (ItemType == 3)
                {
                    //PERIOD4
                    if (GorN_Index == 0)
                    {
                        //G-Code
                        if (Valu_Index < Common.D_GFLG_NUM)
                        {
                            //FLAG OUT Blockの場合
                            if (0xFF91 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strPeriod4, 16) &&
                                Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectFlgObject[Valu_Index].strPeriod4, 16) <= 0xFFA0)
                            {
                                //非接続定数ならで抜ける
                                return;
                            }
                        }
                        else
                        {
                            //CalteVia OUT Blockの場合
                            if (0xFF91 <= Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strPeriod4, 16) &&
                                Convert.ToInt32(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[Valu_Index - Common.D_GFLG_NUM].strPeriod4, 16) <= 0xFFA0)
                            {
                                //非接続定数ならで抜ける
                                return;
                            }
                        }
                    }
                    else if (GorN_Index == 1)
                    {
                        //N-Code
                        if (Valu_Index < 0)
                        {
                            //START BlockのInputの場合
                            if (MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strPeriod4 == "FE00" ||
                                MainWindow.m_CommonData.selectData_N[Id_Index].SelectStartObject.strPeriod4 == "FE01")
                            { 
                                //SON HOLDの場合は抜ける
                                return;
                            }
                        }
                        else if (Valu_Index < Common.D_N1_OUT_NUM)
                        {
                            //CalteVia OUT Blockの場合
                            if (MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strPeriod4 == "FE00" ||
                                MainWindow.m_CommonData.selectData_N[Id_Index].SelectOutObject[Valu_Index].strPeriod4 == "FE01")
                            {
                                //SON HOLDの場合は抜ける
                                return;
                            }
                        }
                        else
                        {
                            //FLAG OUT Blockの場合
                            if (MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strPeriod4 == "FE00" ||
                                MainWindow.m_CommonData.selectData_N[Id_Index].SelectFlgObject[Valu_Index - Common.D_N1_OUT_NUM].strPeriod4 == "FE01")
                            { 
                                //SON HOLDの場合は抜ける
                                return;
                            }
                        }
                    }
                }

                // Reached with valid text for every timer and line count, and for periods whose
                // field holds none of those codes.
                Change_Valu(valw);
            }
            else
            {
                // Invalid text leads to two fixed writes before m_spare, so the field changes
                // twice and only the last write remains. For a line count "0" gives "000A" and
                // "10" gives "0014"; for timers and periods "0.1" gives "0001" and "10.0" gives
                // "0064".
                switch (this.ItemType)
                {
                    case 0: 
                    case 2: 
                    case 3: 
                        Change_Valu("0.1");
                        Change_Valu("10.0");
                        break;

                    case 1: 
                        Change_Valu("0");
                        Change_Valu("10");
                        break;
                }
                // The stored field ends up holding the value ContentLabel had when focus arrived,
                // truncated to tenths for timers and periods.
                Change_Valu(m_spare);
            }
        }

        /// <summary>
        /// GotFocus comes before any typing, so the snapshot is the value to return to if the edit
        /// is rejected.
        /// </summary>
        private void numTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            //フォーカスを得たら編集用データへ書込む
            m_spare = this.ContentLabel;
        }

        /// <summary>
        /// Filters keys by Win32 virtual-key code. 48 to 57 are the top-row digits and 96 to 105
        /// the keypad digits, both left unhandled. 110 is the keypad decimal point, allowed only
        /// for item types with PeriodPossibility and only while the text has no "." yet. Every
        /// other key, including the main-keyboard period, is marked handled.
        /// </summary>
        private void numTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            // KeyInterop maps the WPF Key to its virtual-key code: Key.D5 gives 53 and Key.NumPad5
            // gives 101. Modifier keys are not inspected, so Shift with a digit key still reports
            // the digit's code.
            int k = (ushort)KeyInterop.VirtualKeyFromKey(key);
            if((48 <= k && k <= 57) || (96 <= k && k <= 105))
            {
                e.Handled = false;
            }
            else if(110 == k)
            {
                if (PeriodPossibility)
                {
                    //ピリオド可能、ピリオドは１個まで
                    if (((TextBox)sender).Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns true only for text that parses and lies within [MinValue, MaxValue], and then
        /// hands it back reformatted; on failure Text is empty. The range test uses the unrounded
        /// number, so for a period "0.06" fails while "0.14" passes and becomes "0.1", and "2.96"
        /// becomes "3.0".
        /// </summary>
        private bool ValueCheck(string txt, out string Text)
        {
            bool  OK = false;
            double checkValw = 0;
            Text = "";

            if (Ex_France.TryParseFloat(txt, out checkValw))
            {
                if (checkValw >= MinValue && checkValw <= MaxValue)
                {
                    OK = true;

                    if (PeriodPossibility)
                    {
                        // ToString("F1") rounds to one decimal and uses the current culture's
                        // decimal separator.
                        Text = checkValw.ToString("F1");
                    }
                    else
                    {
                        // F0 rounds to a whole number, so "3.7" becomes "4", which Convert.ToInt32
                        // in Change_Valu accepts.
                        Text = checkValw.ToString("F0");
                    }
                }
            }
            return OK;
        }
    }
}
