/*
 * Creates the 32 input cells on Load, numbers them, gives each button a one-bit hex tag and places
 * the cells in the vertical grid. DirectionChange later switches between two columns of 16 rows
 * and two rows of 16 columns. The event and memo methods walk panel1's children in creation order,
 * so index i is always input i + 1, and they do nothing before Load has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuadeTec
{
    public partial class TPInputs : UserControl
    {
        private enum Direction
        {
            Vertical,
            Horizontal
        }

        public TPInputs()
        {
            InitializeComponent();
        }

        private void TPInputs_Load(object sender, EventArgs e)
        {
            int buff1;
            int buff2;

            for (int i = 0; i < 32; i++)
            {
                TPInput tpInput  = new TPInput();
            
                tpInput.NameIn    = "TP_IN" + (i + 1).ToString();
                tpInput.InputText = "TP_IN" + (i + 1).ToString();
                tpInput.Number    = (i + 1).ToString();
                tpInput.CheckTagIn = i.ToString();

                this.panel1.Controls.Add(tpInput);
            }

            buff1 = 0;
            buff2 = 0;

            //タグ設定
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                TPInput tpInput = (TPInput)panel1.Controls[i];
                // Tags double from 1 and are written in hex: cell 5 gets 16, shown as "10". For
                // cell 32, doubling 2^30 wraps to int.MinValue in the default unchecked context,
                // and that prints as "80000000".
                if (i == 0)
                {
                    tpInput.TagIn = 1.ToString();
                    buff1 = 1;
                }
                else
                {
                    buff2 = buff1 * 2;
                    tpInput.TagIn = buff2.ToString("X");
                    buff1 = buff2;
                }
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
            int Coulm = 16;

            // This TPInput is created only to read the cell size, 91 x 46.
            TPInput buff = new TPInput();

            // With 32 cells the width is 32 / 16 * 91 = 182 and the height is 16 * 46 = 736, the
            // size tpInputs1 has in TPSetting.
            this.Width = (panel1.Controls.Count / Coulm) * buff.Width;
            this.Height = Coulm * buff.Height;
            buff.Dispose();

            int count = 0;

            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                buff = (TPInput)panel1.Controls[i];

                // Cells are placed in pairs. Each odd-numbered cell starts a new row at x 0 and
                // increments count, and the cell after it goes to x 91 on row count - 1, so cells
                // 3 and 4 both land at y 46.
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
            int Coulm = 16;

            TPInput buff = new TPInput();

            // This is the transpose of the vertical layout: 16 * 91 = 1456 wide and 32 / 16 * 46 =
            // 92 high, with the two cells of each pair stacked in one column.
            this.Width = Coulm * buff.Width;
            this.Height = (panel1.Controls.Count / Coulm) * buff.Height;
            buff.Dispose();

            int count = 0;

            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                buff = (TPInput)panel1.Controls[i];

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

        #region 個別メソッド
        /// <summary>
        /// These three methods give every cell the same handler, so its sender is the check box or
        /// button of whichever cell raised the event.
        /// </summary>
        public void CheckChangeEventIn(EventHandler eventHandler)
        {
            for (int i = 0; i < panel1.Controls.Count; i++)
                ((TPInput)panel1.Controls[i]).CheckChange = eventHandler;
        }

        public void DownEventIn(MouseEventHandler mouseEventHandler)
        {
            for (int i = 0; i < panel1.Controls.Count; i++)
                ((TPInput)panel1.Controls[i]).DownEvent = mouseEventHandler;
        }

        public void UpEventIn(MouseEventHandler mouseEventHandler)
        {
            for (int i = 0; i < panel1.Controls.Count; i++)
                ((TPInput)panel1.Controls[i]).UpEvent = mouseEventHandler;
        }

        /// <summary>
        /// Memo needs at least one entry per cell, indexed from 0. Only an entry that is exactly ""
        /// falls back to Name plus the one-based number, so Name "TP_IN" gives "TP_IN3" for cell 3.
        /// </summary>
        public void MemoIn(List<string>Memo,string Name)
        {
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                TPInput txt = (TPInput)panel1.Controls[i];

                txt.Number = (i + 1).ToString();
                if (Memo[i] != "")
                {
                    txt.InputText = Memo[i];

                }
                else
                    txt.InputText = Name + (i + 1).ToString();
            }

        }
        #endregion

        #endregion

    }//class    TPInputs : UserControl
}//namespace QuadeTec
