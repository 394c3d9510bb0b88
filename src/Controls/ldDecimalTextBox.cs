using System;
using System.Windows.Forms;

namespace DorsaNor.Controls
{
	public class ldDecimalTextBox : ldTextBox
	{
		/// <summary>
		/// Key rules: digits, one period, at most two decimal places, and backspace.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string mStr = this.Text;
			int mTextLength = mStr.Length;
			int mIndex = mStr.IndexOf('.');
			int mCurCursorPos = this.SelectionStart;

			// Stops users from typing more than two chars after decimal point
			if (mIndex != -1 && (mCurCursorPos - mIndex) >= 3)
			{
				e.Handled = true;
			}

			// Stops users from typing more than two chars after decimal point
			if (mIndex != -1 && (mTextLength - mIndex) > 2 && (mTextLength - mCurCursorPos) < 3)
			{
				e.Handled = true;
			}

			// Only allows a user to enter in a number, decimal, or backspace
			int mKeyChar = e.KeyChar;
			// Codes 48-57 are the digits. 8 is backspace and 46 is the period.
			if (mKeyChar < 48 || mKeyChar > 57)
				switch (mKeyChar)
				{
					case 8: break;
					case 46: break;
					default:
						e.Handled = true;
						break;
				}

			// Restricts where the decimal point can be typed
			if (mKeyChar == 46)
			{
				if (mIndex != -1)
				{
					e.Handled = true;    // only allows one decimal point
				}
				// A period is refused when 3 or more characters follow the cursor, since they
				// would all become decimal places.
				if ((mTextLength - mCurCursorPos) >= 3)
				{
					e.Handled = true;    // only allows two decimal places
				}
			}

			// Backspace and the copy (3), paste (22) and cut (24) shortcuts always pass.
			if (mKeyChar == 8 || mKeyChar == 3 || mKeyChar == 22 || mKeyChar == 24)
			{
				e.Handled = false;
			}
			base.OnKeyPress(e);
		}
	}
}
