/*
 * Keeps one memo row's text in step with the shared signal data in MainWindow.m_CommonData. Each
 * edit writes the text and its length into the view-item and signal arrays picked by ID and the
 * row number. Focus changes show or hide the count for the entry picked by ID and index. Enter or
 * Tab moves the list selection forward and focuses the next row's TextBox, found by a depth-first
 * search of that row's container. The host must set ID, index, memo_type and list before use;
 * without list, key navigation does nothing.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.Threading;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

using static QuadeTec.CommonData;
using static QuadeTec.Common;


namespace QuadeTec
{
    /// <summary>
    /// MemoInput.xaml の相互作用ロジック
    /// </summary>
    public partial class MemoInput_N : UserControl
    {
        #region フィールド
        /// <summary>
        /// Zero-based position of this row, used both for the signal arrays in the focus handlers
        /// and as the current ListBox row in key navigation.
        /// </summary>
        private int _index;
        private Common.Signal_Type_N _memo_type;
        /// <summary>
        /// ListBox that hosts the rows; Enter and Tab move its selection.
        /// </summary>
        private ListBox _list;
        /// <summary>
        /// Outer index into every m_CommonData signal and view-item array this control touches.
        /// </summary>
        private int _ID;
        #endregion

        #region プロパティ
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        public Common.Signal_Type_N memo_type
        {
            set { _memo_type = value; }
            get { return _memo_type; }
        }
        public ListBox list
        {
            set { _list = value; }
            get { return _list; }
        }
        #endregion

        #region コンストラクタ
        public MemoInput_N()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        /// <summary>
        /// Finds the signal kind from the bound SignalItem's name rather than from memo_type, and
        /// the row from strNo rather than from index. Example: strName_origin "OUT12" loses its
        /// digits to become "OUT", and strNo "5" gives slot 4. A name matching none of the cases
        /// changes nothing, and a non-numeric strNo makes Convert.ToInt32 throw.
        /// </summary>
        private void Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            SignalItem it = (SignalItem)txt.DataContext;

            string str_origin = Regex.Replace(it.strName_origin, "[0-9]", "");
            str_origin = str_origin.Replace("ID. ", "");
            int no = Convert.ToInt32(it.strNo) - 1;

            switch (str_origin)
            {
                case "IN":
                    // Both the memo text and its length are stored, so the count shown on focus
                    // follows every keystroke.
                    MainWindow.m_CommonData.viewItems_IN_N[ID][no].Set_strMemo(txt.Text);
                    MainWindow.m_CommonData.signalIN_N[ID][no].MemoNum = txt.Text.Length;
                    break;
                case "OUT":
                    MainWindow.m_CommonData.viewItems_OUT_N[ID][no].Set_strMemo(txt.Text);
                    MainWindow.m_CommonData.signalOUT_N[ID][no].MemoNum = txt.Text.Length;
                    break;
                case "FLAG":
                    MainWindow.m_CommonData.viewItems_FLAG_N[ID][no].Set_strMemo(txt.Text);
                    MainWindow.m_CommonData.signalFLAG_N[ID][no].MemoNum = txt.Text.Length;
                    break;
                case "New_Multi":
                    MainWindow.m_CommonData.viewItems_N_Multi_N[ID][no].Set_strMemo(txt.Text);
                    MainWindow.m_CommonData.signalNewMulti_N[ID][no].MemoNum = txt.Text.Length;
                    break;
                case "Old_Multi":
                    MainWindow.m_CommonData.viewItems_O_Multi_N[ID][no].Set_strMemo(txt.Text);
                    MainWindow.m_CommonData.signalOldMulti_N[ID][no].MemoNum = txt.Text.Length;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Shows the character count for this row while the box has focus; LostFocus hides it again
        /// using the same ID and index.
        /// </summary>
        private void Text_GotFocus(object sender, RoutedEventArgs e)
        {
            switch (_memo_type)
            {
                case Common.Signal_Type_N.In:
                    MainWindow.m_CommonData.signalIN_N[ID][index].MemoNumVisible = Visibility.Visible;
                    break;
                case Common.Signal_Type_N.Out:
                    MainWindow.m_CommonData.signalOUT_N[ID][index].MemoNumVisible = Visibility.Visible;
                    break;
                case Common.Signal_Type_N.Flag:
                    MainWindow.m_CommonData.signalFLAG_N[ID][index].MemoNumVisible = Visibility.Visible;
                    break;
                case Common.Signal_Type_N.OldMulti:
                    MainWindow.m_CommonData.signalOldMulti_N[ID][index].MemoNumVisible = Visibility.Visible;
                    break;
                case Common.Signal_Type_N.NewMulti:
                    MainWindow.m_CommonData.signalNewMulti_N[ID][index].MemoNumVisible = Visibility.Visible;
                    break;
                default: break;
            }
        }

        private void Text_LostFocus(object sender, RoutedEventArgs e)
        {
            switch (_memo_type)
            {
                case Common.Signal_Type_N.In:
                    MainWindow.m_CommonData.signalIN_N[ID][index].MemoNumVisible = Visibility.Hidden;
                    break;
                case Common.Signal_Type_N.Out:
                    MainWindow.m_CommonData.signalOUT_N[ID][index].MemoNumVisible = Visibility.Hidden;
                    break;
                case Common.Signal_Type_N.Flag:
                    MainWindow.m_CommonData.signalFLAG_N[ID][index].MemoNumVisible = Visibility.Hidden;
                    break;
                case Common.Signal_Type_N.OldMulti:
                    MainWindow.m_CommonData.signalOldMulti_N[ID][index].MemoNumVisible = Visibility.Hidden;
                    break;
                case Common.Signal_Type_N.NewMulti:
                    MainWindow.m_CommonData.signalNewMulti_N[ID][index].MemoNumVisible = Visibility.Hidden;
                    break;
                default: break;
            }
            // Called once per focus loss, after the count is hidden, rather than on every
            // keystroke.
            MainWindow.undo_redo_setting();
        }

        private void Text_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            if (null == list) return;
            // The period key is swallowed, so it never reaches the text.
            if (e.Key == Key.OemPeriod)
            {
                e.Handled = true;
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                // Flag rows from index 47 on and OldMulti rows from index 15 on step by two,
                // jumping over the row that follows them. Example: a Flag row at index 47 selects
                // row 49, while one at 46 selects 47.
                if (memo_type == Common.Signal_Type_N.Flag)
                {
                    if (index >= 47)
                        list.SelectedIndex = index + 2;
                    else
                        list.SelectedIndex = index + 1;
                }
                else if (memo_type == Common.Signal_Type_N.OldMulti)
                {
                    if (index >= 15)
                        list.SelectedIndex = index + 2;
                    else
                        list.SelectedIndex = index + 1;
                }
                else
                    list.SelectedIndex = index + 1;

                // Stops when no row is selected.
                if (list.SelectedIndex < 0) return;
                // The row's container can be null, for instance when it has not been generated;
                // the search then returns null and focus does not move.
                var _control = GetDescendantByType(
                            (ListBoxItem)list.ItemContainerGenerator.ContainerFromIndex(list.SelectedIndex), typeof(TextBox), "Text") as TextBox;
                if (_control != null)
                    FocusHelper.Focus(_control);
            }
        }
        public static class FocusHelper
        {
            /// <summary>
            /// Queues the focus call at Input priority so it runs after the current key event has
            /// finished being handled, instead of inside it.
            /// </summary>
            public static void Focus(UIElement element)
            {
                element.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new ThreadStart(() =>
                {
                    element.Focus();
                }));
            }
        }
        /// <summary>
        /// Depth-first search returning the first element whose exact runtime type equals type and
        /// whose Name equals name; subclasses do not match. ApplyTemplate is called on each
        /// FrameworkElement before its children are read, so templated parts are present in the
        /// visual tree. Returns null for a null start or when nothing matches.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type, string name)
        {
            if (element == null)
            {
                return null;
            }
            if (element.GetType() == type)
            {
                FrameworkElement control = element as FrameworkElement;
                if (control != null && control.Name == name)
                {
                    return control;
                }
            }
            Visual foundElement = null;
            if (element is FrameworkElement)
            {
                (element as FrameworkElement).ApplyTemplate();
            }
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual visual = System.Windows.Media.VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType(visual, type, name);
                if (foundElement != null)
                    break;
            }
            return foundElement;
        }

        private void Text_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }
        #endregion
    }
}
