/*
 * Hosts the input, timer and counter grids on three tabs and passes layout direction, memo labels
 * and input event handlers down to them. Each handler is stored through its write-only property
 * and reaches the 32 input cells only when CheckChange, DownEvent or UpEvent is called afterwards.
 * So the setter must run before its matching call, and the input grid must already have created
 * its cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuadeTec
{
    public partial class TPSetting : UserControl
    {
        /// <summary>
        /// The values match the tab page order in TPTab (IN 0, Timer 1, Counter 2), so they can be
        /// compared with SelectedIndex directly.
        /// </summary>
        enum Contents
        {
            IN,
            Timer,
            Counter
        }

        private EventHandler CheckChangeHandler;
        private MouseEventHandler DownEventHandler;
        private MouseEventHandler UpEventHandler;

        public EventHandler CheckChangeEventIn
        {
            set
            {
                CheckChangeHandler = value;
            }
        }

        public MouseEventHandler DownEventSet
        {
            set
            {
                DownEventHandler = value;
            }
        }

        public MouseEventHandler UpEventSet
        {
            set
            {
                UpEventHandler = value;
            }
        }

        public TPCounters Counters
        {
            get
            {
                return tpCounters1;
            }
        }

        public TPSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Relayout resizes each grid, and then every grid is put back at (3, 3) to match the tab
        /// page padding.
        /// </summary>
        public void DirectionChange(int Dire)
        {
            tpInputs1.DirectionChange(Dire);
            tpTimers1.DirectionChange(Dire);
            tpCounters1.DirectionChange(Dire);

            this.Dock = DockStyle.Fill;

            tpInputs1.Location = new Point(3, 3);
            tpTimers1.Location = new Point(3, 3);
            tpCounters1.Location = new Point(3, 3);
        }

        /// <summary>
        /// Each call adds the stored handler to every input once more, so calling this twice makes
        /// the handler fire twice per check change.
        /// </summary>
        public void CheckChange()
        {
            tpInputs1.CheckChangeEventIn(CheckChangeHandler);
        }

        public void DownEvent()
        {
            tpInputs1.DownEventIn(DownEventHandler);
        }

        public void UpEvent()
        {
            tpInputs1.UpEventIn(UpEventHandler);
        }

        /// <summary>
        /// Only the grid on the newly selected tab is laid out again, using the direction held in
        /// Common.g_SimMode.
        /// </summary>
        private void TPTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TPTab.SelectedIndex == (int)Contents.IN)
            {
                tpInputs1.DirectionChange(Common.g_SimMode);
            }
            if (TPTab.SelectedIndex == (int)Contents.Timer)
            {
                tpTimers1.DirectionChange(Common.g_SimMode);
            }
            if (TPTab.SelectedIndex == (int)Contents.Counter)
            {
                tpCounters1.DirectionChange(Common.g_SimMode);
            }
        }

        public void MemoIn(List<string> Memo, string Name)
        {
            tpInputs1.MemoIn(Memo, Name);
        }

    }//class    TPSetting : UserControl
}//namespace QuadeTec
