/*
 * ComboBox subclass whose only change is to look up its default style by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    public class PulldownBox : ComboBox
    {
        static PulldownBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                   typeof(PulldownBox)
                 , new FrameworkPropertyMetadata(typeof(PulldownBox))
                );
        }
    }
}
