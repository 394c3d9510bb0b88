using System.Windows.Forms;

namespace DorsaNor.Controls
{
	/// <summary>
	/// Summary description for ldFileTextBox.
	/// </summary>
	public class ldFileTextBox : ldTextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = true;
			int mKeyChar = e.KeyChar;
			// Codes 32-57 and 64-126 are allowed. The check below then removes a further set of
			// single codes.
			if (mKeyChar >= 32 && mKeyChar <= 57)
			{
				e.Handled = false;
			}
			else if (mKeyChar >= 64 && mKeyChar <= 126)
			{
				e.Handled = false;
			}
			if (mKeyChar == 34 || mKeyChar == 42 || mKeyChar == 47 ||
				mKeyChar == 92 || mKeyChar == 124)
			{
				e.Handled = true;
			}
			// Backspace and Tab always pass, even if rejected above.
			if (mKeyChar == 8)
			{
				e.Handled = false;
			}
			if (mKeyChar == 9)
			{
				e.Handled = false;
			}
			base.OnKeyPress(e);
		}





		public override bool PreProcessMessage(ref Message msg)
		{
			// The base handles Tab and the dialog keys; characters still reach the control.
			return base.PreProcessMessage(ref msg);
		}
	}
}
