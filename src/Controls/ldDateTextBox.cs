/*
 * A text box for dates typed as mm/dd/yyyy. Key filtering lets through digits, backspace,
 * clipboard shortcuts and a slash at chosen lengths. OnTextChanged inserts the slashes after the
 * month and the day, and OnValidating pads one-digit parts and checks the finished date.
 * BackspacePressed carries the last key from OnKeyPress to OnTextChanged, so deleting back to a
 * slash position does not add the slash again.
 */
using System;
using System.Windows.Forms;

namespace DorsaNor.Controls
{
	/// <summary>
	/// Summary description for ldDateTextBox.
	/// </summary>
	public class ldDateTextBox : ldTextBox
	{
		private bool BackspacePressed = false;

		public ldDateTextBox()
		{
			base.MaxLength = 10;
			base.Text = "";
		}


		public string SetTextToData
		{
			set
			{
				// Strips the midnight time suffix, so "1/5/2003 12:00:00 AM" becomes "1/5/2003"
				// before padding.
				string mStr = (value ?? "").Replace(" 12:00:00 AM", "");
				base.Text = FormatDate(mStr);
			}
		}


		private string FormatDate(string DateStr)
		{
			// Pads a one-digit month and day. "1/5/2003" becomes "01/5/2003" here. The block below
			// then takes out "5/2003", drops it from the string and reattaches it after a 0,
			// giving "01/05/2003".
			if(DateStr.Length > 1 && DateStr[1] == '/')
			{
				DateStr = "0" + DateStr;
			}
			if(DateStr.Length > 4 && DateStr[4] == '/')
			{
				string OverWrStr = DateStr.Substring(3,6);
				DateStr = DateStr.Remove(3,6);
				DateStr = DateStr + "0" + OverWrStr;
			}
			return DateStr;
		}


		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// The KeyPress event is raised before the filtering below sets Handled.
			base.OnKeyPress(e);
			if (e.KeyChar < '0' || e.KeyChar > '9')  // if not a number
			{
				e.Handled = true;
			}
			BackspacePressed = false;
			if (e.KeyChar == 8)  // if backspace
			{
				BackspacePressed = true;
				e.Handled = false;
			}
			// The copy (3), paste (22) and cut (24) shortcuts pass.
			if (e.KeyChar == 3 || e.KeyChar == 22 || e.KeyChar == 24)
			{
				e.Handled = false;
			}
			if (e.KeyChar == '/')
			{
				// A one-digit month or day is padded with a zero, and its slash is added by
				// OnTextChanged.
				if (this.Text.Length == 1 || this.Text.Length == 2 || this.Text.Length == 4 || this.Text.Length == 5)
				{
					if (this.Text.Length == 1)
					{
						// Typing a slash after "3" sets "03", and OnTextChanged appends the slash.
						// The typed slash stays handled and is dropped.
						this.Text = "0" + this.Text;
						return;
					}
					else if (this.Text.Length == 4)
					{
						// For "03/5" the last digit is removed and put back after a 0, giving
						// "03/05" and then "03/05/".
						char mC = this.Text[3];
						this.Text = this.Text.Remove(this.Text.Length - 1, 1);
						this.Text = this.Text + "0" + mC.ToString();
						return;
					}
					else
					{
						// At length 2 or 5 the typed slash passes, as after backspacing "03/" to
						// "03".
						e.Handled = false;
					}
				}
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.Text.Length == 2 || this.Text.Length == 5)  // if two numbers then insert a /
			{
				if (BackspacePressed == false)
				{
					this.AppendText("/");
				}
			}
			BackspacePressed = false;
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			if (this.Text.Length >= 8)
			{
				this.Text = FormatDate(this.Text);
			}
			base.OnValidating(e);
			if (this.Text.Length == 0)
			{
				return;
			}
			try
			{
				if (this.Text.Length != 10 && this.Text.Length != 0)
				{
					throw new Exception("");
				}
				if (this.Text[2] != '/' || this.Text[5] != '/')
				{
					throw new Exception("");
				}
				// Non-digit characters make Convert.ToInt32 throw, and the catch treats that like
				// any other failed check.
				if (Convert.ToInt32(this.Text[0].ToString() + this.Text[1].ToString()) > 12 ||
					Convert.ToInt32(this.Text[0].ToString() + this.Text[1].ToString()) < 1)
				{
					throw new Exception("");
				}
				// if month is
				switch (Convert.ToInt32(this.Text[0].ToString() + this.Text[1].ToString()))
				{
						// Feb.
					case 2:
						// February accepts days up to 29 in every year, and the year itself is not
						// checked.
						if (Convert.ToInt32(this.Text[3].ToString() + this.Text[4].ToString()) > 29 ||
							Convert.ToInt32(this.Text[3].ToString() + this.Text[4].ToString()) < 1)
						{
							throw new Exception("");
						}
						break;

						// Jan., Mar., May, July, Aug., Oct., Dec.
					case 1:
					case 3:
					case 5:
					case 7:
					case 8:
					case 10:
					case 12:
						if (Convert.ToInt32(this.Text[3].ToString() + this.Text[4].ToString()) > 31 ||
							Convert.ToInt32(this.Text[3].ToString() + this.Text[4].ToString()) < 1)
						{
							throw new Exception("");
						}
						break;

						// Apr., Jun., Sep., Nov.
					default:
						if (Convert.ToInt32(this.Text[3].ToString() + this.Text[4].ToString()) > 30 ||
							Convert.ToInt32(this.Text[3].ToString() + this.Text[4].ToString()) < 1)
						{
							throw new Exception("");
						}
						break;
				}
			}
			catch (Exception)
			{
				// Cancel keeps focus in the box until the date is fixed or cleared.
				e.Cancel = true;
				MessageBox.Show("Date not properly formated.  Proper use example: 12/12/2003");
			}
		}
	}
}
