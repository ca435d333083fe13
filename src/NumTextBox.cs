/*
 * A WPF TextBox subclass for entering a number that must lie between MinValue and MaxValue, shown
 * with one decimal place when PeriodPossibility is true. Key presses are filtered so that only
 * digit keys reach the text, plus a single numpad decimal point when periods are allowed. On focus
 * the current text is saved in m_spare. On losing focus ValueCheck parses the text, updates Value
 * and reformats it, or the saved text is put back.
 */
namespace QuadeTec
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	public class numTextBox : TextBox
	{
		public static readonly DependencyProperty PeriodPossibilityProperty = DependencyProperty.Register("PeriodPossibility", typeof(bool), typeof(numTextBox));
		public bool PeriodPossibility
		{
			get { return (bool)GetValue(PeriodPossibilityProperty); }
			set { SetValue(PeriodPossibilityProperty, value); }
		}

		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(numTextBox));
		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set
			{
				// Values outside MinValue to MaxValue are dropped without any change. MinValue and
				// MaxValue are registered without metadata and start at 0, so only 0 is accepted
				// until both bounds are set.
				if (MinValue <= value && value <= MaxValue)
				{
					SetValue(ValueProperty, value);
					// The text is rewritten with one decimal when periods are allowed, else as a
					// whole number; for example 2.46 gives "2.5" or "2".
					if (PeriodPossibility)
						this.Text = value.ToString("F1");
					else
						this.Text = value.ToString("F0");
				}
			}
		}

		public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(numTextBox));
		public double MaxValue
		{
			get { return (double)GetValue(MaxValueProperty); }
			set { SetValue(MaxValueProperty, value); }
		}

		public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(numTextBox));
		public double MinValue
		{
			get { return (double)GetValue(MinValueProperty); }
			set { SetValue(MinValueProperty, value); }
		}

		static numTextBox()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(numTextBox), new FrameworkPropertyMetadata(typeof(numTextBox)));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Shows the current Value in the same format before the handlers are attached.
			if (PeriodPossibility)
				this.Text = Value.ToString("F1");
			else
				this.Text = Value.ToString("F0");

			this.KeyDown += numTextBox_KeyDown;
			this.GotFocus += numTextBox_GotFocus;
			this.LostFocus += numTextBox_LostFocus;
		}

		private void numTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			string outstr = "";
			// Example with MinValue 0, MaxValue 10 and periods allowed: "3.14" becomes "3.1",
			// while "12" fails the range test and the text saved at focus time is restored.
			if (ValueCheck(this.Text, out outstr))
				this.Text = outstr;
			else
				this.Text = m_spare;
		}

		private void numTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			m_spare = this.Text;
		}

		private void numTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			int keyCode = (int)KeyInterop.VirtualKeyFromKey(e.Key);

			//数値(テンキー・普通)
			if ((0x30 <= keyCode && keyCode <= 0x39) || (0x60 <= keyCode && keyCode <= 0x69))
			{
				e.Handled = false;
				return;
			}

			//小数点はかどうか
			if (0x6E == keyCode) //小数点(テンキー)
			{
				// The numpad decimal key is kept only when periods are allowed and the text has no
				// '.' yet; returning here without setting Handled lets it through.
				if (PeriodPossibility)
				{
					if (((TextBox)sender).Text.Contains(".") == true) //すでに小数点が存在する場合無視
						e.Handled = true;
				}
				else
					e.Handled = true;
				return;
			}

			// Every other key is swallowed, including the main-row period.
			e.Handled = true;
		}

		private bool ValueCheck(string txt, out string Text)
		{
			bool flag = false;

			double outval = 0;
			Text = "";

			// Value is assigned only after the range test passes, so the Value setter's own check
			// always accepts it here.
			if (Ex_France.TryParseFloat(txt, out outval) && MinValue <= outval && outval <= MaxValue)
			{
				flag = true;
				Value = outval;

				if (PeriodPossibility)
					Text = outval.ToString("F1");
				else
					Text = outval.ToString("F0");
			}

			return flag;
		}

		private string m_spare = "";
	}
}
