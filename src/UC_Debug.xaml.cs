/*
 * Turns clicks on four lamp check boxes (ON1, ON2, OFF1, OFF2) into debug multi windows, with at
 * most one window per table slot. Each lamp has its own index and IO_Type, set from outside
 * through the accessors. Its click handler first resyncs the check box from its binding. Then, for
 * OldMulti or NewMulti only, it picks the normal or G flag table depending on whether ID is 99.
 * The open flags are reached through the type name Common.MultiSettingWindowData, so every
 * instance of this control reads and writes the same flags. MonitorWin, SimulationWin, WinType and
 * RD should be set before a click, because each new window receives them.
 */
using static QuadeTec.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec
{
    /// <summary>
    /// UC_Debug.xaml の相互作用ロジック
    /// </summary>
    public partial class UC_Debug : UserControl
    {
        #region ファイル共通変数
        /// <summary>
        /// Chooses what a lamp click does. OldMulti and NewMulti open a window of the matching
        /// kind. Else and Non match no branch in the click handlers, so such a click only resyncs
        /// the check box.
        /// </summary>
        public enum IO_Type
        {
            /// <summary>
            /// First member, so its value is 0. A lamp type field that is never assigned therefore
            /// holds OldMulti, and its click takes the old-multi path.
            /// </summary>
            OldMulti,
            NewMulti,
            Else,
            Non,
        }
        #endregion
        #region アクセサ

        /// <summary>
        /// Selects the flag table. With 99, every click goes to the G arrays, which are indexed by
        /// lamp index alone. Any other value is the first index into the normal (N) arrays, and it
        /// is also passed to the new window. Example: ID 2 with lamp index 4 on an OldMulti lamp
        /// reads OldMulti_Open_N[2][4].
        /// </summary>
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Starts at 0, so a control whose ID is never set uses row 0 of the normal tables.
        /// </summary>
        private int _ID = 0;

        /// <summary>
        /// Second index into the flag arrays for the ON1 lamp, and the slot number given to the
        /// window it opens. It must lie inside the bounds of those arrays, or the click throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int ON1_Lump_Index
        {
            get
            {
                return this._ON1_Lump_Index;
            }
            set
            {
                this._ON1_Lump_Index = value;
            }
        }

        private int _ON1_Lump_Index = 0;

        /// <summary>
        /// Same role as ON1_Lump_Index, for the ON2 lamp.
        /// </summary>
        public int ON2_Lump_Index
        {
            get
            {
                return this._ON2_Lump_Index;
            }
            set
            {
                this._ON2_Lump_Index = value;
            }
        }

        private int _ON2_Lump_Index = 0;

        /// <summary>
        /// Same role for the OFF1 lamp.
        /// </summary>
        public int OFF1_Lump_Index
        {
            get
            {
                return this._OFF1_Lump_Index;
            }
            set
            {
                this._OFF1_Lump_Index = value;
            }
        }

        private int _OFF1_Lump_Index = 0;

        /// <summary>
        /// Same role for the OFF2 lamp.
        /// </summary>
        public int OFF2_Lump_Index
        {
            get
            {
                return this._OFF2_Lump_Index;
            }
            set
            {
                this._OFF2_Lump_Index = value;
            }
        }

        private int _OFF2_Lump_Index = 0;

        /// <summary>
        /// Read afresh on every ON1 click, so reassigning it changes which table the next click
        /// uses.
        /// </summary>
        public IO_Type ON1_Type
        {
            get
            {
                return this._ON1_Type;
            }
            set
            {
                this._ON1_Type = value;
            }
        }
        private IO_Type _ON1_Type;

        public IO_Type ON2_Type
        {
            get
            {
                return this._ON2_Type;
            }
            set
            {
                this._ON2_Type = value;
            }
        }
        private IO_Type _ON2_Type;

        public IO_Type OFF1_Type
        {
            get
            {
                return this._OFF1_Type;
            }
            set
            {
                this._OFF1_Type = value;
            }
        }
        private IO_Type _OFF1_Type;

        public IO_Type OFF2_Type
        {
            get
            {
                return this._OFF2_Type;
            }
            set
            {
                this._OFF2_Type = value;
            }
        }
        private IO_Type _OFF2_Type;

        /// <summary>
        /// Given to every window this control opens. It is also that window's owner when
        /// SimulationWin is null.
        /// </summary>
        public MonitorWindow MonitorWin
        {
            get
            {
                return this._MonitorWin;
            }
            set
            {
                this._MonitorWin = value;
            }
        }
        private MonitorWindow _MonitorWin;

        /// <summary>
        /// Preferred owner: when non-null it takes precedence over MonitorWin. WPF keeps an owned
        /// window above its owner and closes it together with the owner.
        /// </summary>
        public SimulationWindow SimulationWin
        {
            get
            {
                return this._SimulationWin;
            }
            set
            {
                this._SimulationWin = value;
            }
        }
        private SimulationWindow _SimulationWin;


        /// <summary>
        /// Resource dictionary passed unchanged into each DebugMultiWin constructor.
        /// </summary>
        public ResourceDictionary RD
        {
            get
            {
                return _RD;
            }
            set
            {
                _RD = value;
            }
        }
        private ResourceDictionary _RD;

        /// <summary>
        /// Monitor-or-simulation choice forwarded to each DebugMultiWin. Nothing in this control
        /// branches on it.
        /// </summary>
        public DebugMultiWin.MonitorOrSimlation WinType
        {
            get
            {
                return _WinType;
            }
            set
            {
                _WinType = value;
            }
        }
        private DebugMultiWin.MonitorOrSimlation _WinType;

        #endregion

        /// <summary>
        /// Thirty flags, all false when the control is created.
        /// </summary>
        private bool[] KAKKO_Pair = Enumerable.Repeat<bool>(false, 30).ToArray<bool>();

        /// <summary>
        /// Only builds the XAML tree. ID, the indexes, the types and the window references keep
        /// their defaults (0, 0, OldMulti, null) until a caller sets them.
        /// </summary>
        public UC_Debug()
        {
            InitializeComponent();
        }

        #region クリック
        /// <summary>
        /// Four-way dispatch on ON1_Type and ID. Example: ID 3, NewMulti, index 5 checks
        /// NewMulti_Open_N[3][5]. If that flag is false, the handler opens a NewMulti_N window for
        /// ID 3, slot 5, and sets the flag. A second click then finds true and opens nothing.
        /// </summary>
        private void ON1_Lump_Click(object sender, RoutedEventArgs e)
        {
            // The click has already toggled IsChecked. Pulling the value back from the binding
            // source undoes the toggle, so the lamp keeps showing the bound state. This needs a
            // binding on IsChecked: without one, GetBindingExpression returns null and the call
            // throws.
            this.ON1_Lump.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
            // Only OldMulti and NewMulti have branches. For any other type the handler ends here
            // without opening anything.
            if (this.ON1_Type == IO_Type.OldMulti)
            {
                if (this.ID != 99)
                {
                    #region Nomalモード　古いマルチ
                    // Prevents a second window for the same slot. Because the flags are shared,
                    // another UC_Debug instance with the same ID, type and index is blocked too.
                    if (!Common.MultiSettingWindowData.OldMulti_Open_N[ID][ON1_Lump_Index])
                    {
                        // The type passed is UC_MonitorLump's IO_Type, not this control's enum.
                        // The _N member selects the normal table to match the flag checked above.
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_N, ID, ON1_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        // Owner order is SimulationWin first, then MonitorWin. If both are null,
                        // no owner is set and the window stands alone.
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        // Show is modeless, so the flag below is set while the window is already
                        // on screen and the handler returns at once.
                        dw.Show();


                        // Marks the slot as open. Nothing in this control clears the flag, so a
                        // later click reopens this slot only after the flag is reset elsewhere.
                        Common.MultiSettingWindowData.OldMulti_Open_N[ID][ON1_Lump_Index] = true;
                    }
                    #endregion
                }
                else
                {
                    #region Gモード　古いマルチ
                    // In G mode ID does not index the table. The flags form one array keyed by
                    // lamp index, so all controls with ID 99 share each entry.
                    if (!Common.MultiSettingWindowData.OldMulti_Open_G[ON1_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_G, ID, ON1_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        // Set only after Show, so if the constructor throws, the flag stays false
                        // and a later click tries again.
                        Common.MultiSettingWindowData.OldMulti_Open_G[ON1_Lump_Index] = true;

                    }
                    #endregion
                }
            }
            else if (this.ON1_Type == IO_Type.NewMulti)
            {
                if (this.ID != 99)
                {
                    #region Nomalモード　新しいマルチ
                    // Old and new windows keep separate tables. NewMulti_Open_N[3][5] and
                    // OldMulti_Open_N[3][5] are independent, so one slot can have an old and a new
                    // window open at once.
                    if (!Common.MultiSettingWindowData.NewMulti_Open_N[ID][ON1_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_N, ID, ON1_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.NewMulti_Open_N[ID][ON1_Lump_Index] = true;

                    }
                    #endregion
                }
                else if (this.ID == 99)
                {
                    #region Gモード　新しいマルチ
                    // Here ID is 99, which is still passed to the window although the table lookup
                    // ignores it.
                    if (!Common.MultiSettingWindowData.NewMulti_Open_G[ON1_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_G, ID, ON1_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.NewMulti_Open_G[ON1_Lump_Index] = true;

                    }
                    #endregion
                }

            }
        }

        /// <summary>
        /// Same flow as ON1_Lump_Click, driven by ON2_Type and ON2_Lump_Index. If ON1 and ON2 have
        /// the same type and index, they hit the same flag: with ID 1, NewMulti and index 3 on
        /// both, clicking either opens the window and the other then opens nothing.
        /// </summary>
        private void ON2_Lump_Click(object sender, RoutedEventArgs e)
        {
            // Done on every click, before the type check, so even an Else or Non lamp snaps back
            // to its bound value.
            this.ON2_Lump.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
            if (this.ON2_Type == IO_Type.OldMulti)
            {
                if (this.ID != 99)
                {
                    #region Nomalモード　古いマルチ
                    if (!Common.MultiSettingWindowData.OldMulti_Open_N[ID][ON2_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_N, ID, ON2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.OldMulti_Open_N[ID][ON2_Lump_Index] = true;
                    }
                    #endregion
                }
                else
                {
                   
                    #region Gモード　古いマルチ
                    // The else branch covers exactly ID 99, the G table.
                    if (!Common.MultiSettingWindowData.OldMulti_Open_G[ON2_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_G, ID, ON2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.OldMulti_Open_G[ON2_Lump_Index] = true;

                    }
                    #endregion
                }
            }
            else if (this.ON2_Type == IO_Type.NewMulti)
            {
                if (this.ID != 99)
                {
                    #region Nomalモード　新しいマルチ
                    // The flags are tested before any window is built, so a blocked click creates
                    // no DebugMultiWin at all.
                    if (!Common.MultiSettingWindowData.NewMulti_Open_N[ID][ON2_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_N, ID, ON2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.NewMulti_Open_N[ID][ON2_Lump_Index] = true;

                    }
                    #endregion
                }
                else
                {
                   
                    #region Gモード　新しいマルチ
                    if (!Common.MultiSettingWindowData.NewMulti_Open_G[ON2_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_G, ID, ON2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.NewMulti_Open_G[ON2_Lump_Index] = true;

                    }
                    #endregion
                }


            }
        }

        /// <summary>
        /// OFF1 version of the dispatch: OFF1_Type picks old or new, ID picks normal or G, and
        /// OFF1_Lump_Index picks the slot. The OFF lamps share the same flag tables as the ON
        /// lamps, so an OFF lamp and an ON lamp with equal index and type block each other.
        /// </summary>
        private void OFF1_Lump_Click(object sender, RoutedEventArgs e)
        {
            this.OFF1_Lump.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
            if (this.OFF1_Type == IO_Type.OldMulti)
            {
                if (this.ID != 99)
                {

                    #region OFF1 Nomalモード　古いマルチ
                    // Indexes both dimensions, so ID must also be a valid row here; an ID outside
                    // the table throws before any window is built.
                    if (!Common.MultiSettingWindowData.OldMulti_Open_N[ID][OFF1_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_N, ID, OFF1_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        // The flag is marked with the same ID and index that the window received,
                        // so the window and its flag refer to one slot.
                        Common.MultiSettingWindowData.OldMulti_Open_N[ID][OFF1_Lump_Index] = true;

                    }
                    #endregion
                }
                else
                {
                    #region OFF1 Gモード　古いマルチ
                    if (!Common.MultiSettingWindowData.OldMulti_Open_G[OFF1_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_G, ID, OFF1_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.OldMulti_Open_G[OFF1_Lump_Index] = true;

                    }
                    #endregion
                }
            }
            else if (this.OFF1_Type == IO_Type.NewMulti)
            {
                if (this.ID != 99)
                {
                    #region OFF1 Nomalモード　新しいマルチ
                    if (!Common.MultiSettingWindowData.NewMulti_Open_N[ID][OFF1_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_N, ID, OFF1_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.NewMulti_Open_N[ID][OFF1_Lump_Index] = true;

                    }
                    #endregion
                }
                else
                {
                   
                    #region OFF1 Gモード　新しいマルチ
                    if (!Common.MultiSettingWindowData.NewMulti_Open_G[OFF1_Lump_Index])
                    {
                        // Reads WinType without the this prefix; it is the same property as in the
                        // other branches.
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_G, ID, OFF1_Lump_Index, WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.NewMulti_Open_G[OFF1_Lump_Index] = true;

                    }
                    #endregion
                }

            }
        }

        /// <summary>
        /// OFF2 version of the same flow, using OFF2_Type and OFF2_Lump_Index. Like the other three
        /// handlers, it changes nothing but the flag tables and the new window.
        /// </summary>
        private void OFF2_Lump_Click(object sender, RoutedEventArgs e)
        {
            // The binding expression is looked up on every click. A binding replaced on OFF2_Lump
            // at runtime is therefore the one that gets refreshed.
            this.OFF2_Lump.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
            if (this.OFF2_Type == IO_Type.OldMulti)
            {
                if (this.ID != 99)
                {
                    #region Nomalモード　古いマルチ
                    // Same slot test as the other handlers; the this prefix on the index changes
                    // nothing.
                    if (!Common.MultiSettingWindowData.OldMulti_Open_N[ID][this.OFF2_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_N, ID, OFF2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.OldMulti_Open_N[ID][OFF2_Lump_Index] = true;

                    }
                    #endregion
                }
                else
                {
                   
                    #region Gモード　古いマルチ
                    if (!Common.MultiSettingWindowData.OldMulti_Open_G[OFF2_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.OldMulti_G, ID, OFF2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        // Because G flags ignore ID, one G-mode OldMulti window per index can
                        // exist across all controls with ID 99.
                        Common.MultiSettingWindowData.OldMulti_Open_G[OFF2_Lump_Index] = true;

                    }
                    #endregion
                }


            }
            else if (this.OFF2_Type == IO_Type.NewMulti)
            {
                if (this.ID != 99)
                {
                    #region Nomalモード　新しいマルチ
                    if (!Common.MultiSettingWindowData.NewMulti_Open_N[ID][OFF2_Lump_Index])
                    {
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_N, ID, OFF2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        Common.MultiSettingWindowData.NewMulti_Open_N[ID][OFF2_Lump_Index] = true;

                    }
                    #endregion
                }
                else
                {
                   
                    #region Gモード　新しいマルチ
                    if (!Common.MultiSettingWindowData.NewMulti_Open_G[OFF2_Lump_Index])
                    {
                        // Last branch of the four-way choice: NewMulti type with ID 99 opens a
                        // NewMulti_G window for this index.
                        DebugMultiWin dw = new DebugMultiWin(UC_MonitorLump.IO_Type.NewMulti_G, ID, OFF2_Lump_Index, this.WinType, this.RD);
                        dw.MonitorWin = MonitorWin;
                        if (SimulationWin != null)
                        {
                            dw.Owner = SimulationWin;
                        }
                        else if (MonitorWin != null)
                        {
                            dw.Owner = MonitorWin;
                        }
                        dw.Show();
                        // After this, further OFF2 clicks for this slot do nothing but resync the
                        // check box until the G flag is cleared.
                        Common.MultiSettingWindowData.NewMulti_Open_G[OFF2_Lump_Index] = true;

                    }
                    #endregion
                }


            }
        }


        #endregion

    }
}
