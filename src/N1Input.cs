/*
 * Holds one numbered input slot for the sixteen-slot grid: a rounded button with a settable
 * caption, a number label, and a button-style checkbox with a resource image. The grid sets its
 * name, tags and caption through write-only properties and attaches the host's handlers to the
 * button and checkbox.
 */
namespace QuadeTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class N1Input : UserControl
    {
        private CheckBox check;
        private System.ComponentModel.IContainer components;
        private RoundButtonCenter btnInput;
        private Label lbl01;

        public N1Input()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Every call adds the handler once more, so repeated wiring makes it fire repeatedly per
        /// press.
        /// </summary>
        public void DownEventIn(MouseEventHandler mouseEventHandler)
        {
            this.btnInput.MouseDown += mouseEventHandler;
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
            this.lbl01 = new Label();
            this.btnInput = new RoundButtonCenter();
            this.check = new CheckBox();
            base.SuspendLayout();
            this.lbl01.AutoSize = true;
            this.lbl01.Cursor = Cursors.Arrow;
            this.lbl01.Font = new System.Drawing.Font("Meiryo UI", 7F);
            this.lbl01.Location = new Point(1, 4);
            this.lbl01.Name = "lbl01";
            this.lbl01.Size = new Size(13, 13);
            this.lbl01.TabIndex = 0x177;
            this.lbl01.Text = "1";
            this.btnInput.BackColor = Color.Transparent;
            this.btnInput.BorderColor = Color.Transparent;
            this.btnInput.ButtonText = "IN";
            this.btnInput.CornerR = 5;
            this.btnInput.Cursor = Cursors.Hand;
            this.btnInput.FocusColor = Color.Transparent;
            this.btnInput.Font = new System.Drawing.Font("Meiryo UI", 8F);
            this.btnInput.HighLightColor = Color.FromArgb(224, 224, 224);
            this.btnInput.Location = new Point(6, 7);
            this.btnInput.Margin = new Padding(3, 4, 3, 4);
            this.btnInput.Name = "btnInput";
            this.btnInput.Padding = new Padding(2);
            this.btnInput.ShadowSize = 0;
            this.btnInput.Size = new Size(0x40, 0x25);
            this.btnInput.SurfaceColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.btnInput.TabIndex = 0x178;
            this.btnInput.Tag = "1";
            this.check.Appearance = Appearance.Button;
            this.check.Image = QuadeTec.Properties.Resources.CheckWhite;
            this.check.Location = new Point(0x47, 0x1a);
            this.check.Name = "check";
            this.check.Size = new Size(0x12, 0x12);
            this.check.TabIndex = 0x179;
            this.check.Tag = "0";
            this.check.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.check);
            base.Controls.Add(this.lbl01);
            base.Controls.Add(this.btnInput);
            base.Name = "N1Input";
            base.Size = new Size(0x5e, 0x33);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void UpEventIn(MouseEventHandler mouseEventHandler)
        {
            this.btnInput.MouseUp += mouseEventHandler;
        }

        public void ChangeEventIn(EventHandler eventHandler)
        {
            this.check.CheckedChanged += eventHandler;
        }

        public string Number
        {
            set
            {
                this.lbl01.Text = value;
            }
        }

        public string InputText
        {
            set
            {
                this.btnInput.ButtonText = value;
            }
        }

        /// <summary>
        /// The getter relies on Tag being non-null; InitializeComponent seeds it with "1", and the
        /// grid replaces it on load.
        /// </summary>
        public string TagIn
        {
            get
            {
                return this.btnInput.Tag.ToString();
            }
            set
            {
                this.btnInput.Tag = value;
            }
        }

        public string NameIn
        {
            set
            {
                this.btnInput.Name = value;
            }
        }

        public string CheckTagIn
        {
            set
            {
                this.check.Tag = value;
            }
        }

        /// <summary>
        /// Setting a different value raises CheckedChanged, so handlers attached through
        /// ChangeEventIn also run for programmatic changes.
        /// </summary>
        public bool CheckChange
        {
            set
            {
                this.check.Checked = value;
            }
        }
    }
}
