using System;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldCurrencyTextBox.
    /// </summary>
    public class ldCurrencyTextBox : ldTextBox
    {
        public string DataText
        {
            get
            {
                // Reading DataText strips the $ and the commas from the box itself, not only from
                // the returned value.
                Text = Text.Replace("$", "");
                Text = Text.Replace(",", "");
                return Text;
            }
            set
            {
                Text = value;
                if (Text != "")
                {
                    // Calls OnLeave directly to apply the currency format to the new value.
                    // With a null argument OnLeave raises no Leave event.
                    this.OnLeave(null);
                }
            }
        }


        //
        // Clears formatting on enter
        //
        protected override void OnEnter(EventArgs e)
        {
            // Formatting is removed on entry so the key checks below see only digits and a point.
            Text = Text.Replace("$", "");
            Text = Text.Replace(",", "");
            base.OnEnter(e);
        }


        //
        // Applys currency formatting
        //
        protected override void OnLeave(EventArgs e)
        {
            if (Text != "")
            {
                // Commas are added before the $ prefix, so the helper receives a plain number.
                Text = ldCommon.AddCommasToStrDecimal(Text);
                Text = "$" + Text;
            }
            if (e != null)
                base.OnLeave(e);
        }


        //
        // Only allows the user to enter in a currency value
        //
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string mStr = Text;
            int mTextLength = mStr.Length;
            int mIndex = mStr.IndexOf('.');
            int mCurCursorPos = SelectionStart;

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
                if ((mTextLength - mCurCursorPos) >= 3)
                {
                    e.Handled = true;    // only allows two decimal places
                }
            }

            // Backspace and the copy (3), paste (22) and cut (24) shortcuts are always allowed,
            // overriding every rule above.
            if (mKeyChar == 8 || mKeyChar == 3 || mKeyChar == 22 || mKeyChar == 24)
            {
                e.Handled = false;
            }
            base.OnKeyPress(e);
        }




    }
}
