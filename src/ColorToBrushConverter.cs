/*
 * Turns an int state into a brush for one-way binding. A value of 1 gives an opaque gray of
 * 64,64,64, and 0 gives a lighter gray of 166,166,166. Any other number gets the same brush as 1.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace QuadeTec
{
    [ValueConversion(typeof(Int32), typeof(Color))]
    public class ColorToBrushConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The boxed value must be an int; parameter and culture are ignored.
            int onoff = (int)value;
            if(onoff == 1)  //ON
            {
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 64, 64, 64));
                
            }else if(onoff == 0)   //OFF
            {
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 166, 166, 166));
            }
            else                 //規定以上の数字
            {
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 64, 64, 64));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported, so bindings using this converter can only run one
            // way.
            throw new NotSupportedException();
        }
    }
}
