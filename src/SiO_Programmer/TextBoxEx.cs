/*
 * A text box that selects all of its text whenever it gains focus, and after each normal paint
 * draws a border over its whole window in a settable color and style. The constructor hooks the
 * Enter handler. WndProc lets the base control paint first, then draws the border through a window
 * device context taken from and returned to user32. Setting either border property invalidates the
 * control, so the next WM_PAINT draws with the new value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SiO_Programmer
{
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// Starts at the enum's default, ButtonBorderStyle.None, so no border is drawn until
        /// BorderStyle is set.
        /// </summary>
        private ButtonBorderStyle _borderStyle;
        private Color _borderColor = Color.Silver;

        public TextBoxEx() { Initialize(); }
        // =============================================================
        // 初期化
        // -------------------------------------------------------------
        public void Initialize()
        {
            Enter += new EventHandler(TextBoxEx_Enter);
        }
        // =============================================================
        // テキスト全選択
        // -------------------------------------------------------------
        private void TextBoxEx_Enter(object sender, EventArgs e)
        {
            SelectAll();
        }
        // =============================================================
        // オーバーライド
        // -------------------------------------------------------------
        protected override void WndProc(ref Message m)
        {
            // The base control paints first so that the border is drawn over its output rather
            // than being painted over by it.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                // GetWindowDC covers the whole window, including the non-client area, so the
                // rectangle from (0,0) with Width and Height reaches the outer edge.
                IntPtr hdc = GetWindowDC(Handle);
                try
                {
                    using (Graphics graphic = Graphics.FromHdc(hdc))
                    {
                        Rectangle rectangle = new Rectangle(0, 0, Width, Height);
                        ControlPaint.DrawBorder(graphic, rectangle, _borderColor, _borderStyle);
                    }
                }
                finally
                {
                    // Runs in finally so the device context is released even if drawing throws.
                    ReleaseDC(Handle, hdc);
                }
            }
        }
        private const int WM_PAINT = 0x000F;
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        // =============================================================
        // プロパティ
        // -------------------------------------------------------------
        [System.ComponentModel.Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            // Invalidate queues a repaint, whose WM_PAINT redraws the border in the new color.
            set { _borderColor = value; Invalidate(); }
        }
        [System.ComponentModel.Category("Appearance")]
        public ButtonBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Invalidate(); }
        }

    }
}
