/*
 * Checks that each control type with SaveFilesFlag writes its value to a file named after its
 * Name, and that a new control with the same Name reads the value back when it is shown. Keep runs
 * this cycle with UI.Show, form validation and UI.Kept/UI.Forget. The radio button and status
 * label tests also check when the file is written.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DorsaNor.Controls;
using Xunit;

// Each control keeps its value in a file named after it: written by one, read back by a new one
public class KeptTests
{
    // Shows a control from make, lets change set its value, validates it and closes its form; then
    // gives what read sees on a new control from make
    static object Keep<T>(Func<T> make, Action<T> change, Func<T, object> read) where T : Control
    {
        T c = make();
        // A name taken from the type gives each test its own file; deleting it first means nothing
        // left over from an earlier run is read.
        c.Name = "kept" + typeof(T).Name;
        UI.Forget(c.Name);
        Form f = UI.Show(c);
        change(c);
        // Validation is where these controls save; the value is written before the form closes.
        f.ValidateChildren();
        f.Close();
        T next = make();
        next.Name = c.Name;
        // The new control reads the kept value when it is shown.
        f = UI.Show(next);
        object value = read(next);
        f.Close();
        UI.Forget(c.Name);
        return value;
    }

    [Fact]
    public void TextBoxKeepsItsText()
    {
        Assert.Equal("kept", Keep(() => new ldTextBox { SaveFilesFlag = true }, c => c.Text = "kept", c => c.Text));
    }

    [Fact]
    public void RichTextBoxKeepsItsText()
    {
        Assert.Equal("rich", Keep(() => new ldRichTextBox { SaveFilesFlag = true }, c => c.Text = "rich", c => c.Text));
    }

    [Fact]
    public void ComboBoxKeepsItsText()
    {
        Assert.Equal("combo", Keep(() => new ldComboBox { SaveFilesFlag = true }, c => c.Text = "combo", c => c.Text));
    }

    [Fact]
    public void CheckBoxKeepsItsCheck()
    {
        // The kept false wins over the Checked = true that make sets.
        Assert.Equal(false, Keep(() => new ldCheckBox { SaveFilesFlag = true, Checked = true }, c => c.Checked = false, c => c.Checked));
    }

    [Fact]
    public void RadioButtonKeepsItsCheckOnEveryChange()
    {
        Assert.Equal(true, Keep(() => new ldRadioButton { SaveFilesFlag = true }, c => c.Checked = true, c => c.Checked));
        ldRadioButton r = new ldRadioButton { Name = "keptRadio", SaveFilesFlag = true };
        UI.Forget(r.Name);
        Form f = UI.Show(r);
        // With no kept file, the radio button starts unchecked.
        Assert.False(r.Checked);
        r.Checked = true;
        // Each change is written at once as "1" or "0", without any validation.
        Assert.Equal("1", File.ReadAllText(UI.Kept(r.Name)).Trim());
        r.Checked = false;
        Assert.Equal("0", File.ReadAllText(UI.Kept(r.Name)).Trim());
        f.Close();
        UI.Forget(r.Name);
    }

    [Fact]
    public void CheckedListBoxKeepsEachItemsCheckByPosition()
    {
        Func<ldCheckedListBox> make = () =>
        {
            ldCheckedListBox c = new ldCheckedListBox { SaveFilesFlag = true };
            c.Items.AddRange(new object[] { "a", "b", "c" });
            return c;
        };
        // Checks are kept by item position: items 0 and 2 come back checked and item 1 unchecked.
        Assert.Equal("True False True", Keep(make, c => { c.SetItemChecked(0, true); c.SetItemChecked(2, true); },
            c => c.GetItemChecked(0) + " " + c.GetItemChecked(1) + " " + c.GetItemChecked(2)));
        // A file with a single "1" checks the first item and leaves the others unchecked.
        File.WriteAllText(UI.Kept("keptMore"), "1");
        ldCheckedListBox more = make();
        more.Name = "keptMore";
        Form f = UI.Show(more);
        Assert.True(more.GetItemChecked(0) && !more.GetItemChecked(2));
        f.Close();
        UI.Forget("keptMore");
    }

    [Fact]
    public void StatusLabelRestoresOnSaveFilesAndSavesEveryChange()
    {
        ldToolStripStatusLabel l = new ldToolStripStatusLabel { Name = "keptLabel" };
        UI.Forget(l.Name);
        l.Text = "not kept";
        // Before SaveFiles(true), a text change writes no file.
        Assert.False(File.Exists(UI.Kept(l.Name)));
        l.SaveFiles(true);
        l.Text = "kept";
        ldToolStripStatusLabel again = new ldToolStripStatusLabel { Name = "keptLabel" };
        // SaveFiles(true) on a new label restores the text kept by the first one.
        again.SaveFiles(true);
        Assert.Equal("kept", again.Text);
        UI.Forget(l.Name);
    }
}
