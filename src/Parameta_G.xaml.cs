/*
 * Checks and tidies the text boxes of a parameter-editing control whose values come from data
 * binding to MainWindow.m_CommonData and its selectData_G.ParameterObject. Each text box's Tag
 * picks its rule. On focus the current text is saved in str, keystrokes are filtered to digits
 * (plus dots for some tags) and pasting is cancelled. On losing focus the new text is checked and,
 * if rejected, replaced by the saved text. Flash-time and timeout fields are checked against a
 * paired value read from ParameterObject, so a value valid on its own can still be rejected. After
 * a finished edit or a radio button click, MainWindow.undo_redo_setting is called.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;


using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace QuadeTec
{
    /// <summary>
    /// Parameta_G.xaml の相互作用ロジック
    /// </summary>
    public partial class Parameta_G : UserControl
    {
        /// <summary>
        /// Text captured by TextBox_GotFocus and written back by TextBox_LostFocus whenever the new
        /// text is empty or fails a check, so focus must reach a box before its LostFocus runs for
        /// the right value to be restored.
        /// </summary>
        string str = "";

        /// <summary>
        /// The left panel binds to the shared common data, while the group box named Ether_GroupBox
        /// binds straight to the parameter object that LostFocus also reads paired values from.
        /// </summary>
        public Parameta_G()
        {
            this.InitializeComponent();

            Left.DataContext = MainWindow.m_CommonData;
            Ether_GroupBox.DataContext = MainWindow.m_CommonData.selectData_G.ParameterObject;                  //20180111 Add
        }

        /// <summary>
        /// Same hand-off to MainWindow.undo_redo_setting that TextBox_LostFocus makes at the end of
        /// an edit.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Returns only whether Ex_France.TryParseFloat accepts the text; the parsed value is
        /// thrown away and the calling case parses the text again.
        /// </summary>
        private bool DoubleChenge( string txt )
        {
            double tmp;
            if( !Ex_France.TryParseFloat( txt, out tmp ) )
            {
               return(false);
            }

            return(true);
        }

        //20180105 Add
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            bool TermCheck = false;

            // An emptied box gets back its focus-time text, and this path returns before
            // undo_redo_setting is called.
            if (txt.Text == "") {
                txt.Text = str;
                return;
            } else {
                // With no Tag, no check runs and the typed text is kept; only undo_redo_setting
                // follows.
                if (txt.Tag != null) {

                    string tag = txt.Tag.ToString();
                    int tagNo;
                    int inputNo;
                    // Tags 12 to 26 are integer fields; text that int.TryParse rejects, such as
                    // "1.5" or a number beyond Int32 range, is restored and the method returns
                    // early, so the Convert.ToInt32 calls below start from text int.TryParse
                    // accepted.
                    if (int.TryParse(tag, out tagNo) && 12 <= tagNo && tagNo <= 26 && !int.TryParse(txt.Text, out inputNo)) {
                        txt.Text = str;                          //数値に変換できない場合は前回値をセット
                        return;
                    }

                    // Tags 5 to 11 set TermCheck so their text is reformatted as a decimal after
                    // the switch; the integer tags leave it false.
                    switch (tag) {
                        case "5":          //点灯時間1_1
                            TermCheck = true;
                            // Unparsable text is restored and the method returns at once, skipping
                            // both the range check and the decimal formatting.
                            if (DoubleChenge(txt.Text) == false) {                      // 20190430 Add
                                txt.Text = str;
                                return;
                            }
                            double Flash1_005_1 = 0;
                            double OffCt1_1 = 0;             //ｵﾌｶｳﾝﾀ
                            double tmp5;
                            // Writing the parsed value back replaces the typed text with the
                            // double's ToString form.
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmp5)) {
                                Flash1_005_1 = tmp5;
                                txt.Text = Flash1_005_1.ToString();
                            }
                            double tmp5_2;
                            // The on-time is checked together with txtONOFFroop1_2 from the
                            // parameter object; if that value does not parse, it counts as 0.
                            if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_2.ToString(), out tmp5_2)) {
                                OffCt1_1 = tmp5_2;
                            }
                            // Rejected when the sum falls outside D_MIN_FLASH_ON_TIM to
                            // D_MAX_FLASH_ON_TIM inclusive or the on-time itself is 0; the
                            // restored text still goes through the TermCheck formatting because
                            // this path does not return.
                            if ((Flash1_005_1 + OffCt1_1 < Common.D_MIN_FLASH_ON_TIM) || (Common.D_MAX_FLASH_ON_TIM < Flash1_005_1 + OffCt1_1) || (Flash1_005_1 == 0)) {      //20180110
                                txt.Text = str;
                            }
                            break;

                        // Same rule as tag 5 but paired with txtONOFFroop1_1.
                        case "6":          //点灯時間1_0
                            TermCheck = true;

                            if (DoubleChenge(txt.Text) == false) {                      // 20190430 Add
                                txt.Text = str;
                                return;
                            }
                            double Flash1_005_0 = 0;
                            double OffCt1_0 = 0;             //ｵﾌｶｳﾝﾀ
                            double tmp6;
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmp6)) {
                                Flash1_005_0 = tmp6;
                                txt.Text = Flash1_005_0.ToString();
                            }
                            double tmp6_1;
                            if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_1.ToString(), out tmp6_1)) {
                                OffCt1_0 = tmp6_1;
                            }
                            if (( Flash1_005_0 + OffCt1_0 < Common.D_MIN_FLASH_ON_TIM ) || (Common.D_MAX_FLASH_ON_TIM < Flash1_005_0 + OffCt1_0) || (Flash1_005_0 == 0)) {      // 20180110
                                txt.Text = str;
                            }
                            break;

                        // Same rule, paired with txtONOFFroop2_2.
                        case "7":          //点灯時間2_1
                            TermCheck = true;
                            if (DoubleChenge(txt.Text) == false) {                      // 20190430 Add
                                txt.Text = str;
                                return;
                            }
                            double Flash2_005_1 = 0;
                            double OffCt2_1 = 0;             //ｵﾌｶｳﾝﾀ
                            double tmp7;
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmp7)) {
                                Flash2_005_1 = tmp7;
                                txt.Text = Flash2_005_1.ToString();
                            }
                            double tmp7_2;
                            if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_2.ToString(), out tmp7_2)) {
                                OffCt2_1 = tmp7_2;
                            }
                            if ((Flash2_005_1 + OffCt2_1 < Common.D_MIN_FLASH_ON_TIM) || (Common.D_MAX_FLASH_ON_TIM < Flash2_005_1 + OffCt2_1) || (Flash2_005_1 == 0)) {      // 20180110
                                txt.Text = str;
                            }
                            break;

                        // Same rule, paired with txtONOFFroop2_1.
                        case "8":          //点灯時間2_0
                            TermCheck = true;
                            if (DoubleChenge(txt.Text) == false) {                      // 20190430 Add
                                txt.Text = str;
                                return;
                            }
                            double Flash2_005_0 = 0;
                            double OffCt2_0 = 0;             //ｵﾌｶｳﾝﾀ
                            double tmp8;
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmp8)) {
                                Flash2_005_0 = tmp8;
                                txt.Text = Flash2_005_0.ToString();
                            }
                            double tmp8_1;
                            if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_1.ToString(), out tmp8_1)) {
                                OffCt2_0 = tmp8_1;
                            }
                            if ((Flash2_005_0 + OffCt2_0 < Common.D_MIN_FLASH_ON_TIM) || (Common.D_MAX_FLASH_ON_TIM < Flash2_005_0 + OffCt2_0) || (Flash2_005_0 == 0)) {      // 20180110
                                txt.Text = str;
                            }
                            break;

                        // Same rule, paired with txtONOFFroop3_2.
                        case "9":          //点灯時間3_1
                            TermCheck = true;
                            if (DoubleChenge(txt.Text) == false) {                      // 20190430 Add
                                txt.Text = str;
                                return;
                            }
                            double Flash3_005_1 = 0;
                            double OffCt3_1 = 0;             //ｵﾌｶｳﾝﾀ
                            double tmp9;
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmp9)) {
                                Flash3_005_1 = tmp9;
                                txt.Text = Flash3_005_1.ToString();
                            }
                            double tmp9_2;
                            if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_2.ToString(), out tmp9_2)) {
                                OffCt3_1 = tmp9_2;
                            }
                            if ((Flash3_005_1 + OffCt3_1 < Common.D_MIN_FLASH_ON_TIM) || (Common.D_MAX_FLASH_ON_TIM < Flash3_005_1 + OffCt3_1) || (Flash3_005_1 == 0)) {      // 20180110
                                txt.Text = str;
                            }
                            break;

                        // Same rule, paired with txtONOFFroop3_1.
                        case "10":         //点灯時間3_0
                            TermCheck = true;

                            if (DoubleChenge(txt.Text) == false) {                      // 20190430 Add
                                txt.Text = str;
                                return;
                            }
                            double Flash3_005_0 = 0;
                            double OffCt3_0 = 0;             //ｵﾌｶｳﾝﾀ
                            double tmp10;
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmp10)) {
                                Flash3_005_0 = tmp10;
                                txt.Text = Flash3_005_0.ToString();
                            }
                            double tmp10_1;
                            if (Ex_France.TryParseFloat(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_1.ToString(), out tmp10_1)) {
                                OffCt3_0 = tmp10_1;
                            }
                            if ((Flash3_005_0 + OffCt3_0 < Common.D_MIN_FLASH_ON_TIM) || (Common.D_MAX_FLASH_ON_TIM < Flash3_005_0 + OffCt3_0) || (Flash3_005_0 == 0)) {      // 20180110
                                txt.Text = str;
                            }
                            break;

                        // A single-value range check from D_MIN_INITTIM to D_MAX_INITTIM
                        // inclusive, with no paired field.
                        case "11":         //信号変更時限
                            TermCheck = true;

                            if (DoubleChenge(txt.Text) == false) {                      // 20190430 Add
                                txt.Text = str;
                                return;
                            }
                            double Flash_005 = 0;
                            double tmp11;
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmp11)) {
                                Flash_005 = tmp11;
                                txt.Text = Flash_005.ToString();
                            }
                            if (Flash_005 < Common.D_MIN_INITTIM || Common.D_MAX_INITTIM < Flash_005) {
                                txt.Text = str;
                            }
                            break;


                        // Tags 12 to 23, the octets of address, subnet mask and gateway per the
                        // existing comments, all share the D_MIN_MyIP to D_MAX_MyIP bounds and are
                        // checked one box at a time, with no check across octets.
                        case "12":         //IPAddress_First
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "13":         //IPAddress_Second
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "14":         //IPAddress_Third
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "15":         //IPAddress_Fourth
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "16":         //SubNetMask_First
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "17":         //SubNetMask_Second
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;
                        case "18":         //SubNetMask_Third
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "19":         //SubNetMask_Fourth
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "20":         //DefaultGateway_First
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "21":         //DefaultGateway_Second
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "22":         //DefaultGateway_Third
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        case "23":         //DefaultGateway_Fourth
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyIP ||
                                    Common.D_MAX_MyIP < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;



                        // The port number is checked against D_MIN_MyPortNo to D_MAX_MyPortNo
                        // inclusive.
                        case "24":         //PortNum
                            if (Convert.ToInt32(txt.Text) < Common.D_MIN_MyPortNo ||
                                    Common.D_MAX_MyPortNo < Convert.ToInt32(txt.Text)) {
                                txt.Text = str;
                            }
                            break;

                        // Minutes are range-checked first; the total check below then uses the
                        // text as it stands afterwards, whether that is the new value or the
                        // restored one.
                        case "25":         //TimeOut_min
                            if( Convert.ToInt32( txt.Text ) < Common.D_MIN_TimeOutMini_Ether ||
                                Common.D_MAX_TimeOutMini_Ether < Convert.ToInt32( txt.Text ) ) {
                                txt.Text = str;
                            }
                            // Total seconds, minutes times 60 plus the stored TimeOut_sec, must be
                            // above 0 and at most 3600. For example, 59 minutes and 60 seconds
                            // gives 3600 and passes, 60 minutes and 1 second gives 3601 and is
                            // restored, and 0 and 0 gives 0 and is restored.
                            if( (Convert.ToInt32( txt.Text ) * 60 + Convert.ToInt32( MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec )) > 3600 ||
                                (Convert.ToInt32( txt.Text ) * 60 + Convert.ToInt32( MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec )) <= 0 ) {
                                txt.Text = str;
                            }
                            break;

                        // For seconds outside the limits, a value below D_MIN_TimeOutSec_Ether is
                        // kept when the stored TimeOut_min is above 0. A value above
                        // D_MAX_TimeOutSec_Ether passes the >= minimum test and is restored, as
                        // long as the minimum is not larger than the maximum.
                        case "26":         //TimeOut_sec
                            if( Convert.ToInt32( txt.Text ) < Common.D_MIN_TimeOutSec_Ether ||
                                Common.D_MAX_TimeOutSec_Ether < Convert.ToInt32( txt.Text ) ) {
                                //下限未満でも分が0以外なら許可
                                if( Convert.ToInt32( txt.Text ) >= Common.D_MIN_TimeOutSec_Ether ||
                                    Convert.ToInt32( MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min ) <= 0 ) {
                                    txt.Text = str;
                                }
                            }
                            // Same total rule as tag 25, built from the new seconds plus the
                            // stored TimeOut_min times 60, so a seconds value below the minimum
                            // kept above must still give a total from 1 to 3600.
                            if( (Convert.ToInt32( txt.Text ) + Convert.ToInt32( MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min ) * 60) > 3600 ||
                                (Convert.ToInt32( txt.Text ) + Convert.ToInt32( MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min ) * 60) <= 0 ) {
                                txt.Text = str;
                            }
                            break;
                    }
                    //txtの正当性チェックを行い、バックアップ変数を更新
                    if (TermCheck) {
                        // For decimal tags, a zero is added beside a bare dot: "5." becomes "5.0"
                        // and ".5" becomes "0.5", while "1.5" passes unchanged.
                        if (txt.Text.Contains('.')) {                 //小数点がある場合ドットとコンマでわけて先頭にゼロ作成
                            // The substring from the last dot equals "." only when the dot is the
                            // final character.
                            if (txt.Text.Substring(txt.Text.LastIndexOf(".")) == ".") {
                                txt.Text = txt.Text + "0";
                            }
                            if (txt.Text.Substring(0, 1) == ".") {
                                txt.Text = txt.Text.Insert(0, "0");
                            }
                        } else if (txt.Text.Contains(',')) {                 //小数点がある場合ドットとコンマでわけて先頭にゼロ作成
                            // Does the same for text whose decimal separator is a comma, as
                            // double.ToString gives under cultures that use one; typed commas are
                            // already blocked by PreviewTextInput.
                            if (txt.Text.Substring(txt.Text.LastIndexOf(",")) == ",") {
                                txt.Text = txt.Text + "0";
                            }
                            if (txt.Text.Substring(0, 1) == ",") {
                                txt.Text = txt.Text.Insert(0, "0");
                            }
                        } else {                                  //小数点がない場合は小数点を一つ作成
                            // Text with no separator is parsed again and written with one decimal
                            // place, so "3" becomes "3.0" under a dot culture; if parsing fails,
                            // the box shows 0 in the same format.
                            double tmpD;
                            double tmp;
                            if (Ex_France.TryParseFloat(txt.Text.ToString(), out tmpD)) {
                                tmp = tmpD;
                            } else {
                                tmp = 0;
                            }
                            txt.Text = tmp.ToString("F1");
                        }
                    }


                    // Puts back the focus-time text if the checks and formatting left the box
                    // empty.
                    if (txt.Text == "") {
                        txt.Text = str;                          //空の場合は前回値をセット
                    }
                }
            }
            // Reached on every path that does not return early, including restored values and
            // boxes without a Tag.
            MainWindow.undo_redo_setting();
        }


        /// <summary>
        /// Saves the text at focus so that TextBox_LostFocus can roll back to it.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            str = txt.Text;
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The tag is matched as a substring of this string, so tags 3 to 11 allow dots, while
            // tags 12 and above match nothing here and get digits only; tags 3 and 4 have no case
            // in LostFocus, so only its empty check applies to them.
            string kensaku = "34567891011";                             //タグ番号検索用
            TextBox txt = (TextBox)sender;

            if (kensaku.Contains(txt.Tag.ToString())) {
                // 数字とドットで入力制限
                Regex regex = new Regex("^[0-9.]+$");       //20180111 小数点可能
                // e.Text holds only the newly typed characters, not the whole box, so several dots
                // can still be typed; for tags 5 to 11, DoubleChenge then rejects such text at
                // LostFocus.
                e.Handled = !regex.IsMatch(e.Text);
            } else {
                // 数字のみで入力制限
                Regex regex = new Regex("^[0-9]+$");
                // Digits only; together with the cancelled Paste command in
                // TextBox_PreviewExecuted, this keeps integer boxes to characters that
                // int.TryParse can read.
                e.Handled = !regex.IsMatch(e.Text);
            }
        }


        //20180105 Add
        private void TextBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // ペーストを禁止する
            if (e.Command == ApplicationCommands.Paste)
                e.Handled = true;
        }
    }
}
