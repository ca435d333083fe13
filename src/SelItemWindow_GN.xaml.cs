/*
 * Shows a modal picker in which the user chooses the signal for one SelItem from lists filled by
 * the shared MainWindow.m_CommonData. The lists form two groups: a single set of "CalteVia" lists,
 * and a RUN, IN, OUT, FLAG, NEW_MULTI and OLD_MULTI list for each of tabs ID1 to ID8. The
 * constructor reads the item's strName_origin, strNo and onoff to preselect a row, a tab and the
 * ON/OFF radio. ListView_SelectionChanged and list_ID_Pro then clear the other lists so that
 * normally a single row stays selected, and the number text boxes and arrow keys drive selection
 * the other way. OK copies the last selected row's signalitem into the SelItem, Cancel nulls it,
 * and image clicks edit memos in the shared data.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace QuadeTec
{
	/// <summary>
	/// SelItemWindow_GN.xaml の相互作用ロジック
	/// </summary>
	public partial class SelItemWindow_G : Window
	{
		//**** ウィンドウスタイル設定(アイコン表示を消す) ****
		private const int GWL_STYLE = -16;
		/// <summary>
		/// GWL_STYLE (-16) picks the window style word for GetWindowLong/SetWindowLong, and
		/// WS_SYSMENU is the bit that OnSourceInitialized clears from it. Without that bit Windows
		/// draws no title-bar icon or system menu.
		/// </summary>
		private const int WS_SYSMENU = 0x80000;
		/// <summary>
		/// Reads the style word as a signed 32-bit int. That is enough here because only one low
		/// bit is changed before the value is written back unchanged otherwise.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
	    [DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
		/// <summary>
		/// The native handle exists only from this point on, so the style change cannot be made in
		/// the constructor. Base initialization runs first so the HWND is fully set up before its
		/// style is rewritten.
		/// </summary>
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			IntPtr handle = new WindowInteropHelper(this).Handle;
			// Read-modify-write keeps every other style bit intact. For example, a style of
			// 0x16CF0000 AND-ed with ~0x80000 gives 0x16C70000, so only the system-menu bit drops.
			int style = GetWindowLong(handle, GWL_STYLE);
			style = style & (~WS_SYSMENU);
			SetWindowLong(handle, GWL_STYLE, style);
		}

		/// <summary>
		/// Guards the ON/OFF reconciliation at the end of ListView_SelectionChanged. No code in
		/// this file assigns it.
		/// </summary>
		private bool m_bLoad;

		/// <summary>
		/// Preview events tunnel down from the window before the focused control sees them, so
		/// Return anywhere in the dialog, even inside a text box, commits like the OK button. The
		/// key is not marked handled.
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			if (e.Key == Key.Return)
			{
				// ButtonOK_Click never reads its sender or event arguments, so nulls are enough
				// for this call.
				ButtonOK_Click(null, null);
			}
		}

		/// <summary>
		/// Holds the SelItem being edited. The constructor swaps in the caller's instance, OK fills
		/// in its signalitem and onoff, and Cancel sets it to null, so after the window closes
		/// signal is either the edited item or null.
		/// </summary>
		private SelItem _signal = new SelItem();
		public SelItem signal
		{
			get { return _signal; }
			set { _signal = value; }
		}

		// ここから if文不要になるので非常に読みやすい
		public static string[] switchStrings_G = new string[] { "ID", "-", "RUN", "INIT",  "ALARM",  "TPTIMER", "TP",  "IN", "OUT", "GFLAG", "NEW_MULTI", "OLD_MULTI","ETHER" };
		/// <summary>
		/// Both this list and switchStrings_G are matched with FirstOrDefault against the
		/// upper-cased name, so array order decides ties. "INIT" sits before "IN" so an INIT name
		/// is not read as IN, and in switchStrings_G "TPTIMER" comes before "TP" so "TPTimer3" goes
		/// to the timer case. A name containing "-" anywhere matches "-" before every later entry.
		/// </summary>
		public static string[] switchStrings_N = new string[] { "-", "RUN", "INIT",  "IN",  "OUT",  "FLAG", "NEW_MULTI", "OLD_MULTI" };
		/// <summary>
		/// Patterns that list_ID_Search looks for; each "ID.n" becomes the tab suffix "IDn". They
		/// are checked in order 1 to 8, so a name containing "ID.1" matches ID1 even if another ID
		/// pattern also appears.
		/// </summary>
		public static string[] switchStrings_ID = new string[] { "ID.1", "ID.2", "ID.3", "ID.4", "ID.5", "ID.6", "ID.7", "ID.8" };

		/// <summary>
		/// The caller's SelItem becomes both the edited object and the DataContext. The lists are
		/// then bound, and only after that can the name parsing below set SelectedIndex on lists
		/// that already have items.
		/// </summary>
		public SelItemWindow_G(SelItem selitem)
		{
			InitializeComponent();

			signal = selitem;
			DataContext = signal;
			// The OLD_MULTI grid and expander bind to the shared CommonData rather than the
			// SelItem, so their bindings see the global collections.
			O_MLT_GRID.DataContext = MainWindow.m_CommonData;
			O_MLT_Expander.DataContext = MainWindow.m_CommonData;
			RUN_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G;
			GFLAG_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_GFLAG_G;
			// ButtonOK_Click and Image_MouseUp treat this list as signalIN_G followed by
			// signalOUT_G. Row i below D_CalteVia_IN_NUM is input i, and any later row is output i
			// - D_CalteVia_IN_NUM, so this collection must keep that order.
			IO_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_IO_G;
			N_MLT_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_N_MLT_G;
			O_MLT_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_O_MLT_G;
			TP_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_TP_G;
			Ether_lst_CalteVia.ItemsSource = MainWindow.m_CommonData.viewItems_selitem_lst_Ether_G;
			// Each per-ID collection is an array indexed 0 to 7 for tabs ID1 to ID8.
			// ButtonOK_Click reads signalIN_N, signalOUT_N and signalFLAG_N with the same slot, so
			// slot n-1 must belong to tab IDn in every collection.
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

			// The first pattern contained in the upper-cased original name picks the list to
			// preselect. When nothing matches, FirstOrDefault returns null and control falls to
			// the default branch. For example, "TPTimer3" becomes "TPTIMER3", which meets
			// "TPTIMER" before "TP".
			switch (switchStrings_G.FirstOrDefault(s => selitem.signalitem.strName_origin.ToUpper().Contains(s)))
			{
				case "ID":
					// Turns an "ID.n" in the name into "IDn". That string is both the suffix of
					// the control names looked up with FindName and, at the end of this case, the
					// tab number.
					string ret = list_ID_Search(selitem.signalitem.strName_origin);
					// Placeholder only; each branch below replaces it with the named per-ID list.
					ListView lstv = new ListView();
					switch (switchStrings_N.FirstOrDefault(s => selitem.signalitem.strName_origin.ToUpper().Contains(s)))
					{
						// Inside a per-ID RUN list, row 1 is RUN and row 2 is INIT, mirroring rows
						// 1 and 2 of RUN_lst_CalteVia below.
						case "RUN":
							lstv = this.FindName("RUN_lst_" + ret) as ListView;
							lstv.SelectedIndex = 1;
							break;
						case "INIT":
							lstv = this.FindName("RUN_lst_" + ret) as ListView;
							lstv.SelectedIndex = 2;
							break;
						case "IN":
							lstv = this.FindName("IN_lst_" + ret) as ListView;
							// strNo is 1-based and the list is 0-based, so strNo "5" selects row
							// 4. The same shift is used for OUT, FLAG, NEW_MULTI and OLD_MULTI.
							lstv.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
							break;
						case "OUT":
							lstv = this.FindName("OUT_lst_" + ret) as ListView;
							lstv.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
							break;
						case "FLAG":
							lstv = this.FindName("FLAG_lst_" + ret) as ListView;
							lstv.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
							break;
						case "NEW_MULTI":
							lstv = this.FindName("N_MLT_lst_" + ret) as ListView;
							lstv.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
							break;
						case "OLD_MULTI":
							lstv = this.FindName("O_MLT_lst_" + ret) as ListView;
							lstv.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
							break;
						default:
							// Unmatched per-ID names go to the RUN list of that tab. The checks
							// below run in sequence, so a later match overwrites an earlier one:
							// ON_Condition gives 3, Time gives 4, 5 or 6 depending on onoff, T1
							// gives 5 and T2 gives 6. For example, a name containing "Time" and
							// "T2" with onoff "FE00" ends on 6.
							TAB.SelectedIndex = selitem.ID + 1;
							lstv = this.FindName("RUN_lst_" + ret) as ListView;
							if (selitem.signalitem.strName_origin.Contains("ON_Condition"))
							{
								lstv.SelectedIndex = 3;       // RUN選択のON/OFF条件対策
							}
							if (selitem.signalitem.strName_origin.Contains("Time"))
							{
								if (selitem.onoff == "FE00")
								{
									lstv.SelectedIndex = 5;	  // RUN選択時の時間設定Longの設定が時間設定T1画面に行くよう対策
								}
								else if (selitem.onoff == "FE01")
								{
									lstv.SelectedIndex = 6;	  // RUN選択時の時間設定Longの設定が時間設定T2画面に行くよう対策
								}
								else
								{
									lstv.SelectedIndex = 4;       // RUN選択のON_TimeOut, T1, T2(ON/OFF条件の設定は除く)対策
								}
							}
							// The "OUT" exclusion keeps names such as output signals that merely
							// contain "T1" from being taken as the T1 timer row.
							if (selitem.signalitem.strName_origin.Contains("T1") && !(selitem.signalitem.strName_origin.Contains("OUT")))
							{
								lstv.SelectedIndex = 5;		  // RUN選択時のT1セレクト設定
							}
							if (selitem.signalitem.strName_origin.Contains("T2") && !(selitem.signalitem.strName_origin.Contains("OUT")))
							{
								lstv.SelectedIndex = 6;		  // RUN選択時のT2セレクト設定
							}
							break;
					}
					// The tab index equals the ID number, so "ID3" becomes "3" and
					// TAB.SelectedIndex becomes 3. This overrides the value set in the default
					// branch above.
					TAB.SelectedIndex = Convert.ToInt32(ret.Replace("ID", ""));
					break;

				case "-":
					// Rows 0, 1 and 2 of RUN_lst_CalteVia are "-", RUN and INIT, the same
					// positions that the ON/OFF enabling in ListView_SelectionChanged tests
					// against.
					RUN_lst_CalteVia.SelectedIndex = 0;
					break;
				case "RUN":
					RUN_lst_CalteVia.SelectedIndex = 1;
					break;
				case "INIT":
					RUN_lst_CalteVia.SelectedIndex = 2;
					break;
				case "TPTIMER":
					// Timers follow the fixed rows, starting at row 5. "TPTimer3" strips to "3",
					// giving 3 - 1 + 5 = 7. The strip is case-sensitive and reads strName, while
					// the match above used strName_origin.
					RUN_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strName.Replace("TPTimer", "")) - 1 + 5;
					break;
				case "IN":
					IO_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
					break;
				case "OUT":
					// Outputs follow the inputs in the combined IO list, so output number 1 lands
					// at row D_CalteVia_IN_NUM and output k at D_CalteVia_IN_NUM + k - 1.
					IO_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1 + Common.D_CalteVia_IN_NUM;
					break;
				case "GFLAG":
					GFLAG_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
					break;
				case "NEW_MULTI":
					N_MLT_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
					break;
				case "OLD_MULTI":
					O_MLT_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
					break;
				case "ETHER":
					Ether_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
					break;
				case "TP":
					TP_lst_CalteVia.SelectedIndex = Convert.ToInt32(selitem.signalitem.strNo) - 1;
					break;
				default:
					// Names matching no pattern, and ALARM names, which have no case of their own,
					// go here. Both checks run, so a name containing both "ON_Condition" and
					// "Time" ends on row 4.
					if (selitem.signalitem.strName_origin.Contains("ON_Condition"))
					{
						RUN_lst_CalteVia.SelectedIndex = 3;       // RUN選択のON/OFF条件対策
					}
					if (selitem.signalitem.strName_origin.Contains("Time"))
					{
						RUN_lst_CalteVia.SelectedIndex = 4;       // RUN選択のON_TimeOut, T1, T2(ON/OFF条件の設定は除く)対策
					}
					break;
			}

			// Every branch except the one for "2" and "FF01" checks ON. The listed codes,
			// "1"/"FF00" and any unknown code all start with ON, and only "2" and "FF01" start
			// with OFF.
			if (selitem.onoff == "0" || selitem.onoff == "FF11" || selitem.onoff == "FF12"
				|| selitem.onoff == "0000" || selitem.onoff == "FF13" || selitem.onoff == "FF14"
				|| selitem.onoff == "FF15" || selitem.onoff == "FF16" || selitem.onoff == "FF17"
				|| selitem.onoff == "FF18" || selitem.onoff == "FF19" || selitem.onoff == "FF1A"
				|| selitem.onoff == "FF1B" || selitem.onoff == "FF1C" || selitem.onoff == "FF1D"
				|| selitem.onoff == "FF1E" || selitem.onoff == "FF1F" || selitem.onoff == "FF20"
				|| selitem.onoff == "FE00" || selitem.onoff == "FE01")
			{
				rdoON.IsChecked = true;
				rdoOFF.IsChecked = false;
			}
			else if (selitem.onoff == "1" || selitem.onoff == "FF00")
			{
				rdoON.IsChecked = true;
			}
			else if (selitem.onoff == "2" || selitem.onoff == "FF01")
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
		/// No DialogResult is set, so the null signal is how Cancel differs from OK for code that
		/// reads signal after the window closes.
		/// </summary>
		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
			_signal = null;
			this.Close();
		}

		/// <summary>
		/// Each list is tested in a fixed order: the CalteVia lists, then RUN, IN, OUT and FLAG for
		/// each ID tab in turn. Every list with a selection overwrites signalitem, so the last
		/// selected list in that order wins. ListView_SelectionChanged and list_ID_Pro clear the
		/// other lists, so normally only one contributes.
		/// </summary>
		private void ButtonOK_Click(object sender, RoutedEventArgs e)
		{
			if (RUN_lst_CalteVia.SelectedIndex != -1)
			{
				// The memo is blanked on the entry held in the shared RUN collection itself,
				// before that entry's signalitem is handed to the SelItem.
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[RUN_lst_CalteVia.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
				_signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_G[RUN_lst_CalteVia.SelectedIndex].signalitem;
			}
			if (IO_lst_CalteVia.SelectedIndex != -1)
			{
				// The combined IO row is split back into its source array. With D_CalteVia_IN_NUM
				// = N, row N - 1 is signalIN_G[N - 1] and row N + 2 is signalOUT_G[2].
				if (IO_lst_CalteVia.SelectedIndex < Common.D_CalteVia_IN_NUM)
				{
					_signal.signalitem = MainWindow.m_CommonData.signalIN_G[IO_lst_CalteVia.SelectedIndex];
				}
				else
				{
					_signal.signalitem = MainWindow.m_CommonData.signalOUT_G[IO_lst_CalteVia.SelectedIndex - Common.D_CalteVia_IN_NUM];
				}
			}

			if (GFLAG_lst_CalteVia.SelectedIndex != -1)
			{
				_signal.signalitem = MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex];
			}
			if (N_MLT_lst_CalteVia.SelectedIndex != -1)
			{
				_signal.signalitem = MainWindow.m_CommonData.signalNewMulti_G[N_MLT_lst_CalteVia.SelectedIndex];
			}
			if (O_MLT_lst_CalteVia.SelectedIndex != -1)
			{
				_signal.signalitem = MainWindow.m_CommonData.signalOldMulti_G[O_MLT_lst_CalteVia.SelectedIndex];
			}
			if (TP_lst_CalteVia.SelectedIndex != -1)
			{
				_signal.signalitem = MainWindow.m_CommonData.signalTP_G[TP_lst_CalteVia.SelectedIndex];
			}
			if (Ether_lst_CalteVia.SelectedIndex != -1)
			{
				_signal.signalitem = MainWindow.m_CommonData.signalEther_G[Ether_lst_CalteVia.SelectedIndex];
			}

			//---------------------------
			if (RUN_lst_ID1.SelectedIndex != -1)
			{
				// For tab IDn, row k of a per-ID list maps to element k of slot n-1 in the
				// matching signal array. This tab uses slot 0, and the blocks below repeat the
				// pattern with slots 1 to 7.
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[0][RUN_lst_ID1.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
				_signal.signalitem = MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[0][RUN_lst_ID1.SelectedIndex].signalitem;
			}
			if (IN_lst_ID1.SelectedIndex != -1)
			{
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

			//---------------------------
			if (RUN_lst_ID2.SelectedIndex != -1)
			{
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[1][RUN_lst_ID2.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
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

			//---------------------------
			if (RUN_lst_ID3.SelectedIndex != -1)
			{
				// Same as tab ID1, with slot 2 for tab ID3.
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[2][RUN_lst_ID3.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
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

			//---------------------------
			if (RUN_lst_ID4.SelectedIndex != -1)
			{
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[3][RUN_lst_ID4.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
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

			//---------------------------
			if (RUN_lst_ID5.SelectedIndex != -1)
			{
				// Same as tab ID1, with slot 4 for tab ID5.
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[4][RUN_lst_ID5.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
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

			//---------------------------
			if (RUN_lst_ID6.SelectedIndex != -1)
			{
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[5][RUN_lst_ID6.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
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

			//---------------------------
			if (RUN_lst_ID7.SelectedIndex != -1)
			{
				// Same as tab ID1, with slot 6 for tab ID7.
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[6][RUN_lst_ID7.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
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

			//---------------------------
			if (RUN_lst_ID8.SelectedIndex != -1)
			{
				MainWindow.m_CommonData.viewItems_selitem_lst_RUN_SiO_N[7][RUN_lst_ID8.SelectedIndex].signalitem.strMemo = ""; // メモが見えないように削除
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

			// Except for command "F1303", any onoff code other than "1" or "2" is normalised to
			// "1" (ON). For example, "FF11", "FE00" or "0" become "1", while "F1303" keeps its
			// extended code.
			if (signal.signalitem.strCommand != "F1303" && (signal.onoff != "1" && signal.onoff != "2"))
			{
				signal.onoff = "1";
			}

			signal = _signal;
			this.Close();
		}

		/// <summary>
		/// Radio content "ON" stores "1", and anything else stores "2". These are the two codes
		/// that ButtonOK_Click leaves untouched, so a manual choice survives the normalisation
		/// there.
		/// </summary>
		private void rdo_Checked(object sender, RoutedEventArgs e)
		{
			if (((RadioButton)sender).Content.ToString() == "ON")
			{
				_signal.onoff = "1";
			}
			else
			{
				_signal.onoff = "2";
			}
		}

		//=============================================
		private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ListView lv = (ListView)sender;
			// Clearing another list with SelectedIndex = -1 raises this handler again with no
			// selected item. The early return keeps those nested calls from changing signal or
			// other lists.
			CommonData.SelItemListClass sel = (CommonData.SelItemListClass)lv.SelectedItem;

			if (sel == null)
			{
				return;
			}
			// The selection is copied into the edited SelItem immediately. OK re-derives it from
			// the lists, and Cancel discards it by nulling the reference.
			signal.signalitem = sel.signalitem;

			string IDresult = "";
			// Placeholders that the per-ID branch replaces. Where it does not, writes go to these
			// off-screen controls.
			ListView resLstv = new ListView();
			CustomNoTextBox resTxtb = new CustomNoTextBox();

			//---------------------------
			if (lv.Name == RUN_lst_CalteVia.Name && lv.SelectedIndex != -1)
			{
				IO_lst_CalteVia.SelectedIndex = -1;
				GFLAG_lst_CalteVia.SelectedIndex = -1;
				N_MLT_lst_CalteVia.SelectedIndex = -1;
				O_MLT_lst_CalteVia.SelectedIndex = -1;
				TP_lst_CalteVia.SelectedIndex = -1;
				Ether_lst_CalteVia.SelectedIndex = -1;
				IO_txt.Text = "";
				GFLAG_txt.Text = "";
				NewMLT_txt.Text = "";
				OldMLT_txt.Text = "";
				TP_txt.Text = "";
				Ether_txt.Text = "";

				if (lv.SelectedIndex == 0 || lv.SelectedIndex > 3)
				{
					rdoON.IsEnabled = false;
					rdoOFF.IsEnabled = false;
				}
				else
				{
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
			}

			if (lv.Name == IO_lst_CalteVia.Name)
			{
				if (lv.SelectedIndex != -1)
				{
					// The box shows the 1-based row. In the combined IO list an output row shows
					// its combined position, so output 1 shows D_CalteVia_IN_NUM + 1.
					IO_txt.Text = (lv.SelectedIndex + 1).ToString();

					RUN_lst_CalteVia.SelectedIndex = -1;
					GFLAG_lst_CalteVia.SelectedIndex = -1;
					N_MLT_lst_CalteVia.SelectedIndex = -1;
					O_MLT_lst_CalteVia.SelectedIndex = -1;
					TP_lst_CalteVia.SelectedIndex = -1;
					Ether_lst_CalteVia.SelectedIndex = -1;
					GFLAG_txt.Text = "";
					NewMLT_txt.Text = "";
					OldMLT_txt.Text = "";
					TP_txt.Text = "";
					Ether_txt.Text = "";
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
				else
				{
					IO_txt.Text = "";
				}
			}
			//---------------------------
			if (lv.Name == GFLAG_lst_CalteVia.Name)
			{
				if (lv.SelectedIndex != -1)
				{
					// Same exclusive-selection pattern as the IO list: show the 1-based row, clear
					// the other CalteVia lists and boxes, and enable ON/OFF.
					GFLAG_txt.Text = (lv.SelectedIndex + 1).ToString();

					RUN_lst_CalteVia.SelectedIndex = -1;
					IO_lst_CalteVia.SelectedIndex = -1;
					N_MLT_lst_CalteVia.SelectedIndex = -1;
					O_MLT_lst_CalteVia.SelectedIndex = -1;
					TP_lst_CalteVia.SelectedIndex = -1;
					Ether_lst_CalteVia.SelectedIndex = -1;
					IO_txt.Text = "";
					NewMLT_txt.Text = "";
					OldMLT_txt.Text = "";
					TP_txt.Text = "";
					Ether_txt.Text = "";
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
				else
				{
					GFLAG_txt.Text = "";
				}
			}

			//---------------------------
			if (lv.Name == N_MLT_lst_CalteVia.Name)
			{
				if (lv.SelectedIndex != -1)
				{
					// Same pattern for the NEW_MULTI CalteVia list.
					NewMLT_txt.Text = (lv.SelectedIndex + 1).ToString();

					RUN_lst_CalteVia.SelectedIndex = -1;
					IO_lst_CalteVia.SelectedIndex = -1;
					GFLAG_lst_CalteVia.SelectedIndex = -1;
					O_MLT_lst_CalteVia.SelectedIndex = -1;
					TP_lst_CalteVia.SelectedIndex = -1;
					Ether_lst_CalteVia.SelectedIndex = -1;
					IO_txt.Text = "";
					GFLAG_txt.Text = "";
					OldMLT_txt.Text = "";
					TP_txt.Text = "";
					Ether_txt.Text = "";
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
				else
				{
					NewMLT_txt.Text = "";
				}
			}
			//---------------------------
			if (lv.Name == O_MLT_lst_CalteVia.Name)
			{
				if (lv.SelectedIndex != -1)
				{
					// Same pattern for the OLD_MULTI CalteVia list.
					OldMLT_txt.Text = (lv.SelectedIndex + 1).ToString();

					RUN_lst_CalteVia.SelectedIndex = -1;
					IO_lst_CalteVia.SelectedIndex = -1;
					GFLAG_lst_CalteVia.SelectedIndex = -1;
					N_MLT_lst_CalteVia.SelectedIndex = -1;
					TP_lst_CalteVia.SelectedIndex = -1;
					Ether_lst_CalteVia.SelectedIndex = -1;
					IO_txt.Text = "";
					GFLAG_txt.Text = "";
					NewMLT_txt.Text = "";
					TP_txt.Text = "";
					Ether_txt.Text = "";
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
				else
				{
					OldMLT_txt.Text = "";
				}
			}
			//---------------------------
			if (lv.Name == TP_lst_CalteVia.Name)
			{
				if (lv.SelectedIndex != -1)
				{
					// Same pattern for the TP CalteVia list.
					TP_txt.Text = (lv.SelectedIndex + 1).ToString();

					RUN_lst_CalteVia.SelectedIndex = -1;
					IO_lst_CalteVia.SelectedIndex = -1;
					GFLAG_lst_CalteVia.SelectedIndex = -1;
					N_MLT_lst_CalteVia.SelectedIndex = -1;
					O_MLT_lst_CalteVia.SelectedIndex = -1;
					Ether_lst_CalteVia.SelectedIndex = -1;
					IO_txt.Text = "";
					GFLAG_txt.Text = "";
					NewMLT_txt.Text = "";
					OldMLT_txt.Text = "";
					Ether_txt.Text = "";
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
				else
				{
					TP_txt.Text = "";
				}
			}
			//---------------------------
			if (lv.Name == Ether_lst_CalteVia.Name)
			{
				if (lv.SelectedIndex != -1)
				{
					// Same pattern for the Ether CalteVia list.
					Ether_txt.Text = (lv.SelectedIndex + 1).ToString();

					RUN_lst_CalteVia.SelectedIndex = -1;
					IO_lst_CalteVia.SelectedIndex = -1;
					GFLAG_lst_CalteVia.SelectedIndex = -1;
					N_MLT_lst_CalteVia.SelectedIndex = -1;
					O_MLT_lst_CalteVia.SelectedIndex = -1;
					TP_lst_CalteVia.SelectedIndex = -1;
					IO_txt.Text = "";
					GFLAG_txt.Text = "";
					NewMLT_txt.Text = "";
					OldMLT_txt.Text = "";
					TP_txt.Text = "";
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
				else
				{
					Ether_txt.Text = "";
				}
			}
			//---------------------------
			if (lv.Name.Contains("ID"))
			{
				// Per-ID list names contain "ID" and the CalteVia names do not, so only the tab
				// lists reach this branch.
				if (lv.SelectedIndex != -1)
				{
					// The tab is taken from the selected item's own name, not the list's name. The
					// list and number box of the matching kind on that tab are then located, and
					// the box shows the row as a 1-based number.
					IDresult = list_ID_Search(sel.signalitem.strName_origin);
					if (IDresult != "")
					{
						switch (switchStrings_N.FirstOrDefault(s => sel.signalitem.strName_origin.ToUpper().Contains(s)))
						{
							case "IN":
								resLstv = this.FindName("IN_lst_" + IDresult) as ListView;
								resTxtb = this.FindName("IN_txt_" + IDresult) as CustomNoTextBox;
								break;
							case "OUT":
								resLstv = this.FindName("OUT_lst_" + IDresult) as ListView;
								resTxtb = this.FindName("OUT_txt_" + IDresult) as CustomNoTextBox;
								break;
							case "FLAG":
								resLstv = this.FindName("FLAG_lst_" + IDresult) as ListView;
								resTxtb = this.FindName("FLAG_txt_" + IDresult) as CustomNoTextBox;
								break;
							case "NEW_MULTI":
								resLstv = this.FindName("N_MLT_lst_" + IDresult) as ListView;
								resTxtb = this.FindName("N_MLT_txt_" + IDresult) as CustomNoTextBox;
								break;
							case "OLD_MULTI":
								resLstv = this.FindName("O_MLT_lst_" + IDresult) as ListView;
								resTxtb = this.FindName("O_MLT_txt_" + IDresult) as CustomNoTextBox;
								break;
							default:
								if (sel.signalitem.strName_origin.Contains("Time") || sel.signalitem.strName_origin.Contains("T1") || sel.signalitem.strName_origin.Contains("T2") && !(sel.signalitem.strName_origin.Contains("OUT")))
								{
									rdoON.IsEnabled = false;
									rdoOFF.IsEnabled = false;
								}
								break;
						}

						// For RUN, INIT and unmatched kinds, resLstv and resTxtb are still the
						// placeholders, so no visible box changes.
						resTxtb.Text = (resLstv.SelectedIndex + 1).ToString();
					}

					// A per-ID choice clears every CalteVia list and box, so ButtonOK_Click's
					// checks find no CalteVia selection.
					RUN_lst_CalteVia.SelectedIndex = -1;
					IO_lst_CalteVia.SelectedIndex = -1;
					GFLAG_lst_CalteVia.SelectedIndex = -1;
					N_MLT_lst_CalteVia.SelectedIndex = -1;
					O_MLT_lst_CalteVia.SelectedIndex = -1;
					TP_lst_CalteVia.SelectedIndex = -1;
					Ether_lst_CalteVia.SelectedIndex = -1;
					IO_txt.Text = "";
					GFLAG_txt.Text = "";
					NewMLT_txt.Text = "";
					OldMLT_txt.Text = "";
					TP_txt.Text = "";
					Ether_txt.Text = "";
					rdoON.IsEnabled = true;
					rdoOFF.IsEnabled = true;
				}
				else
				{
					Ether_txt.Text = "";
				}
			}
			// Runs for every selection. For a CalteVia row IDresult is "", so list_ID_Pro clears
			// the lists of all tabs. For a per-ID row it clears every other tab and the other
			// kinds on the same tab.
			list_ID_Pro(IDresult, sel.signalitem.strName_origin);

			// After the radios are enabled or disabled, onoff is kept consistent. Code "0" is
			// shown as ON when ON is available, and any other code becomes "0" when ON is
			// disabled.
			if (m_bLoad)
			{
				if (_signal.onoff == "0")
				{
					if (rdoON.IsEnabled)
					{
						rdoON.IsChecked = true;
					}
				}
				else
				{
					if (!rdoON.IsEnabled)
					{
						_signal.onoff = "0";
					}
				}
			}
		}
		//=============================================
		public static string list_ID_Search(string _sel)
		{
			// Returns "" when no "ID.n" appears. Matching is on the upper-cased text, so "id.4"
			// also gives "ID4".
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
		//=============================================
		private void list_ID_Pro(string ID, string _sel)
		{
			// 100 is larger than any tab number, so with no ID the loop treats no tab as current
			// and clears them all. Otherwise the digit after "ID" is taken, for example "ID5"
			// gives 5; only a single digit is read.
			int IdVal = 100;
			if (ID != "")
			{
				IdVal = Convert.ToInt32(ID.Substring(2,1));
			}

			// Covers tabs 1 to D_N1_NUM. The current tab keeps only the list matching the item's
			// kind, and every other tab loses all its selections. Each clear re-enters
			// ListView_SelectionChanged, which returns at once.
			for(int i = 1; i <= Common.D_N1_NUM;i++)
			{
				if (i == IdVal)
				{
					// The kind comes from the same ordered switchStrings_N match used elsewhere,
					// so the kept list agrees with the one ListView_SelectionChanged filled.
					switch (switchStrings_N.FirstOrDefault(s => _sel.ToUpper().Contains(s)))
					{
						case "IN":
							(this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							break;
						case "OUT":
							(this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							break;
						case "FLAG":
							(this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							break;
						case "NEW_MULTI":
							(this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("O_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							break;
						case "OLD_MULTI":
							(this.FindName("IN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("OUT_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("FLAG_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("RUN_lst_" + ID) as ListView).SelectedIndex = -1;
							(this.FindName("N_MLT_lst_" + ID) as ListView).SelectedIndex = -1;
							break;
						// RUN, INIT, "-" and unmatched names keep the RUN list, which holds the
						// RUN, INIT, ON_Condition and time rows.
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
					(this.FindName("RUN_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
					(this.FindName("N_MLT_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
					(this.FindName("O_MLT_lst_ID" + i.ToString()) as ListView).SelectedIndex = -1;
				}

			}

		}
		//=============================================
		private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Typing a number selects row number - 1 in the list chosen by the box's Tag. Tags "0"
			// to "5" are CalteVia lists, and "6" to "10" are per-ID lists found by the digit after
			// "ID" in the box name. Text that does not parse as an int is ignored.
			TextBox txb = (TextBox)sender;
			ListView lstv = new ListView();
			int val = 0;

			if (!int.TryParse(txb.Text, out val))
			{
				return;
			}

			string NumStr = "";
			if (txb.Name.Contains("ID"))
			{
				// Takes the single character after "ID". "OUT_txt_ID3" yields "3", which rebuilds
				// "OUT_lst_ID3".
				NumStr = txb.Name.Substring(txb.Name.IndexOf("ID") + 2, 1);
			}

			string strTag = txb.Tag as string;

			if (strTag != null)
			{
				switch (strTag)
				{
					case "0":
						IO_lst_CalteVia.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						lstv = IO_lst_CalteVia;
						break;
					case "1":
						GFLAG_lst_CalteVia.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						lstv = GFLAG_lst_CalteVia;
						break;
					case "2":
						N_MLT_lst_CalteVia.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						lstv = N_MLT_lst_CalteVia;
						break;
					case "3":
						O_MLT_lst_CalteVia.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						lstv = O_MLT_lst_CalteVia;
						break;
					case "4":
						Ether_lst_CalteVia.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						lstv = Ether_lst_CalteVia;
						break;
					case "5":
						TP_lst_CalteVia.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						lstv = TP_lst_CalteVia;
						break;
					case "6":
						lstv = this.FindName("IN_lst_ID" + NumStr) as ListView;
						lstv.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						break;
					case "7":
						lstv = this.FindName("OUT_lst_ID" + NumStr) as ListView;
						lstv.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						break;
					case "8":
						lstv = this.FindName("FLAG_lst_ID" + NumStr) as ListView;
						lstv.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						break;
					case "9":
						lstv = this.FindName("N_MLT_lst_ID" + NumStr) as ListView;
						lstv.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						break;
					case "10":
						lstv = this.FindName("O_MLT_lst_ID" + NumStr) as ListView;
						lstv.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
						break;
				}
			}

			// Applies the index again to whichever list was chosen and scrolls it into view. With
			// no Tag, lstv is the placeholder. Typing "1" selects row 0, and typing "0" gives -1,
			// which clears the selection.
			lstv.SelectedIndex = Convert.ToInt32(txb.Text) - 1;
			lstv.ScrollIntoView(lstv.SelectedItem);

			// A stored code of "00" makes ON checked after a number is typed.
			if (_signal.onoff == "00")
			{
				rdoON.IsChecked = true;
			}

		}
		//=============================================
		private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Up and Down in a CalteVia number box step that list. Up moves back one row from row
			// 1 or higher, Down moves forward until the last row, and from no selection either key
			// picks row 0; at an end the index stays. In a 10-row list at row 9, Down stays on 9.
			if (e.Key == Key.Up || e.Key == Key.Down)
			{
				ListView lstv = new ListView();
				switch (((TextBox)sender).Name)
				{
					case "IO_txt":
						lstv = IO_lst_CalteVia;
						break;
					case "GFLAG_txt":
						lstv = GFLAG_lst_CalteVia;
						break;
					case "TP_txt":
						lstv = TP_lst_CalteVia;
						break;
					case "OldMLT_txt":
						lstv = O_MLT_lst_CalteVia;
						break;
					case "NewMLT_txt":
						lstv = N_MLT_lst_CalteVia;
						break;
					case "Ether_txt":
						lstv = Ether_lst_CalteVia;
						break;
				}

				if (lstv != null)
				{
					if (e.Key == Key.Up)
					{
						if (lstv.SelectedIndex >= 1)
						{
							lstv.SelectedIndex -= 1;
						}
						else if (lstv.SelectedIndex == -1)
						{
							lstv.SelectedIndex = 0;
						}
						lstv.ScrollIntoView(lstv.SelectedItem);
					}
					else
					{
						if ((lstv.SelectedIndex >= 0) && (lstv.SelectedIndex < lstv.Items.Count - 1))
						{
							lstv.SelectedIndex += 1;
						}
						else if (lstv.SelectedIndex == -1)
						{
							lstv.SelectedIndex = 0;
						}

						lstv.ScrollIntoView(lstv.SelectedItem);
					}

					((TextBox)sender).Text = (lstv.SelectedIndex + 1).ToString();
				}
			}
		}

		//=============================================
		private void Image_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// The image's Tag uses the same 0 to 5 mapping as the number boxes. The memo editor
			// opens modally with the selected signal's name and current memo, and whatever
			// str_Text holds after it closes is written back to the shared signal. Undo/redo state
			// is refreshed after any click, even when nothing was selected.
			string ImgName = ((Image)sender).Tag as string;

			if (ImgName != null)
			{
				switch (ImgName)
				{
					case "0":
						string TmpIOMemo;
						if (IO_lst_CalteVia.SelectedIndex >= 0)
						{
							TmpIOMemo = "";
							// The combined IO row is split at D_CalteVia_IN_NUM, just as in
							// ButtonOK_Click, both to read the memo and to write it back.
							if (IO_lst_CalteVia.SelectedIndex < Common.D_CalteVia_IN_NUM)
							{
								TmpIOMemo = MainWindow.m_CommonData.signalIN_G[IO_lst_CalteVia.SelectedIndex].strMemo;
							}
							else
							{
								TmpIOMemo = MainWindow.m_CommonData.signalOUT_G[IO_lst_CalteVia.SelectedIndex - Common.D_CalteVia_IN_NUM].strMemo;
							}

							QuadeTec.UserControls.Memo_Edit_Window mem = null;
							if (IO_lst_CalteVia.SelectedIndex < Common.D_CalteVia_IN_NUM)
							{
								mem = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalIN_G[IO_lst_CalteVia.SelectedIndex].strName, TmpIOMemo);
							}
							else
							{
								mem = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOUT_G[IO_lst_CalteVia.SelectedIndex - Common.D_CalteVia_IN_NUM].strName, TmpIOMemo);
							}
												
							// Owning the editor keeps it above this dialog and minimizes it with
							// the dialog. ShowDialog blocks until it closes, so the write-back
							// below reads the final text.
							mem.Owner = Window.GetWindow(this);
							mem.ShowDialog();

							if (IO_lst_CalteVia.SelectedIndex < Common.D_CalteVia_IN_NUM)
							{
								MainWindow.m_CommonData.signalIN_G[IO_lst_CalteVia.SelectedIndex].Set_strMemo(mem.str_Text);
							}
							else
							{
								MainWindow.m_CommonData.signalOUT_G[IO_lst_CalteVia.SelectedIndex - Common.D_CalteVia_IN_NUM].Set_strMemo(mem.str_Text);
							}
						}
						break;
					case "1":
						if (GFLAG_lst_CalteVia.SelectedIndex >= 0)
						{
							string tmpMemo = MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex].strMemo;
							QuadeTec.UserControls.Memo_Edit_Window mem = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex].strName, tmpMemo);
							mem.Owner = Window.GetWindow(this);
							mem.ShowDialog();
							MainWindow.m_CommonData.signalGFLAG_G[GFLAG_lst_CalteVia.SelectedIndex].Set_strMemo(mem.str_Text);
						}
						break;
					case "2":
						if (N_MLT_lst_CalteVia.SelectedIndex >= 0)
						{
							string tmpMemo = MainWindow.m_CommonData.signalNewMulti_G[N_MLT_lst_CalteVia.SelectedIndex].strMemo;
							QuadeTec.UserControls.Memo_Edit_Window mem = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalNewMulti_G[N_MLT_lst_CalteVia.SelectedIndex].strName, tmpMemo);
							mem.Owner = Window.GetWindow(this);
							mem.ShowDialog();
							MainWindow.m_CommonData.signalNewMulti_G[N_MLT_lst_CalteVia.SelectedIndex].Set_strMemo(mem.str_Text);
						}
						break;
					case "3":
						if (O_MLT_lst_CalteVia.SelectedIndex >= 0)
						{
							string tmpMemo = MainWindow.m_CommonData.signalOldMulti_G[O_MLT_lst_CalteVia.SelectedIndex].strMemo;
							QuadeTec.UserControls.Memo_Edit_Window mem = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalOldMulti_G[O_MLT_lst_CalteVia.SelectedIndex].strName, tmpMemo);
							mem.Owner = Window.GetWindow(this);
							mem.ShowDialog();
							MainWindow.m_CommonData.signalOldMulti_G[O_MLT_lst_CalteVia.SelectedIndex].Set_strMemo(mem.str_Text);
						}
						break;
					case "4":
						if (Ether_lst_CalteVia.SelectedIndex >= 0)
						{
							string tmpMemo = MainWindow.m_CommonData.signalEther_G[Ether_lst_CalteVia.SelectedIndex].strMemo;
							QuadeTec.UserControls.Memo_Edit_Window mem = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalEther_G[Ether_lst_CalteVia.SelectedIndex].strName, tmpMemo);
							mem.Owner = Window.GetWindow(this);
							mem.ShowDialog();
							MainWindow.m_CommonData.signalEther_G[Ether_lst_CalteVia.SelectedIndex].Set_strMemo(mem.str_Text);
						}
						break;
					case "5":
						if (TP_lst_CalteVia.SelectedIndex >= 0)
						{
							string tmpMemo = MainWindow.m_CommonData.signalTP_G[TP_lst_CalteVia.SelectedIndex].strMemo;
							QuadeTec.UserControls.Memo_Edit_Window mem = new QuadeTec.UserControls.Memo_Edit_Window(MainWindow.m_CommonData.signalTP_G[TP_lst_CalteVia.SelectedIndex].strName, tmpMemo);
							mem.Owner = Window.GetWindow(this);
							mem.ShowDialog();
							MainWindow.m_CommonData.signalTP_G[TP_lst_CalteVia.SelectedIndex].Set_strMemo(mem.str_Text);
						}
						break;
				}
			}

			//Undo・Redoボタン有効化判定
			MainWindow.undo_redo_setting();
		}

		#region リスビュー列幅

		/// <summary>
		/// Column 1 fills the width left after columns 0 and 2 and a 30-unit margin. For example,
		/// 400 - 60 - 80 - 30 sets column 1 to 230. If the remainder is zero or less, the width is
		/// left as it is. This recomputes after each layout pass.
		/// </summary>
		private void GFLAG_lst_CalteVia_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = GFLAG_lst_CalteVia.View as GridView;
			if (GFLAG_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = GFLAG_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		/// <summary>
		/// Same fill rule for the combined IO list.
		/// </summary>
		private void IO_lst_CalteVia_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IO_lst_CalteVia.View as GridView;
			if (IO_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IO_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void TP_lst_CalteVia_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = TP_lst_CalteVia.View as GridView;
			if (TP_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = TP_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_CalteVia_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_CalteVia.View as GridView;
			if (N_MLT_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth -30;
			}
		}

		private void O_MLT_lst_CalteVia_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_CalteVia.View as GridView;
			if (O_MLT_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void Ether_lst_CalteVia_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = Ether_lst_CalteVia.View as GridView;
			if (Ether_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = Ether_lst_CalteVia.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}


		/// <summary>
		/// Same fill rule as the CalteVia lists, applied to each per-ID IN, OUT and FLAG list; each
		/// handler reads only its own list.
		/// </summary>
		private void IN_lst_ID1_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID1.View as GridView;
			if (IN_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID1_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID1.View as GridView;
			if (OUT_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID1_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID1.View as GridView;
			if (FLAG_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void IN_lst_ID2_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID2.View as GridView;
			if (IN_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID2_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID2.View as GridView;
			if (OUT_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID2_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID2.View as GridView;
			if (FLAG_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void IN_lst_ID3_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID3.View as GridView;
			if (IN_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID3_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID3.View as GridView;
			if (OUT_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID3_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID3.View as GridView;
			if (FLAG_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void IN_lst_ID4_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID4.View as GridView;
			if (IN_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID4_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID4.View as GridView;
			if (OUT_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID4_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID4.View as GridView;
			if (FLAG_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void IN_lst_ID5_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID5.View as GridView;
			if (IN_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID5_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID5.View as GridView;
			if (OUT_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID5_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID5.View as GridView;
			if (FLAG_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void IN_lst_ID6_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID6.View as GridView;
			if (IN_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID6_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID6.View as GridView;
			if (OUT_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID6_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID6.View as GridView;
			if (FLAG_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void IN_lst_ID7_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID7.View as GridView;
			if (IN_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID7_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID7.View as GridView;
			if (OUT_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID7_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID7.View as GridView;
			if (FLAG_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void IN_lst_ID8_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = IN_lst_ID8.View as GridView;
			if (IN_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = IN_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void OUT_lst_ID8_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = OUT_lst_ID8.View as GridView;
			if (OUT_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = OUT_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void FLAG_lst_ID8_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = FLAG_lst_ID8.View as GridView;
			if (FLAG_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = FLAG_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		/// <summary>
		/// Same fill rule for the per-ID NEW_MULTI and OLD_MULTI lists.
		/// </summary>
		private void N_MLT_lst_ID1_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID1.View as GridView;
			if (N_MLT_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID1_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID1.View as GridView;
			if (O_MLT_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID1.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_ID2_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID2.View as GridView;
			if (N_MLT_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID2_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID2.View as GridView;
			if (O_MLT_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID2.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_ID3_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID3.View as GridView;
			if (N_MLT_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID3_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID3.View as GridView;
			if (O_MLT_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID3.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_ID4_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID4.View as GridView;
			if (N_MLT_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID4_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID4.View as GridView;
			if (O_MLT_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID4.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_ID5_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID5.View as GridView;
			if (N_MLT_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID5_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID5.View as GridView;
			if (O_MLT_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID5.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_ID6_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID6.View as GridView;
			if (N_MLT_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID6_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID6.View as GridView;
			if (O_MLT_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID6.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_ID7_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID7.View as GridView;
			if (N_MLT_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID7_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID7.View as GridView;
			if (O_MLT_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID7.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void N_MLT_lst_ID8_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = N_MLT_lst_ID8.View as GridView;
			if (N_MLT_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = N_MLT_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}

		private void O_MLT_lst_ID8_LayoutUpdated(object sender, EventArgs e)
		{
			GridView GView = O_MLT_lst_ID8.View as GridView;
			if (O_MLT_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30 > 0)
			{
				GView.Columns[1].Width = O_MLT_lst_ID8.ActualWidth - GView.Columns[0].ActualWidth - GView.Columns[2].ActualWidth - 30;
			}
		}
		#endregion リスビュー列幅

		/// <summary>
		/// Key values carry no modifier state, so Shift with a top-row digit still counts as that
		/// digit here.
		/// </summary>
		private void Ether_txt_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4
               || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
               || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4
               || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
			{ e.Handled = false; return; }
			// Any key that is not a top-row or keypad digit, including Backspace, arrows and Tab,
			// is marked handled, so later handlers that skip handled events do not act on it.
			e.Handled = true;
		}
	}
}
