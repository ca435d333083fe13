/*
 * A WPF user control that shows the shared tree list MainWindow.m_CommonData.cTreeViewDatas_G and,
 * when a leaf is chosen, loads that leaf's settings page into pnl_UserControl_Chenge. Clicking a
 * row's grid toggles a parent's expansion or selects a leaf. Clicking a row's image asks for
 * confirmation, then clears the new or old selection data in selectData_G and records an undo
 * step. Image_MouseDown sets _Reset so that the next Grid_MouseDown returns without changing
 * expansion or selection. The mainwindow property must be set first, because each page receives it
 * and the dialog takes its resources.
 */
namespace QuadeTec
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	/// <summary>
	/// Multi_Tree_Home_G.xaml の相互作用ロジック
	/// </summary>
	public partial class Multi_Tree_Home_G : UserControl
	{
		/// <summary>
		/// 親Windowのメインフォーム格納用
		/// </summary>
		private MainWindow _mainwindow = null;

		/// <summary>
		/// MultiGBox_Treeリセット
		/// </summary>
		private bool _Reset = false;

		public MainWindow mainwindow
		{
			set { _mainwindow = value; }
			get { return _mainwindow; }
		}


		public Multi_Tree_Home_G()
		{
			InitializeComponent();

			//TreeViewデータ取得
			this.Multi_Treeview.ItemsSource = MainWindow.m_CommonData.cTreeViewDatas_G;
			// Indexing element 0 needs at least one entry in the list; the first root starts
			// expanded.
			MainWindow.m_CommonData.cTreeViewDatas_G[0].IsExpanded = true;
		}

		private void Treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			// Returns when the list is empty, when the new selection is not a CTreeViewDataClass,
			// or for parent nodes, so only leaves open a page.
			if (MainWindow.m_CommonData.cTreeViewDatas_G.Count == 0)
			{
				return;
			}

			CommonData.CTreeViewDataClass item;
			item = e.NewValue as CommonData.CTreeViewDataClass;

			if (item == null)
			{
				return;
			}

			//親の場合は表示しない
			if (item.Multi_tree_childoren != null)
			{
				return;
			}

			int child_cnt = this.pnl_UserControl_Chenge.Children.Count;

			//グリッドの表示を開く
			Func_Disp_Open(item);
		}

		/// <summary>
		/// 選択された項目の設定画面を開く
		/// </summary>
		/// <param name="_data"></param>
		public void Func_Disp_Open(CommonData.CTreeViewDataClass _data)
		{
			// Nodes without a signalItem open nothing.
			if (_data.signalItem == null)
			{
				return;
			}

			//ツリー変更時
			if (_data.Multi_tree_childoren == null) //子
			{
				// The wait cursor is set for any leaf, but only Item 0 and Item 1 load a page; any
				// other Item leaves the panel as it is.
				this.Cursor = Cursors.Wait;
				//GNランプ1
				if (_data.Item == 0)
				{
					if (!MainWindow.m_CommonData.addFLAG)
					{
						MainWindow.m_CommonData.addFLAG = true;
					}
					// Clearing first keeps at most one page in the panel. Tag is passed less one,
					// so a Tag of 1 gives the page 0.
					this.pnl_UserControl_Chenge.Children.Clear();
					N_Multi_select_Pro_G _page = new N_Multi_select_Pro_G(_data.Tag - 1);
					_page.frmMain = mainwindow;

					//ツリーマージン設定
					Thickness ss = _page.Margin;
					// Each page gets 10 on the left and right and no top or bottom margin.
					ss.Left = 10;
					ss.Right = 10;
					ss.Top = 0;
					ss.Bottom = 0;
					_page.Margin = ss;

					this.pnl_UserControl_Chenge.Children.Add(_page);
				}

				//GNランプ2
				if (_data.Item == 1)
				{
					this.pnl_UserControl_Chenge.Children.Clear();
					O_Multi_select_Pro_G _page = new O_Multi_select_Pro_G(_data.Tag - 1);
					_page.frmMain = mainwindow;

					//ツリーマージン設定
					Thickness ss = _page.Margin;
					ss.Left = 10;
					ss.Right = 10;
					ss.Top = 0;
					ss.Bottom = 0;
					_page.Margin = ss;

					this.pnl_UserControl_Chenge.Children.Add(_page);
				}

				this.Cursor = Cursors.Arrow;
			}
		}

		private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
		{
			//イメージonmouseでドロップリストを全閉じしてるので
			if (_Reset)
			{
				_Reset = false;
				return;
			}

			// The sender must be a Grid whose DataContext is a CTreeViewDataClass, or the cast
			// throws.
			CommonData.CTreeViewDataClass m_Obj = (CommonData.CTreeViewDataClass)((Grid)sender).DataContext;

			//親の場合展開
			if (m_Obj.Multi_tree_childoren != null)
			{
				if (m_Obj.IsExpanded)
				{
					m_Obj.IsExpanded = false;
				}
				else
				{
					m_Obj.IsExpanded = true;
				}
			}
			else
			{
				// Leaves are kept collapsed; in both cases the node is then marked selected.
				m_Obj.IsExpanded = false;
			}

			//子は選択にする
			m_Obj.IsSelected = true;
		}


		//ダブルクリック時はツリーが展開されるのを止める
		private void TreeViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true; //MouseDoubleClickイベントを反応させない
		}

		private void Image_MouseDown(object sender, MouseButtonEventArgs e)
		{
			CommonData.CTreeViewDataClass m_Obj = (CommonData.CTreeViewDataClass)((Image)sender).DataContext;

			MessageBoxEX.Message_class cls = new MessageBoxEX.Message_class();
			cls.OKCancel_Type = (int)MessageBoxEX.OKCancel_Type.OKCancel;
			cls.Err_Type = (int)MessageBoxEX.Err_Type.Info;
			// The message text comes from a resource lookup, and FindResource throws if the key is
			// missing.
			cls.Message = this.FindResource("初期化しますか").ToString();
			MessageBoxEX mb = new MessageBoxEX(cls);
			mb.Resources = this.mainwindow.Resources;
			mb.Owner = Window.GetWindow(this);
			mb.ShowDialog();

			// When takeout is false, no data is reset and _Reset stays as it was.
			if (!mb.takeout)
			{
				return;
			}

			switch (m_Obj.Item)
			{
				//Nnew
				case 9000:
					// Item 9000 resets the new data: each of the D_N1_NEW_BIT_NUM entries gets
					// AndOr 1, and every GFLAG, IN, OUT and FLAG cell gets check "0" and onoff 0.
					MainWindow.MultiTree_Collor_Reset_New_G();

					for (int n = 0; n < Common.D_N1_NEW_BIT_NUM; n++)
					{
						MainWindow.m_CommonData.selectData_G.newMultiData[n].AndOr = 1;

						for (int m = 0; m < Common.D_GFLG_NUM; m++)
						{
							MainWindow.m_CommonData.selectData_G.newMultiData[n].GFLAG_Data[m].check = "0";
							MainWindow.m_CommonData.selectData_G.newMultiData[n].GFLAG_Data[m].onoff = 0;
						}

						for (int nm = 0; nm < Common.D_N1_NUM; nm++)
						{
							for (int b = 0; b < Common.D_N1_IN_NUM; b++)
							{
								MainWindow.m_CommonData.selectData_G.newMultiData[n].IN_Data[nm][b].check = "0";
								MainWindow.m_CommonData.selectData_G.newMultiData[n].IN_Data[nm][b].onoff = 0;
							}

							for (int v = 0; v < Common.D_N1_OUT_NUM; v++)
							{
								MainWindow.m_CommonData.selectData_G.newMultiData[n].OUT_Data[nm][v].check = "0";
								MainWindow.m_CommonData.selectData_G.newMultiData[n].OUT_Data[nm][v].onoff = 0;
							}

							for (int v = 0; v < Common.D_N1_FLG_NUM; v++)
							{
								MainWindow.m_CommonData.selectData_G.newMultiData[n].FLAG_Data[nm][v].check = "0";
								MainWindow.m_CommonData.selectData_G.newMultiData[n].FLAG_Data[nm][v].onoff = 0;
							}
						}
					}

					break;

				//Nold
				case 9001:
					// Item 9001 does the same over the D_BIT_NUM entries of oldMultiData, with the
					// same inner sizes.
					MainWindow.MultiTree_Collor_Reset_Old_G();

					for (int n = 0; n < Common.D_BIT_NUM; n++)
					{
						MainWindow.m_CommonData.selectData_G.oldMultiData[n].AndOr = 1;

						for (int m = 0; m < Common.D_GFLG_NUM; m++)
						{
							MainWindow.m_CommonData.selectData_G.oldMultiData[n].GFLAG_Data[m].check = "0";
							MainWindow.m_CommonData.selectData_G.oldMultiData[n].GFLAG_Data[m].onoff = 0;
						}

						for (int nm = 0; nm < Common.D_N1_NUM; nm++)
						{
							for (int b = 0; b < Common.D_N1_IN_NUM; b++)
							{
								MainWindow.m_CommonData.selectData_G.oldMultiData[n].IN_Data[nm][b].check = "0";
								MainWindow.m_CommonData.selectData_G.oldMultiData[n].IN_Data[nm][b].onoff = 0;
							}

							for (int v = 0; v < Common.D_N1_OUT_NUM; v++)
							{
								MainWindow.m_CommonData.selectData_G.oldMultiData[n].OUT_Data[nm][v].check = "0";
								MainWindow.m_CommonData.selectData_G.oldMultiData[n].OUT_Data[nm][v].onoff = 0;
							}

							for (int v = 0; v < Common.D_N1_FLG_NUM; v++)
							{
								MainWindow.m_CommonData.selectData_G.oldMultiData[n].FLAG_Data[nm][v].check = "0";
								MainWindow.m_CommonData.selectData_G.oldMultiData[n].FLAG_Data[nm][v].onoff = 0;
							}
						}
					}
					break;
			}
			// _Reset is set for any confirmed click, even when Item matches neither case, so the
			// following Grid_MouseDown is skipped; undo_redo_setting runs after the data change.
			_Reset = true;

			MainWindow.undo_redo_setting();
		}
	}


} //namespace
