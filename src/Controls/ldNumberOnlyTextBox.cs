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
            int mKeyChar = (int)e.KeyChar;
            // Only digit keys (48-57) and backspace (8) pass.
            if (mKeyChar < 48 || mKeyChar > 57)  // if not a number
            {
                if (mKeyChar != 8)  // if not backspace
                {
                    e.Handled = true;
                }
            }
        }




    }
}
