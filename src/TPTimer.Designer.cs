namespace QuadeTec
{
    partial class TPTimer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl = new System.Windows.Forms.Label();
            this.TimerTxt = new System.Windows.Forms.TextBox();
            this.btnInput = new QuadeTec.RoundButtonCenter();
            this.SuspendLayout();
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.BackColor = System.Drawing.Color.White;
            this.lbl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lbl.Font = new System.Drawing.Font("Meiryo UI", 7F);
            this.lbl.Location = new System.Drawing.Point(0, 4);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(13, 13);
            this.lbl.TabIndex = 362;
            this.lbl.Text = "1";
            // 
            // TimerTxt
            // 
            this.TimerTxt.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TimerTxt.Location = new System.Drawing.Point(9, 16);
            this.TimerTxt.Name = "TimerTxt";
            this.TimerTxt.ReadOnly = true;
            this.TimerTxt.Size = new System.Drawing.Size(57, 23);
            this.TimerTxt.TabIndex = 363;
            this.TimerTxt.Text = "0.0";
            this.TimerTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TimerTxt.Click += new System.EventHandler(this.TimerTxt_Click);
            this.TimerTxt.TextChanged += new System.EventHandler(this.TimerTxt_TextChanged);
            // 
            // btnInput
            // 
            this.btnInput.BackColor = System.Drawing.Color.Transparent;
            this.btnInput.BorderColor = System.Drawing.Color.Transparent;
            this.btnInput.ButtonText = "";
            this.btnInput.CornerR = 5;
            this.btnInput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInput.Enabled = false;
            this.btnInput.FocusColor = System.Drawing.Color.Transparent;
            this.btnInput.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnInput.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnInput.Location = new System.Drawing.Point(3, 4);
            this.btnInput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnInput.Name = "btnInput";
            this.btnInput.Padding = new System.Windows.Forms.Padding(2);
            this.btnInput.ShadowSize = 0;
            this.btnInput.Size = new System.Drawing.Size(68, 42);
            this.btnInput.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnInput.TabIndex = 361;
            this.btnInput.Tag = "1";
            // 
            // TPTimer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.TimerTxt);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.btnInput);
            this.Name = "TPTimer";
            this.Size = new System.Drawing.Size(91, 46);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl;
        private RoundButtonCenter btnInput;
        private System.Windows.Forms.TextBox TimerTxt;
    }
}
