/*
 * Implements a dialog for entering a timer or counter value. The constructor sets the allowed
 * range from the number type and seeds the text box with the incoming value. Digits arrive from
 * the keyboard, from Button clicks or from Border clicks, and are each filtered against the dot
 * and decimal rules. TextChanged checks every edit against the range and switches the OK button on
 * or off. OK builds a new ValueData_DirectOrHensu from the text into selItem. Cancel, or any close
 * without OK, leaves selItem null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.ComponentModel;

namespace QuadeTec
{
	/// <summary>
	/// 電卓画面の値（Type: NumberType, Digit: 小数の桁数）
	/// </summary>
	public class ValueData_DirectOrHensu
	{
		/// <summary>
		/// Type holds a NumberType value as an int, and Digit counts the digits after the decimal
		/// point, so "12.50" gives 2.
		/// </summary>
		public int Type { get; set; }
		public int Id { get; set; }
		public double Value { get; set; }
		public int Digit { get; set; }
	}

	/// <summary>
	/// CalculatorWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class CalculatorWindow : Window
	{
		/// <summary>
		/// Compared against the nNumberType int passed to the constructor.
		/// </summary>
		public enum NumberType
		{
			Timer   = 0,
			Counter = 1
		};
		private int _nTypeNumber;

		/// <summary>
		/// Flipped by btnPlusMinus and read by MinusSet to decide whether to add or strip a leading
		/// "-".
		/// </summary>
		private bool _Minus = false;
		/// <summary>
		/// Set only by BtnOK_Click, so that Window_Closing can tell a confirmed close from any
		/// other close.
		/// </summary>
		private bool _OK = false;

		private Object _selItem;
		/// <summary>
		/// Holds the boxed double from item.Value after construction, a ValueData_DirectOrHensu
		/// after OK, and null after a cancel, so callers must check its type.
		/// </summary>
		public Object selItem
		{
			get { return _selItem; }
			set { _selItem = value; }
		}

		/// <summary>
		/// Read by txtCalculator_TextChanged, and both number types use 0 as the minimum.
		/// </summary>
		private double _MinValue;
		private double _MaxValue;

		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
		private const int GWL_STYLE = -16; // スタイル変更
		private const int WS_SYSMENU = 0x00080000; // メニュー

		/// <summary>
		/// The window handle exists only from this point, so clearing WS_SYSMENU here removes the
		/// title-bar system menu before the window is shown.
		/// </summary>
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			IntPtr handle = new WindowInteropHelper(this).Handle;
			int style = GetWindowLong(handle, GWL_STYLE);
			style &= ~WS_SYSMENU;

			SetWindowLong(handle, GWL_STYLE, style);
		}

		public CalculatorWindow(ValueData_DirectOrHensu item,int nNumberType)
		{
			InitializeComponent();


			//変数や関数を使ったときに値を書き換えれないための処置
			this.Resources = MainWindow.m_CommonData.main.Resources;

			//タイマーかカウンター数値
			_nTypeNumber = nNumberType;


			//オーナーウィンドウを取得
			this.Owner = MainWindow.m_CommonData.main;

			// The sign toggle starts disabled, so btnPlusMinus cannot run from this button until
			// it is enabled elsewhere.
			btnPM.IsEnabled = false;

			// An nNumberType other than 0 or 1 leaves both limits at 0, so only the value 0 passes
			// validation.
			switch(_nTypeNumber)
			{
				case (int)NumberType.Timer:
				{
					_MinValue = 0 + 0;
					_MaxValue = Common.D_TIMER_MAX;
					break;
				}
				case (int)NumberType.Counter:
				{
					_MinValue = 0 + 0;
					_MaxValue = Common.D_COUNT_MAX;
					break;
				}
			}

			if(_nTypeNumber == (int)NumberType.Counter)
			{
				btnPeriod.IsEnabled = false;
			}

			// Until OK is pressed, selItem holds the raw double rather than a data object.
			_selItem = (object)item.Value;
			// Setting Text raises TextChanged, which validates the starting value and sets
			// btnOK.IsEnabled.
			txtCalculator.Text = item.Value.ToString();

			int nVal = 0;
			int nId = item.Id;
			Int32.TryParse(nId.ToString(),out nVal);

			// When Focus moves focus here, txtCalculator_GotFocus selects all the text, so the
			// first digit entered replaces the starting value.
			txtCalculator.Select(txtCalculator.Text.Length,0);
			txtCalculator.Focus();
		}

		//OK釦
		private void BtnOK_Click(object sender,RoutedEventArgs e)
		{
			ValueData_DirectOrHensu item = new ValueData_DirectOrHensu();
			item.Type = _nTypeNumber;

			item.Id = 0;
			// This relies on the text parsing, which TextChanged checks before it enables OK.
			item.Value = Double.Parse(txtCalculator.Text);

			int n = txtCalculator.Text.IndexOf(".");
			if(n == -1)
			{
				item.Digit = 0;
			}
			else
			{
				// For "3.25" the dot is at 1, so Digit = 4 - 1 - 1 = 2.
				int nLength = (txtCalculator.Text.Length - n) - 1;
				item.Digit = nLength;
			}

			selItem = (ValueData_DirectOrHensu)item;

			// The flag is set before Close, so Window_Closing keeps the new selItem.
			_OK = true;
			this.Close();
		}

		//テキスト入力時のキーダウン処理
		private void txtCalculator_KeyDown(object sender,KeyEventArgs e)
		{
			// Return submits only while OK is enabled, which means the current text passed
			// validation.
			if(e.Key == Key.Return)
			{
				if(btnOK.IsEnabled == true)
				{
					BtnOK_Click(null,null);
				}
			}
			else if(e.Key == Key.Decimal)
			{
				// Blocks the numpad decimal key when a dot is already present, and always for
				// counters.
				if(txtCalculator.Text.Contains(".") || _nTypeNumber == (int)NumberType.Counter)
				{
					e.Handled = true;
				}
			}
			else if(e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.OemPlus)
			{
			}

			// Timers keep one decimal digit: for "1.5" the dot is at 1 and the length is 3, so 3 -
			// 1 = 2 > 1, and a key with the caret after the dot and no selection is marked
			// handled.
			if(_nTypeNumber == (int)NumberType.Timer)
			{
				int n = txtCalculator.Text.IndexOf(".");
				if(n != -1)
				{
					int nLength = (txtCalculator.Text.Length - n);
					if(_nTypeNumber == (int)NumberType.Timer && 1 < nLength && txtCalculator.SelectionStart > n && txtCalculator.SelectedText.Length == 0)
					{
						e.Handled = true;
					}
				}
			}
		}

		#region 数値処理
		//BackSpace
		private void btnBackSpace_Click(object sender,RoutedEventArgs e)
		{
			// Removes the character before the caret, ignoring any selection, and keeps the caret
			// on the same spot.
			int nSel = txtCalculator.SelectionStart;
			if(nSel > 0)
			{
				txtCalculator.Text = txtCalculator.Text.Remove(txtCalculator.SelectionStart - 1,1);
				txtCalculator.Focus();
				txtCalculator.Select(nSel - 1,0);
			}
		}

		//Clear
		private void btnClear_Click(object sender,RoutedEventArgs e)
		{
			txtCalculator.Clear();
			txtCalculator.Focus();
		}

		//数字入力
		private void btnNumber_Click(object sender,RoutedEventArgs e)
		{
			try
			{
				// A second dot is ignored.
				if(((Button)sender).Tag.ToString() == "." && txtCalculator.Text.Contains("."))
				{
					return;
				}

				//すべて選択されていたらクリアして新規
				if(txtCalculator.SelectedText.Length == txtCalculator.Text.Length)
				{
					// This branch also catches empty text, where both lengths are 0.
					txtCalculator.Text = ((Button)sender).Tag.ToString();
					txtCalculator.Focus();
					txtCalculator.Select(1,0);	//カーソルを一つ後ろに
				}
				else
				{
					// Same one-decimal limit for timers as in txtCalculator_KeyDown.
					int n = txtCalculator.Text.IndexOf(".");
					if(n != -1)
					{
						int nLength = (txtCalculator.Text.Length - n);
						if(_nTypeNumber == (int)NumberType.Timer && 1 < nLength && txtCalculator.SelectionStart > n && txtCalculator.SelectedText.Length == 0)
						{
							e.Handled = true;
							return;
						}
					}

					int nSel = txtCalculator.SelectionStart;
					txtCalculator.Text = txtCalculator.Text.Insert(txtCalculator.SelectionStart,((Button)sender).Tag.ToString());
					txtCalculator.Focus();
					txtCalculator.Select(nSel + 1,0);	//カーソルを一つ後ろに
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				// Focus can raise GotFocus, which selects all, so the caret is collapsed back to
				// where it was.
				int nSel = txtCalculator.SelectionStart;
				txtCalculator.Focus();
				txtCalculator.Select(nSel,0);
			}
		}

		//数字テキスト入力時のチェック
		private void txtCalculator_PreviewTextInput(object sender,TextCompositionEventArgs e)
		{
			//数値のチェック
			bool b = ! (new Regex("[0-9]")).IsMatch(e.Text);

			//デフォルトではドット入りの数値をはじくので、ドットのみの場合は反転
			if(b == true && e.Text == ".")
			{
				b = false;
			}
			// Input with no digit is blocked except a lone ".", so "a" is rejected and "7" or "."
			// are accepted.
			e.Handled = b;
		}

		private void txtCalculator_PreviewExecuted(object sender,ExecutedRoutedEventArgs e)
		{
			// Blocking paste keeps the text limited to characters that passed the input filters.
			if(e.Command == ApplicationCommands.Paste)
			{
				e.Handled = true;
			}
		}

		private void txtCalculator_GotFocus(object sender,RoutedEventArgs e)
		{
			// Selecting all makes the next digit button replace the whole value in
			// btnNumber_Click.
			txtCalculator.SelectAll();
		}

		//テキストボックスのクリックイベント
		private void txtCalculator_PreviewMouseLeftButtonDown(object sender,MouseButtonEventArgs e)
		{
		}

		//テキストボックスの文字が変化した時の処理
		private void txtCalculator_TextChanged(object sender,TextChangedEventArgs e)
		{
			double nNum = 0;
			// Empty text fails to parse and turns pink; "-1" parses but is below 0, so it also
			// disables OK.
			if(Double.TryParse(txtCalculator.Text,out nNum) == true)
			{
				//値を超えていたらOK不能
				if(nNum < _MinValue || _MaxValue < nNum)
				{
					txtCalculator.Background = Brushes.Pink;
					btnOK.IsEnabled = false;
				}
				else
				{
					txtCalculator.Background = Brushes.White;
					btnOK.IsEnabled = true;
				}
			}
			else
			{
				txtCalculator.Background = Brushes.Pink;
				btnOK.IsEnabled = false;
			}
		}
		#endregion

		private void txtCalculator_KeyDown_1(object sender,KeyEventArgs e)
		{
		}

		#region Border と Magic触手ウィンドウ対応
		/// <summary>
		/// Does the same insertion for mouse clicks on Border elements, applying the dot and
		/// select-all rules but not the timer decimal check.
		/// </summary>
		private void btnNumber_Click(object sender,MouseButtonEventArgs e)
		{
			if(((Border)sender).Tag.ToString() == "." && txtCalculator.Text.Contains("."))
			{
				return;
			}

			//すべて選択されていたらクリアして新規
			if(txtCalculator.SelectedText.Length == txtCalculator.Text.Length)
			{
				txtCalculator.Text = ((Border)sender).Tag.ToString();
				txtCalculator.Focus();
				txtCalculator.Select(1,0);  //カーソルを一つ後ろに
				return;
			}

			int nSel = txtCalculator.SelectionStart;
			txtCalculator.Text = txtCalculator.Text.Insert(txtCalculator.SelectionStart,((Border)sender).Tag.ToString());
			txtCalculator.Focus();
			txtCalculator.Select(nSel + 1,0); //カーソルを一つ後ろに
		}
		#endregion

		private void cmbTP_SelectionChanged(object sender,SelectionChangedEventArgs e)
		{
		}

		//Cancelボタン
		private void BtnCancel_Click(object sender,RoutedEventArgs e)
		{
			// Null tells the caller the entry was cancelled.
			_selItem = null;
			this.Close();
		}

		//IsEnableで有効になった瞬間にフォーカスを当てる
		private void txtCalculator_IsEnabledChanged(object sender,DependencyPropertyChangedEventArgs e)
		{
			txtCalculator.Focus();
		}

		//－ボタン
		private void btnMinus_Checked(object sender,RoutedEventArgs e)
		{
			txtCalculator.Focus();
			// Collapses any selection to the caret.
			txtCalculator.Select(txtCalculator.SelectionStart,0);
		}
		private void btnPlusMinus(object sender,RoutedEventArgs e)
		{
			// The toggle is ignored when the text is exactly "0".
			if(txtCalculator.Text != "0")
			{
				_Minus = ! _Minus;
				MinusSet();
			}
		}
		private void MinusSet()
		{
			// With all text selected, the caret is treated as being at the end.
			int nSel = txtCalculator.SelectionStart;
			if(txtCalculator.SelectionLength == txtCalculator.Text.Length)
			{
				nSel = txtCalculator.Text.Length;
			}

			if(_Minus == true)
			{
				double n = 0;
				Double.TryParse(txtCalculator.Text,out n);

				// Zero or unparseable text stays unsigned; for "12" with the caret at 2, this
				// gives "-12" with the caret at 3.
				if(n != 0)
				{
					//非0のみ反転
					if(txtCalculator.Text.Substring(0,1) != "-")
					{
						nSel++;
						txtCalculator.Text = "-" + txtCalculator.Text;
					}
				}
			}
			else
			{
				if(txtCalculator.Text.Length > 0)
				{
					if(txtCalculator.Text.Substring(0,1) == "-")
					{
						nSel--;
						txtCalculator.Text = txtCalculator.Text.Remove(0,1);
					}
				}
			}
			txtCalculator.Focus();

			// Clamps the caret into the range of the new text length.
			if(nSel < 0)
			{
				nSel = 0;
			}
			else if(nSel > txtCalculator.Text.Length)
			{
				nSel = txtCalculator.Text.Length;
			}

			txtCalculator.Select(nSel,0);
		}

		//キャンセル扱い
		private void Window_Closing(object sender,CancelEventArgs e)
		{
			// Any close not started by OK counts as cancel and clears the result.
			if(_OK == false)
			{
				_selItem = null;
			}
		}

		private void rdoHensu_Checked(object sender,RoutedEventArgs e)
		{
			// Enables OK without running the range check.
			btnOK.IsEnabled = true;
		}

		private void rdoValue_Checked(object sender,RoutedEventArgs e)
		{
			// Reruns validation; txtCalculator_TextChanged does not use its arguments, so null is
			// accepted.
			txtCalculator_TextChanged(null,null);
		}
	}
}
