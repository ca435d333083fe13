namespace QuadeTec
{
    partial class TPSetting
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
            this.TPPanel = new System.Windows.Forms.Panel();
            this.TPTab = new System.Windows.Forms.TabControl();
            this.TPIN = new System.Windows.Forms.TabPage();
            this.tpInputs1 = new QuadeTec.TPInputs();
            this.TPTimer = new System.Windows.Forms.TabPage();
            this.tpTimers1 = new QuadeTec.TPTimers();
            this.TPCounter = new System.Windows.Forms.TabPage();
            this.tpCounters1 = new QuadeTec.TPCounters();
            this.TPPanel.SuspendLayout();
            this.TPTab.SuspendLayout();
            this.TPIN.SuspendLayout();
            this.TPTimer.SuspendLayout();
            this.TPCounter.SuspendLayout();
            this.SuspendLayout();
            // 
            // TPPanel
            // 
            this.TPPanel.BackColor = System.Drawing.Color.White;
            this.TPPanel.Controls.Add(this.TPTab);
            this.TPPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TPPanel.Location = new System.Drawing.Point(0, 0);
            this.TPPanel.Name = "TPPanel";
            this.TPPanel.Size = new System.Drawing.Size(215, 405);
            this.TPPanel.TabIndex = 0;
            // 
            // TPTab
            // 
            this.TPTab.Controls.Add(this.TPIN);
            this.TPTab.Controls.Add(this.TPTimer);
            this.TPTab.Controls.Add(this.TPCounter);
            this.TPTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TPTab.Location = new System.Drawing.Point(0, 0);
            this.TPTab.Name = "TPTab";
            this.TPTab.SelectedIndex = 0;
            this.TPTab.Size = new System.Drawing.Size(215, 405);
            this.TPTab.TabIndex = 0;
            this.TPTab.SelectedIndexChanged += new System.EventHandler(this.TPTab_SelectedIndexChanged);
            // 
            // TPIN
            // 
            this.TPIN.AutoScroll = true;
            this.TPIN.Controls.Add(this.tpInputs1);
            this.TPIN.Location = new System.Drawing.Point(4, 22);
            this.TPIN.Name = "TPIN";
            this.TPIN.Padding = new System.Windows.Forms.Padding(3);
            this.TPIN.Size = new System.Drawing.Size(207, 379);
            this.TPIN.TabIndex = 0;
            this.TPIN.Text = "IN";
            this.TPIN.UseVisualStyleBackColor = true;
            // 
            // tpInputs1
            // 
            this.tpInputs1.BackColor = System.Drawing.Color.White;
            this.tpInputs1.Location = new System.Drawing.Point(3, 3);
            this.tpInputs1.Name = "tpInputs1";
            this.tpInputs1.Size = new System.Drawing.Size(182, 736);
            this.tpInputs1.TabIndex = 0;
            // 
            // TPTimer
            // 
            this.TPTimer.Controls.Add(this.tpTimers1);
            this.TPTimer.Location = new System.Drawing.Point(4, 22);
            this.TPTimer.Name = "TPTimer";
            this.TPTimer.Padding = new System.Windows.Forms.Padding(3);
            this.TPTimer.Size = new System.Drawing.Size(207, 379);
            this.TPTimer.TabIndex = 1;
            this.TPTimer.Text = "Timer";
            this.TPTimer.UseVisualStyleBackColor = true;
            // 
            // tpTimers1
            // 
            this.tpTimers1.Location = new System.Drawing.Point(3, 3);
            this.tpTimers1.Name = "tpTimers1";
            this.tpTimers1.Size = new System.Drawing.Size(182, 368);
            this.tpTimers1.TabIndex = 0;
            // 
            // TPCounter
            // 
            this.TPCounter.Controls.Add(this.tpCounters1);
            this.TPCounter.Location = new System.Drawing.Point(4, 22);
            this.TPCounter.Name = "TPCounter";
            this.TPCounter.Size = new System.Drawing.Size(207, 379);
            this.TPCounter.TabIndex = 2;
            this.TPCounter.Text = "Counter";
            this.TPCounter.UseVisualStyleBackColor = true;
            // 
            // tpCounters1
            // 
            this.tpCounters1.Location = new System.Drawing.Point(3, 3);
            this.tpCounters1.Name = "tpCounters1";
            this.tpCounters1.Size = new System.Drawing.Size(182, 368);
            this.tpCounters1.TabIndex = 0;
            // 
            // TPSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TPPanel);
            this.Name = "TPSetting";
            this.Size = new System.Drawing.Size(215, 405);
            this.TPPanel.ResumeLayout(false);
            this.TPTab.ResumeLayout(false);
            this.TPIN.ResumeLayout(false);
            this.TPTimer.ResumeLayout(false);
            this.TPCounter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel TPPanel;
        private System.Windows.Forms.TabControl TPTab;
        private System.Windows.Forms.TabPage TPIN;
        private System.Windows.Forms.TabPage TPTimer;
        private System.Windows.Forms.TabPage TPCounter;
        private TPInputs tpInputs1;
        private TPTimers tpTimers1;
        private TPCounters tpCounters1;
    }
}
