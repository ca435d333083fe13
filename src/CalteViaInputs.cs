/*
 * Groups two input slots in a rounded box under a caption label. On load it gives each slot a
 * button name, a one-based button tag and a zero-based check tag. The host then fills captions
 * with MemoIn and picks a layout with DirectionChange. It wires events in two steps: first it
 * stores a handler through a property, then it calls the matching method to attach that handler to
 * every slot. Every method walks the group's children in order and casts each one to CalteViaInput, so
 * the group must hold only slots.
 */
namespace QuadeTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CalteViaInputs : UserControl
    {
        private EventHandler ChangeEventHandler;
        /// <summary>
        /// DirectionChange compares plain ints against these, so 0 is Vertical and 1 is Horizontal;
        /// any other number leaves the layout as it is.
        /// </summary>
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
        private RoundGroupBox CalteViaInGroup;
        private CalteViaInput calteViaInput1;
        private Label lbl;
        /// <summary>
        /// Handlers stay here until DownEvent or UpEvent attaches them; replacing them afterwards
        /// does not change slots that are already wired.
        /// </summary>
        private MouseEventHandler MouseDownEvent;
        private MouseEventHandler MouseUpEvent;
        private CalteViaInput calteViaInput2;

        public CalteViaInputs()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs on first load and overwrites the tag "1" that InitializeComponent gives both slots,
        /// yielding names btnMINBC1 and btnMINBC2, button tags "1" and "2", and check tags "0" and
        /// "1".
        /// </summary>
        private void CalteViaInputs_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                CalteViaInput input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                input.NameIn = "btnMINBC" + (i + 1).ToString();
                input.TagIn = (i + 1).ToString();
                input.CheckTagIn = i.ToString();
            }
        }

        /// <summary>
        /// Memo needs at least one entry per slot, or the indexing throws. An empty entry falls
        /// back to Name plus the one-based index, so Name "IN" gives "IN2" for the second slot.
        /// </summary>
        public void MemoIn(System.Collections.Generic.List<string> Memo, string Name)
        {
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                CalteViaInput input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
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
        /// A new CalteViaInput is built only to read the slot size. At 91x46 the group becomes 91*2+5 =
        /// 187 wide and (2/2)*46+5 = 51 high.
        /// </summary>
        private void VerticalPlace()
        {
            CalteViaInput input = new CalteViaInput();

            this.CalteViaInGroup.Width = (input.Width * 2) + 5;
            // Y軸の設定
            this.CalteViaInGroup.Height = (this.CalteViaInGroup.Controls.Count / 2) * input.Height + 5;
            input.Dispose();
            //////// ラベルの場所        
            this.lbl.Location = new Point(26, 0);
            ////////　グループ場所
            this.CalteViaInGroup.Location = new Point(3, 12);

            ////////　大枠
            this.Width = this.CalteViaInGroup.Right;
            // The control's size is taken from the group's edges, so the group must be sized and
            // placed before this.
            this.Height = this.CalteViaInGroup.Bottom;

            ////// ボタン
            int Column = 0;
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                // Even indices start a row at x 0 and advance Column, and odd indices sit at x 91
                // on that row, so slot 1 lands at (0,5) and slot 2 at (91,5).
                if (((i + 1) % 2) == 1)
                {
                    input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                    input.Location = new Point(0, (Column * input.Height) + 5);
                    Column++;
                }
                else
                {
                    input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                    input.Location = new Point(91, (((Column) - 1) * input.Height) + 5);
                }
            }
        }

        /// <summary>
        /// Stacks the two slots in one column. The group is (2/2)*91 = 91 wide and 46*2+5 = 97
        /// high. The label moves to y 97/2-33 = 15, and the group starts 5 pixels right of the
        /// label.
        /// </summary>
        private void HorizontalPlace()
        {
            CalteViaInput input = new CalteViaInput();
            this.CalteViaInGroup.Width = (this.CalteViaInGroup.Controls.Count / 2) * input.Width;
            this.CalteViaInGroup.Height = (input.Height * 2) + 5;
            input.Dispose();
            //////// ラベルの場所        
            this.lbl.Location = new Point(0, (this.CalteViaInGroup.Height / 2) - 33);
            ////////　グループ場所
            this.CalteViaInGroup.Top = 0;
            this.CalteViaInGroup.Left = this.lbl.Right + 5;

            ////////　大枠
            this.Width = this.CalteViaInGroup.Right;
            this.Height = this.CalteViaInGroup.Bottom;

            ////// ボタン
            int Column = 0;
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                // Slot 1 lands at (0,5) and slot 2 at (0,50).
                if (((i + 1) % 2) == 1)
                {
                    input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                    input.Location = new Point(Column * input.Width, 5);
                    Column++;
                }
                else
                {
                    input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                    input.Location = new Point((Column - 1) * input.Width, 50);
                }
            }
        }

        /// <summary>
        /// Uses whatever DownEventIn stored, so set that first; each call attaches the handler to
        /// the slots again.
        /// </summary>
        public void DownEvent()
        {
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                CalteViaInput input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                input.DownEventIn(MouseDownEvent);
            }
        }

        public void UpEvent()
        {
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                CalteViaInput input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                input.UpEventIn(MouseUpEvent);
            }
        }

        public void ChangeEvent()
        {
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                CalteViaInput input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                input.ChangeEventIn(this.ChangeEventHandler);
            }
        }

        public MouseEventHandler DownEventIn
        {
            set
            {
                this.MouseDownEvent = value;
            }
        }

        public MouseEventHandler UpEventIn
        {
            set
            {
                this.MouseUpEvent = value;
            }
        }

        public EventHandler ChangeEventIn
        {
            set
            {
                this.ChangeEventHandler = value;
            }
        }

        /// <summary>
        /// CheckData needs one value per slot in group order; each change raises the wired
        /// CheckedChanged handler.
        /// </summary>
        public void CheckChange(bool[] CheckData)
        {
            for (int i = 0; i < this.CalteViaInGroup.Controls.Count; i++)
            {
                CalteViaInput input = (CalteViaInput)this.CalteViaInGroup.Controls[i];
                input.CheckChange = CheckData[i];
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
            this.lbl = new Label();
            this.CalteViaInGroup = new RoundGroupBox();
            this.calteViaInput1 = new CalteViaInput();
            this.calteViaInput2 = new CalteViaInput();
            this.CalteViaInGroup.SuspendLayout();
            base.SuspendLayout();

            this.lbl.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.lbl.Location = new Point(26, 6);
            this.lbl.Name = "lbl";
            this.lbl.Size = new Size(0x30, 15);
            this.lbl.TabIndex = 0;
            this.lbl.Text = "CalteVia-IN";
            this.CalteViaInGroup.BackColor = Color.Transparent;
            this.CalteViaInGroup.ConerColor = Color.DarkGray;
            this.CalteViaInGroup.Controls.Add(this.calteViaInput1);
            this.CalteViaInGroup.Controls.Add(this.calteViaInput2);
            this.CalteViaInGroup.CornerR = 5;
            this.CalteViaInGroup.InnerColor = SystemColors.Window;
            this.CalteViaInGroup.Location = new Point(3, 12);
            this.CalteViaInGroup.Margin = new Padding(3, 4, 3, 4);
            this.CalteViaInGroup.Name = "CalteViaInGroup";
            this.CalteViaInGroup.Padding = new Padding(5);
            this.CalteViaInGroup.PenWidth = 1;
            this.CalteViaInGroup.Size = new Size(0x60, 0x65);
            this.CalteViaInGroup.TabIndex = 0x167;
            this.calteViaInput1.Location = new Point(5, 12);
            this.calteViaInput1.Name = "calteViaInput1";
            this.calteViaInput1.Size = new Size(0x5b, 0x2e);
            this.calteViaInput1.TabIndex = 0;
            this.calteViaInput1.Tag = "";
            this.calteViaInput1.TagIn = "1";
            this.calteViaInput2.Location = new Point(5, 0x37);
            this.calteViaInput2.Name = "calteViaInput2";
            this.calteViaInput2.Size = new Size(0x5b, 0x2e);
            this.calteViaInput2.TabIndex = 1;
            this.calteViaInput2.TagIn = "1";
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoSize = true;
            base.Controls.Add(this.lbl);
            base.Controls.Add(this.CalteViaInGroup);
            base.Name = "CalteViaInputs";
            base.Size = new Size(0x69, 0x75);
            base.Load += new EventHandler(this.CalteViaInputs_Load);
            this.CalteViaInGroup.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        
    }
}
