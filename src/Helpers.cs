/*
 * Small shared helpers. One class carries a signal, its on/off text and a number to a selection
 * view. Another makes a deep copy by binary serialization. A third parses numbers written with
 * either decimal mark, and a disposable forces a garbage collection when it is disposed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace QuadeTec
{
    /// <summary>
    /// 信号選択画面に渡す信号と ON/OFF（ID: SiO の番号）
    /// </summary>
    public class SelItem
    {
        public CommonData.SignalItem signalitem { get; set; }
        public string onoff { get; set; }
        public int ID { get; set; }
        public System.Windows.Visibility oldMulti_Visible { get; set; }
    }

    public static class CopyHelper
    {
        /// <summary>
        /// 中身ごと複製する
        /// </summary>
        public static T DeepCopy<T>(T target)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, target);
                // The stream is rewound because deserializing from the end would find no data.
                // Every object in the graph must be serializable, or Serialize throws.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// 小数点が「,」の地域（フランス語など）でも「.」の数値を読む
    /// </summary>
    public static class Ex_France
    {
        public static bool TryParseFloat(string text, out double value)
        {
            // Null becomes an empty string and fails. "1,5" becomes "1.5" and gives 1.5 whatever
            // the current culture.
            return double.TryParse((text ?? "").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }

    /// <summary>
    /// 破棄のときに解放待ちのメモリを回収する
    /// </summary>
    public class GC_Class : IDisposable
    {
        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
