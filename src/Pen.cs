/*
 * Templated WPF control that lets the user edit a signal's memo by clicking the image named "pen"
 * in its template. The click handler reads the bound item's strNo and strName_origin to choose a
 * table and an index in MainWindow.m_CommonData. For names containing "ID", it also chooses a
 * numbered group. It then opens a modal memo editor, writes the edited text back into that table
 * entry, and finally calls MainWindow.undo_redo_setting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuadeTec
{
    public class Pen : Control
    {
        public CommonData.SignalItem a
        {
            get { return (CommonData.SignalItem)GetValue(ItemNoProperty); }
            set { SetValue(ItemNoProperty, value); }
        }

        /// <summary>
        /// Registered under the CLR name "a" with no metadata, so the default value is null and
        /// changes run no callbacks.
        /// </summary>
        public static readonly DependencyProperty ItemNoProperty = DependencyProperty.Register(
              "a"
            , typeof(CommonData.SignalItem)
            , typeof(Pen)
            );

        /// <summary>
        /// Overriding the default style key makes WPF take the template from the theme style keyed
        /// by the Pen type, and that template supplies the "pen" element.
        /// </summary>
        static Pen()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                   typeof(Pen)
                 , new FrameworkPropertyMetadata(typeof(Pen))
                 );
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as-cast yields null when the template has no element named "pen" or that element
            // is not an Image.
            var s = (this.GetTemplateChild("pen") as Image);
            // OnApplyTemplate runs each time a template is applied, and each run subscribes the
            // handler on the newly created Image.
            s.MouseDown += Image_MouseDown;

        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // strNo is one-based, so "3" gives index 2 in whichever table is chosen below.
            int sn = System.Convert.ToInt32(a.strNo) - 1;

            //  ID
            if (a.strName_origin.Contains("ID"))
            {
                int id = 0;
                // The group comes from the single character three positions after "ID", minus one;
                // in "ID:2", "ID" starts at 0, index 3 holds '2', and the group index is 1.
                id = System.Convert.ToInt32( a.strName_origin.Substring(a.strName_origin.IndexOf("ID") + 3, 1)) - 1;

                // These are separate ifs rather than else-ifs, so a name containing several of the
                // keywords opens the editor once per match.
                if (a.strName_origin.Contains("IN"))
                {
                    // Each branch reads the current memo, shows it with the entry's name, and then
                    // passes str_Text to Set_strMemo unconditionally, so whatever the editor
                    // leaves in str_Text becomes the memo.
                    var memo = MainWindow.m_CommonData.signalIN_N[id][sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalIN_N[id][sn].strName, memo);
                    // Setting Owner ties the dialog to the window that hosts this control.
                    me.Owner = Window.GetWindow(this);
                    // ShowDialog blocks until the editor closes, so str_Text is read only after
                    // editing has finished.
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalIN_N[id][sn].Set_strMemo(me.str_Text);
                }
                if (a.strName_origin.Contains("OUT"))
                {
                    var memo = MainWindow.m_CommonData.signalOUT_N[id][sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOUT_N[id][sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalOUT_N[id][sn].Set_strMemo(me.str_Text);
                }
                if (a.strName_origin.Contains("FLAG"))
                {
                    var memo = MainWindow.m_CommonData.signalFLAG_N[id][sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalFLAG_N[id][sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalFLAG_N[id][sn].Set_strMemo(me.str_Text);
                }
                if (a.strName_origin.Contains("New_Multi"))
                {
                    var memo = MainWindow.m_CommonData.signalNewMulti_N[id][sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalNewMulti_N[id][sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalNewMulti_N[id][sn].Set_strMemo(me.str_Text);
                }
                if (a.strName_origin.Contains("Old_Multi"))
                {
                    var memo = MainWindow.m_CommonData.signalOldMulti_N[id][sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOldMulti_N[id][sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalOldMulti_N[id][sn].Set_strMemo(me.str_Text);
                }
            }

            //  スライド押ボタンスイッチは個別にやる 20180508 修正
            else if (a.strName_origin.Contains("TP_IN"))
            {
                // Names containing "TP_IN" go to signalTP_G. This test must come before the
                // general branch because "TP_IN" also contains "IN" and would otherwise go to
                // signalIN_G.
                var memo = MainWindow.m_CommonData.signalTP_G[sn].strMemo;
                var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalTP_G[sn].strName, memo);
                me.Owner = Window.GetWindow(this);
                me.ShowDialog();
                MainWindow.m_CommonData.signalTP_G[sn].Set_strMemo(me.str_Text);
            }
            
            //  共通
            else
            {
                // Here the first matching keyword wins, so a name containing both "IN" and "OUT"
                // uses only signalIN_G. A name matching none of the keywords changes no table.
                if (a.strName_origin.Contains("IN"))
                {
                    var memo = MainWindow.m_CommonData.signalIN_G[sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalIN_G[sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalIN_G[sn].Set_strMemo(me.str_Text);
                }
                else if (a.strName_origin.Contains("OUT"))
                {
                    var memo = MainWindow.m_CommonData.signalOUT_G[sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOUT_G[sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalOUT_G[sn].Set_strMemo(me.str_Text);
                }
                else if (a.strName_origin.Contains("GFLAG"))
                {
                    var memo = MainWindow.m_CommonData.signalGFLAG_G[sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalGFLAG_G[sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalGFLAG_G[sn].Set_strMemo(me.str_Text);
                }
                else if (a.strName_origin.Contains("New_Multi"))
                {
                    var memo = MainWindow.m_CommonData.signalNewMulti_G[sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalNewMulti_G[sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalNewMulti_G[sn].Set_strMemo(me.str_Text);
                }
                else if (a.strName_origin.Contains("Old_Multi"))
                {
                    var memo = MainWindow.m_CommonData.signalOldMulti_G[sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOldMulti_G[sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalOldMulti_G[sn].Set_strMemo(me.str_Text);
                }
                else if (a.strName_origin.Contains("Ether"))
                {
                    var memo = MainWindow.m_CommonData.signalEther_G[sn].strMemo;
                    var me = new UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalEther_G[sn].strName, memo);
                    me.Owner = Window.GetWindow(this);
                    me.ShowDialog();
                    MainWindow.m_CommonData.signalEther_G[sn].Set_strMemo(me.str_Text);
                }

            }

            // This runs after every click, including clicks where no table matched.
            MainWindow.undo_redo_setting();
        }
    }
}
