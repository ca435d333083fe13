/*
 * Builds the controller monitor window entirely in code, without XAML. The header row holds a
 * WinForms picture box hosted through WindowsFormsHost, a monitor check box, a palette button and
 * a speed label bound to a "Speed" property and shown as milliseconds. Below it, a tab control
 * gets nine tabs, CalteVia then ID1 to ID8, each holding a debug list. Only the CalteVia tab also
 * shows the scrollable stack of seven collapsible I/O sections, docked to the left of its list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using System.Threading;
using System.Diagnostics;

// Add for PalletWin
using System.Windows.Interop;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
//
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Media;

// ダイアログ表示用（Showはメインウインドウから実行）
using System.Windows.Forms;

//

//
using System.Runtime.Serialization.Formatters.Binary;



using LANRIVAN.Windows.Controls;


namespace QuadeTec
{
	/// <summary>
	/// MonitorWindow の相互作用ロジック
	/// </summary>
	public partial class MonitorWindow : Window
	{
		private System.Threading.Thread Monitor_Send0MA_thr;


		private bool _UnderV400;

		private bool bError;

		QuadeTec.MainWindow mainWindow;


		Common.CounterClass TempCounter;


		internal System.Windows.Forms.PictureBox Connect_PictureBox;
		internal System.Windows.Controls.CheckBox Monitor_CheckBox;
		internal MaterialDesignButton MonitorPalette_Show_btn;
		internal System.Windows.Controls.Label speed_lbl;
		internal System.Windows.Controls.TabControl Tab_Monitor;
		internal ScrollViewer MonitorIO_ScrollViewer;
		internal Expander IN_Checker;
		internal StackPanel IN_IOPanel;
		internal System.Windows.Controls.ListBox IN_IOListBox;
		internal Expander OUT_Checker;
		internal StackPanel OUT_IOPanel;
		internal System.Windows.Controls.ListBox OUT_IOListBox;
		internal Expander FLAG_Checker;
		internal StackPanel FLAG_IOPanel;
		internal System.Windows.Controls.ListBox FLAG_IOListBox;
		internal Expander OldMulti_Checker;
		internal StackPanel OldMulti_IOPanel;
		internal System.Windows.Controls.ListBox OldMulti_IOListBox;
		internal Expander NewMulti_Checker;
		internal StackPanel NewMulti_IOPanel;
		internal System.Windows.Controls.ListBox NewMulti_IOListBox;
		internal Expander Ether_Checker;
		internal StackPanel Ether_IOPanel;
		internal System.Windows.Controls.ListBox Ether_IOListBox;
		internal Expander TP_Checker;
		internal StackPanel TP_IOPanel;
		internal System.Windows.Controls.ListBox TP_IOListBox;
		internal System.Windows.Controls.ListBox DebugListBox_CalteVia;
		internal System.Windows.Controls.ListBox DebugListBox_ID1;
		internal System.Windows.Controls.ListBox DebugListBox_ID2;
		internal System.Windows.Controls.ListBox DebugListBox_ID3;
		internal System.Windows.Controls.ListBox DebugListBox_ID4;
		internal System.Windows.Controls.ListBox DebugListBox_ID5;
		internal System.Windows.Controls.ListBox DebugListBox_ID6;
		internal System.Windows.Controls.ListBox DebugListBox_ID7;
		internal System.Windows.Controls.ListBox DebugListBox_ID8;

		public bool UnderV400
		{
			get { return _UnderV400; }
			set { _UnderV400 = value; }
		}

		public object LockTest
		{
			get { return lockTest; }
		}

		/// <summary>
		/// Returns the main window's handle, not this window's, via WindowInteropHelper, so
		/// mainWindow must be assigned first. It stays IntPtr.Zero until the main window has been
		/// shown.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				var windowHandle = new WindowInteropHelper(mainWindow);
				return windowHandle.Handle;
			}


		}

		/// <summary>
		/// Static, so every MonitorWindow instance shares one value.
		/// </summary>
		public static MonitorData_G m_MonitorData_G;

		private MonitorPaletteWindow _MonitorPaletteWin;
		public MonitorPaletteWindow MonitorPaletteWin
		{
			get { return _MonitorPaletteWin; }
			set { _MonitorPaletteWin = value; }
		}

		// 画面レイアウトの構築
		private void InitializeComponent()
		{
			var root = new Grid();
			root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			root.RowDefinitions.Add(new RowDefinition());

			// 接続状態・モニタ切替
			var header = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal, Margin = new Thickness(4) };

			Connect_PictureBox = new System.Windows.Forms.PictureBox();
			var connectHost = new System.Windows.Forms.Integration.WindowsFormsHost
			{
				Width = 24,
				Height = 24,
				Margin = new Thickness(2),
				Child = Connect_PictureBox
			};
			header.Children.Add(connectHost);

			Monitor_CheckBox = new System.Windows.Controls.CheckBox { Content = "Monitor", VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };
			Monitor_CheckBox.Checked += Monitor_CheckBox_Checked;
			Monitor_CheckBox.Unchecked += Monitor_CheckBox_Unchecked;
			header.Children.Add(Monitor_CheckBox);

			MonitorPalette_Show_btn = new MaterialDesignButton { Content = "Palette", Margin = new Thickness(4, 0, 4, 0) };
			MonitorPalette_Show_btn.Click += MonitorPalette_Show_btn_Click;
			header.Children.Add(MonitorPalette_Show_btn);

			speed_lbl = new System.Windows.Controls.Label { VerticalAlignment = VerticalAlignment.Center, ContentStringFormat = "{0} ms" };
			speed_lbl.SetBinding(ContentProperty, new System.Windows.Data.Binding("Speed"));
			header.Children.Add(speed_lbl);

			Grid.SetRow(header, 0);
			root.Children.Add(header);

			// タブ（0: CalteVia、1～8: ID1～ID8）
			Tab_Monitor = new System.Windows.Controls.TabControl();
			Tab_Monitor.SelectionChanged += Tab_Monitor_SelectionChanged;

			// I/O モニタ
			var ioStack = new StackPanel();
			IN_Checker = CreateIOSection("IN", out IN_IOPanel, out IN_IOListBox);
			ioStack.Children.Add(IN_Checker);
			OUT_Checker = CreateIOSection("OUT", out OUT_IOPanel, out OUT_IOListBox);
			ioStack.Children.Add(OUT_Checker);
			FLAG_Checker = CreateIOSection("FLAG", out FLAG_IOPanel, out FLAG_IOListBox);
			ioStack.Children.Add(FLAG_Checker);
			OldMulti_Checker = CreateIOSection("Multi (Old)", out OldMulti_IOPanel, out OldMulti_IOListBox);
			ioStack.Children.Add(OldMulti_Checker);
			NewMulti_Checker = CreateIOSection("Multi (New)", out NewMulti_IOPanel, out NewMulti_IOListBox);
			ioStack.Children.Add(NewMulti_Checker);
			Ether_Checker = CreateIOSection("Ethernet", out Ether_IOPanel, out Ether_IOListBox);
			ioStack.Children.Add(Ether_Checker);
			TP_Checker = CreateIOSection("TP", out TP_IOPanel, out TP_IOListBox);
			ioStack.Children.Add(TP_Checker);

			MonitorIO_ScrollViewer = new ScrollViewer
			{
				VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
				Content = ioStack
			};

			// デバッグ（コントローラごとのタブ）
			DebugListBox_CalteVia = CreateDebugList(Tab_Monitor, "CalteVia", MonitorIO_ScrollViewer);
			DebugListBox_ID1 = CreateDebugList(Tab_Monitor, "ID1", null);
			DebugListBox_ID2 = CreateDebugList(Tab_Monitor, "ID2", null);
			DebugListBox_ID3 = CreateDebugList(Tab_Monitor, "ID3", null);
			DebugListBox_ID4 = CreateDebugList(Tab_Monitor, "ID4", null);
			DebugListBox_ID5 = CreateDebugList(Tab_Monitor, "ID5", null);
			DebugListBox_ID6 = CreateDebugList(Tab_Monitor, "ID6", null);
			DebugListBox_ID7 = CreateDebugList(Tab_Monitor, "ID7", null);
			DebugListBox_ID8 = CreateDebugList(Tab_Monitor, "ID8", null);

			Grid.SetRow(Tab_Monitor, 1);
			root.Children.Add(Tab_Monitor);

			Content = root;

			Closing += Window_Closing;
			Closed += Window_Closed;
		}

		/// <summary>
		/// Wraps a ListBox in a StackPanel inside an Expander that starts open, and hands back the
		/// panel and list through the out parameters.
		/// </summary>
		private static Expander CreateIOSection(string title, out StackPanel panel, out System.Windows.Controls.ListBox listBox)
		{
			listBox = new System.Windows.Controls.ListBox();
			// Makes items flow left to right and break onto new rows instead of stacking
			// vertically.
			listBox.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
			// Without this, the ListBox would give the WrapPanel unlimited width and every item
			// would stay on a single row.
			ScrollViewer.SetHorizontalScrollBarVisibility(listBox, ScrollBarVisibility.Disabled);
			panel = new StackPanel();
			panel.Children.Add(listBox);
			return new Expander { Header = title, IsExpanded = true, Content = panel };
		}

		/// <summary>
		/// Adds one tab to owner and returns its list, so tab order follows call order.
		/// </summary>
		private static System.Windows.Controls.ListBox CreateDebugList(System.Windows.Controls.TabControl owner, string title, UIElement ioPanel)
		{
			var listBox = new System.Windows.Controls.ListBox();
			var dock = new DockPanel();
			if (ioPanel != null)
			{
				// Fixes the I/O column at 320 units, leaving the remaining width to the list.
				ioPanel.SetValue(FrameworkElement.WidthProperty, 320.0);
				DockPanel.SetDock(ioPanel, Dock.Left);
				dock.Children.Add(ioPanel);
			}
			// Added last so that DockPanel's default last-child fill gives it all space not taken
			// by ioPanel.
			dock.Children.Add(listBox);
			owner.Items.Add(new TabItem { Header = title, Content = dock });
			return listBox;
		}
	}
}
