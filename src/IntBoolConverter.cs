/*
 * Two-way converter between a 0/1 setting and a checkbox; the parameter names the value that means
 * checked.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuadeTec
{
    /// <summary>
    /// 0/1 の設定 ⇔ チェック（parameter: チェックのときの値）
    /// </summary>
    public class IntBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int p = int.Parse(parameter.ToString());
            // With parameter "0", a checked box stores 0 and an unchecked one stores 1.
            return (bool)value ? p : 1 - p;
        }
    }
}
