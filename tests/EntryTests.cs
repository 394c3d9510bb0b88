/*
 * Sends keystrokes to each entry box through UI.Type, which passes WM_CHAR messages to the
 * control's own WndProc, then checks the text that is left. UI.Validates runs the box's Validating
 * handler, and UI.Answer catches and counts the error dialogs a refused value opens.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DorsaNor.Controls;
using Xunit;

// Entry boxes: what they let through when typed into, and what their validating refuses
public class EntryTests
{
    /// <summary>
    /// The box is shown on a form first so that it has a window handle for the messages.
    /// </summary>
    static T Typed<T>(T box, string keys) where T : TextBox
    {
        UI.Show(box);
        UI.Type(box, keys);
        return box;
    }

    // Types key and gives whether the box marked it handled, as its subscribers see it (true where
    // none hears it)
    static bool Refuses(TextBox box, char key)
    {
        bool handled = true;
        KeyPressEventHandler h = (s, e) => handled = e.Handled;
        box.KeyPress += h;
        UI.Type(box, key.ToString());
        box.KeyPress -= h;
        return handled;
    }

    [Fact]
    public void NumberOnlyBoxTakesDigitsAndBackspace()
    {
        // Only the digits of "1a2.-3 " are kept.
        ldNumberOnlyTextBox t = Typed(new ldNumberOnlyTextBox(), "1a2.-3 ");
        Assert.Equal("123", t.Text);
        // Puts the caret at the end so the backspace removes the last digit.
        t.SelectionStart = 3;
        UI.Type(t, "\b");
        Assert.Equal("12", t.Text);
        // Ctrl+V arrives as the control character 0x16 and is let through unhandled.
        Assert.False(Refuses(t, '\x16'));
        t.FindForm().Close();
    }

    [Fact]
    public void DecimalBoxTakesOnePointAndTwoPlaces()
    {
        // In "1a2.3.456" the letter and the second point are dropped, and digits past two decimal
        // places are refused, giving 12.34.
        ldDecimalTextBox t = Typed(new ldDecimalTextBox(), "1a2.3.456");
        Assert.Equal("12.34", t.Text);
        t.FindForm().Close();
        t = Typed(new ldDecimalTextBox(), "12345");
        // A point after the first digit would leave four decimal places (1.2345), so it is
        // refused. After the third digit it leaves two, giving 123.45.
        t.SelectionStart = 1;
        UI.Type(t, ".");
        Assert.Equal("12345", t.Text);
        t.SelectionStart = 3;
        UI.Type(t, ".");
        Assert.Equal("123.45", t.Text);
        // Ctrl+C, 0x03, passes through.
        Assert.False(Refuses(t, '\x03'));
        t.FindForm().Close();
    }

    [Fact]
    public void CurrencyBoxFormatsOnLeaveAndClearsOnEnter()
    {
        ldCurrencyTextBox t = new ldCurrencyTextBox();
        TextBox other = new TextBox();
        Form f = UI.Show(other, t);
        t.Focus();
        // "1234.5" is taken as typed, the second point is refused, 0 fills the second decimal
        // place, 6 would be a third place and is refused, and "$" is refused, giving 1234.50.
        UI.Type(t, "1234.5.06$");
        Assert.Equal("1234.50", t.Text);
        other.Focus();
        // Leaving the box adds the dollar sign and commas; entering it again strips them for
        // editing.
        Assert.Equal("$1,234.50", t.Text);
        t.Focus();
        Assert.Equal("1234.50", t.Text);
        Assert.False(Refuses(t, '\x18'));
        // DataText sets the formatted display text, and reading it gives the plain value with two
        // decimal places.
        t.DataText = "98765";
        Assert.Equal("$98,765.00", t.Text);
        Assert.Equal("98765.00", t.DataText);
        f.Close();
    }

    [Fact]
    public void FileBoxRefusesWhatAFileNameMayNotHold()
    {
        // Quote, slash, backslash, bar, colon, question mark, star and angle brackets are dropped;
        // "#", space, underscore and the point are kept.
        ldFileTextBox t = Typed(new ldFileTextBox(), "a\"b#c/d\\e|f:g?h*i<j>k l_m.txt");
        Assert.Equal("ab#cdefghijk l_m.txt", t.Text);
        t.FindForm().Close();
    }

    [Fact]
    public void DateBoxTypesSlashesAndChecksTheDate()
    {
        // The letter is refused, and a slash is inserted after the month digits and after the day
        // digits.
        ldDateTextBox t = Typed(new ldDateTextBox(), "12x252003");
        Assert.Equal("12/25/2003", t.Text);
        Assert.Empty(UI.Answer(() => Assert.True(UI.Validates(t))));
        // A date-time string is shown as a zero-padded date without the time.
        t.SetTextToData = "3/4/2003 12:00:00 AM";
        Assert.Equal("03/04/2003", t.Text);
        // Null and empty are both accepted.
        t.SetTextToData = null;
        t.SetTextToData = "";
        // Subscribing only now records just the events caused by the typing that follows.
        ArrayList heard = UI.Heard(t);
        // Typed slashes end each part early, and single digits are padded: "1/2/2003" becomes
        // 01/02/2003.
        UI.Type(t, "1/2/2003");
        Assert.Equal("01/02/2003", t.Text);
        Assert.True(UI.Validates(t));
        // The box still passes KeyPress, TextChanged and Validating on to subscribers.
        Assert.Equal(new ArrayList { "KeyPress", "TextChanged", "Validating" }, heard);
        // Text set directly is padded when it is validated.
        t.Text = "2/9/2004";
        Assert.True(UI.Validates(t));
        Assert.Equal("02/09/2004", t.Text);
        t.FindForm().Close();
    }

    [Fact]
    public void DateBoxRefusesADateThatIsNotThere()
    {
        ldDateTextBox t = Typed(new ldDateTextBox(), "");
        // A month out of range, a day out of range or past the month's end, dashes in place of
        // slashes and a two-digit year are each refused with one dialog.
        foreach (string bad in new[] { "13/01/2003", "00/10/2003", "04/31/2003", "02/30/2004", "01/32/2003", "01/00/2003", "01-01-2003", "1/1/03" })
        {
            t.Text = bad;
            Assert.Single(UI.Answer(() => Assert.False(UI.Validates(t))));
        }
        // These, including empty text, pass without a dialog.
        foreach (string good in new[] { "", "02/29/2003", "12/31/2003", "04/30/2003" })
        {
            t.Text = good;
            Assert.Empty(UI.Answer(() => Assert.True(UI.Validates(t))));
        }
        t.FindForm().Close();
    }

    [Fact]
    public void PhoneBoxTypesDashesAndRefusesAPartialNumber()
    {
        ldPhoneNumTextBox t = new ldPhoneNumTextBox();
        ArrayList heard = UI.Heard(t);
        // The letter is dropped, and dashes are inserted after the third and sixth digits.
        Typed(t, "704a5554312");
        Assert.Equal("704-555-4312", t.Text);
        Assert.Empty(UI.Answer(() => Assert.True(UI.Validates(t))));
        Assert.Equal(new ArrayList { "KeyPress", "TextChanged", "Validating" }, heard);
        Assert.False(Refuses(t, '\x03'));
        t.Text = "";
        // Empty text is accepted.
        Assert.True(UI.Validates(t));
        t.FindForm().Close();
        // Five digits leave "704-55", which fails validation with the exact message checked below.
        t = Typed(new ldPhoneNumTextBox(), "70455");
        Assert.Equal("704-55", t.Text);
        Assert.Equal("Error!: Phone number has an incorrect format.  Correct usage example: 704-555-4312",
            Assert.Single(UI.Answer(() => Assert.False(UI.Validates(t)))));
        t.Text = "";
        t.FindForm().Close();
    }
}
