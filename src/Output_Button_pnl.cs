/*
 * A WPF control that finds its default style by its own type and holds a SignalItem in the
 * dependency property d. Once its template is applied, it hands d to the template part "pen" and
 * makes each click on the "Output_Lump" check box call MainWindow.undo_redo_setting.
 */
using static QuadeTec.CommonData;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuadeTec
{
    public class Output_Button_pnl : Control
    {
        // ItemNo 依存関係プロパティの登録
        public static readonly DependencyProperty ItemNoProperty;

        /// <summary>
        /// Registered under the name "d" and stored through ItemNoProperty, so bindings and styles
        /// must use "d".
        /// </summary>
        public SignalItem d
        {
            get { return (SignalItem)GetValue(ItemNoProperty); }
            set { SetValue(ItemNoProperty, value); }
        }
        /// <summary>
        ///　コンストラクタ
        /// </summary>
        static Output_Button_pnl()
        {
            ItemNoProperty = DependencyProperty.Register(
                "d",
                typeof(SignalItem),
                typeof(Output_Button_pnl));
            // Makes WPF look for a style keyed by this type, which must supply the parts "pen" and
            // "Output_Lump".
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Output_Button_pnl),
                new FrameworkPropertyMetadata(typeof(Output_Button_pnl)));
        }
        /// <summary>
        /// テンプレートの適応
        /// </summary>
        public override void OnApplyTemplate()
        {
            // d is passed to pen only here, so a later change to d does not reach pen.
            base.OnApplyTemplate();

            //***** Linkオブジェクト取得 *****//
            Pen pen = GetTemplateChild("pen") as Pen;
           
            //***** 送信ボタン *****//
            CheckBox lump = GetTemplateChild("Output_Lump") as CheckBox;

            // データ更新通知先の設定
            pen.a = d;
         
            // チェックボックスのクリック処理
            lump.Click += check_Click;
            
        }
        /// <summary>
        /// チェックボックスを押したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void check_Click(Object sender, RoutedEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }      

    }
}
