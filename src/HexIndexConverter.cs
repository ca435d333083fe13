/*
 * One-way converter that maps a stored hex string to a combo-box index, using a hex start value
 * and a decimal count taken from the parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuadeTec
{
    /// <summary>
    /// 保存の16進（strWaitTime・strStatus）→ コンボの番号（parameter "先頭の値,個数"：その範囲は 1～、FE00 未満は 0、ほかは -1）
    /// </summary>
    public class HexIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string[] p = ((string)parameter).Split(',');
            int v, first = System.Convert.ToInt32(p[0], 16);
            if (!int.TryParse(value as string, NumberStyles.HexNumber, null, out v))
            {
                return -1;
            }
            // Parameter "10,5": first is 0x10 = 16 and the count is 5. Value "12" (18) lies in
            // 16..20 and gives 3, "05" gives 0, and "FE00" or anything above gives -1.
            return v >= first && v < first + int.Parse(p[1]) ? v - first + 1 : v < 0xFE00 ? 0 : -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
