/*
 * Code-behind for a WPF user control that edits one entry of MainWindow.m_CommonData.selectData_N,
 * with its DataContext set to that entry's ParameterObject. When a text box gains focus it saves
 * its text. When the box loses focus, the text is checked by the number in its Tag against range
 * constants in Common, and a rejected entry gets the saved text back. Decimal fields are also
 * padded so that a bare separator or a whole number reads with a decimal part. Typing is filtered
 * per Tag to digits, or to digits and a dot, and pasting is blocked. Both radio button clicks and
 * finished text edits end by calling MainWindow.undo_redo_setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace QuadeTec
{
    /// <summary>
    /// Parameta_N.xaml の相互作用ロジック
    /// </summary>
    public partial class Parameta_N : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Index into selectData_N of the entry this control edits; as an auto property it stays 0
        /// until Bind_This sets it.
        /// </summary>
        public int ID
        {
            get;
            set;
        }
        public Parameta_N()
        {
            InitializeComponent();
            // ID is still 0 here, so a new control starts bound to the first entry of selectData_N
            // until Bind_This is called.
            this.DataContext = MainWindow.m_CommonData.selectData_N[ID].ParameterObject;
        }

        /// <summary>
        /// Points the control at another entry. ID must be assigned before DataContext because the
        /// lookup reads it, and the index must lie within selectData_N.
        /// </summary>
        public void Bind_This(int id)
        {
            ID = id;
            this.DataContext = MainWindow.m_CommonData.selectData_N[ID].ParameterObject;
        }
        /// <summary>
        /// Text the focused box held when it gained focus; TextBox_LostFocus writes it back
        /// whenever an entry is rejected, and it is shared by all boxes of this control.
        /// </summary>
        string str = "";

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            // Records the new state for undo and redo after a radio button choice, just as a
            // finished text edit does.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Reports only whether the text parses through Ex_France.TryParseFloat; the parsed value
        /// is discarded, and the callers parse the text again to use it.
        /// </summary>
        private bool DoubleChenge(string txt)//文字を小数に変換（フランス版）
        {
            double txtDCheck;
            if (!Ex_France.TryParseFloat(txt, out txtDCheck))
            {
                return false;
            }
            return true;
        }


        //テキストボックスが入力を終えたとき
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Checks run in order: an empty box gets its saved text and returns at once; a box
            // without a Tag skips every check; tags 12 to 26 must hold a whole number; then the
            // switch applies the rule for that tag, and the decimal tags are padded afterwards.
            TextBox tb = (TextBox)sender;
            // Set only by the decimal cases 3 to 11, so the separator padding after the switch
            // runs just for them.
            bool Radixpoint = false;
            if (tb.Text == "")
            {
                tb.Text = str;
                return;
            }
            if (tb.Tag != null)
            {
                string idStr = tb.Tag.ToString();
                int tagNo;
                int inputNo;
                // For the whole-number tags 12 to 26, text that int.TryParse rejects is restored
                // here, so the Convert.ToInt32 calls in those cases see text already shown to
                // parse.
                if (int.TryParse(idStr, out tagNo) && 12 <= tagNo && tagNo <= 26 && !int.TryParse(tb.Text, out inputNo))
                {
                    tb.Text = str;//数値に変換できない場合は前回値をセット
                    return;
                }
                switch (idStr)//制限かけるやつ
                {
                    // Tags 3 and 4 share one rule: the text must parse as a decimal and lie
                    // between D_MIN_HARDTIM and D_MAX_HARDTIM inclusive.
                    case "3"://ハードタイマー1(1,2)共通
                            //ドット打った時
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        // Calc3 keeps 0 only if this second parse fails, though DoubleChenge has
                        // just shown that the same text parses.
                        double Calc3 = 0;
                        double txt3;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt3))//テキストを小数に変換
                        {
                            Calc3 = txt3;
                            // Writes the parsed value back through double.ToString, which drops
                            // trailing zeros, so "5.50" is shown as "5.5" in the current culture's
                            // format.
                            tb.Text = Calc3.ToString();
                        }
                        // The bound check uses the parsed number, not the text just written; out
                        // of range puts the saved text back.
                        if (Calc3 < Common.D_MIN_HARDTIM || Common.D_MAX_HARDTIM < Calc3)
                        {
                            tb.Text = str;
                        }
                        break;

                    case "4"://ハードタイマー1(1,2)共通
                            //ドット打った時
                        Radixpoint = true;
                        // Same rule and limits as tag 3.
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc4 = 0;
                        double txt4;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt4))//テキストを小数に変換
                        {
                            Calc4 = txt4;
                            tb.Text = Calc4.ToString();
                        }
                        if (Calc4 < Common.D_MIN_HARDTIM || Common.D_MAX_HARDTIM < Calc4)
                        {
                            tb.Text = str;
                        }
                        break;

                    // Tags 5 to 10 are checked in pairs: each value is added to its partner in
                    // ParameterObject (5 with txtONOFFroop1_2, 6 with 1_1, 7 with 2_2, 8 with 2_1,
                    // 9 with 3_2, 10 with 3_1), and the sum must lie between D_MIN_FLASH_ON_TIM
                    // and D_MAX_FLASH_ON_TIM.
                    case "5":
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc5 = 0;
                        double OFFCalc5 = 0;
                        double txt5;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt5))//テキストを小数に変換
                        {
                            Calc5 = txt5;
                            tb.Text = Calc5.ToString();
                        }

                        double txt5_2;
                        // If the partner field does not parse, OFFCalc5 stays 0 and this value
                        // alone is held to the limits.
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].ParameterObject.txtONOFFroop1_2.ToString(), out txt5_2))//テキストを小数に変換
                        {
                            OFFCalc5 = txt5_2;
                        }
                        // A zero entry is restored whatever its partner holds; otherwise only the
                        // sum counts, so 0.3 with a partner of 0.5 is judged as 0.8.
                        if (Calc5 + OFFCalc5 < Common.D_MIN_FLASH_ON_TIM || Common.D_MAX_FLASH_ON_TIM < Calc5 + OFFCalc5 || Calc5 == 0)
                        {
                            tb.Text = str;
                        }
                        break;

                    // Same paired rule as tag 5, with txtONOFFroop1_1 as the partner.
                    case "6":
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc6 = 0;
                        double OFFCalc6 = 0;
                        double txt6;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt6))//テキストを小数に変換
                        {
                            Calc6 = txt6;
                            tb.Text = Calc6.ToString();
                        }
                        double txt6_2;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].ParameterObject.txtONOFFroop1_1.ToString(), out txt6_2))//テキストを小数に変換
                        {
                            OFFCalc6 = txt6_2;
                        }
                        if (Calc6 + OFFCalc6 < Common.D_MIN_FLASH_ON_TIM || Common.D_MAX_FLASH_ON_TIM < Calc6 + OFFCalc6 || Calc6 == 0)
                        {
                            tb.Text = str;
                        }
                        break;

                    // Same paired rule, partnered with txtONOFFroop2_2.
                    case "7":
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc7 = 0;
                        double OFFCalc7 = 0;
                        double txt7;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt7))//テキストを小数に変換
                        {
                            Calc7 = txt7;
                            tb.Text = Calc7.ToString();
                        }

                        double txt7_2;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].ParameterObject.txtONOFFroop2_2.ToString(), out txt7_2))//テキストを小数に変換
                        {
                            OFFCalc7 = txt7_2;
                        }
                        if (Calc7 + OFFCalc7 < Common.D_MIN_FLASH_ON_TIM || Common.D_MAX_FLASH_ON_TIM < Calc7 + OFFCalc7 || Calc7 == 0)
                        {
                            tb.Text = str;
                        }
                        break;

                    case "8":
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc8 = 0;
                        double OFFCalc8 = 0;
                        double txt8;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt8))//テキストを小数に変換
                        {
                            Calc8 = txt8;
                            tb.Text = Calc8.ToString();
                        }

                        double txt8_2;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].ParameterObject.txtONOFFroop2_1.ToString(), out txt8_2))//テキストを小数に変換
                        {
                            OFFCalc8 = txt8_2;
                        }
                        if (Calc8 + OFFCalc8 < Common.D_MIN_FLASH_ON_TIM || Common.D_MAX_FLASH_ON_TIM < Calc8 + OFFCalc8 || Calc8 == 0)
                        {
                            tb.Text = str;
                        }
                        break;

                    // Same paired rule, partnered with txtONOFFroop3_2.
                    case "9":
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc9 = 0;
                        double OFFCalc9 = 0;
                        double txt9;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt9))//テキストを小数に変換
                        {
                            Calc9 = txt9;
                            tb.Text = Calc9.ToString();
                        }

                        double txt9_2;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].ParameterObject.txtONOFFroop3_2.ToString(), out txt9_2))//テキストを小数に変換
                        {
                            OFFCalc9 = txt9_2;
                        }
                        if (Calc9 + OFFCalc9 < Common.D_MIN_FLASH_ON_TIM || Common.D_MAX_FLASH_ON_TIM < Calc9 + OFFCalc9 || Calc9 == 0)
                        {
                            tb.Text = str;
                        }
                        break;

                    case "10":
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc10 = 0;
                        double OFFCalc10 = 0;
                        double txt10;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt10))//テキストを小数に変換
                        {
                            Calc10 = txt10;
                            tb.Text = Calc10.ToString();
                        }

                        double txt10_2;
                        if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_N[ID].ParameterObject.txtONOFFroop3_1.ToString(), out txt10_2))//テキストを小数に変換
                        {
                            OFFCalc10 = txt10_2;
                        }
                        if (Calc10 + OFFCalc10 < Common.D_MIN_FLASH_ON_TIM || Common.D_MAX_FLASH_ON_TIM < Calc10 + OFFCalc10 || Calc10 == 0)
                        {
                            tb.Text = str;
                        }
                        break;

                    // A single decimal value with no partner, held between D_MIN_INITTIM and
                    // D_MAX_INITTIM inclusive.
                    case "11":
                        Radixpoint = true;
                        if (!DoubleChenge(tb.Text))//文字を小数に変換(変換できなかたっらNG)
                        {
                            tb.Text = str;
                            return;
                        }
                        double Calc11 = 0;
                        double txt11;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt11))//テキストを小数に変換
                        {
                            Calc11 = txt11;
                            tb.Text = Calc11.ToString();
                        }
                        if (Calc11 < Common.D_MIN_INITTIM || Common.D_MAX_INITTIM < Calc11)
                        {
                            tb.Text = str;
                        }
                        break;

                    // Tags 12 to 23 all use the one inclusive range D_MIN_MyIP to D_MAX_MyIP, each
                    // box judged on its own with no check across boxes.
                    case "12"://MY-IP1
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "13"://MY-IP2
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "14"://MY-IP3
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "15"://MY-IP0
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "16"://MASK1
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "17":
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "18"://MASK3
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "19"://MASK0
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "20":
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "21":
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "22":
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    case "23":
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyIP || Common.D_MAX_MyIP < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    // Port number held between D_MIN_MyPortNo and D_MAX_MyPortNo inclusive.
                    case "24"://MyPortNo
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_MyPortNo || Common.D_MAX_MyPortNo < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        break;

                    // Minutes part of a timeout. It is first held to its own range, then added to
                    // the seconds so that the total lies in 1 to 3600 seconds: 59 minutes with 60
                    // seconds gives 3600 and stays, while 60 minutes with 1 second gives 3601 and
                    // is restored.
                    case "25"://Timeout
                        // 25が入力された場合、合計を1:00:00までに制限
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_TimeOutMini_Ether || Common.D_MAX_TimeOutMini_Ether < Convert.ToInt32(tb.Text))
                        {
                            tb.Text = str;
                        }
                        // Runs on the text as it stands after the range check, so after a restore
                        // it checks the saved value again; the seconds are read from selectData_G,
                        // not from the entry bound to this control.
                        if (Convert.ToInt32(tb.Text) * 60 + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec) > 3600 || Convert.ToInt32(tb.Text) * 60 + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec) <= 0)
                        {
                            tb.Text = str;
                        }
                        break;

                    // Seconds part of the same timeout, judged together with TimeOut_min in
                    // selectData_G.
                    case "26"://Timeout
                        // 26が入力された場合、合計を1:00:00までに制限
                        if (Convert.ToInt32(tb.Text) < Common.D_MIN_TimeOutSec_Ether || Common.D_MAX_TimeOutSec_Ether < Convert.ToInt32(tb.Text))
                        {
                            // A seconds value below the minimum is let through when the minutes
                            // are above zero, so 5 minutes with 0 seconds can be entered; with 0
                            // minutes such a value is restored.
                            if (Convert.ToInt32(tb.Text) < Common.D_MIN_TimeOutSec_Ether&& Convert.ToInt32(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min) > 0)
                            {
                                // 何もしない
                            }
							else
							{
								tb.Text = str;
							}

                        }
                        // The total must still lie in 1 to 3600 seconds: 0 minutes with 0 seconds
                        // totals 0 and is restored, and 60 minutes with any seconds above 0 passes
                        // 3600.
                        if (Convert.ToInt32(tb.Text) + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min) * 60 > 3600 || Convert.ToInt32(tb.Text) + Convert.ToInt32(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min) * 60 <= 0)
                        {
                            tb.Text = str;
                        }
                        break;
                }


                // Padding for the decimal tags, applied to the final text, whether that is the new
                // value or the restored one.
                if (Radixpoint)
                {
                    if (tb.Text.Contains("."))//ドット見つけた時
                    {
                        // The substring from the last dot equals "." only when the dot is the
                        // final character, so "5." becomes "5.0".
                        if (tb.Text.Substring(tb.Text.LastIndexOf(".")) == ".")
                        {
                            tb.Text = tb.Text + "0";
                        }
                        // A leading dot gets a zero in front, so ".5" becomes "0.5".
                        if (tb.Text.Substring(0, 1) == ".")
                        {
                            tb.Text = tb.Text.Insert(0, "0");
                        }
                    }
                    else if (tb.Text.Contains(","))//カンマ見つけた時
                    {
                        // Same padding when the separator is a comma: "5," becomes "5,0" and ",5"
                        // becomes "0,5".
                        if (tb.Text.Substring(tb.Text.LastIndexOf(",")) == ",")
                        {
                            tb.Text = tb.Text + "0";
                        }
                        if (tb.Text.Substring(0, 1) == ",")
                        {
                            tb.Text = tb.Text.Insert(0, "0");
                        }
                    }
                    else
                    {
                        // With no separator the value is parsed again and written with one decimal
                        // place, so "5" becomes "5.0" in the current culture's format; text that
                        // fails this parse becomes 0.0.
                        double Calc = 0;
                        double txt;
                        if (Ex_France.TryParseFloat(tb.Text.ToString(), out txt))//テキストを小数に変換
                        {
                            Calc = txt;
                        }
                        tb.Text = Calc.ToString("F1");
                    }
                }
                // Final guard so that no path leaves the box empty.
                if(tb.Text == "")
                {
                    tb.Text = str;
                }
            }
            // Reached unless an early return fired (an empty box, a non-integer in tags 12 to 26,
            // or decimal text that does not parse), so those rejected edits are not recorded for
            // undo and redo.
            MainWindow.undo_redo_setting();

        }
        //テキストボックスがフォーカスを得たとき
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Saves the text from before editing, so TextBox_LostFocus can put it back on
            // rejection.
            str = tb.Text;
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //小数、数の入力切替
            string strTXB_Text_a = "34567891011";
            TextBox tb = (TextBox)sender;
            // The Tag is matched as a substring of the string above, so tags 3 to 11 all get the
            // decimal filter, while tags 12 to 26 do not occur in it and get the digits-only
            // filter.
            if (strTXB_Text_a.Contains(tb.Tag.ToString()))
            {
                // 数値のみ入力を許可
                e.Handled = !new Regex("^[0-9.]+$").IsMatch(e.Text);
            }
            else
            {
                // Setting Handled to true drops the typed characters; neither filter lets a comma
                // or a minus sign be typed.
                e.Handled = !new Regex("^[0-9]+$").IsMatch(e.Text);
            }
        }

        // 貼り付けを禁止するイベントハンドラ
        private void TextBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Pasting is refused so that text cannot skip the PreviewTextInput filter; the
            // focus-loss checks still apply to whatever the box holds.
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }
    }
}
