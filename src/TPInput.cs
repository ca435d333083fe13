/*
 * One input cell, made of a numbered label, a rounded button whose text, name and tag are set from
 * outside, and a button-style check box. The event properties add handlers with += instead of
 * replacing them, so each assignment adds one more subscriber.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuadeTec
{
    public class TPInput : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private RoundButtonCenter btnInput;
        private Label lbl01;
        private CheckBox check;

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

        public string NameIn
        {
            set
            {
                this.btnInput.Name = value;
            }
        }


        /// <summary>
        /// TPInputs sets this to a one-bit hexadecimal mask ("1", "2", "4", and so on), and the
        /// getter returns it as text.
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

        public EventHandler CheckChange
        {
            set
            {
                this.check.CheckedChanged += value;
            }
        }

        public MouseEventHandler DownEvent
        {
            set
            {
                this.btnInput.MouseDown += value;
            }
        }

        public MouseEventHandler UpEvent
        {
            set
            {
                this.btnInput.MouseUp += value;
            }
        }

        /// <summary>
        /// TPInputs sets this to the zero-based cell index, for example "0" for cell 1, while the
        /// button tag holds the mask.
        /// </summary>
        public string CheckTagIn
        {
            set
            {
                this.check.Tag = value;
            }
        }

        public TPInput()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cell is 91 x 46, and the grid layouts multiply this size to place and size their
        /// cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl01 = new System.Windows.Forms.Label();
            this.check = new System.Windows.Forms.CheckBox();
            this.btnInput = new QuadeTec.RoundButtonCenter();
            this.SuspendLayout();
            // 
            // lbl01
            // 
            this.lbl01.AutoSize = true;
            this.lbl01.BackColor = System.Drawing.Color.White;
            this.lbl01.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lbl01.Font = new System.Drawing.Font("Meiryo UI", 7F);
            this.lbl01.Location = new System.Drawing.Point(0, 4);
            this.lbl01.Name = "lbl01";
            this.lbl01.Size = new System.Drawing.Size(13, 13);
            this.lbl01.TabIndex = 360;
            this.lbl01.Text = "1";
            // 
            // check
            // 
            this.check.Appearance = System.Windows.Forms.Appearance.Button;
            this.check.Image = global::QuadeTec.Properties.Resources.CheckWhite;
            this.check.Location = new System.Drawing.Point(71, 24);
            this.check.Name = "check";
            this.check.Size = new System.Drawing.Size(18, 18);
            this.check.TabIndex = 375;
            this.check.Tag = "0";
            this.check.UseVisualStyleBackColor = true;
            // 
            // btnInput
            // 
            this.btnInput.BackColor = System.Drawing.Color.Transparent;
            this.btnInput.BorderColor = System.Drawing.Color.Transparent;
            this.btnInput.ButtonText = "TP_IN10";
            this.btnInput.CornerR = 5;
            this.btnInput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInput.FocusColor = System.Drawing.Color.Transparent;
            this.btnInput.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnInput.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnInput.Location = new System.Drawing.Point(3, 4);
            this.btnInput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnInput.Name = "btnInput";
            this.btnInput.Padding = new System.Windows.Forms.Padding(2);
            this.btnInput.ShadowSize = 0;
            this.btnInput.Size = new System.Drawing.Size(68, 37);
            this.btnInput.SurfaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnInput.TabIndex = 359;
            this.btnInput.Tag = "1";
            // 
            // TPInput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.check);
            this.Controls.Add(this.lbl01);
            this.Controls.Add(this.btnInput);
            this.Name = "TPInput";
            this.Size = new System.Drawing.Size(91, 46);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }//class TPInput : UserControl
}//namespace QuadeTec
