/*
 * Shows one numbered counter: a read-only text box over a disabled rounded button, which therefore
 * takes no clicks. Clicking the box opens a keypad form in a drop-down at the cursor. Every text
 * change strips leading zeros and then reports this counter to the owning FrmSettei through
 * CounterSet, whether the keypad or the CountNumber setter made the change.
 */
namespace QuadeTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class TPCounter : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TextBox Counttxt;
        private Label lbl;
        private RoundButtonCenter btnInput;
        private ToolStripDropDown KeyPad;

        public TPCounter()
        {
            this.InitializeComponent();
        }

        private void Counttxt_Click(object sender, EventArgs e)
        {
            if (this.KeyPad != null)
            {
                this.KeyPad.Dispose();
            }
            this.KeyPad = new ToolStripDropDown();
            this.KeyPad.Items.Clear();
            this.KeyPad.Margin = Padding.Empty;
            this.KeyPad.Padding = Padding.Empty;
            // The keypad form is built with TopLevel false because a top-level form cannot be
            // hosted in a ToolStripControlHost; it receives the text box as sender, and a fresh
            // drop-down is built on each click.
            ToolStripControlHost host = new ToolStripControlHost(new FrmKeyPad(sender as Control) { bPeriodTrueIn = false, T1T2Visible = false, nMaxNumberIn = 50000, nMinNumberIn = 1, TopLevel = false, StartPosition = FormStartPosition.Manual });
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            this.KeyPad.Items.Add(host);
            this.KeyPad.Show(new Point(Control.MousePosition.X, Control.MousePosition.Y));
        }

        private void Counttxt_TextChanged(object sender, EventArgs e)
        {
            // 値取得
            string Number = this.Counttxt.Text;
            // Strips only text of two or more characters that starts with '0', so "007" becomes
            // "7" while a lone "0" is kept.
            if (Number.Length >= 2 &&  Number.First() == '0')
            {
                Number = Number.TrimStart('0');
            }
            // The cast below requires this control to sit on a FrmSettei.
            this.Counttxt.Text = Number;
            ((FrmSettei)this.FindForm()).CounterSet(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && (this.KeyPad != null))
            {
                this.KeyPad.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TextChanged is attached after Text is set to "1", so building the control does not call
        /// CounterSet. AutoScaleMode None keeps the 91x46 size that TPCounters lays out with.
        /// </summary>
        private void InitializeComponent()
        {
            this.Counttxt = new TextBox();
            this.lbl = new Label();
            this.btnInput = new RoundButtonCenter();
            base.SuspendLayout();
            this.Counttxt.Font = new System.Drawing.Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.Counttxt.Location = new Point(10, 0x10);
            this.Counttxt.Name = "Counttxt";
            this.Counttxt.ReadOnly = true;
            this.Counttxt.Size = new Size(0x39, 0x17);
            this.Counttxt.TabIndex = 0x16e;
            this.Counttxt.Text = "1";
            this.Counttxt.TextAlign = HorizontalAlignment.Center;
            this.Counttxt.Click += new EventHandler(this.Counttxt_Click);
            this.Counttxt.TextChanged += new EventHandler(this.Counttxt_TextChanged);
            this.lbl.AutoSize = true;
            this.lbl.BackColor = Color.White;
            this.lbl.Cursor = Cursors.Arrow;
            this.lbl.Font = new System.Drawing.Font("Meiryo UI", 7F);
            this.lbl.Location = new Point(1, 4);
            this.lbl.Name = "lbl";
            this.lbl.Size = new Size(13, 13);
            this.lbl.TabIndex = 0x16d;
            this.lbl.Text = "1";
            this.btnInput.BackColor = Color.Transparent;
            this.btnInput.BorderColor = Color.Transparent;
            this.btnInput.ButtonText = "";
            this.btnInput.CornerR = 5;
            this.btnInput.Cursor = Cursors.Hand;
            this.btnInput.Enabled = false;
            this.btnInput.FocusColor = Color.Transparent;
            this.btnInput.Font = new System.Drawing.Font("Meiryo UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.btnInput.HighLightColor = Color.FromArgb(224, 224, 224);
            this.btnInput.Location = new Point(4, 4);
            this.btnInput.Margin = new Padding(3, 4, 3, 4);
            this.btnInput.Name = "btnInput";
            this.btnInput.Padding = new Padding(2);
            this.btnInput.ShadowSize = 0;
            this.btnInput.Size = new Size(0x44, 0x2a);
            this.btnInput.SurfaceColor = Color.FromArgb(224, 224, 224);
            this.btnInput.TabIndex = 0x16c;
            this.btnInput.Tag = "1";
            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(this.Counttxt);
            base.Controls.Add(this.lbl);
            base.Controls.Add(this.btnInput);
            base.Name = "TPCounter";
            base.Size = new Size(0x5b, 0x2e);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public string Number
        {
            get
            {
                return this.lbl.Text;
            }
            set
            {
                this.lbl.Text = value;
            }
        }

        public string CountNumber
        {
            get
            {
                return this.Counttxt.Text;
            }
            set
            {
                this.Counttxt.Text = value;
            }
        }
    }
}
