/*
 * Holds one numbered input slot: a rounded button with a settable caption, a small number label,
 * and a checkbox drawn as a button with a resource image. The parent grid assigns the slot's name,
 * tags and caption through write-only properties and attaches the host's mouse and check handlers,
 * so the slot keeps no state of its own beyond its child controls.
 */
namespace QuadeTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CalteViaInput : UserControl
    {
        private CheckBox check;
        private System.ComponentModel.IContainer components;
        private RoundButtonCenter btnInput;
        private Label lbl;

        public CalteViaInput()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each call adds the handler again, so calling twice makes it run twice per press; passing
        /// null adds nothing.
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
            this.btnInput = new RoundButtonCenter();
            this.lbl = new Label();
            this.check = new CheckBox();
            base.SuspendLayout();
            this.btnInput.BackColor = Color.Transparent;
            this.btnInput.BorderColor = Color.Transparent;
            this.btnInput.ButtonText = "IN1";
            this.btnInput.CornerR = 5;
            this.btnInput.Cursor = Cursors.Hand;
            this.btnInput.FocusColor = Color.Transparent;
            this.btnInput.Font = new System.Drawing.Font("Meiryo UI", 8F);
            this.btnInput.HighLightColor = Color.FromArgb(224, 224, 224);
            this.btnInput.Location = new Point(3, 4);
            this.btnInput.Margin = new Padding(3, 4, 3, 4);
            this.btnInput.Name = "btnInput";
            this.btnInput.Padding = new Padding(2);
            this.btnInput.ShadowSize = 0;
            this.btnInput.Size = new Size(0x40, 0x25);
            this.btnInput.SurfaceColor = Color.FromArgb(224, 224, 224);
            this.btnInput.TabIndex = 0x171;
            this.btnInput.Tag = "1";
            this.lbl.AutoSize = true;
            this.lbl.Cursor = Cursors.Arrow;
            this.lbl.Font = new System.Drawing.Font("Meiryo UI", 7F);
            this.lbl.Location = new Point(2, 4);
            this.lbl.Name = "lbl";
            this.lbl.Size = new Size(13, 13);
            this.lbl.TabIndex = 0x173;
            this.lbl.Text = "1";
            this.check.Appearance = Appearance.Button;
            this.check.Image = QuadeTec.Properties.Resources.CheckWhite;
            this.check.Location = new Point(0x44, 0x13);
            this.check.Name = "check";
            this.check.Size = new Size(0x12, 0x12);
            this.check.TabIndex = 0x172;
            this.check.Tag = "0";
            this.check.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lbl);
            base.Controls.Add(this.check);
            base.Controls.Add(this.btnInput);
            base.Name = "CalteViaInput";
            base.Size = new Size(0x5b, 0x2e);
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
                this.lbl.Text = value;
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
        /// Tag starts as "1" in InitializeComponent, so the getter returns a value even before the
        /// parent assigns the slot's one-based index.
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
        /// Changing Checked raises CheckedChanged, so a handler attached through ChangeEventIn also
        /// runs for values set here whenever the value differs.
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
