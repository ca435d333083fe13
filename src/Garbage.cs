/*
 * Resets one category of the shared programmer data to defaults when the user clicks the trash
 * image in this control's template and confirms a dialog. The category comes from the integer kind
 * property, cast to the private Kind enum, and single-entry categories take their index from the
 * signalitem property's strNo. The main tab's selected index at click time picks which per-unit
 * data set is touched. All changes go straight into MainWindow.m_CommonData, and most cases then
 * call a matching MainWindow reset method, followed by MainWindow.undo_redo_setting.
 * OnApplyTemplate must have run first, because it is where the click handler is attached.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// Control subclass with no visual of its own: its look comes from the style keyed by its type,
    /// and all click behavior lives in Image_MouseUp. Each instance is configured only through the
    /// two dependency properties, so one class can serve many reset targets, one per kind value.
    /// </summary>
    public class Garbage : Control
    {
        /// <summary>
        /// Backing store for kind, registered in the static constructor under the name "kind", so
        /// setters and bindings must use that lowercase name.
        /// </summary>
        public static readonly DependencyProperty KindNoProperty;
        /// <summary>
        /// Backing store for signalitem, registered as "signalitem"; the click handler reads it
        /// only to derive num.
        /// </summary>
        public static readonly DependencyProperty ItemNoProperty;

        /// <summary>
        /// Zero-based entry index for the single-multi cases, derived from signalitem.strNo.
        /// Because it is an instance field, it keeps its last value across clicks when signalitem
        /// is null, and the O_MLT_Single_N case increments it in place.
        /// </summary>
        private int num;

        /// <summary>
        /// Runs once before the type is first used, so both registrations and the default style key
        /// exist before any instance is created. nameof ties each registered name to its CLR
        /// wrapper, so renaming a wrapper also renames the dependency property.
        /// </summary>
        static Garbage()
        {
            //カスタムプロパティの登録
            KindNoProperty = DependencyProperty.Register(
                nameof(kind),
                typeof(Int32),
                typeof(Garbage));
            // No metadata is passed, so signalitem defaults to null until set; the click handler
            // checks for that before reading strNo.
            ItemNoProperty = DependencyProperty.Register(
                nameof(signalitem),
                typeof(CommonData.SignalItem),
                typeof(Garbage));

            //ごみ箱CoolTipのテンプレート指定
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(Garbage),
                new FrameworkPropertyMetadata(typeof(Garbage)));
        }

        //------------------------------------------------------------------
        //  プロパティ
        //------------------------------------------------------------------
        //カスタムプロパティのゲッタ・セッタ
        public Int32 kind
        {
            // When unset, kind reads as 0, which matches no Kind member, so a click then changes
            // no data but still reaches undo_redo_setting.
            get => (Int32)GetValue(KindNoProperty);
            set => SetValue(KindNoProperty, value);
        }

        //プロパティ変更通知
        public event PropertyChangedEventHandler PropertyChanged; // プロパティ名が変更された時に発生するイベント
        /// <summary>
        /// Raises PropertyChanged with the given name only when a handler is attached; with no
        /// subscribers the null-conditional call does nothing.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
        /// <summary>
        /// Entry whose strNo, a one-based decimal string, selects the multi-data entry for the
        /// single-entry reset cases.
        /// </summary>
        public CommonData.SignalItem signalitem
        {
            get { return (CommonData.SignalItem)GetValue(ItemNoProperty); }
            set { this.SetValue(ItemNoProperty, value); }
        }

        //publicメソッドのオーバーライド：コントロールのレイアウトが作成されるタイミングで呼び出される。
        public override void OnApplyTemplate()
        {
            // After the base call, GetTemplateChild looks up the named part of the applied
            // template; the template must contain an Image named "garbage" for the click handler
            // to be attached.
            base.OnApplyTemplate();

            //ごみ箱イベントハンドラ登録
            (GetTemplateChild("garbage") as Image).MouseUp +=
                new System.Windows.Input.MouseButtonEventHandler(Image_MouseUp);
        }

        //---------------------------------------------------------------------
        //	いろいろイベント
        //---------------------------------------------------------------------
        private enum Kind
        {
            /// <summary>
            /// Members mirror the integers kind is set to, so changing a number means changing
            /// whatever sets kind. A kind with no member here, such as 0 or 18, matches no case in
            /// the switch. The _G members act on selectData_G and the shared signal arrays, the _N
            /// members on the unit chosen by the selected tab, and IO_BookMark on the monitor
            /// bookmarks.
            /// </summary>
            ALL_Program_G = 1,

            /// <summary>
            /// Members 2 to 8 clear memo text only, 9 to 13 reset parameter values, and 14 to 17
            /// touch the multi data.
            /// </summary>
            GFLAG_MEMO_G = 2,
            IN_MEMO_G = 3,
            OUT_MEMO_G = 4,
            Ether_MEMO_G = 5,
            TP_MEMO_G = 6,
            N_MLT_MEMO_G = 7,
            O_MLT_MEMO_G = 8,
            ONOFFROOP_G = 9,
            INIT_G = 10,
            Ether_Setting_G = 11,
            IP_ADRESS_G = 12,
            TimeOut_Setting_G = 13,
            N_MLT_ALL_G = 14,
            N_MLT_Single_G = 15,
            O_MLT_ALL_G = 16,
            O_MLT_Single_G = 17,

            /// <summary>
            /// The per-unit block starts at 30, leaving a gap after the shared members, and mirrors
            /// most shared categories with unit-indexed data.
            /// </summary>
            ALL_Program_N = 30,
            IN_MEMO_N = 31,
            OUT_MEMO_N = 32,
            FLAG_MEMO_N = 33,
            N_MLT_MEMO_N = 34,
            O_MLT_MEMO_N = 35,
            Controller_NAME_N = 36,
            HARDTIMA_N = 37,
            ONOFFROOP_N = 38,
            INIT_N = 39,
            N_MLT_ALL_N = 40,
            N_MLT_Single_N = 41,
            O_MLT_ALL_N = 42,
            O_MLT_Single_N = 43,

            /// <summary>
            /// The bookmark reset depends on neither n1 nor num.
            /// </summary>
            IO_BookMark = 70
        }
        //ごみ箱クリック(Image)
        private void Image_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //置かれているデータを削除　初期化
            int n1 = 0;             //N構成N1、N'構成N'1の代入管理変数

            // The message text comes from the resource key "初期化しますか"; FindResource throws if the
            // key is found neither in this element's resource chain nor in the application
            // resources.
            string message = this.FindResource("初期化しますか").ToString();
            // The dialog is built and answered before any data is touched, so cancelling leaves
            // everything exactly as it was.
            MessageBoxEX MEX_1 = new MessageBoxEX(new MessageBoxEX.Message_class
            {
                OKCancel_Type = 1,
                Err_Type = 0,
                Message = message
            });
            // Sharing this control's Resources lets the dialog resolve the same resource keys as
            // the control.
            MEX_1.Resources = this.Resources;
            // The owner is the window hosting this control, so the dialog stays on top of it.
            MEX_1.Owner = Window.GetWindow(this);
            // ShowDialog blocks until the dialog closes, so takeout is read only after the user
            // has answered.
            MEX_1.ShowDialog();
            // takeout serves as the confirmation result: false returns before any data or undo
            // state changes, so a cancelled click is a complete no-op.
            if (MEX_1.takeout == false)
                return;


            //データ管理番号確定
            if (signalitem != null)
            {
                // strNo is one-based text: "1" gives num 0 and "18" gives 17. Convert.ToInt32
                // throws FormatException on non-numeric text. When signalitem is null this line is
                // skipped and num keeps its previous value.
                num = Convert.ToInt32(signalitem.strNo) - 1;
            }
            // Tab 0 is left out of the per-unit mapping: tab 1 gives n1 0, tab 3 gives n1 2, and
            // tab 0 leaves n1 at 0. The _G cases ignore n1.
            if (MainWindow.m_CommonData.main.Main_tab.SelectedIndex > 0)
            {
                n1 = MainWindow.m_CommonData.main.Main_tab.SelectedIndex - 1;
            }


            // kind is cast to Kind without validation, and an undefined value matches no case.
            // Every path except the empty-bookmark return then continues to undo_redo_setting
            // after the switch, including the cases that reset nothing.
            switch ((Kind)kind)
            {
                //##################################### 共通コントローラー ###########################################
                //全データ初期化(G)
                case Kind.ALL_Program_G:

                    //初期化 ＊CalteVia
                    for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                    {
                        // Each CalteVia output entry is rebuilt: signalitem_1, _2 and _4 become empty
                        // SignalItem instances, and signalitem_3 is preset to the ON-condition
                        // item. New objects are assigned rather than old ones cleared, so any
                        // other reference to a previous SignalItem still sees its old values.
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_1 = new CommonData.SignalItem();
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_2 = new CommonData.SignalItem();
                        // strCommand is written as five uppercase hex digits ("X5"), giving
                        // "F1302". strName and strMemo take the localized "ONの条件" text from the
                        // application resources, while strName_origin holds a fixed English key
                        // that does not change with the UI language.
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_3 = new CommonData.SignalItem
                        {
                            strCommand = (0x00f1302).ToString("X5"),  //  -
                            strName = Application.Current.FindResource("ONの条件").ToString(),
                            strName_origin = "ON_Condition",
                            strMemo = Application.Current.FindResource("ONの条件").ToString()
                        };
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].signalitem_4 = new CommonData.SignalItem();
                        // CalteVia outputs are numbered after the shared flags. With D_GFLG_NUM at 16,
                        // i = 0 gives 17, written as the two-digit hex "11". The flag loop below
                        // numbers flags from 1, so the two ranges do not overlap.
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strOutNo = (i + 1 + Common.D_GFLG_NUM).ToString("X2");
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strEnable = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition1_2 = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strCondition2_2 = 0.ToString();
                        // Encoded fields and their _Disp counterparts are reset side by side, for
                        // example strStatusCount "0000" with strStatusCount_Disp "1", and
                        // strPeriod2 "FF01" with strPeriodTime1_Disp "1.0" and strPeriod4 "0000" with
                        // strPeriodTime2_Disp "0.0". Each value of a pair
                        // is written separately, so changing one default does not change its
                        // partner.
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatus = "0001";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatusCount = "0000";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime = "0000";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod2 = "FF01";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriod4 = "0000";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strOutNo_Disp = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Output_Enable = false;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strStatusCount_Disp = "1";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strWaitTime_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriodTime1_Disp = "1.0";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPeriodTime2_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].strPerJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Status_type = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].HowOUT = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].ON1 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].ON2 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].ON_AndOr = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].OFF1 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].OFF2 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].OFF_AndOr = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Status = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Status_Value = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Status_Value_Count = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Out = 0;
                        MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[i].Out_ONOFF = 0;
                    }

                    //初期化 ＊フラグ
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        // Flags get the same defaults as the CalteVia outputs, including the preset
                        // ON-condition signalitem_3; only the strOutNo numbering differs.
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_1 = new CommonData.SignalItem();
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_2 = new CommonData.SignalItem();
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_3 = new CommonData.SignalItem
                        {
                            strCommand = (0x00f1302).ToString("X5"),  //  -
                            strName = Application.Current.FindResource("ONの条件").ToString(),
                            strName_origin = "ON_Condition",
                            strMemo = Application.Current.FindResource("ONの条件").ToString()
                        };
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].signalitem_4 = new CommonData.SignalItem();
                        // Flags take numbers 1 through D_GFLG_NUM in two-digit hex: i = 0 gives
                        // "01" and i = 9 gives "0A".
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strOutNo = (i + 1).ToString("X2");
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strEnable = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition1_2 = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strCondition2_2 = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatus = "0001";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatusCount = "0000";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime = "0000";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod2 = "FF01";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin = 0.ToString();
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriod4 = "0000";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strOutNo_Disp = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Output_Enable = false;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strStatusCount_Disp = "1";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strWaitTime_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriodTime1_Disp = "1.0";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPeriodTime2_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].strPerJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Status_type = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].HowOUT = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].ON1 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].ON2 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].ON_AndOr = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].OFF1 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].OFF2 = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].OFF_AndOr = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Status = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Status_Value = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Status_Value_Count = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Out = 0;
                        MainWindow.m_CommonData.selectData_G.SelectFlgObject[i].Out_ONOFF = 0;
                    }


                    // Only the CalteVia output and flag arrays are reset; the shared ParameterObject,
                    // memos and multi data keep their values.
                    break;

                //##################################### 個別コントローラー ###########################################
                //全データ初期化(N)
                case Kind.ALL_Program_N:

                    //初期化 ＊SiO               
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.signalitem_1 = new CommonData.SignalItem();
                    // The start object is a single entry rather than an array and is reset in
                    // place for unit n1 only; other units' data is untouched.
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.signalitem_2 = new CommonData.SignalItem();
                    // The per-unit groups use strCommand_SiO instead of strCommand and carry the
                    // unit number in their names. With n1 = 1, strName becomes "ID.2_" followed by
                    // the localized ON-condition text, and strName_origin becomes
                    // "SiO_ID.2_ON_Condition". Here FindResource searches this control's tree
                    // before the application resources, and strMemo is not set.
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.signalitem_3 = new CommonData.SignalItem
                    {
                        strCommand_SiO = (0x0C9).ToString("X4"),  //  -
                        strName = "ID." + (n1 + 1).ToString() + "_" + this.FindResource("ONの条件").ToString(),
                        strName_origin = "SiO_ID." + (n1 + 1).ToString() + "_ON_Condition"
                    };
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.signalitem_4 = new CommonData.SignalItem();
                    // 0 formatted as "X3" gives "000", which puts the start object before output 1
                    // in the three-digit numbering.
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strOutNo = 0x00.ToString("X3");
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strEnable = 0.ToString();
                    // The per-unit condition and join fields are reset to the two-character "00",
                    // whereas the shared case writes "0" to the same fields.
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strCondition1_2 = "00";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strJoin = "00";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strCondition2_2 = "00";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strStatus = "0001";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strStatusCount = "0000";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strWaitTime = "0000";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strPeriod2 = "FF01";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strPerJoin = "00";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strPeriod4 = "0000";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strOutNo_Disp = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.Output_Enable = false;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strStatusCount_Disp = "1";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strWaitTime_Disp = "0.0";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strPeriodTime1_Disp = "1.0";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strPeriodTime2_Disp = "0.0";
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strJoin_Disp = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.strPerJoin_Disp = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.Status_type = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.HowOUT = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.ON1 = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.ON2 = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.ON_AndOr = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.OFF1 = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.OFF2 = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.OFF_AndOr = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.Status = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.Status_Value = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.Status_Value_Count = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.Out = 0;
                    MainWindow.m_CommonData.selectData_N[n1].SelectStartObject.Out_ONOFF = 0;

                    //初期化 ＊出力
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        // Unit outputs get the same defaults as the start object, with new
                        // SignalItem instances for every slot.
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].signalitem_1 = new CommonData.SignalItem();
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].signalitem_2 = new CommonData.SignalItem();
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].signalitem_3 = new CommonData.SignalItem
                        {
                            strCommand_SiO = (0x0C9).ToString("X4"),  //  -
                            strName = "ID." + (n1 + 1).ToString() + "_" + this.FindResource("ONの条件").ToString(),
                            strName_origin = "SiO_ID." + (n1 + 1).ToString() + "_ON_Condition"
                        };
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].signalitem_4 = new CommonData.SignalItem();
                        // Outputs are numbered 1 through D_N1_OUT_NUM in three-digit hex: i = 0
                        // gives "001" and i = 15 gives "010".
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strOutNo = (i + 1).ToString("X3");
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strEnable = 0.ToString();
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strCondition1_2 = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strJoin = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strCondition2_2 = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strStatus = "0001";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strStatusCount = "0000";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strWaitTime = "0000";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strPeriod2 = "FF01";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strPerJoin = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strPeriod4 = "0000";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strOutNo_Disp = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].Output_Enable = false;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strStatusCount_Disp = "1";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strWaitTime_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strPeriodTime1_Disp = "1.0";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strPeriodTime2_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].strPerJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].Status_type = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].HowOUT = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].ON1 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].ON2 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].ON_AndOr = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].OFF1 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].OFF2 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].OFF_AndOr = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].Status = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].Status_Value = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].Status_Value_Count = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].Out = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectOutObject[i].Out_ONOFF = 0;
                    }

                    //初期化 ＊フラグ
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        // Flags follow the outputs, and their ON-condition item also names unit n1
                        // + 1.
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].signalitem_1 = new CommonData.SignalItem();
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].signalitem_2 = new CommonData.SignalItem();
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].signalitem_3 = new CommonData.SignalItem
                        {
                            strCommand_SiO = (0x0C9).ToString("X4"),  //  -
                            strName = "ID." + (n1 + 1).ToString() + "_" + this.FindResource("ONの条件").ToString(),
                            strName_origin = "SiO_ID." + (n1 + 1).ToString() + "_ON_Condition"
                        };
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].signalitem_4 = new CommonData.SignalItem();
                        // Flag numbers continue after the outputs: with D_N1_OUT_NUM at 16, i = 0
                        // gives 17, written "011".
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strOutNo = (i + 1 + Common.D_N1_OUT_NUM).ToString("X3");
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strEnable = 0.ToString();
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strCondition1_2 = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strJoin = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strCondition2_2 = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strStatus = "0001";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strStatusCount = "0000";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strWaitTime = "0000";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strPeriod2 = "FF01";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strPerJoin = "00";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strPeriod4 = "0000";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strOutNo_Disp = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].Output_Enable = false;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strStatusCount_Disp = "1";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strWaitTime_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strPeriodTime1_Disp = "1.0";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strPeriodTime2_Disp = "0.0";
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].strPerJoin_Disp = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].Status_type = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].HowOUT = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].ON1 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].ON2 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].ON_AndOr = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].OFF1 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].OFF2 = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].OFF_AndOr = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].Status = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].Status_Value = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].Status_Value_Count = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].Out = 0;
                        MainWindow.m_CommonData.selectData_N[n1].SelectFlgObject[i].Out_ONOFF = 0;
                    }

                    // Only the start, output and flag objects of unit n1 are reset; that unit's
                    // ParameterObject and multi data keep their values.
                    break;

                //##################################### 個別メモ削除 ###########################################
                //個別IN(N)
                case Kind.IN_MEMO_N:
                    // Each memo case blanks only strMemo on every signal in its group, and names,
                    // commands and other fields stay as they are. Per-unit arrays are indexed by
                    // n1 first, so only the selected unit's memos are cleared.
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalIN_N[n1][i].strMemo = "";
                    }
                    // The color reset is called once, after the whole loop, so it runs against
                    // memos that are already cleared.
                    MainWindow.MEMO_IN_Collor_Reset_N(n1);
                    break;
                //個別OUT(N)
                case Kind.OUT_MEMO_N:
                    // The bound is D_N1_OUT_NUM, the same count the program reset uses for unit
                    // outputs.
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalOUT_N[n1][i].strMemo = "";
                    }
                    MainWindow.MEMO_OUT_Collor_Reset_N(n1);
                    break;
                //個別FLAG(N)
                case Kind.FLAG_MEMO_N:
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalFLAG_N[n1][i].strMemo = "";
                    }
                    MainWindow.MEMO_FLAG_Collor_Reset_N(n1);
                    break;
                //個別N1新_8個_N
                case Kind.N_MLT_MEMO_N:
                    // New multi memos use D_N1_NEW_BIT_NUM as their count and old ones use
                    // D_N1_BIT_NUM; each loop uses its own array's count.
                    for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalNewMulti_N[n1][i].strMemo = "";
                    }
                    MainWindow.MEMO_N_MLT_Collor_Reset_N(n1);
                    break;
                //個別N1旧_8個
                case Kind.O_MLT_MEMO_N:
                    for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalOldMulti_N[n1][i].strMemo = "";
                    }
                    MainWindow.MEMO_O_MLT_Collor_Reset_N(n1);
                    break;
                //##################################### 個別内容削除 ###########################################
                //ON/OFFループN1w
                case Kind.ONOFFROOP_N:
                    // The six loop timings are stored as decimal text, in pairs. ONOFFROOP_Reset_N
                    // runs after all six are written. ONOFFROOP_G repeats the same six literals
                    // for the shared set, and the two cases do not share them.
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtONOFFroop1_1 = "0.2";
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtONOFFroop1_2 = "0.3";
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtONOFFroop2_1 = "0.5";
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtONOFFroop2_2 = "0.5";
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtONOFFroop3_1 = "0.5";
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtONOFFroop3_2 = "1.2";
                    MainWindow.ONOFFROOP_Reset_N(n1);
                    break;

                //起動時
                case Kind.INIT_N:
                    // Only the start-up time text is reset, and INIT_Reset_N is then called for
                    // the same unit.
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtRunInitialTime = "1.0";
                    MainWindow.INIT_Reset_N(n1);
                    break;

                //共通ハード時間N
                case Kind.HARDTIMA_N:
                    // Both hardware timer values share the default "5.0", and HARDTIMA_Reset_N
                    // follows for unit n1.
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtHardTimerT1 = "5.0";
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtHardTimerT2 = "5.0";
                    MainWindow.HARDTIMA_Reset_N(n1);
                    break;

                //Controller名N
                case Kind.Controller_NAME_N:
                    // The unit name is reset to an empty string; Ether_Setting_G clears the shared
                    // name the same way.
                    MainWindow.m_CommonData.selectData_N[n1].ParameterObject.txtName = "";
                    MainWindow.txtName_Reset_N(n1);
                    break;

                //個別N1新_8個_
                case Kind.N_MLT_Single_N:
                    // Resets entry num of the unit's new multi data: AndOr goes back to 1, and
                    // every IN, OUT and FLAG slot gets check "0" and onoff 0. num comes from
                    // signalitem.strNo, so this case relies on signalitem having been set.
                    MainWindow.m_CommonData.selectData_N[n1].newMultiData[num].AndOr = 1;
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_N[n1].newMultiData[num].IN_Data[i].check = "0";
                        MainWindow.m_CommonData.selectData_N[n1].newMultiData[num].IN_Data[i].onoff = 0;
                    }
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_N[n1].newMultiData[num].OUT_Data[i].check = "0";
                        MainWindow.m_CommonData.selectData_N[n1].newMultiData[num].OUT_Data[i].onoff = 0;
                    }
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_N[n1].newMultiData[num].FLAG_Data[i].check = "0";
                        MainWindow.m_CommonData.selectData_N[n1].newMultiData[num].FLAG_Data[i].onoff = 0;
                    }

                    // Clears Err on the matching child of tree group 0 for unit n1, using the same
                    // number as the data index.
                    MainWindow.m_CommonData.cTreeViewDatas_N[n1][0].Multi_tree_childoren[num].Err = 0;

                    break;

                //個別N1旧_8個_
                case Kind.O_MLT_Single_N:
                    // For old multi data only AndOr and the check values of IN, OUT and FLAG are
                    // reset; onoff is not written here.
                    MainWindow.m_CommonData.selectData_N[n1].oldMultiData[num].AndOr = 1;
                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_N[n1].oldMultiData[num].IN_Data[i].check = "0";
                    }
                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_N[n1].oldMultiData[num].OUT_Data[i].check = "0";
                    }
                    for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_N[n1].oldMultiData[num].FLAG_Data[i].check = "0";
                    }

                    // From 16 upward the tree child index is one past the data index: strNo "17"
                    // gives num 16 for oldMultiData but child 17 in the tree. The increment comes
                    // after all data writes, so it does not shift them, and it stays in the num
                    // field afterwards.
                    if (num >= 16)  //16以上のときは飛ばす
                        num++;

                    // Tree group 1 of unit n1 holds the old multi children, while N_MLT_Single_N
                    // uses group 0.
                    MainWindow.m_CommonData.cTreeViewDatas_N[n1][1].Multi_tree_childoren[num].Err = 0;
                    break;


                //##################################### 共通メモ削除 ###########################################
                //共通GFlag(G)
                case Kind.GFLAG_MEMO_G:
                    // The shared memo cases work like the per-unit ones but on flat arrays, so n1
                    // is not used.
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalGFLAG_G[i].strMemo = "";
                    }
                    MainWindow.MEMO_GFLAG_Collor_Reset_G();
                    break;

                //共通IN(G)
                case Kind.IN_MEMO_G:
                    for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalIN_G[i].strMemo = "";
                    }
                    MainWindow.MEMO_IN_Collor_Reset_G();
                    break;
                //共通OUT(G)
                case Kind.OUT_MEMO_G:
                    for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalOUT_G[i].strMemo = "";
                    }
                    MainWindow.MEMO_OUT_Collor_Reset_G();
                    break;

                //EtherIP(G)
                case Kind.Ether_MEMO_G:
                    // The Ether memo count is D_ETHER_NUM, and the timer protection case below
                    // uses D_TP_NUM.
                    for (int i = 0; i < Common.D_ETHER_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalEther_G[i].strMemo = "";
                    }
                    MainWindow.MEMO_Ether_Collor_Reset_G();
                    break;

                //TimerProtection(G)
                case Kind.TP_MEMO_G:
                    for (int i = 0; i < Common.D_TP_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalTP_G[i].strMemo = "";
                    }
                    MainWindow.MEMO_TP_Collor_Reset_G();
                    break;
                //共通N1新_8個(G)
                case Kind.N_MLT_MEMO_G:
                    // The shared new multi memos use D_NEW_BIT_NUM, and the old ones below use
                    // D_BIT_NUM.
                    for (int i = 0; i < Common.D_NEW_BIT_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalNewMulti_G[i].strMemo = "";
                    }
                    MainWindow.MEMO_N_MLT_Collor_Reset_G();
                    break;
                //共通N1旧_8個
                case Kind.O_MLT_MEMO_G:
                    for (int i = 0; i < Common.D_BIT_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalOldMulti_G[i].strMemo = "";
                    }
                    MainWindow.MEMO_O_MLT_Collor_Reset_G();
                    break;

                //共通内容削除
                //ON/OFFループG
                case Kind.ONOFFROOP_G:
                    // The same six ON/OFF loop defaults as ONOFFROOP_N, written to the shared
                    // ParameterObject.
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_1 = "0.2";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_2 = "0.3";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_1 = "0.5";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_2 = "0.5";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_1 = "0.5";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_2 = "1.2";
                    MainWindow.ONOFFROOP_Reset_G();
                    break;
                //起動時
                case Kind.INIT_G:
                    // Only the shared start-up time is reset, and INIT_Reset_G follows.
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtRunInitialTime = "1.0";
                    MainWindow.INIT_Reset_G();
                    break;
                //Ether設定
                case Kind.Ether_Setting_G:
                    // Full network reset: address mode, own address, subnet, gateway and port take
                    // fixed defaults. The same values are also written by IP_ADRESS_G and
                    // TimeOut_Setting_G, so this case covers both of them and more.
                    MainWindow.m_CommonData.selectData_G.ParameterObject.IP_AutoManual = 1;
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP1 = "192";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP2 = "168";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP3 = "0";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP4 = "1";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet1 = "255";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet2 = "255";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet3 = "255";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet4 = "0";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway1 = "192";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway2 = "168";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway3 = "0";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway4 = "1";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtPortNo = "40001";
                    // The six MAC parts are blanked to empty strings rather than given a default.
                    MainWindow.m_CommonData.selectData_G.ParameterObject.MACaddress1 = "";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.MACaddress2 = "";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.MACaddress3 = "";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.MACaddress4 = "";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.MACaddress5 = "";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.MACaddress6 = "";

                    // The shared name and the three timeout fields are reset here too, with the
                    // same values TimeOut_Setting_G uses.
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtName = "";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOutAutoManual = 1;
                    MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec = "30";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min = "0";

                    // EtherSetting_Reset_G is called once, after every field above is written.
                    MainWindow.EtherSetting_Reset_G();
                    break;

                //IP設定だけ　内容同じなので、リセットはEtherIP
                case Kind.IP_ADRESS_G:
                    // Writes only the address mode, own address, subnet and gateway, with the same
                    // values as Ether_Setting_G. Port, MAC parts, name and timeout are left
                    // unchanged, and IPAdress_Reset_G is called rather than EtherSetting_Reset_G.
                    MainWindow.m_CommonData.selectData_G.ParameterObject.IP_AutoManual = 1;
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP1 = "192";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP2 = "168";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP3 = "0";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP4 = "1";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet1 = "255";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet2 = "255";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet3 = "255";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet4 = "0";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway1 = "192";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway2 = "168";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway3 = "0";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway4 = "1";
                    MainWindow.IPAdress_Reset_G();
                    break;
                //TimeOut設定
                case Kind.TimeOut_Setting_G:
                    // Sets timeout mode 1 with "30" seconds and "0" minutes, the same values
                    // Ether_Setting_G writes.
                    MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOutAutoManual = 1;
                    MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec = "30";
                    MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min = "0";
                    MainWindow.TimeOUutSetting_Reset_G();
                    break;

                //共通N1新_8個
                case Kind.N_MLT_Single_G:
                    // Shared multi entries span the shared flags plus every unit: GFLAG_Data is
                    // flat, while IN_Data, OUT_Data and FLAG_Data are indexed by unit and then by
                    // slot.
                    MainWindow.m_CommonData.selectData_G.newMultiData[num].AndOr = 1;
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_G.newMultiData[num].GFLAG_Data[i].check = "0";
                        MainWindow.m_CommonData.selectData_G.newMultiData[num].GFLAG_Data[i].onoff = 0;
                    }
                    // The outer loop covers every unit from 0 to D_N1_NUM - 1, so the selected tab
                    // has no effect on this case.
                    for (int n = 0; n < Common.D_N1_NUM; n++)
                    {
                        for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        {
                            MainWindow.m_CommonData.selectData_G.newMultiData[num].IN_Data[n][i].check = "0";
                            MainWindow.m_CommonData.selectData_G.newMultiData[num].IN_Data[n][i].onoff = 0;
                        }
                        for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        {
                            MainWindow.m_CommonData.selectData_G.newMultiData[num].OUT_Data[n][i].check = "0";
                            MainWindow.m_CommonData.selectData_G.newMultiData[num].OUT_Data[n][i].onoff = 0;
                        }
                        for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        {
                            MainWindow.m_CommonData.selectData_G.newMultiData[num].FLAG_Data[n][i].check = "0";
                            MainWindow.m_CommonData.selectData_G.newMultiData[num].FLAG_Data[n][i].onoff = 0;
                        }
                    }

                    // Clears Err on child num of shared tree group 0, with no index shift.
                    MainWindow.m_CommonData.cTreeViewDatas_G[0].Multi_tree_childoren[num].Err = 0;

                    break;

                //共通N1旧_8個
                case Kind.O_MLT_Single_G:
                    // Unlike the per-unit old multi reset, the shared one clears onoff as well as
                    // check, across the shared flags and every unit.
                    MainWindow.m_CommonData.selectData_G.oldMultiData[num].AndOr = 1;
                    for (int i = 0; i < Common.D_GFLG_NUM; i++)
                    {
                        MainWindow.m_CommonData.selectData_G.oldMultiData[num].GFLAG_Data[i].check = "0";
                        MainWindow.m_CommonData.selectData_G.oldMultiData[num].GFLAG_Data[i].onoff = 0;
                    }
                    for (int n = 0; n < Common.D_N1_NUM; n++)
                    {
                        for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                        {
                            MainWindow.m_CommonData.selectData_G.oldMultiData[num].IN_Data[n][i].check = "0";
                            MainWindow.m_CommonData.selectData_G.oldMultiData[num].IN_Data[n][i].onoff = 0;
                        }
                        for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                        {
                            MainWindow.m_CommonData.selectData_G.oldMultiData[num].OUT_Data[n][i].check = "0";
                            MainWindow.m_CommonData.selectData_G.oldMultiData[num].OUT_Data[n][i].onoff = 0;
                        }
                        for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                        {
                            MainWindow.m_CommonData.selectData_G.oldMultiData[num].FLAG_Data[n][i].check = "0";
                            MainWindow.m_CommonData.selectData_G.oldMultiData[num].FLAG_Data[n][i].onoff = 0;
                        }
                    }

                    MainWindow.m_CommonData.cTreeViewDatas_G[1].Multi_tree_childoren[num].Err = 0;

                    break;

                //使わない
                case Kind.N_MLT_ALL_G:
                case Kind.O_MLT_ALL_G:
                case Kind.N_MLT_ALL_N:

                case Kind.O_MLT_ALL_N:

                    // These kinds reach only the break, yet after the switch they still trigger
                    // undo_redo_setting.
                    break;

                //IOブックマーク
                case Kind.IO_BookMark:
                    // An empty bookmark list returns from the handler at once, so
                    // undo_redo_setting is not called for it.
                    if (MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Count == 0)
                    {
                        return;
                    }
                    // Removes entries from the last index down to 0, so each removal leaves the
                    // lower indexes unchanged; a list of 3 loses index 2, then 1, then 0.
                    for (int i = (MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Count - 1); i >= 0; i--)
                    {
                        //viewItemのリストを選択してるリストで消す
                        MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.RemoveAt(i);
                    }

                    // IOList is cleared through the MonitorPaletteWindow type itself rather than
                    // an instance, after the bookmark list has been emptied.
                    MonitorPaletteWindow.IOList.Clear();

                    break;
            }

            //編集ボタン(undo/redo）の設定　
            MainWindow.undo_redo_setting();  //操作したらundo/redoを有効にする

        }
    }
}
