using System.Windows.Forms;

namespace DorsaNor.Controls
{
    public class ldNumberOnlyTextBox : ldTextBox
    {
        //
        // Only allows numbers
        //
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            int mKeyChar = e.KeyChar;
            // Only digit keys (48-57), backspace (8) and the copy (3), paste (22) and cut (24)
            // shortcuts pass.
            if (mKeyChar < 48 || mKeyChar > 57)  // if not a number
            {
                if (mKeyChar != 8 && mKeyChar != 3 && mKeyChar != 22 && mKeyChar != 24)  // if not backspace or a shortcut
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }




    }
}
