/*
 * Builds a strip of 64 CalteViaInput points inside a rounded group box, and gives each point a name, a
 * check tag and a numeric tag when the control loads. Every per-point method walks the group's
 * Controls collection by index. A point's codes, label and position therefore come from its place
 * in that collection, which follows the order of the Add calls in InitializeComponent, not from
 * its field number. The host passes mouse and check handlers through the write-only properties,
 * then calls DownEvent, UpEvent and ChangeEvent to hand them to each point. MemoIn sets the
 * visible labels, and DirectionChange rearranges the points into two columns or two rows.
 */
namespace QuadeTec
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class EtherInputs : UserControl
    {
        /// <summary>
        /// Handlers held by the write-only properties below. They reach the points only when
        /// DownEvent, UpEvent or ChangeEvent runs, so setting a property later changes nothing
        /// until that method is called again.
        /// </summary>
        private MouseEventHandler MouseDownEvent;
        private MouseEventHandler MouseUpEvent;
        private EventHandler CheckChangeEvent;
        private IContainer components = null;
        private RoundGroupBox EtherGroup;
        private CalteViaInput calteViaInput1;
        private CalteViaInput calteViaInput10;
        private CalteViaInput calteViaInput11;
        private CalteViaInput calteViaInput12;
        private CalteViaInput calteViaInput13;
        private CalteViaInput calteViaInput14;
        private CalteViaInput calteViaInput15;
        private CalteViaInput calteViaInput16;
        private CalteViaInput calteViaInput17;
        private CalteViaInput calteViaInput18;
        private CalteViaInput calteViaInput19;
        private CalteViaInput calteViaInput2;
        private CalteViaInput calteViaInput20;
        private CalteViaInput calteViaInput21;
        private CalteViaInput calteViaInput22;
        private CalteViaInput calteViaInput23;
        private CalteViaInput calteViaInput24;
        private CalteViaInput calteViaInput25;
        private CalteViaInput calteViaInput26;
        private CalteViaInput calteViaInput27;
        private CalteViaInput calteViaInput28;
        private CalteViaInput calteViaInput29;
        private CalteViaInput calteViaInput3;
        private CalteViaInput calteViaInput30;
        private CalteViaInput calteViaInput31;
        private CalteViaInput calteViaInput32;
        private CalteViaInput calteViaInput33;
        private CalteViaInput calteViaInput34;
        private CalteViaInput calteViaInput35;
        private CalteViaInput calteViaInput36;
        private CalteViaInput calteViaInput37;
        private CalteViaInput calteViaInput38;
        private CalteViaInput calteViaInput39;
        private CalteViaInput calteViaInput4;
        private CalteViaInput calteViaInput40;
        private CalteViaInput calteViaInput41;
        private CalteViaInput calteViaInput42;
        private CalteViaInput calteViaInput43;
        private CalteViaInput calteViaInput44;
        private CalteViaInput calteViaInput45;
        private CalteViaInput calteViaInput46;
        private CalteViaInput calteViaInput47;
        private CalteViaInput calteViaInput48;
        private CalteViaInput calteViaInput49;
        private CalteViaInput calteViaInput5;
        private CalteViaInput calteViaInput50;
        private CalteViaInput calteViaInput51;
        private CalteViaInput calteViaInput52;
        private CalteViaInput calteViaInput53;
        private CalteViaInput calteViaInput54;
        private CalteViaInput calteViaInput55;
        private CalteViaInput calteViaInput56;
        private CalteViaInput calteViaInput57;
        private CalteViaInput calteViaInput58;
        private CalteViaInput calteViaInput59;
        private CalteViaInput calteViaInput6;
        private CalteViaInput calteViaInput60;
        private CalteViaInput calteViaInput61;
        private CalteViaInput calteViaInput62;
        private CalteViaInput calteViaInput63;
        private CalteViaInput calteViaInput64;
        private CalteViaInput calteViaInput7;
        private CalteViaInput calteViaInput8;
        private CalteViaInput calteViaInput9;
        private Label lbl;

        public EtherInputs()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only stores the handler; nothing is attached to the points until DownEvent runs.
        /// </summary>
        public MouseEventHandler DownEventIn
        {
            set
            {
                this.MouseDownEvent = value;
            }
        }

        public EventHandler CheckChangeEventIn
        {
            set
            {
                this.CheckChangeEvent = value;
            }
        }

        public MouseEventHandler UpEventIn
        {
            set
            {
                this.MouseUpEvent = value;
            }
        }


        /// <summary>
        /// Gives each point, in collection order, the name "btnEBC" plus its 1-based position, a
        /// check tag of position plus one, and a numeric TagIn. TagIn steps 1, 2, 4, 8 within each
        /// power of ten and then moves to the next decade. For example, index 3 gives 8, index 4
        /// gives 10, index 5 gives 20 and index 8 gives 100. The 64th point ends at 8 followed by
        /// fifteen zeros, well inside the range of long.
        /// </summary>
        private void EtherInputs_Load(object sender, EventArgs e)
        {
            // Holds the previous point's TagIn, read back with long.Parse at the end of each pass,
            // so each value is derived from the string written just before it.
            long num = 0L;
            for (int i = 0; i < this.EtherGroup.Controls.Count; i++)
            {
                CalteViaInput control = (CalteViaInput)this.EtherGroup.Controls[i];
                control.NameIn = "btnEBC" + (i + 1).ToString();
                control.CheckTagIn = (i + 2).ToString();
                // The first point starts the chain at 1, because num is still 0 here and doubling
                // it would give 0.
                if (i == 0)
                {
                    control.TagIn = 1.ToString();
                }
                else if (num == 8L)
                {
                    // A previous value of 8 moves on to 10 (8 + 2) instead of doubling to 16. Each
                    // branch below does the same for the next power of ten, e.g. 80 becomes 100.
                    control.TagIn = (num + 2L).ToString();
                }
                else if (num == 80L)
                {
                    control.TagIn = (num + 20L).ToString();
                }
                else if (num == 800L)
                {
                    control.TagIn = (num + 200L).ToString();
                }
                else if (num == 8000L)
                {
                    control.TagIn = (num + 2000L).ToString();
                }
                else if (num == 80000L)
                {
                    control.TagIn = (num + 20000L).ToString();
                }
                else if (num == 800000L)
                {
                    control.TagIn = (num + 200000L).ToString();
                }
                else if (num == 8000000L)
                {
                    control.TagIn = (num + 2000000L).ToString();
                }
                else if (num == 80000000L)
                {
                    control.TagIn = (num + 20000000L).ToString();
                }
                else if (num == 800000000L)
                {
                    control.TagIn = (num + 200000000L).ToString();
                }
                else if (num == 8000000000L)
                {
                    control.TagIn = (num + 2000000000L).ToString();
                }
                else if (num == 80000000000L)
                {
                    control.TagIn = (num + 20000000000L).ToString();
                }
                else if (num == 800000000000L)
                {
                    control.TagIn = (num + 200000000000L).ToString();
                }
                else if (num == 8000000000000L)
                {
                    control.TagIn = (num + 2000000000000L).ToString();
                }
                else if (num == 80000000000000L)
                {
                    control.TagIn = (num + 20000000000000L).ToString();
                }
                else if (num == 800000000000000L)
                {
                    control.TagIn = (num + 200000000000000L).ToString();
                }
                else if (num == 8000000000000000L)
                {
                    control.TagIn = (num + 2000000000000000L).ToString();
                }
                else
                {
                    // Inside a decade the value doubles: 1→2→4→8, 10→20→40→80.
                    control.TagIn = (num * ((long)2L)).ToString();
                }
                num = long.Parse(control.TagIn);
            }
        }

        /// <summary>
        /// Sets each point's displayed number (its 1-based collection position) and its text. The
        /// text depends on the shared MemoEther entry at the same index: when that entry is
        /// non-empty the text is Memo[i], and when it is empty the text is Name followed by the
        /// position, e.g. Name "E" gives "E3" for the third point. Both Memo and MemoEther must
        /// hold at least as many entries as there are points, or the indexing fails.
        /// </summary>
        public void MemoIn(List<string> Memo, string Name)
        {
            for (int i = 0; i < this.EtherGroup.Controls.Count; i++)
            {
                CalteViaInput control = (CalteViaInput)this.EtherGroup.Controls[i];
                control.Number = (i + 1).ToString();
                if (Common.SelectDataAll_G.MemoObject.MemoEther[i] != "")
                {
                    control.InputText = Memo[i];
                }
                else
                {
                    control.InputText = Name + (i + 1).ToString();
                }
            }
        }

        /// <summary>
        /// 0 lays the points out in two columns and 1 in two rows; any other value leaves the
        /// current layout unchanged.
        /// </summary>
        public void DirectionChange(int Dire)
        {
            if (Dire == 0)
            {
                this.VerticalPlace();
            }
            if (Dire == 1)
            {
                this.HorizontalPlace();
            }
        }

        /// <summary>
        /// Passes the handler stored by DownEventIn to every point; if that property was never set,
        /// this passes null.
        /// </summary>
        public void DownEvent()
        {
            for (int i = 0; i < this.EtherGroup.Controls.Count; i++)
            {
                ((CalteViaInput)this.EtherGroup.Controls[i]).DownEventIn(this.MouseDownEvent);
            }
        }

        /// <summary>
        /// Same pattern as DownEvent, for the handler stored by UpEventIn.
        /// </summary>
        public void UpEvent()
        {
            for (int i = 0; i < this.EtherGroup.Controls.Count; i++)
            {
                ((CalteViaInput)this.EtherGroup.Controls[i]).UpEventIn(this.MouseUpEvent);
            }
        }

        /// <summary>
        /// Same pattern, for the handler stored by CheckChangeEventIn.
        /// </summary>
        public void ChangeEvent()
        {
            for (int i = 0; i < this.EtherGroup.Controls.Count; i++)
            {
                ((CalteViaInput)this.EtherGroup.Controls[i]).ChangeEventIn(this.CheckChangeEvent);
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

        /// <summary>
        /// Builds the designer layout: a group box holding 64 points in two columns, the left at x
        /// 0 and the right at x 0x5b, stepping about 45 px down. Points are added 64 down to 9 and
        /// then 1 to 8. That order fixes the collection indexes used by Load, MemoIn and both
        /// placement methods, so reordering these Add calls changes every point's codes and
        /// position. The TagIn value "1" set here is replaced in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.EtherGroup = new RoundGroupBox();
            this.calteViaInput64 = new CalteViaInput();
            this.calteViaInput63 = new CalteViaInput();
            this.calteViaInput62 = new CalteViaInput();
            this.calteViaInput61 = new CalteViaInput();
            this.calteViaInput60 = new CalteViaInput();
            this.calteViaInput59 = new CalteViaInput();
            this.calteViaInput58 = new CalteViaInput();
            this.calteViaInput57 = new CalteViaInput();
            this.calteViaInput56 = new CalteViaInput();
            this.calteViaInput55 = new CalteViaInput();
            this.calteViaInput54 = new CalteViaInput();
            this.calteViaInput53 = new CalteViaInput();
            this.calteViaInput52 = new CalteViaInput();
            this.calteViaInput51 = new CalteViaInput();
            this.calteViaInput50 = new CalteViaInput();
            this.calteViaInput49 = new CalteViaInput();
            this.calteViaInput48 = new CalteViaInput();
            this.calteViaInput47 = new CalteViaInput();
            this.calteViaInput46 = new CalteViaInput();
            this.calteViaInput45 = new CalteViaInput();
            this.calteViaInput44 = new CalteViaInput();
            this.calteViaInput43 = new CalteViaInput();
            this.calteViaInput42 = new CalteViaInput();
            this.calteViaInput41 = new CalteViaInput();
            this.calteViaInput40 = new CalteViaInput();
            this.calteViaInput39 = new CalteViaInput();
            this.calteViaInput38 = new CalteViaInput();
            this.calteViaInput37 = new CalteViaInput();
            this.calteViaInput36 = new CalteViaInput();
            this.calteViaInput35 = new CalteViaInput();
            this.calteViaInput34 = new CalteViaInput();
            this.calteViaInput33 = new CalteViaInput();
            this.calteViaInput32 = new CalteViaInput();
            this.calteViaInput31 = new CalteViaInput();
            this.calteViaInput30 = new CalteViaInput();
            this.calteViaInput29 = new CalteViaInput();
            this.calteViaInput28 = new CalteViaInput();
            this.calteViaInput27 = new CalteViaInput();
            this.calteViaInput26 = new CalteViaInput();
            this.calteViaInput25 = new CalteViaInput();
            this.calteViaInput24 = new CalteViaInput();
            this.calteViaInput23 = new CalteViaInput();
            this.calteViaInput22 = new CalteViaInput();
            this.calteViaInput21 = new CalteViaInput();
            this.calteViaInput20 = new CalteViaInput();
            this.calteViaInput19 = new CalteViaInput();
            this.calteViaInput18 = new CalteViaInput();
            this.calteViaInput17 = new CalteViaInput();
            this.calteViaInput16 = new CalteViaInput();
            this.calteViaInput15 = new CalteViaInput();
            this.calteViaInput14 = new CalteViaInput();
            this.calteViaInput13 = new CalteViaInput();
            this.calteViaInput12 = new CalteViaInput();
            this.calteViaInput11 = new CalteViaInput();
            this.calteViaInput10 = new CalteViaInput();
            this.calteViaInput9 = new CalteViaInput();
            this.calteViaInput1 = new CalteViaInput();
            this.calteViaInput2 = new CalteViaInput();
            this.calteViaInput3 = new CalteViaInput();
            this.calteViaInput4 = new CalteViaInput();
            this.calteViaInput5 = new CalteViaInput();
            this.calteViaInput6 = new CalteViaInput();
            this.calteViaInput7 = new CalteViaInput();
            this.calteViaInput8 = new CalteViaInput();
            this.lbl = new Label();
            this.EtherGroup.SuspendLayout();
            base.SuspendLayout();
            this.EtherGroup.BackColor = Color.Transparent;
            this.EtherGroup.ConerColor = Color.DarkGray;
            this.EtherGroup.Controls.Add(this.calteViaInput64);
            this.EtherGroup.Controls.Add(this.calteViaInput63);
            this.EtherGroup.Controls.Add(this.calteViaInput62);
            this.EtherGroup.Controls.Add(this.calteViaInput61);
            this.EtherGroup.Controls.Add(this.calteViaInput60);
            this.EtherGroup.Controls.Add(this.calteViaInput59);
            this.EtherGroup.Controls.Add(this.calteViaInput58);
            this.EtherGroup.Controls.Add(this.calteViaInput57);
            this.EtherGroup.Controls.Add(this.calteViaInput56);
            this.EtherGroup.Controls.Add(this.calteViaInput55);
            this.EtherGroup.Controls.Add(this.calteViaInput54);
            this.EtherGroup.Controls.Add(this.calteViaInput53);
            this.EtherGroup.Controls.Add(this.calteViaInput52);
            this.EtherGroup.Controls.Add(this.calteViaInput51);
            this.EtherGroup.Controls.Add(this.calteViaInput50);
            this.EtherGroup.Controls.Add(this.calteViaInput49);
            this.EtherGroup.Controls.Add(this.calteViaInput48);
            this.EtherGroup.Controls.Add(this.calteViaInput47);
            this.EtherGroup.Controls.Add(this.calteViaInput46);
            this.EtherGroup.Controls.Add(this.calteViaInput45);
            this.EtherGroup.Controls.Add(this.calteViaInput44);
            this.EtherGroup.Controls.Add(this.calteViaInput43);
            this.EtherGroup.Controls.Add(this.calteViaInput42);
            this.EtherGroup.Controls.Add(this.calteViaInput41);
            this.EtherGroup.Controls.Add(this.calteViaInput40);
            this.EtherGroup.Controls.Add(this.calteViaInput39);
            this.EtherGroup.Controls.Add(this.calteViaInput38);
            this.EtherGroup.Controls.Add(this.calteViaInput37);
            this.EtherGroup.Controls.Add(this.calteViaInput36);
            this.EtherGroup.Controls.Add(this.calteViaInput35);
            this.EtherGroup.Controls.Add(this.calteViaInput34);
            this.EtherGroup.Controls.Add(this.calteViaInput33);
            this.EtherGroup.Controls.Add(this.calteViaInput32);
            this.EtherGroup.Controls.Add(this.calteViaInput31);
            this.EtherGroup.Controls.Add(this.calteViaInput30);
            this.EtherGroup.Controls.Add(this.calteViaInput29);
            this.EtherGroup.Controls.Add(this.calteViaInput28);
            this.EtherGroup.Controls.Add(this.calteViaInput27);
            this.EtherGroup.Controls.Add(this.calteViaInput26);
            this.EtherGroup.Controls.Add(this.calteViaInput25);
            this.EtherGroup.Controls.Add(this.calteViaInput24);
            this.EtherGroup.Controls.Add(this.calteViaInput23);
            this.EtherGroup.Controls.Add(this.calteViaInput22);
            this.EtherGroup.Controls.Add(this.calteViaInput21);
            this.EtherGroup.Controls.Add(this.calteViaInput20);
            this.EtherGroup.Controls.Add(this.calteViaInput19);
            this.EtherGroup.Controls.Add(this.calteViaInput18);
            this.EtherGroup.Controls.Add(this.calteViaInput17);
            this.EtherGroup.Controls.Add(this.calteViaInput16);
            this.EtherGroup.Controls.Add(this.calteViaInput15);
            this.EtherGroup.Controls.Add(this.calteViaInput14);
            this.EtherGroup.Controls.Add(this.calteViaInput13);
            this.EtherGroup.Controls.Add(this.calteViaInput12);
            this.EtherGroup.Controls.Add(this.calteViaInput11);
            this.EtherGroup.Controls.Add(this.calteViaInput10);
            this.EtherGroup.Controls.Add(this.calteViaInput9);
            this.EtherGroup.Controls.Add(this.calteViaInput1);
            this.EtherGroup.Controls.Add(this.calteViaInput2);
            this.EtherGroup.Controls.Add(this.calteViaInput3);
            this.EtherGroup.Controls.Add(this.calteViaInput4);
            this.EtherGroup.Controls.Add(this.calteViaInput5);
            this.EtherGroup.Controls.Add(this.calteViaInput6);
            this.EtherGroup.Controls.Add(this.calteViaInput7);
            this.EtherGroup.Controls.Add(this.calteViaInput8);
            this.EtherGroup.CornerR = 5;
            this.EtherGroup.InnerColor = SystemColors.Window;
            this.EtherGroup.Location = new Point(3, 0x18);
            this.EtherGroup.Margin = new Padding(3, 4, 3, 4);
            this.EtherGroup.Name = "EtherGroup";
            this.EtherGroup.Padding = new Padding(5);
            this.EtherGroup.PenWidth = 1;
            this.EtherGroup.Size = new Size(0xb6, 0x5b6);
            this.EtherGroup.TabIndex = 360;
            this.calteViaInput64.Location = new Point(0x5b, 1398);
            this.calteViaInput64.Name = "calteViaInput64";
            this.calteViaInput64.Size = new Size(0x5b, 0x2e);
            this.calteViaInput64.TabIndex = 0x3f;
            this.calteViaInput64.TagIn = "1";
            this.calteViaInput63.Location = new Point(0x5b, 1353);
            this.calteViaInput63.Name = "calteViaInput63";
            this.calteViaInput63.Size = new Size(0x5b, 0x2e);
            this.calteViaInput63.TabIndex = 0x3e;
            this.calteViaInput63.TagIn = "1";
            this.calteViaInput62.Location = new Point(0x5b, 0x51c);
            this.calteViaInput62.Name = "calteViaInput62";
            this.calteViaInput62.Size = new Size(0x5b, 0x2e);
            this.calteViaInput62.TabIndex = 0x3d;
            this.calteViaInput62.TagIn = "1";
            this.calteViaInput61.Location = new Point(0x5b, 1263);
            this.calteViaInput61.Name = "calteViaInput61";
            this.calteViaInput61.Size = new Size(0x5b, 0x2e);
            this.calteViaInput61.TabIndex = 60;
            this.calteViaInput61.TagIn = "1";
            this.calteViaInput60.Location = new Point(0x5b, 1218);
            this.calteViaInput60.Name = "calteViaInput60";
            this.calteViaInput60.Size = new Size(0x5b, 0x2e);
            this.calteViaInput60.TabIndex = 0x3b;
            this.calteViaInput60.TagIn = "1";
            this.calteViaInput59.Location = new Point(0x5b, 1173);
            this.calteViaInput59.Name = "calteViaInput59";
            this.calteViaInput59.Size = new Size(0x5b, 0x2e);
            this.calteViaInput59.TabIndex = 0x3a;
            this.calteViaInput59.TagIn = "1";
            this.calteViaInput58.Location = new Point(0x5b, 1128);
            this.calteViaInput58.Name = "calteViaInput58";
            this.calteViaInput58.Size = new Size(0x5b, 0x2e);
            this.calteViaInput58.TabIndex = 0x39;
            this.calteViaInput58.TagIn = "1";
            this.calteViaInput57.Location = new Point(0x5b, 1083);
            this.calteViaInput57.Name = "calteViaInput57";
            this.calteViaInput57.Size = new Size(0x5b, 0x2e);
            this.calteViaInput57.TabIndex = 0x38;
            this.calteViaInput57.TagIn = "1";
            this.calteViaInput56.Location = new Point(0x5b, 1038);
            this.calteViaInput56.Name = "calteViaInput56";
            this.calteViaInput56.Size = new Size(0x5b, 0x2e);
            this.calteViaInput56.TabIndex = 0x37;
            this.calteViaInput56.TagIn = "1";
            this.calteViaInput55.Location = new Point(0x5b, 993);
            this.calteViaInput55.Name = "calteViaInput55";
            this.calteViaInput55.Size = new Size(0x5b, 0x2e);
            this.calteViaInput55.TabIndex = 0x36;
            this.calteViaInput55.TagIn = "1";
            this.calteViaInput54.Location = new Point(0x5b, 948);
            this.calteViaInput54.Name = "calteViaInput54";
            this.calteViaInput54.Size = new Size(0x5b, 0x2e);
            this.calteViaInput54.TabIndex = 0x35;
            this.calteViaInput54.TagIn = "1";
            this.calteViaInput53.Location = new Point(0x5b, 903);
            this.calteViaInput53.Name = "calteViaInput53";
            this.calteViaInput53.Size = new Size(0x5b, 0x2e);
            this.calteViaInput53.TabIndex = 0x34;
            this.calteViaInput53.TagIn = "1";
            this.calteViaInput52.Location = new Point(0x5b, 858);
            this.calteViaInput52.Name = "calteViaInput52";
            this.calteViaInput52.Size = new Size(0x5b, 0x2e);
            this.calteViaInput52.TabIndex = 0x33;
            this.calteViaInput52.TagIn = "1";
            this.calteViaInput51.Location = new Point(0x5b, 813);
            this.calteViaInput51.Name = "calteViaInput51";
            this.calteViaInput51.Size = new Size(0x5b, 0x2e);
            this.calteViaInput51.TabIndex = 50;
            this.calteViaInput51.TagIn = "1";
            this.calteViaInput50.Location = new Point(0x5b, 768);
            this.calteViaInput50.Name = "calteViaInput50";
            this.calteViaInput50.Size = new Size(0x5b, 0x2e);
            this.calteViaInput50.TabIndex = 0x31;
            this.calteViaInput50.TagIn = "1";
            this.calteViaInput49.Location = new Point(0x5b, 723);
            this.calteViaInput49.Name = "calteViaInput49";
            this.calteViaInput49.Size = new Size(0x5b, 0x2e);
            this.calteViaInput49.TabIndex = 0x30;
            this.calteViaInput49.TagIn = "1";
            this.calteViaInput48.Location = new Point(0x5b, 678);
            this.calteViaInput48.Name = "calteViaInput48";
            this.calteViaInput48.Size = new Size(0x5b, 0x2e);
            this.calteViaInput48.TabIndex = 0x2f;
            this.calteViaInput48.TagIn = "1";
            this.calteViaInput47.Location = new Point(0x5b, 633);
            this.calteViaInput47.Name = "calteViaInput47";
            this.calteViaInput47.Size = new Size(0x5b, 0x2e);
            this.calteViaInput47.TabIndex = 0x2e;
            this.calteViaInput47.TagIn = "1";
            this.calteViaInput46.Location = new Point(0x5b, 588);
            this.calteViaInput46.Name = "calteViaInput46";
            this.calteViaInput46.Size = new Size(0x5b, 0x2e);
            this.calteViaInput46.TabIndex = 0x2d;
            this.calteViaInput46.TagIn = "1";
            this.calteViaInput45.Location = new Point(0x5b, 543);
            this.calteViaInput45.Name = "calteViaInput45";
            this.calteViaInput45.Size = new Size(0x5b, 0x2e);
            this.calteViaInput45.TabIndex = 0x2c;
            this.calteViaInput45.TagIn = "1";
            this.calteViaInput44.Location = new Point(0x5b, 498);
            this.calteViaInput44.Name = "calteViaInput44";
            this.calteViaInput44.Size = new Size(0x5b, 0x2e);
            this.calteViaInput44.TabIndex = 0x2b;
            this.calteViaInput44.TagIn = "1";
            this.calteViaInput43.Location = new Point(0x5b, 453);
            this.calteViaInput43.Name = "calteViaInput43";
            this.calteViaInput43.Size = new Size(0x5b, 0x2e);
            this.calteViaInput43.TabIndex = 0x2a;
            this.calteViaInput43.TagIn = "1";
            this.calteViaInput42.Location = new Point(0x5b, 408);
            this.calteViaInput42.Name = "calteViaInput42";
            this.calteViaInput42.Size = new Size(0x5b, 0x2e);
            this.calteViaInput42.TabIndex = 0x29;
            this.calteViaInput42.TagIn = "1";
            this.calteViaInput41.Location = new Point(0x5b, 368);
            this.calteViaInput41.Name = "calteViaInput41";
            this.calteViaInput41.Size = new Size(0x5b, 0x2e);
            this.calteViaInput41.TabIndex = 0x28;
            this.calteViaInput41.TagIn = "1";
            this.calteViaInput40.Location = new Point(0x5b, 318);
            this.calteViaInput40.Name = "calteViaInput40";
            this.calteViaInput40.Size = new Size(0x5b, 0x2e);
            this.calteViaInput40.TabIndex = 0x27;
            this.calteViaInput40.TagIn = "1";
            this.calteViaInput39.Location = new Point(0x5b, 273);
            this.calteViaInput39.Name = "calteViaInput39";
            this.calteViaInput39.Size = new Size(0x5b, 0x2e);
            this.calteViaInput39.TabIndex = 0x26;
            this.calteViaInput39.TagIn = "1";
            this.calteViaInput38.Location = new Point(0x5b, 228);
            this.calteViaInput38.Name = "calteViaInput38";
            this.calteViaInput38.Size = new Size(0x5b, 0x2e);
            this.calteViaInput38.TabIndex = 0x25;
            this.calteViaInput38.TagIn = "1";
            this.calteViaInput37.Location = new Point(0x5b, 184);
            this.calteViaInput37.Name = "calteViaInput37";
            this.calteViaInput37.Size = new Size(0x5b, 0x2e);
            this.calteViaInput37.TabIndex = 0x24;
            this.calteViaInput37.TagIn = "1";
            this.calteViaInput36.Location = new Point(0x5b, 140);
            this.calteViaInput36.Name = "calteViaInput36";
            this.calteViaInput36.Size = new Size(0x5b, 0x2e);
            this.calteViaInput36.TabIndex = 0x23;
            this.calteViaInput36.TagIn = "1";
            this.calteViaInput35.Location = new Point(0x5b, 97);
            this.calteViaInput35.Name = "calteViaInput35";
            this.calteViaInput35.Size = new Size(0x5b, 0x2e);
            this.calteViaInput35.TabIndex = 0x22;
            this.calteViaInput35.TagIn = "1";
            this.calteViaInput34.Location = new Point(0x5b, 53);
            this.calteViaInput34.Name = "calteViaInput34";
            this.calteViaInput34.Size = new Size(0x5b, 0x2e);
            this.calteViaInput34.TabIndex = 0x21;
            this.calteViaInput34.TagIn = "1";
            this.calteViaInput33.Location = new Point(0x5b, 8);
            this.calteViaInput33.Name = "calteViaInput33";
            this.calteViaInput33.Size = new Size(0x5b, 0x2e);
            this.calteViaInput33.TabIndex = 0x20;
            this.calteViaInput33.TagIn = "1";
            this.calteViaInput32.Location = new Point(0, 1398);
            this.calteViaInput32.Name = "calteViaInput32";
            this.calteViaInput32.Size = new Size(0x5b, 0x2e);
            this.calteViaInput32.TabIndex = 0x1f;
            this.calteViaInput32.TagIn = "1";
            this.calteViaInput31.Location = new Point(0, 1353);
            this.calteViaInput31.Name = "calteViaInput31";
            this.calteViaInput31.Size = new Size(0x5b, 0x2e);
            this.calteViaInput31.TabIndex = 30;
            this.calteViaInput31.TagIn = "1";
            this.calteViaInput30.Location = new Point(0, 0x51c);
            this.calteViaInput30.Name = "calteViaInput30";
            this.calteViaInput30.Size = new Size(0x5b, 0x2e);
            this.calteViaInput30.TabIndex = 0x1d;
            this.calteViaInput30.TagIn = "1";
            this.calteViaInput29.Location = new Point(0, 1263);
            this.calteViaInput29.Name = "calteViaInput29";
            this.calteViaInput29.Size = new Size(0x5b, 0x2e);
            this.calteViaInput29.TabIndex = 0x1c;
            this.calteViaInput29.TagIn = "1";
            this.calteViaInput28.Location = new Point(0, 1218);
            this.calteViaInput28.Name = "calteViaInput28";
            this.calteViaInput28.Size = new Size(0x5b, 0x2e);
            this.calteViaInput28.TabIndex = 0x1b;
            this.calteViaInput28.TagIn = "1";
            this.calteViaInput27.Location = new Point(0, 1173);
            this.calteViaInput27.Name = "calteViaInput27";
            this.calteViaInput27.Size = new Size(0x5b, 0x2e);
            this.calteViaInput27.TabIndex = 0x1a;
            this.calteViaInput27.TagIn = "1";
            this.calteViaInput26.Location = new Point(0, 1128);
            this.calteViaInput26.Name = "calteViaInput26";
            this.calteViaInput26.Size = new Size(0x5b, 0x2e);
            this.calteViaInput26.TabIndex = 0x19;
            this.calteViaInput26.TagIn = "1";
            this.calteViaInput25.Location = new Point(0, 1083);
            this.calteViaInput25.Name = "calteViaInput25";
            this.calteViaInput25.Size = new Size(0x5b, 0x2e);
            this.calteViaInput25.TabIndex = 0x18;
            this.calteViaInput25.TagIn = "1";
            this.calteViaInput24.Location = new Point(0, 1038);
            this.calteViaInput24.Name = "calteViaInput24";
            this.calteViaInput24.Size = new Size(0x5b, 0x2e);
            this.calteViaInput24.TabIndex = 0x17;
            this.calteViaInput24.TagIn = "1";
            this.calteViaInput23.Location = new Point(0, 993);
            this.calteViaInput23.Name = "calteViaInput23";
            this.calteViaInput23.Size = new Size(0x5b, 0x2e);
            this.calteViaInput23.TabIndex = 0x16;
            this.calteViaInput23.TagIn = "1";
            this.calteViaInput22.Location = new Point(0, 948);
            this.calteViaInput22.Name = "calteViaInput22";
            this.calteViaInput22.Size = new Size(0x5b, 0x2e);
            this.calteViaInput22.TabIndex = 0x15;
            this.calteViaInput22.TagIn = "1";
            this.calteViaInput21.Location = new Point(0, 903);
            this.calteViaInput21.Name = "calteViaInput21";
            this.calteViaInput21.Size = new Size(0x5b, 0x2e);
            this.calteViaInput21.TabIndex = 20;
            this.calteViaInput21.TagIn = "1";
            this.calteViaInput20.Location = new Point(0, 858);
            this.calteViaInput20.Name = "calteViaInput20";
            this.calteViaInput20.Size = new Size(0x5b, 0x2e);
            this.calteViaInput20.TabIndex = 0x13;
            this.calteViaInput20.TagIn = "1";
            this.calteViaInput19.Location = new Point(0, 813);
            this.calteViaInput19.Name = "calteViaInput19";
            this.calteViaInput19.Size = new Size(0x5b, 0x2e);
            this.calteViaInput19.TabIndex = 0x12;
            this.calteViaInput19.TagIn = "1";
            this.calteViaInput18.Location = new Point(0, 768);
            this.calteViaInput18.Name = "calteViaInput18";
            this.calteViaInput18.Size = new Size(0x5b, 0x2e);
            this.calteViaInput18.TabIndex = 0x11;
            this.calteViaInput18.TagIn = "1";
            this.calteViaInput17.Location = new Point(0, 723);
            this.calteViaInput17.Name = "calteViaInput17";
            this.calteViaInput17.Size = new Size(0x5b, 0x2e);
            this.calteViaInput17.TabIndex = 0x10;
            this.calteViaInput17.TagIn = "1";
            this.calteViaInput16.Location = new Point(0, 678);
            this.calteViaInput16.Name = "calteViaInput16";
            this.calteViaInput16.Size = new Size(0x5b, 0x2e);
            this.calteViaInput16.TabIndex = 15;
            this.calteViaInput16.TagIn = "1";
            this.calteViaInput15.Location = new Point(0, 633);
            this.calteViaInput15.Name = "calteViaInput15";
            this.calteViaInput15.Size = new Size(0x5b, 0x2e);
            this.calteViaInput15.TabIndex = 14;
            this.calteViaInput15.TagIn = "1";
            this.calteViaInput14.Location = new Point(0, 588);
            this.calteViaInput14.Name = "calteViaInput14";
            this.calteViaInput14.Size = new Size(0x5b, 0x2e);
            this.calteViaInput14.TabIndex = 13;
            this.calteViaInput14.TagIn = "1";
            this.calteViaInput13.Location = new Point(0, 543);
            this.calteViaInput13.Name = "calteViaInput13";
            this.calteViaInput13.Size = new Size(0x5b, 0x2e);
            this.calteViaInput13.TabIndex = 12;
            this.calteViaInput13.Tag = "";
            this.calteViaInput13.TagIn = "1";
            this.calteViaInput12.Location = new Point(0, 498);
            this.calteViaInput12.Name = "calteViaInput12";
            this.calteViaInput12.Size = new Size(0x5b, 0x2e);
            this.calteViaInput12.TabIndex = 11;
            this.calteViaInput12.Tag = "";
            this.calteViaInput12.TagIn = "1";
            this.calteViaInput11.Location = new Point(0, 453);
            this.calteViaInput11.Name = "calteViaInput11";
            this.calteViaInput11.Size = new Size(0x5b, 0x2e);
            this.calteViaInput11.TabIndex = 10;
            this.calteViaInput11.Tag = "400";
            this.calteViaInput11.TagIn = "1";
            this.calteViaInput10.Location = new Point(0, 408);
            this.calteViaInput10.Name = "calteViaInput10";
            this.calteViaInput10.Size = new Size(0x5b, 0x2e);
            this.calteViaInput10.TabIndex = 9;
            this.calteViaInput10.Tag = "";
            this.calteViaInput10.TagIn = "1";
            this.calteViaInput9.Location = new Point(0, 363);
            this.calteViaInput9.Name = "calteViaInput9";
            this.calteViaInput9.Size = new Size(0x5b, 0x2e);
            this.calteViaInput9.TabIndex = 8;
            this.calteViaInput9.Tag = "";
            this.calteViaInput9.TagIn = "1";
            this.calteViaInput1.Location = new Point(1, 8);
            this.calteViaInput1.Name = "calteViaInput1";
            this.calteViaInput1.Size = new Size(0x5b, 0x2e);
            this.calteViaInput1.TabIndex = 0;
            this.calteViaInput1.TagIn = "1";
            this.calteViaInput2.Location = new Point(1, 53);
            this.calteViaInput2.Name = "calteViaInput2";
            this.calteViaInput2.Size = new Size(0x5b, 0x2e);
            this.calteViaInput2.TabIndex = 1;
            this.calteViaInput2.TagIn = "1";
            this.calteViaInput3.Location = new Point(0, 97);
            this.calteViaInput3.Name = "calteViaInput3";
            this.calteViaInput3.Size = new Size(0x5b, 0x2e);
            this.calteViaInput3.TabIndex = 2;
            this.calteViaInput3.TagIn = "1";
            this.calteViaInput4.Location = new Point(0, 140);
            this.calteViaInput4.Name = "calteViaInput4";
            this.calteViaInput4.Size = new Size(0x5b, 0x2e);
            this.calteViaInput4.TabIndex = 3;
            this.calteViaInput4.TagIn = "1";
            this.calteViaInput5.Location = new Point(0, 184);
            this.calteViaInput5.Name = "calteViaInput5";
            this.calteViaInput5.Size = new Size(0x5b, 0x2e);
            this.calteViaInput5.TabIndex = 4;
            this.calteViaInput5.TagIn = "1";
            this.calteViaInput6.Location = new Point(0, 228);
            this.calteViaInput6.Name = "calteViaInput6";
            this.calteViaInput6.Size = new Size(0x5b, 0x2e);
            this.calteViaInput6.TabIndex = 5;
            this.calteViaInput6.TagIn = "1";
            this.calteViaInput7.Location = new Point(0, 273);
            this.calteViaInput7.Name = "calteViaInput7";
            this.calteViaInput7.Size = new Size(0x5b, 0x2e);
            this.calteViaInput7.TabIndex = 6;
            this.calteViaInput7.TagIn = "1";
            this.calteViaInput8.Location = new Point(0, 318);
            this.calteViaInput8.Name = "calteViaInput8";
            this.calteViaInput8.Size = new Size(0x5b, 0x34);
            this.calteViaInput8.TabIndex = 7;
            this.calteViaInput8.Tag = "";
            this.calteViaInput8.TagIn = "1";
            this.lbl.Font = new Font("Meiryo UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl.Location = new Point(0x18, 5);
            this.lbl.Name = "lbl";
            this.lbl.Size = new Size(0x30, 15);
            this.lbl.TabIndex = 8;
            this.lbl.Text = "Ether";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lbl);
            base.Controls.Add(this.EtherGroup);
            base.Name = "EtherInputs";
            base.Size = new Size(190, 1490);
            base.Load += new EventHandler(this.EtherInputs_Load);
            this.EtherGroup.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Stacks the points in two columns of Count/2 rows. Each even collection index opens a new
        /// row on the left at x 0, and the odd index after it shares that row at x 0x5b. For
        /// example, indexes 0 and 1 land on row 0 at y 5, and indexes 2 and 3 on row 1 at y Height
        /// + 5.
        /// </summary>
        private void VerticalPlace()
        {
            // A throwaway instance whose default width and height drive the group sizing below.
            CalteViaInput input1 = new CalteViaInput();
            this.EtherGroup.Width = (input1.Width * 2) + 5;
            this.EtherGroup.Height = ((this.EtherGroup.Controls.Count / 2) * input1.Height) + 5;
            input1.Dispose();
            this.lbl.Location = new Point(0x1b, 0);
            this.EtherGroup.Location = new Point(6, 12);
            // The control is resized to end exactly at the group's right and bottom edges.
            base.Width = this.EtherGroup.Right;
            base.Height = this.EtherGroup.Bottom;
            int num = 0;
            for (int i = 0; i < this.EtherGroup.Controls.Count; i++)
            {
                if (((i + 1) % 2) == 1)
                {
                    input1 = (CalteViaInput)this.EtherGroup.Controls[i];
                    input1.Location = new Point(0, (num * input1.Height) + 5);
                    num++;
                }
                else if (i == 0x3f)
                {
                    input1 = (CalteViaInput)this.EtherGroup.Controls[i];
                    // The point at index 0x3f takes its y from (i - 0x20) * (Height - 6) + 5, not
                    // from the row formula that the other right-column points use.
                    input1.Location = new Point(0x5b, ((i - 0x20) * (input1.Height - 6)) + 5);
                }
                else
                {
                    input1 = (CalteViaInput)this.EtherGroup.Controls[i];
                    input1.Location = new Point(0x5b, ((num - 1) * input1.Height) + 5);
                }
            }
        }

        private enum Direction
        {
            /// <summary>
            /// Vertical is 0 and Horizontal is 1, the same codes that DirectionChange accepts.
            /// </summary>
            Vertical,
            Horizontal
        }

        /// <summary>
        /// Lays the points out in two rows of Count/2 columns. Even indexes start a new column in
        /// the top row at y 5, and the following odd index sits below at y 50 in the same column.
        /// The label goes at the left edge, 0x21 px above the group's vertical midpoint, and the
        /// group starts 5 px to the label's right.
        /// </summary>
        private void HorizontalPlace()
        {
            CalteViaInput input1 = new CalteViaInput();
            this.EtherGroup.Width = (this.EtherGroup.Controls.Count / 2) * input1.Width;
            this.EtherGroup.Height = (2 * input1.Height) + 5;
            input1.Dispose();
            this.lbl.Location = new Point(5, (this.EtherGroup.Height / 2) - 0x21);
            this.EtherGroup.Top = 0;
            this.EtherGroup.Left = this.lbl.Right + 5;
            base.Width = this.EtherGroup.Right;
            base.Height = this.EtherGroup.Bottom;
            int num = 0;
            for (int i = 0; i < this.EtherGroup.Controls.Count; i++)
            {
                if (((i + 1) % 2) == 1)
                {
                    input1 = (CalteViaInput)this.EtherGroup.Controls[i];
                    input1.Location = new Point(num * input1.Width, 5);
                    num++;
                }
                else
                {
                    input1 = (CalteViaInput)this.EtherGroup.Controls[i];
                    input1.Location = new Point((num - 1) * input1.Width, 50);
                }
            }
        }
    }
}
