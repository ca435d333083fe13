/*
 * Builds sixteen input slots at load time inside a docked panel and gives each one a caption, a
 * number, a button name, a check tag and a button tag. Until Load runs the panel is empty, so
 * MemoIn, DirectionChange and the event methods do nothing when called earlier. Layout packs the
 * slots in pairs, eight pairs deep, either as two columns or as two rows. A handler is wired by
 * storing it through DownEvent, UpEvent or CheckChangeEvent and then calling the matching In
 * method.
 */
namespace QuadeTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class N1Inputs : UserControl
    {
        private enum Direction : int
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
        private System.ComponentModel.IContainer components;
        private Panel InputPanel;
        private MouseEventHandler DownEventHandler;
        private MouseEventHandler UpEventHandler;
        private EventHandler CheckChangeEventHandler;

        public N1Inputs()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Names use two digits, btnINCB01 to btnINCB16, while check tags run 0 to 15 and captions
        /// IN1 to IN16.
        /// </summary>
        private void N1Inputs_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < 0x10; i++)
            {
                N1Input input = new N1Input();
                input.InputText = "IN" + (i + 1).ToString();
                input.Number = (i + 1).ToString();
                input.NameIn = "btnINCB" + (i + 1).ToString("D2");
                input.CheckTagIn = i.ToString();
                this.InputPanel.Controls.Add(input);
            }

            // Each tag comes from the previous one: it doubles, except that 8, 80 and 800 step to
            // 10, 100 and 1000. The sixteen tags are 1, 2, 4, 8, 10, 20, 40, 80, 100, 200, 400,
            // 800, 1000, 2000, 4000, 8000.
            int Num = 0;
            for (int i = 0; i < this.InputPanel.Controls.Count; i++)
            {
                N1Input input = (N1Input)this.InputPanel.Controls[i];
                if (i == 0)
                {
                    input.TagIn = 1.ToString();
                }
                else if (Num == 8)
                {
                    input.TagIn = (Num + 2).ToString();
                }
                else if (Num == 80)
                {
                    input.TagIn = (Num + 20).ToString();
                }
                else if (Num == 800)
                {
                    input.TagIn = (Num + 200).ToString();
                }
                else
                {
                    input.TagIn = (Num * 2).ToString();
                }
                // Reads back the tag just written so the next slot derives its tag from this one.
                Num = int.Parse(input.TagIn);
            }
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
        /// The new instance only supplies the cell size. At the 94x51 size set in
        /// InitializeComponent, sixteen slots give (16/8)*94 = 188 by 8*51 = 408.
        /// </summary>
        private void VerticalPlace()
        {
            int Num = 8;
            N1Input Input = new N1Input();

            // X軸の設定
            this.Width = (this.InputPanel.Controls.Count / Num) * Input.Width;
            // Y軸の設定
            this.Height = Num * Input.Height;
            Input.Dispose();

            int Column = 0;
            for (int i = 0; i < this.InputPanel.Controls.Count; i++)
            {
                Input = (N1Input)this.InputPanel.Controls[i];
                // Even indices open a row in the left column and odd ones sit to the right on that
                // row, so IN1 and IN2 share row 0 and IN15 and IN16 share row 7.
                if (((i + 1) % 2) == 1)
                {
                    Input.Location = new Point(0, Column * Input.Height);
                    Column++;
                }
                else
                {
                    Input.Location = new Point(Input.Width, ((Column - 1) % Num) * Input.Height);
                }
            }
        }

        /// <summary>
        /// Transposed layout: 8*94 = 752 wide and (16/8)*51 = 102 high, with IN1 above IN2, IN3
        /// above IN4, and so on.
        /// </summary>
        private void HorizontalPlace()
        {
            int Num = 8;
            N1Input Input = new N1Input();

            // X軸の設定
            this.Width = Num * Input.Width;
            // Y軸の設定
            this.Height = (this.InputPanel.Controls.Count / Num) * Input.Height;
            Input.Dispose();

            int Column = 0;
            for (int i = 0; i < this.InputPanel.Controls.Count; i++)
            {
                Input = (N1Input)this.InputPanel.Controls[i];
                if (((i + 1) % 2) == 1)
                {
                    Input.Location = new Point(Column * Input.Width, 0);
                    Column++;
                }
                else
                {
                    Input.Location = new Point(((Column - 1) % Num) * Input.Width, Input.Height);
                }
            }
        }

        /// <summary>
        /// Once loaded, Memo must hold sixteen entries; an empty entry becomes Name plus the
        /// one-based index.
        /// </summary>
        public void MemoIn(System.Collections.Generic.List<string> Memo, string Name)
        {
            for (int i = 0; i < this.InputPanel.Controls.Count; i++)
            {
                N1Input input = (N1Input)this.InputPanel.Controls[i];
                input.Number = (i + 1).ToString();
                if (Memo[i] != "")
                {
                    input.InputText = Memo[i];
                }
                else
                {
                    input.InputText = Name + (i + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Attaches the handler stored by DownEvent; each call adds it to every slot again.
        /// </summary>
        public void DownEventIn()
        {
            for (int i = 0; i < this.InputPanel.Controls.Count; i++)
            {
                N1Input input = (N1Input)this.InputPanel.Controls[i];
                input.DownEventIn(this.DownEventHandler);
            }
        }

        public void UpEventIn()
        {
            for (int i = 0; i < this.InputPanel.Controls.Count; i++)
            {
                N1Input input = (N1Input)this.InputPanel.Controls[i];
                input.UpEventIn(this.UpEventHandler);
            }
        }

        public void ChechChangeEventIn()
        {
            for (int i = 0; i < this.InputPanel.Controls.Count; i++)
            {
                N1Input input = (N1Input)this.InputPanel.Controls[i];
                input.ChangeEventIn(this.CheckChangeEventHandler);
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
            this.InputPanel = new Panel();
            base.SuspendLayout();
            this.InputPanel.Dock = DockStyle.Fill;
            this.InputPanel.Location = new Point(0, 0);
            this.InputPanel.Name = "InputPanel";
            this.InputPanel.Size = new Size(0xbe, 0x197);
            this.InputPanel.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.InputPanel);
            base.Name = "N1Inputs";
            base.Size = new Size(0xbe, 0x197);
            base.Load += new EventHandler(this.N1Inputs_Load);
            base.ResumeLayout(false);
        }

        

        public MouseEventHandler DownEvent
        {
            set
            {
                this.DownEventHandler = value;
            }
        }

        public MouseEventHandler UpEvent
        {
            set
            {
                this.UpEventHandler = value;
            }
        }

        public EventHandler CheckChangeEvent
        {
            set
            {
                this.CheckChangeEventHandler = value;
            }
        }
    }
}
