/*
 * Templated control carrying one int dependency property, ItemNum, for its template and bindings
 * to use.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    public class Multi_Select_List : Control
    {
        public static readonly DependencyProperty ItemNoProperty;

        static Multi_Select_List()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Multi_Select_List), new FrameworkPropertyMetadata(typeof(Multi_Select_List)));
            // Registered under the name ItemNum to match the wrapper property; with no metadata
            // its default is 0.
            ItemNoProperty =
    DependencyProperty.Register("ItemNum", typeof(int), typeof(Multi_Select_List));

        }

        public int ItemNum
        {
            get { return (int)this.GetValue(ItemNoProperty); }
            set { this.SetValue(ItemNoProperty, value); }
        }
    }
}
