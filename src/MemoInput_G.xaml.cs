/*
 * Keeps one signal's memo box in sync with the shared signal tables and moves focus down the list
 * on Enter or Tab. Each text change copies the text and its length into the row found from the
 * bound SignalItem, while the focus handlers show and hide the length counter on the row chosen by
 * memo_type and index, so both must point at the same row. Leaving the box cuts the text to 16
 * characters, which raises TextChanged again, then calls the undo/redo hook. Key navigation needs
 * list to be set and uses GetDescendantByType and FocusHelper to reach and focus the next row's
 * box.
 */
using static QuadeTec.CommonData;
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QuadeTec
{
    /// <summary>
    /// MemoInput_G.xaml に対する相互作用ロジック
    /// </summary>
    public partial class MemoInput_G : UserControl
    {
        /// <summary>
        /// Position of this row in the signal array chosen by memo_type; the focus handlers index
        /// with it, and Enter/Tab derives the next list selection from it.
        /// </summary>
        private int _index;
        public int index { get { return _index; } set { _index = value; } }

        private Common.Signal_Type_G _memo_type;
        public Common.Signal_Type_G memo_type { get { return _memo_type; } set { _memo_type = value; } }

        /// <summary>
        /// ListBox holding the rows; while it is null, KeyDown does nothing at all, including the
        /// period suppression.
        /// </summary>
        private ListBox _list;
        public ListBox list { get { return _list; } set { _list = value; } }

        public MemoInput_G()
        {
            this.InitializeComponent();

        }

        public static class FocusHelper
        {
            /// <summary>
            /// Queues the Focus call on the element's dispatcher at Input priority, so it runs
            /// after the current key handler returns instead of inside it.
            /// </summary>
            public static void Focus(UIElement element)
            {
                element.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, (ThreadStart)(() =>
                {
                    element.Focus();
                }));
            }
        }


        private void Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox text = (TextBox)sender;
            var data = (CommonData.SignalItem)text.DataContext;

            // Example: a name such as "ID.12 GFLAG" loses its digits to "ID. GFLAG", then its "ID.
            // " prefix to "GFLAG", which picks the case below.
            string strName = System.Text.RegularExpressions.Regex.Replace(data.strName_origin, "[0-9]", ""); //数値はすべて空白に()
            strName = strName.Replace("ID. ", "");
            // strNo is one-based, so "1" maps to element 0 of the arrays.
            int idx = Convert.ToInt32(data.strNo) - 1;
            // A name matching no case leaves every array untouched.
            switch (strName)
            {
                case "CalteVia_IN":
                    MainWindow.m_CommonData.signalIN_G[idx].Set_strMemo(text.Text);
                    MainWindow.m_CommonData.signalIN_G[idx].MemoNum = text.Text.Length;
                    break;
                case "CalteVia_OUT":
                    MainWindow.m_CommonData.viewItems_OUT_G[idx].Set_strMemo(text.Text);
                    MainWindow.m_CommonData.signalOUT_G[idx].MemoNum = text.Text.Length;
                    break;
                case "GFLAG":
                    MainWindow.m_CommonData.viewItems_GFLAG_G[idx].Set_strMemo(text.Text);
                    MainWindow.m_CommonData.signalGFLAG_G[idx].MemoNum = text.Text.Length;
                    break;
                case "TP_IN":
                    MainWindow.m_CommonData.viewItems_TP_G[idx].Set_strMemo(text.Text);
                    MainWindow.m_CommonData.signalTP_G[idx].MemoNum = text.Text.Length;
                    break;
                case "Ether":
                    MainWindow.m_CommonData.viewItems_Ether_G[idx].Set_strMemo(text.Text);
                    MainWindow.m_CommonData.signalEther_G[idx].MemoNum = text.Text.Length;
                    break;
                case "CalteVia_New_Multi":
                    MainWindow.m_CommonData.viewItems_N_Multi_G[idx].Set_strMemo(text.Text);
                    MainWindow.m_CommonData.signalNewMulti_G[idx].MemoNum = text.Text.Length;
                    break;
                case "CalteVia_Old_Multi":
                    MainWindow.m_CommonData.viewItems_O_Multi_G[idx].Set_strMemo(text.Text);
                    MainWindow.m_CommonData.signalOldMulti_G[idx].MemoNum = text.Text.Length;
                    break;

            }
        }

        private void Text_GotFocus(object sender, RoutedEventArgs e)
        {

            // Shows the character counter for this row; the XAML binds the counter's Visibility to
            // MemoNumVisible.
            switch (memo_type)
            {
                case Common.Signal_Type_G.In:
                    MainWindow.m_CommonData.signalIN_G[index].MemoNumVisible = System.Windows.Visibility.Visible;
                    break;
                case Common.Signal_Type_G.Out:
                    MainWindow.m_CommonData.signalOUT_G[index].MemoNumVisible = System.Windows.Visibility.Visible;
                    break;
                case Common.Signal_Type_G.Gflag:
                    MainWindow.m_CommonData.signalGFLAG_G[index].MemoNumVisible = System.Windows.Visibility.Visible;
                    break;
                case Common.Signal_Type_G.Tp:
                    MainWindow.m_CommonData.signalTP_G[index].MemoNumVisible = System.Windows.Visibility.Visible;
                    break;
                case Common.Signal_Type_G.Ether:
                    MainWindow.m_CommonData.signalEther_G[index].MemoNumVisible = System.Windows.Visibility.Visible;
                    break;
                case Common.Signal_Type_G.OldMulti:
                    MainWindow.m_CommonData.signalOldMulti_G[index].MemoNumVisible = System.Windows.Visibility.Visible;
                    break;
                case Common.Signal_Type_G.NewMulti:
                    MainWindow.m_CommonData.signalNewMulti_G[index].MemoNumVisible = System.Windows.Visibility.Visible;
                    break;
            }
        }

        private void Text_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox text = (TextBox)sender;
            // Only longer text is cut, e.g. 20 characters become the first 16; assigning Text
            // raises TextChanged, so the stored memo and count follow the cut text.
            if (text.Text.Length > 16)
            {
                text.Text = text.Text.Substring(0, 16);
            }
            switch (memo_type)
            {
                case Common.Signal_Type_G.In:
                    // Hidden rather than Collapsed keeps the counter's column width, so the row
                    // layout does not shift when focus leaves.
                    MainWindow.m_CommonData.signalIN_G[index].MemoNumVisible = System.Windows.Visibility.Hidden;
                    break;
                case Common.Signal_Type_G.Out:
                    MainWindow.m_CommonData.signalOUT_G[index].MemoNumVisible = System.Windows.Visibility.Hidden;
                    break;
                case Common.Signal_Type_G.Gflag:
                    MainWindow.m_CommonData.signalGFLAG_G[index].MemoNumVisible = System.Windows.Visibility.Hidden;
                    break;
                case Common.Signal_Type_G.Tp:
                    MainWindow.m_CommonData.signalTP_G[index].MemoNumVisible = System.Windows.Visibility.Hidden;
                    break;
                case Common.Signal_Type_G.Ether:
                    MainWindow.m_CommonData.signalEther_G[index].MemoNumVisible = System.Windows.Visibility.Hidden;
                    break;
                case Common.Signal_Type_G.OldMulti:
                    MainWindow.m_CommonData.signalOldMulti_G[index].MemoNumVisible = System.Windows.Visibility.Hidden;
                    break;
                case Common.Signal_Type_G.NewMulti:
                    MainWindow.m_CommonData.signalNewMulti_G[index].MemoNumVisible = System.Windows.Visibility.Hidden;
                    break;
            }
            // Runs after the cut and the TextChanged it raises, so whatever this call reads
            // already holds the final text.
            MainWindow.undo_redo_setting();

        }

        private void Text_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox text = (TextBox)sender;
            if (list == null)
            {
                return;
            }

            // Marking the period key handled keeps that character out of the memo.
            if (e.Key == Key.OemPeriod)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                if (memo_type == Common.Signal_Type_G.Gflag)
                {
                    // From index 47 on, the selection jumps two rows, e.g. 47 selects 49, so row
                    // 48 is never reached by Enter or Tab; below 47 it moves one row.
                    if (index >= 47)
                    {
                        list.SelectedIndex = index + 2;
                    }
                    else
                    {
                        list.SelectedIndex = index + 1;
                    }
                }else if (memo_type == Common.Signal_Type_G.OldMulti)
                {
                    // Same skip for this type starting at 15: index 15 selects 17.
                    if (index >= 15)
                    {
                        list.SelectedIndex = index + 2;
                    }
                    else
                    {
                        list.SelectedIndex = index + 1;
                    }
                }else
               {
                    list.SelectedIndex = index + 1;
                }
     
                // If the selection ends up negative, no row is focused.
                if (list.SelectedIndex < 0)
                {
                    return;
                }
                // ContainerFromIndex can give null when the row has no container yet;
                // GetDescendantByType then returns null, and focus stays where it is.
                var tbox = ((GetDescendantByType((ListBoxItem)list.ItemContainerGenerator.ContainerFromIndex(list.SelectedIndex), typeof(TextBox), "Text")) as TextBox);
                if (tbox != null)
                {
                    FocusHelper.Focus(tbox);
                }
            }
        }
        /// <summary>
        /// Depth-first search that returns the first visual whose runtime type equals type exactly
        /// (subclasses do not match) and whose Name equals name, or null if none exists.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type, string name)
        {
            if (element == null)
            {
                return null;
            }
            // A type match with the wrong name is not returned, but its children are still
            // searched.
            if (element.GetType() == type)
            {
                FrameworkElement elem = element as FrameworkElement;
                if (elem != null && elem.Name == name)
                {
                    return element;
                }
            }
            Visual foundElement = null;
            // Applying the template first builds templated children that may not exist yet, so the
            // child count below includes them.
            if (element is FrameworkElement)
            {
                (element as FrameworkElement).ApplyTemplate();
            }
            // The loop stops at the first child subtree that yields a match, so earlier children
            // win over later ones.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual visual = VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType(visual, type, name);
                if (foundElement != null)
                {
                    break;
                }
            }
            return foundElement;
        }

        void Text_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {

        }
    }
}
