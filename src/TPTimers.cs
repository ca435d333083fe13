/*
 * Creates 16 numbered timer cells on Load and lays them out in pairs, like the input grid, but
 * with 8 rows or columns instead of 16. DirectionChange chooses between the two layouts for the
 * values 0 and 1 and ignores any other value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuadeTec
{
    public partial class TPTimers : UserControl
    {
        private enum Direction
        {
            Vertical,
            Horizontal
        }

        public TPTimers()
        {
            InitializeComponent();
        }

        private void TPTimers_Load(object sender, EventArgs e)
        {
            // Only the label number is set here, so each cell keeps the designer's "0.0" value.
            for (int i = 0; i < 16; i++)
            {
                TPTimer tpTimer = new TPTimer();

                tpTimer.Number = (i + 1).ToString();
                this.panel1.Controls.Add(tpTimer);
            }

            VerticalPlace();
        }

        #region メソッド

        #region 常設メソッド
        public void DirectionChange(int Dire)
        {

            if (Dire == (int)Direction.Vertical)
            {
                VerticalPlace();
            }

            if (Dire == (int)Direction.Horizontal)
            {
                HorizontalPlace();
            }
        }

        private void VerticalPlace()
        {
            int Coulm = 8;

            TPTimer buff = new TPTimer();

            // The grid is 16 / 8 * 91 = 182 wide and 8 * 46 = 368 high, matching tpTimers1's size
            // in TPSetting.
            this.Width = (panel1.Controls.Count / Coulm) * buff.Width;
            this.Height = Coulm * buff.Height;
            buff.Dispose();

            int count = 0;

            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                buff = (TPTimer)panel1.Controls[i];

                // Timer 1 goes to (0, 0) and timer 2 beside it at (91, 0). Timer 15 starts row 8
                // at y 322, and timer 16 sits at (91, 322).
                if ((i + 1) % 2 == 1)
                {
                    buff.Location = new Point(0, count * buff.Height);
                    count++;
                }
                else
                {
                    buff.Location = new Point(buff.Width, ((count - 1) % Coulm) * buff.Height);
                }

            }
        }

        private void HorizontalPlace()
        {
            int Coulm = 8;

            TPTimer buff = new TPTimer();

            // The grid is 8 * 91 = 728 wide and 16 / 8 * 46 = 92 high. Timer 3 sits at (91, 0) and
            // timer 4 below it at (91, 46).
            this.Width = Coulm * buff.Width;
            this.Height = (panel1.Controls.Count / Coulm) * buff.Height;
            buff.Dispose();

            int count = 0;

            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                buff = (TPTimer)panel1.Controls[i];

                if ((i + 1) % 2 == 1)
                {
                    buff.Location = new Point(count * buff.Width, 0);
                    count++;
                }
                else
                {
                    buff.Location = new Point(((count - 1) % Coulm) * buff.Width, buff.Height);
                }

            }
        }
        #endregion

        #endregion

    }//class TPTimers : UserControl
}//namespace QuadeTec
