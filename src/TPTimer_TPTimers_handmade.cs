/*
 * A single timer cell whose read-only text box opens a keypad in a drop-down at the mouse pointer
 * when clicked. Every text change is either reverted to the text saved at the click or rewritten,
 * and the cell is then reported to the owning FrmSettei through TimerSet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuadeTec
{
    public partial class TPTimer : UserControl
    {
        private ToolStripDropDown KeyPad;

        /// <summary>
        /// Holds the box text as it was at the last click; it is empty until the first click.
        /// </summary>
        private string Previous="";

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

        public string TimerValue
        {
            get
            {
                return this.TimerTxt.Text;
            }

            set
            {
                this.TimerTxt.Text = value;
            }
        }
        
        public TPTimer()
        {
            InitializeComponent();
        }

        private void TimerTxt_Click(object sender, EventArgs e)
        {
            Previous = TimerTxt.Text;
            if (KeyPad != null)
                KeyPad.Dispose();
            // A new drop-down is built on every click. It hosts FrmKeyPad as a non-top-level
            // child, with limits of 0 to 6000 and the decimal point allowed.
            KeyPad = new ToolStripDropDown();
            KeyPad.Items.Clear();
            KeyPad.Margin = Padding.Empty;
            KeyPad.Padding = Padding.Empty;

            FrmKeyPad frm = new FrmKeyPad(sender as Control)
            {
                bPeriodTrueIn = true
                    , T1T2Visible = false
                    , nMaxNumberIn = 6000
                    , nMinNumberIn = 0
                    , TopLevel = false
                    , StartPosition = FormStartPosition.Manual
            };

            ToolStripControlHost host = new ToolStripControlHost(frm);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            KeyPad.Items.Add(host);

            KeyPad.Show(new Point(MousePosition.X, MousePosition.Y));
        }

        private void TimerTxt_TextChanged(object sender, EventArgs e)
        {
            string str = TimerTxt.Text;
            double buff=0;
            double value;

            // A false result restores Previous; otherwise the parsed value is written back through
            // double.ToString.
            if (!Ex_France.TryParseFloat(str, out value))
                str = Previous;
            else
            {
                buff = value;
                str = buff.ToString();
            }

            // The cell must sit on a FrmSettei, because FindForm's result is cast to it. The
            // designer sets "0.0" before this handler is attached, so building a cell does not
            // reach this line.
            TimerTxt.Text = str;
            ((FrmSettei)FindForm()).TimerSet(this);
        }

    }//class TPTimer : UserControl
}//namespace QuadeTec
