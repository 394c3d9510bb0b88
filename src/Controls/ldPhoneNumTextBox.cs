/*
 * A text box for phone numbers as ddd-ddd-dddd. Key filtering lets digits, backspace, clipboard
 * shortcuts and a single hyphen through, OnTextChanged adds a hyphen after the third and seventh
 * character, and validation rejects partial numbers. MaxLength 12 fits exactly that pattern.
 */
using System;
using System.Windows.Forms;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldPhoneNumTextBox.
    /// </summary>
    public class ldPhoneNumTextBox : ldTextBox
    {
        private bool BackspacePressed = false;

        public ldPhoneNumTextBox()
        {
            base.MaxLength = 12;
            base.Text = "";
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // Only the length is checked: empty text passes, and a 12-character entry passes
            // whatever it contains.
            if (this.Text.Length > 0 && this.Text.Length < 12)
            {
                MessageBox.Show("Phone number has an incorrect format.  " +
                    "Correct usage example: 704-555-4312", "Error!", MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                e.Cancel = true;
            }
            base.OnValidating(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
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
            // A hyphen passes unless the text already ends with one, which blocks a doubled hyphen
            // right after an automatic one.
            if (e.KeyChar == '-' && this.Text.EndsWith("-") == false)
            {
                e.Handled = false;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this.Text.Length == 3 || this.Text.Length == 7)  // if three or seven numbers
            {
                // Typing 704 adds the hyphen to give 704-. Backspacing from 704- to 704 leaves it
                // off because OnKeyPress set BackspacePressed.
                if (BackspacePressed == false)
                {
                    this.AppendText("-");
                }
            }
            BackspacePressed = false;
        }
    }
}
