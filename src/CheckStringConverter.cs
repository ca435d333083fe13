/*
 * Converts a multiple-selection check string to a checkbox value and back: only the exact string
 * "1" reads as checked, and anything but true writes "0".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuadeTec
{
    /// <summary>
    /// 複数選択の check（"1" で選択）とチェックボックスの変換
    /// </summary>
    public class CheckStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as string) == "1";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as bool?) == true ? "1" : "0";
        }
    }
}
