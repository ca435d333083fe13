/*
 * Lets the user pick one signal for a SelItem, either from the GFLAG list or from per-ID tabs that
 * each hold RUN, IN, OUT, FLAG, NEW_MULTI and OLD_MULTI lists. Those lists are fed from the shared
 * MainWindow.m_CommonData collections. The constructor binds the lists, finds the list and row
 * that match the item's current signal name, selects that row, and sets the ON/OFF radio buttons
 * from the item's onoff code. Selection, the number text boxes and the arrow keys stay in step: a
 * new selection writes its 1-based row into the matching box and clears the other lists through
 * list_ID_Pro, and typing a number selects that row. OK or Return writes the chosen signal and
 * onoff into the caller's SelItem and closes the window; Cancel nulls the signal property first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuadeTec.UserControls;

namespace QuadeTec
{
    public partial class SelItemWindow_N : Window
    {
        /// <summary>
        /// Index of the window style in GetWindowLong/SetWindowLong, and the style bit for the
        /// title-bar system menu. Clearing that bit also removes the title-bar close, minimize and
        /// maximize buttons.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;
        /// <summary>
        /// Strips the system menu from the native window once it exists.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // WindowInteropHelper.Handle is zero until the native window has been created, and
            // SourceInitialized is the first point where it is set. That is why this work runs
            // here and not in the constructor.
            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            int style = GetWindowLong(hwnd, GWL_STYLE);
            // Read-modify-write keeps every other style bit. Example: a style that has 0x80000 set
            // loses only that bit.
            style = style & ~WS_SYSMENU;
            SetWindowLong(hwnd, GWL_STYLE, style);
        }
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Category keywords, matched with FirstOrDefault against the upper-cased signal name, so
        /// array order decides which keyword wins. A name containing "INIT" stops at "INIT" before
        /// reaching "IN". A "GFLAG" name stops before "FLAG". Any name containing "-" goes to the
        /// "-" case first. The switches in the constructor, ListView_SelectionChanged, list_ID_Pro
        /// and listView_Search all depend on this order. A name that matches none yields null and
        /// reaches each switch's default branch.
        /// </summary>
        public static string[] switchStrings_N = new string[] { "-", "RUN", "INIT", "IN", "OUT", "GFLAG", "FLAG", "NEW_MULTI", "OLD_MULTI" };

        /// <summary>
        /// ID markers that list_ID_Search looks for in an upper-cased name. The first one found, in
        /// array order, is mapped to the suffix used in per-ID control names; for example "ID.3"
        /// becomes "ID3".
        /// </summary>
        public static string[] switchStrings_ID = new string[] { "ID.1", "ID.2", "ID.3", "ID.4", "ID.5", "ID.6", "ID.7", "ID.8" };

        /// <summary>
        /// Read only by ListView_SelectionChanged, where it gates the step that reconciles onoff
        /// with whether the radio buttons are enabled.
        /// </summary>
        private bool m_bLoad;
        /// <summary>
        /// Backing field for signal. The constructor replaces it with the caller's SelItem, the
        /// handlers change that object in place, and Cancel sets it to null so the signal property
        /// then returns null.
        /// </summary>
        private SelItem _signal = new SelItem();
        /// <summary>
        /// Preview events tunnel before any child control sees the key. So Return anywhere in the
        /// window, even inside a number text box, runs the OK logic and closes the window.
        /// ButtonOK_Click never reads its sender or args, so passing null is harmless. Other keys
        /// pass on unchanged.
        /// </summary>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            switch (e.Key)
            {
                case System.Windows.Input.Key.Return:
                    ButtonOK_Click(null, null);
                    break;
            }
        }
        public SelItem signal
        {
            get { return _signal; }
            set { _signal = value; }
        }
        /// <summary>
        /// Keeps a reference to the caller's SelItem and edits it in place. Because DataContext is
        /// this same object, bindings in the window work on it directly. Order matters: signal must
        /// be assigned before listView_Search runs, because its "-" case reads signal.ID.
        /// </summary>
        public SelItemWindow_N(SelItem selitem)
        {
            InitializeComponent();
            signal = selitem;
            this.DataContext = signal;
            // Copies the shared oldMulti_Visible setting onto the item, so anything bound through
            // DataContext sees the current value.
            selitem.oldMulti_Visible = MainWindow.m_CommonData.oldMulti_Visible;

            // Binds every list to its shared collection in m_CommonData. Outer index k of each
            // per-ID collection feeds the tab whose controls end in ID(k+1); for example, index 2
            // feeds RUN_lst_ID3 and IN_lst_ID3. ButtonOK_Click later reads signalIN_N, signalOUT_N
            // and signalFLAG_N by the same row index, so each view list must keep the same row
            // order as its signal array.
            GFLAG_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_GFLAG_G;
            RUN_lst_ID1.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[0];
            IN_lst_ID1.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[0];
            OUT_lst_ID1.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[0];
            FLAG_lst_ID1.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[0];
            N_MLT_lst_ID1.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[0];
            O_MLT_lst_ID1.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[0];

            RUN_lst_ID2.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[1];
            IN_lst_ID2.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[1];
            OUT_lst_ID2.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[1];
            FLAG_lst_ID2.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[1];
            N_MLT_lst_ID2.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[1];
            O_MLT_lst_ID2.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[1];

            RUN_lst_ID3.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[2];
            IN_lst_ID3.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[2];
            OUT_lst_ID3.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[2];
            FLAG_lst_ID3.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[2];
            N_MLT_lst_ID3.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[2];
            O_MLT_lst_ID3.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[2];

            RUN_lst_ID4.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[3];
            IN_lst_ID4.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[3];
            OUT_lst_ID4.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[3];
            FLAG_lst_ID4.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[3];
            N_MLT_lst_ID4.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[3];
            O_MLT_lst_ID4.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[3];

            RUN_lst_ID5.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[4];
            IN_lst_ID5.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[4];
            OUT_lst_ID5.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[4];
            FLAG_lst_ID5.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[4];
            N_MLT_lst_ID5.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[4];
            O_MLT_lst_ID5.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[4];

            RUN_lst_ID6.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[5];
            IN_lst_ID6.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[5];
            OUT_lst_ID6.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[5];
            FLAG_lst_ID6.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[5];
            N_MLT_lst_ID6.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[5];
            O_MLT_lst_ID6.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[5];

            RUN_lst_ID7.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[6];
            IN_lst_ID7.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[6];
            OUT_lst_ID7.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[6];
            FLAG_lst_ID7.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[6];
            N_MLT_lst_ID7.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[6];
            O_MLT_lst_ID7.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[6];

            RUN_lst_ID8.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[7];
            IN_lst_ID8.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IN_N[7];
            OUT_lst_ID8.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_OUT_N[7];
            FLAG_lst_ID8.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_FLAG_N[7];
            N_MLT_lst_ID8.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_N[7];
            O_MLT_lst_ID8.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_N[7];

            ListView sel_lst = new ListView();

            // Finds the list that should hold the item's current signal. For IN, OUT and FLAG
            // names this call also switches TAB to the matching ID tab.
            sel_lst = listView_Search(selitem.signalitem);

            // A null list means no control had the built name, for example when the name has no ID
            // marker and the lookup builds "IN_lst_" with nothing after it. GFLAG names continue
            // anyway, because their case below uses GFLAG_lst_CalteVia instead of sel_lst.
            // Returning here leaves both radio buttons unset.
            if (sel_lst == null && !selitem.signalitem.strName_origin.Contains("GFLAG"))
            {
                return;
            }

            // Selects the row that stands for the current signal. The tab index is selitem.ID + 1,
            // so ID 0 opens tab 1; this matches listView_Search, whose "-" case uses
            // RUN_lst_ID(signal.ID + 1). The RUN list has fixed rows: 0 for "-", 1 for RUN, 2 for
            // INIT, and rows 3 to 6 used by the default branch below.
            switch (switchStrings_N.FirstOrDefault(s => selitem.signalitem.strName_origin.ToUpper().Contains(s)))
            {
                case "-":  //選択無し
                    sel_lst.SelectedIndex = 0;
                    TAB.SelectedIndex = selitem.ID + 1;
                    break;
                case "RUN":
                    sel_lst.SelectedIndex = 1;
                    TAB.SelectedIndex = selitem.ID + 1;
                    break;
                case "INIT":
                    sel_lst.SelectedIndex = 2;
                    TAB.SelectedIndex = selitem.ID + 1;
                    break;
                case "IN":
                    // strNo is 1-based, so "12" selects row 11. IN, OUT and FLAG do not set TAB
                    // here, because listView_Search already did.
                    sel_lst.SelectedIndex = System.Convert.ToInt32(selitem.signalitem.strNo) - 1;
                    break;
                case "OUT":
                    sel_lst.SelectedIndex = System.Convert.ToInt32(selitem.signalitem.strNo) - 1;
                    break;
                case "GFLAG":
                    // GFLAG signals live in the separate GFLAG list, not in any per-ID tab.
                    GFLAG_lst_CalteVia.SelectedIndex = System.Convert.ToInt32(selitem.signalitem.strNo) - 1;
                    break;
                case "FLAG":
                    sel_lst.SelectedIndex = System.Convert.ToInt32(selitem.signalitem.strNo) - 1;
                    break;
                case "NEW_MULTI":
                    sel_lst.SelectedIndex = System.Convert.ToInt32(selitem.signalitem.strNo) - 1;
                    TAB.SelectedIndex = selitem.ID + 1;
                    break;
                case "OLD_MULTI":
                    sel_lst.SelectedIndex = System.Convert.ToInt32(selitem.signalitem.strNo) - 1;
                    TAB.SelectedIndex = selitem.ID + 1;
                    break;
                // Names with no keyword go to the RUN list, and these Contains checks are
                // case-sensitive, unlike the keyword match. The checks run in sequence, so a later
                // match overwrites an earlier one; a name with both "Time" and "T2" ends on row 6.
                // Example: a "Time" name with onoff "FE00" selects row 5, "FE01" selects row 6,
                // and any other code selects row 4. T1 and T2 pick rows 5 and 6.
                default:
                    TAB.SelectedIndex = selitem.ID + 1;
                    if (selitem.signalitem.strName_origin.Contains("ON_Condition"))
                    {
                        //On_Condition
                        sel_lst.SelectedIndex = 3;
                    }

                    if (selitem.signalitem.strName_origin.Contains("Time"))
                    {
                        if (selitem.onoff == "FE00")
                        {
                            sel_lst.SelectedIndex = 5;
                        }
                        else if (selitem.onoff == "FE01")
                        {
                            sel_lst.SelectedIndex = 6;
                        }
                        else
                        {
                            sel_lst.SelectedIndex = 4;
                        }
                    }

                    if (selitem.signalitem.strName_origin.Contains("T1") && !selitem.signalitem.strName_origin.Contains("OUT"))
                    {
                        sel_lst.SelectedIndex = 5;

                    }
                    if (selitem.signalitem.strName_origin.Contains("T2") && !selitem.signalitem.strName_origin.Contains("OUT"))
                    {
                        sel_lst.SelectedIndex = 6;

                    }

                    break;
            }

            // Maps the stored onoff code to the radio buttons. "00", "FE00", "FE01", "0000" and
            // any unknown code check ON and clear OFF. "01" and "FF00" check ON, and "02" and
            // "FF01" check OFF; these two middle branches set one button only.
            if (selitem.onoff == "00" || selitem.onoff == "FE00" || selitem.onoff == "FE01" || selitem.onoff == "0000")
            {
                rdoON.IsChecked = true;
                rdoOFF.IsChecked = false;
            }
            else if (selitem.onoff == "01" || selitem.onoff == "FF00")
            {
                rdoON.IsChecked = true;
            }
            else if (selitem.onoff == "02" || selitem.onoff == "FF01")
            {
                rdoOFF.IsChecked = true;
            }
            else
            {
                rdoON.IsChecked = true;
                rdoOFF.IsChecked = false;
            }
        }

        /// <summary>
        /// Cancel reports that nothing was chosen by nulling the backing field, so a caller that
        /// reads signal after the window closes gets null. Changes the selection handlers already
        /// made to the passed-in item stay on it, because that object was edited in place.
        /// </summary>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            _signal = null;
            Close();
        }

        /// <summary>
        /// Builds the final signal from the lists in a fixed order: the GFLAG list first, then the
        /// RUN, IN, OUT and FLAG lists for ID1 through ID8. Each list that has a selection
        /// overwrites _signal.signalitem, so the last selected list in that order wins. The
        /// NEW_MULTI and OLD_MULTI lists are not read here; for them, _signal.signalitem keeps the
        /// value it already held.
        /// </summary>
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            if (GFLAG_lst_CalteVia.SelectedIndex != -1)
            {
                    // GFLAG is checked first, so any per-ID list with a selection overrides it.
                    _signal.signalitem = MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex];
            }

            if (RUN_lst_ID1.SelectedIndex != -1)
            {
                // A RUN choice takes the signal item from the view entry itself and clears its
                // memo first. That item object is shared, so the empty memo shows wherever the
                // same object is referenced.
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[0][RUN_lst_ID1.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[0][RUN_lst_ID1.SelectedIndex].signalitem;
            }

            if (IN_lst_ID1.SelectedIndex != -1)
            {
                // IN, OUT and FLAG choices are resolved through signalIN_N, signalOUT_N and
                // signalFLAG_N at the same row index, not from the view entry. That is why each
                // view list and its signal array must share row order.
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[0][IN_lst_ID1.SelectedIndex];
            }

            if (OUT_lst_ID1.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[0][OUT_lst_ID1.SelectedIndex];
            }

            if (FLAG_lst_ID1.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[0][FLAG_lst_ID1.SelectedIndex];
            }

            if (RUN_lst_ID2.SelectedIndex != -1)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[1][RUN_lst_ID2.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[1][RUN_lst_ID2.SelectedIndex].signalitem;
            }

            if (IN_lst_ID2.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[1][IN_lst_ID2.SelectedIndex];
            }

            if (OUT_lst_ID2.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[1][OUT_lst_ID2.SelectedIndex];
            }

            if (FLAG_lst_ID2.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[1][FLAG_lst_ID2.SelectedIndex];
            }
            
            if (RUN_lst_ID3.SelectedIndex != -1)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[2][RUN_lst_ID3.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[2][RUN_lst_ID3.SelectedIndex].signalitem;
            }

            if (IN_lst_ID3.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[2][IN_lst_ID3.SelectedIndex];
            }

            if (OUT_lst_ID3.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[2][OUT_lst_ID3.SelectedIndex];
            }

            if (FLAG_lst_ID3.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[2][FLAG_lst_ID3.SelectedIndex];
            }

            if (RUN_lst_ID4.SelectedIndex != -1)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[3][RUN_lst_ID4.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[3][RUN_lst_ID4.SelectedIndex].signalitem;
            }

            if (IN_lst_ID4.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[3][IN_lst_ID4.SelectedIndex];
            }

            if (OUT_lst_ID4.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[3][OUT_lst_ID4.SelectedIndex];
            }

            if (FLAG_lst_ID4.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[3][FLAG_lst_ID4.SelectedIndex];
            }

            if (RUN_lst_ID5.SelectedIndex != -1)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[4][RUN_lst_ID5.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[4][RUN_lst_ID5.SelectedIndex].signalitem;
            }

            if (IN_lst_ID5.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[4][IN_lst_ID5.SelectedIndex];
            }

            if (OUT_lst_ID5.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[4][OUT_lst_ID5.SelectedIndex];
            }

            if (FLAG_lst_ID5.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[4][FLAG_lst_ID5.SelectedIndex];
            }

            if (RUN_lst_ID6.SelectedIndex != -1)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[5][RUN_lst_ID6.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[5][RUN_lst_ID6.SelectedIndex].signalitem;
            }

            if (IN_lst_ID6.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[5][IN_lst_ID6.SelectedIndex];
            }

            if (OUT_lst_ID6.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[5][OUT_lst_ID6.SelectedIndex];
            }

            if (FLAG_lst_ID6.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[5][FLAG_lst_ID6.SelectedIndex];
            }

            if (RUN_lst_ID7.SelectedIndex != -1)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[6][RUN_lst_ID7.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[6][RUN_lst_ID7.SelectedIndex].signalitem;
            }

            if (IN_lst_ID7.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[6][IN_lst_ID7.SelectedIndex];
            }

            if (OUT_lst_ID7.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[6][OUT_lst_ID7.SelectedIndex];
            }

            if (FLAG_lst_ID7.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[6][FLAG_lst_ID7.SelectedIndex];
            }

            if (RUN_lst_ID8.SelectedIndex != -1)
            {
                MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[7][RUN_lst_ID8.SelectedIndex].signalitem.strMemo = "";
                _signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[7][RUN_lst_ID8.SelectedIndex].signalitem;
            }

            if (IN_lst_ID8.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalIN_N[7][IN_lst_ID8.SelectedIndex];
            }

            if (OUT_lst_ID8.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalOUT_N[7][OUT_lst_ID8.SelectedIndex];
            }

            if (FLAG_lst_ID8.SelectedIndex != -1)
            {
                _signal.signalitem = MainWindow.m_CommonData.signalFLAG_N[7][FLAG_lst_ID8.SelectedIndex];
            }

            // Sets onoff to "01", the ON code that rdo_Checked also uses, unless the command is
            // "00D3" or onoff is already "01" or "02". Example: onoff "00" with command "0010"
            // becomes "01". With command "00D3" it stays "00", which is the code
            // ListView_SelectionChanged assigns when the radio buttons are disabled.
            if (signal.signalitem.strCommand_SiO != "00D3" && signal.onoff != "01" && signal.onoff != "02")
            {
                signal.onoff = "01";
            }

            signal = _signal;

            Close();
            
        }

        /// <summary>
        /// Turns whichever radio button raised the event into an onoff code by its Content text:
        /// "ON" gives "01", and any other content gives "02".
        /// </summary>
        private void rdo_Checked(object sender, RoutedEventArgs e)
        {
            if (((System.Windows.Controls.RadioButton)sender).Content.ToString() == "ON")
            {
                _signal.onoff = "01";
            }
            else
            {
                _signal.onoff = "02";
            }
        }

        /// <summary>
        /// Handles a change of selection in a list. If the event comes from a selection being
        /// cleared, as when list_ID_Pro sets SelectedIndex to -1 on a list routed here,
        /// SelectedItem is null and the method returns at once. That keeps the cleared lists from
        /// overwriting the signal just chosen. Otherwise it copies the selected signal into the
        /// item, re-enables the radio buttons, writes the 1-based row into the matching number box,
        /// clears the other lists and reconciles onoff.
        /// </summary>
        private void ListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ListView sel_obj = (System.Windows.Controls.ListView)sender;
            CommonData.SelItemListClass sel = (CommonData.SelItemListClass)sel_obj.SelectedItem;
            if (sel == null)
            {
                return;
            }
            
            // The chosen item becomes the signal at once, on the caller's object; ButtonOK_Click
            // later derives it again from the lists.
            signal.signalitem = sel.signalitem;

            string ID = "";
            ListView lst = new ListView();

            // A box that is not part of the window. For cases that have no number box (RUN, INIT,
            // "-" and default), the text written at the end of the branch lands here and is shown
            // nowhere.
            CustomNoTextBox txt = new CustomNoTextBox();

            rdoON.IsEnabled = true;
            rdoOFF.IsEnabled = true;

            // For the GFLAG list, copy the 1-based row into GFLAG_txt; for example, row 4 shows
            // "5". The per-ID branch below, which clears the GFLAG selection, is skipped in this
            // case.
            if (sel_obj.Name == GFLAG_lst_CalteVia.Name)
            {
                if (sel_obj.SelectedIndex != -1)
                {
                    GFLAG_txt.Text = (sel_obj.SelectedIndex + 1).ToString();
                }
                else
                {
                    GFLAG_txt.Text = "";
                }
            }

            else if (sel_obj.SelectedIndex != -1)
            {
                // The ID suffix comes from the item's own name, not from the current tab. Example:
                // a name with "ID.2" and the keyword OUT writes into OUT_txt_ID2.
                ID = list_ID_Search(sel.signalitem.strName_origin);
                if (ID != "")
                {
                    // The keyword picks the number box by its prefix; for example, FLAG with ID
                    // "ID4" uses FLAG_txt_ID4.
                    switch (switchStrings_N.FirstOrDefault(s => sel.signalitem.strName_origin.ToUpper().Contains(s)))
                    {
                        case "IN":
                            txt = this.FindName("IN_txt_" + ID) as CustomNoTextBox;
                            break;
                        case "OUT":
                            txt = this.FindName("OUT_txt_" + ID) as CustomNoTextBox;
                            break;
                        case "FLAG":
                            txt = this.FindName("FLAG_txt_" + ID) as CustomNoTextBox;
                            break;
                        case "NEW_MULTI":
                            txt = this.FindName("N_MLT_txt_" + ID) as CustomNoTextBox;
                            break;
                        case "OLD_MULTI":
                            txt = this.FindName("O_MLT_txt_" + ID) as CustomNoTextBox;
                            break;
                        case "-":
                            break;
                        case "RUN":
                            break;
                        case "INIT":
                            break;
                        default:
                            // Timer-type entries have no ON/OFF choice, so both radio buttons are
                            // disabled. The T1 test, unlike the T2 test, does not exclude names
                            // that contain "OUT".
                            if (sel.signalitem.strName_origin.Contains("Time"))
                            {
                                rdoON.IsEnabled = false;
                                rdoOFF.IsEnabled = false;
                            }
                            if (sel.signalitem.strName_origin.Contains("T1"))
                            {
                                rdoON.IsEnabled = false;
                                rdoOFF.IsEnabled = false;
                            }
                            if (sel.signalitem.strName_origin.Contains("T2") && !sel.signalitem.strName_origin.Contains("OUT"))
                            {
                                rdoON.IsEnabled = false;
                                rdoOFF.IsEnabled = false;
                            }
                            break;

                    }
                    
                    // Writes the 1-based row; for example, SelectedIndex 0 shows "1".
                    txt.Text = (sel_obj.SelectedIndex + 1).ToString();
                }
                else if(sel.signalitem.strName_origin == "-")
                {
                    // Handles a "-" entry whose name has no ID marker. Its text goes to the
                    // off-window box, and the ID is taken from the current tab instead; for
                    // example, tab 3 gives "ID3". With that ID, list_ID_Pro keeps tab 3's RUN list
                    // and clears the rest.
                    txt.Text = (sel_obj.SelectedIndex + 1).ToString();
                    if (TAB.SelectedIndex > 0)
                    {
                        ID = "ID" + TAB.SelectedIndex.ToString();
                    }

                }

                // Any per-ID choice drops the GFLAG selection and its number text. The list_ID_Pro
                // call after this block is reached by both branches and clears the other lists by
                // ID and keyword. With an empty ID, as after a GFLAG selection, it clears every
                // per-ID list.
                GFLAG_lst_CalteVia.SelectedIndex = -1;
                GFLAG_txt.Text = "";
                
            }

            //選択した以外のリストのSelectedIndexを-1にする
            list_ID_Pro(ID, sel.signalitem.strName_origin);

            // Only when m_bLoad is true, keep onoff consistent with the radio buttons. An onoff of
            // "00" checks ON if the buttons are enabled. Any other code is forced to "00" when the
            // buttons were just disabled for a timer-type entry.
            if (m_bLoad == true)
            {
                if (_signal.onoff == "00")
                {
                    if (rdoON.IsEnabled == true)
                    {
                        rdoON.IsChecked = true;
                    }
                }
                else
                {
                    if (rdoON.IsEnabled == false)
                    {
                        _signal.onoff = "00";
                    }

                }
            }

        }

        /// <summary>
        /// Returns the control-name suffix for the first ID marker found in the upper-cased name.
        /// Example: "Sig ID.5 IN" gives "ID5", and a name with no marker gives "". Callers append
        /// the result to prefixes such as "IN_lst_".
        /// </summary>
        private string list_ID_Search(string _sel)
        {
            string ret = "";

            switch (switchStrings_ID.FirstOrDefault(s => _sel.ToUpper().Contains(s)))
            {
                case "ID.1":
                    ret = "ID1";
                    break;
                case "ID.2":
                    ret = "ID2";
                    break;
                case "ID.3":
                    ret = "ID3";
                    break;
                case "ID.4":
                    ret = "ID4";
                    break;
                case "ID.5":
                    ret = "ID5";
                    break;
                case "ID.6":
                    ret = "ID6";
                    break;
                case "ID.7":
                    ret = "ID7";
                    break;
                case "ID.8":
                    ret = "ID8";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Clears every list except the one just chosen; ID names the tab of that choice and _sel
        /// its signal name. In that tab, the keyword decides which list survives, and the default
        /// branch (RUN, INIT, "-", timer entries or no keyword) keeps only the RUN list. Every
        /// other tab has all six of its lists cleared. Example: ID "ID3" with a name containing
        /// "OUT" clears IN, FLAG, N_MLT, O_MLT and RUN in tab 3, and everything in the other tabs.
        /// </summary>
        private void list_ID_Pro(string ID, string _sel)
        {
            ListView lst = new ListView();
            // 100 marks "no tab". When ID is empty, no loop index equals it, so all per-ID lists
            // are cleared.
            int idx = 100;

            if (ID != "")
            {
                // Reads the single digit after "ID"; for example, "ID7" gives 7.
                idx = Convert.ToInt32(ID.Substring(2, 1));
            }
            // Looks lists up by built name, such as "FLAG_lst_ID4", for each index from 1 to
            // Common.D_N1_NUM.
            for (int i = 1; i <= Common.D_N1_NUM; i++)
            {
                if (i == idx)
                {
                    // Inside the chosen tab, each case clears the five lists of other kinds and
                    // keeps the one its keyword names.
                    switch (switchStrings_N.FirstOrDefault(s => _sel.ToUpper().Contains(s)))
                    {
                        case "IN":
                            (this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
                            break;
                        case "OUT":
                            (this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
                            break;
                        case "FLAG":
                            (this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
                            break;
                        case "NEW_MULTI":
                            (this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
                            break;
                        case "OLD_MULTI":
                            (this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
                            break;
                        default:
                            (this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            (this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
                            break;

                    }
                }
                else
                {
                    (this.FindName("IN_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
                    (this.FindName("OUT_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
                    (this.FindName("FLAG_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
                    (this.FindName("N_MLT_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
                    (this.FindName("O_MLT_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
                    (this.FindName("RUN_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;

                }
            }
        }
        /// <summary>
        /// Lets the user type a 1-based row number to select that row; non-numeric text returns
        /// early. The digit after "ID" in the box's name picks the tab; for example, "IN_txt_ID3"
        /// gives "3". The Tag picks the list: "1" GFLAG, "6" IN, "7" OUT, "8" FLAG, "9" NEW_MULTI,
        /// "10" OLD_MULTI. Example: typing "5" into a box tagged "7" whose name ends in ID2 selects
        /// row 4 of OUT_lst_ID2. Typing "0" gives index -1, which clears that list's selection.
        /// </summary>
        private void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            System.Windows.Controls.TextBox sel_obj = (System.Windows.Controls.TextBox)sender;
            ListView sel_lst = new ListView();

            int idx = 0;

            if (!int.TryParse(sel_obj.Text, out idx)) return;

            string num = "";
            if (sel_obj.Name.Contains("ID"))
            {
                num = sel_obj.Name.Substring(sel_obj.Name.IndexOf("ID") + 2, 1);
            }

            // Any other Tag leaves sel_lst as the ListView created above, which is not part of the
            // window.
            switch (sel_obj.Tag as string)
            {
                case "1":
                    GFLAG_lst_CalteVia.SelectedIndex = Convert.ToInt32(sel_obj.Text) - 1;
                    sel_lst = GFLAG_lst_CalteVia;
                    break;
                case "6":
                    sel_lst = this.FindName("IN_lst_ID" + num) as ListView;
                    sel_lst.SelectedIndex = Convert.ToInt32(sel_obj.Text) - 1;
                    break;
                case "7":
                    sel_lst = this.FindName("OUT_lst_ID" + num) as ListView;
                    sel_lst.SelectedIndex = Convert.ToInt32(sel_obj.Text) - 1;
                    break;
                case "8":
                    sel_lst = this.FindName("FLAG_lst_ID" + num) as ListView;
                    sel_lst.SelectedIndex = Convert.ToInt32(sel_obj.Text) - 1;
                    break;
                case "9":
                    sel_lst = this.FindName("N_MLT_lst_ID" + num) as ListView;
                    sel_lst.SelectedIndex = Convert.ToInt32(sel_obj.Text) - 1;
                    break;
                case "10":
                    sel_lst = this.FindName("O_MLT_lst_ID" + num) as ListView;
                    sel_lst.SelectedIndex = Convert.ToInt32(sel_obj.Text) - 1;
                    break;
            }

            // Sets the index again on whichever list was picked and scrolls that row into view. If
            // onoff is "00", the ON button is then checked.
            sel_lst.SelectedIndex = Convert.ToInt32(sel_obj.Text) - 1;
            sel_lst.ScrollIntoView(sel_lst.SelectedItem);
            if (_signal.onoff == "00")
            {
                rdoON.IsChecked = true;
            }
            
        }

        /// <summary>
        /// Up and Down in a number box move the GFLAG list one row and rewrite the box with the new
        /// 1-based row. Only GFLAG_txt is mapped; for any other box, sel stays the empty ListView
        /// created here. Up stops at row 0, Down stops at the last row, and either key with no
        /// selection picks row 0. Example: Up on row 4 gives row 3, and the box shows "4".
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down)
            {
                ListView sel = new ListView();


                if ((sender as System.Windows.Controls.TextBox).Name == GFLAG_txt.Name)
                {
                    sel = GFLAG_lst_CalteVia;
                }

                if (sel != null)
                {
                    if (e.Key == System.Windows.Input.Key.Up)
                    {
                        if (sel.SelectedIndex >= 1)
                        {
                            sel.SelectedIndex -= 1;
                        }
                        else if (sel.SelectedIndex == -1)
                        {
                            sel.SelectedIndex = 0;
                        }
                        sel.ScrollIntoView(sel.SelectedItem);
                    }
                    else if (e.Key == System.Windows.Input.Key.Down)
                    {
                        if (sel.SelectedIndex >= 0 && sel.SelectedIndex < sel.Items.Count - 1)
                        {
                            sel.SelectedIndex += 1;
                        }
                        else if (sel.SelectedIndex == -1)
                        {
                            sel.SelectedIndex = 0;
                        }
                        sel.ScrollIntoView(sel.SelectedItem);
                    }
                    (sender as System.Windows.Controls.TextBox).Text = (sel.SelectedIndex + 1).ToString();
                }
            }
        }

        /// <summary>
        /// When the clicked image's Tag is "1", opens the memo editor for the selected GFLAG entry,
        /// passing the entry's name and current memo. After ShowDialog returns, the entry's memo is
        /// replaced with the editor's str_Text through Set_strMemo. If no GFLAG row is selected, no
        /// editor opens.
        /// </summary>
        private void Image_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            switch ((sender as System.Windows.Controls.Image).Tag as string)
            {
                case "1":
                    if (GFLAG_lst_CalteVia.SelectedIndex >= 0)
                    { 
                        string memo = MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex].strMemo;
                        Memo_Edit_Window window = new Memo_Edit_Window(MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex].strName, memo);
                        // Making this window the owner keeps the editor in front of it.
                        window.Owner = Window.GetWindow(this);
                        window.ShowDialog();
                        MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex].Set_strMemo(window.str_Text);
                    }
                    break;
            }
            // Refreshes undo/redo state after every image click, whether or not an editor was
            // opened.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Stretches the memo column (column 1) to fill the list: the list width minus columns 0
        /// and 2, minus 30. Example: a 400-wide list with columns of 60 and 120 gives 400 - 60 -
        /// 120 - 30 = 190. A result of zero or less, as in early layout passes while widths are
        /// still 0, leaves the column width unchanged. The handler runs after every layout pass, so
        /// the column follows resizing.
        /// </summary>
        private void GFLAG_lst_CalteVia_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = GFLAG_lst_CalteVia.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = GFLAG_lst_CalteVia.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        /// <summary>
        /// Same memo-column sizing as GFLAG_lst_CalteVia_LayoutUpdated, here for IN_lst_ID1. Each
        /// of the 40 IN, OUT, FLAG, N_MLT and O_MLT lists in tabs ID1 to ID8 has its own copy, and
        /// each copy reads its list by field name rather than from sender.
        /// </summary>
        private void IN_lst_ID1_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID1.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID1.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID1_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID1.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID1.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID1_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID1.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID1.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID1_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID1.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID1.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID1_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID1.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID1.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void IN_lst_ID2_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID2.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID2.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID2_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID2.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID2.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID2_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID2.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID2.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID2_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID2.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID2.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID2_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID2.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID2.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void IN_lst_ID3_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID3.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID3.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID3_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID3.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID3.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID3_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID3.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID3.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID3_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID3.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID3.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID3_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID3.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID3.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void IN_lst_ID4_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID4.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID4.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID4_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID4.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID4.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID4_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID4.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID4.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID4_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID4.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID4.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID4_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID4.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID4.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void IN_lst_ID5_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID5.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID5.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID5_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID5.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID5.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID5_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID5.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID5.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID5_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID5.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID5.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID5_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID5.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID5.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void IN_lst_ID6_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID6.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID6.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID6_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID6.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID6.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID6_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID6.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID6.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID6_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID6.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID6.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID6_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID6.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID6.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void IN_lst_ID7_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID7.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID7.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID7_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID7.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID7.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID7_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID7.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID7.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID7_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID7.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID7.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID7_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID7.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID7.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void IN_lst_ID8_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = IN_lst_ID8.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = IN_lst_ID8.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void OUT_lst_ID8_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = OUT_lst_ID8.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = OUT_lst_ID8.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void FLAG_lst_ID8_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = FLAG_lst_ID8.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = FLAG_lst_ID8.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void N_MLT_lst_ID8_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = N_MLT_lst_ID8.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = N_MLT_lst_ID8.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        private void O_MLT_lst_ID8_LayoutUpdated(object sender, System.EventArgs e)
        {
            var gridView = O_MLT_lst_ID8.View as GridView;
            double width_objnum = gridView.Columns[0].ActualWidth;
            double width_name = gridView.Columns[2].ActualWidth;
            double width_memo = O_MLT_lst_ID8.ActualWidth - width_objnum - width_name - 30;
            if (width_memo > 0)
            {
                gridView.Columns[1].Width = width_memo;
            }
        }

        /// <summary>
        /// Accepts only digit keys: virtual-key codes 48 to 57 are the main-row 0 to 9, and 96 to
        /// 105 are numeric-keypad 0 to 9. Every other key, including Backspace, Delete, Tab and the
        /// arrows, is marked handled.
        /// </summary>
        private void Ether_txt_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key);
            int key = System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key);
            //数値キーのみ受付
            if ((48 <= key && key <= 57) ||
                (96 <= key && key <= 105))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Finds the list that should hold a signal item by building a control name from its
        /// keyword and its ID marker. FindName returns null when no control has the built name, for
        /// example when there is no ID marker, and the constructor checks for that. Names that
        /// match no branch below, GFLAG names among them, get back the empty ListView created here
        /// rather than null.
        /// </summary>
        private System.Windows.Controls.ListView listView_Search(CommonData.SignalItem Name_origin)
        {
            //IDを探す(IN OUT FLAG N_MLT O_MLT)用
            string ID = list_ID_Search(Name_origin.strName_origin);
            ListView lst = new ListView();
            switch (switchStrings_N.FirstOrDefault(s => Name_origin.strName_origin.ToUpper().Contains(s)))
            {
                // A "-" item takes its tab from signal.ID rather than from its name, so signal
                // must already be set; ID 0 gives RUN_lst_ID1.
                case "-":  //選択無し
                    lst = this.FindName("RUN_lst_ID" + (signal.ID + 1).ToString()) as ListView;
                    break;
                case "RUN":
                case "INIT":
                    lst = this.FindName("RUN_lst_" + ID) as ListView;
                    break;
                case "IN":
                    lst = this.FindName("IN_lst_" + ID) as ListView;
                    // Also switches TAB to the number in the ID; for example, "ID3" opens tab 3.
                    TAB.SelectedIndex = Convert.ToInt32(ID.Replace("ID", ""));
                    break;
                case "OUT":
                    lst = this.FindName("OUT_lst_" + ID) as ListView;
                    TAB.SelectedIndex = Convert.ToInt32(ID.Replace("ID", ""));
                    break;
                case "FLAG":
                    lst = this.FindName("FLAG_lst_" + ID) as ListView;
                    TAB.SelectedIndex = Convert.ToInt32(ID.Replace("ID", ""));
                    break;
                // NEW_MULTI and OLD_MULTI leave TAB unchanged here; the constructor sets it from
                // selitem.ID.
                case "NEW_MULTI":
                    lst = this.FindName("N_MLT_lst_" + ID) as ListView;
                    break;
                case "OLD_MULTI":
                    lst = this.FindName("O_MLT_lst_" + ID) as ListView;
                    break;
                default:
                    // && binds tighter than ||, so the "OUT" exclusion applies only to the T2
                    // test. Any default-branch name containing ON_Condition, Time or T1 goes to
                    // the RUN list of its ID.
                    if (Name_origin.strName_origin.Contains("ON_Condition") || Name_origin.strName_origin.Contains("Time")|| Name_origin.strName_origin.Contains("T1") || Name_origin.strName_origin.Contains("T2") && !Name_origin.strName_origin.Contains("OUT"))
                    {
                        lst = this.FindName("RUN_lst_" + ID) as ListView;
                    }
                    break;
            }

            // Returns a list shown in the window only when the built name matched a control.
            // Otherwise the result is null or the detached ListView made above.
            return lst;
        }
    }
}
