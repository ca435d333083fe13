/*
 * Creates sixteen counters numbered 1 to 16 on load and arranges them in pairs, eight pairs deep.
 * They form two columns by default, or two rows through DirectionChange. Each counter reports its
 * own value changes to the form, so this control only creates the counters and places them.
 */
namespace QuadeTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class TPCounters : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;

        public TPCounters()
        {
            this.InitializeComponent();
        }

        private void TPCounters_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < 0x10; i++)
            {
                TPCounter counter = new TPCounter();
                counter.Number = (i + 1).ToString();
                this.panel1.Controls.Add(counter);
            }
            // Load applies the vertical layout itself; calling DirectionChange before Load finds
            // an empty panel and sizes the control to zero.
            this.VerticalPlace();
        }

        public void DirectionChange(int Dire)
        {
            if (Dire == (int)Direction.Vertical)
            {
                this.VerticalPlace();
            }
            if (Dire == (int)Direction.Horizontal)
            {
                this.HorizontalPlace();
            }
        }

        /// <summary>
        /// With each counter fixed at 91x46 this gives (16/8)*91 = 182 by 8*46 = 368. Counters 1
        /// and 2 share the top row and counters 15 and 16 share the bottom row.
        /// </summary>
        private void VerticalPlace()
        {
            int Num = 8;
            TPCounter Counter = new TPCounter();

            // X軸の設定
            this.Width = (this.panel1.Controls.Count / Num) * Counter.Width;
            // Y軸の設定
            this.Height = Num * Counter.Height;
            Counter.Dispose();

            int Column = 0;
            for (int i = 0; i < this.panel1.Controls.Count; i++)
            {
                Counter = (TPCounter)this.panel1.Controls[i];
                if (((i + 1) % 2) == 1)
                {
                    Counter.Location = new Point(0, Column * Counter.Height);
                    Column++;
                }
                else
                {
                    Counter.Location = new Point(Counter.Width, ((Column - 1) % Num) * Counter.Height);
                }
            }
        }

        /// <summary>
        /// Gives 8*91 = 728 by (16/8)*46 = 92: odd-numbered counters form the top row and each
        /// even-numbered one sits directly below its predecessor.
        /// </summary>
        private void HorizontalPlace()
        {
            int Num = 8;
            TPCounter Counter = new TPCounter();

            // X軸の設定
            this.Width = Num * Counter.Width;
            // Y軸の設定
            this.Height = (this.panel1.Controls.Count / Num) * Counter.Height;
            Counter.Dispose();

            int Column = 0;
            for (int i = 0; i < this.panel1.Controls.Count; i++)
            {
                Counter = (TPCounter)this.panel1.Controls[i];
                if (((i + 1) % 2) == 1)
                {
                    Counter.Location = new Point(Column * Counter.Width, 0);
                    Column++;
                }
                else
                {
                    Counter.Location = new Point(((Column - 1) % Num) * Counter.Width, Counter.Height);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            base.SuspendLayout();
            this.panel1.BackColor = Color.White;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0xbb, 0x163);
            this.panel1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel1);
            base.Name = "TPCounters";
            base.Size = new Size(0xbb, 0x163);
            base.Load += new EventHandler(this.TPCounters_Load);
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Vertical is 0 and Horizontal is 1, matching the ints DirectionChange compares against;
        /// any other value changes nothing.
        /// </summary>
        private enum Direction
        {
            /// <summary>
            /// 縦型
            /// </summary>
            Vertical,
            /// <summary>
            /// 横型
            /// </summary>
            Horizontal
        }
    }
}
