/*
 * Tests the list helpers and list controls through their observable behaviour: adding an item only
 * when absent, deleting selected items, reading and writing items as text lines, and keeping a
 * selection or rows in a file between two instances that share a Name. Each persistence test
 * builds a control, shows and closes it, then builds another with the same Name and checks what it
 * restored.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DorsaNor.Arrays;
using DorsaNor.Controls;
using Xunit;

public class ListTests
{
    [Fact]
    public void AddsAStringToAnArrayOnce()
    {
        ArrayList al = new ArrayList { "a" };
        // Matching here is case-sensitive: the second "a" is rejected but "A" is added.
        new ldAddToArrayIfUnique().AddIfUnique(ref al, "a");
        new ldAddToArrayIfUnique().AddIfUnique(ref al, "A");
        Assert.Equal(new ArrayList { "a", "A" }, al);
    }

    [Fact]
    public void AddsAStringToAListBoxOnceWhateverItsCase()
    {
        ListBox lb = new ListBox();
        lb.Items.Add("ABC");
        // Unlike the array helper, matching ignores case: "abc" is rejected because "ABC" is
        // present, while "abd" is added.
        new ldAddToListBoxIfUnique().AddIfUnique(ref lb, "abc");
        new ldAddToListBoxIfUnique().AddIfUnique(ref lb, "abd");
        Assert.Equal(new object[] { "ABC", "abd" }, new ArrayList(lb.Items).ToArray());
    }

    [Fact]
    public void DeletesAListBoxsSelectedItemsOnTheDeleteKey()
    {
        ListBox lb = new ListBox();
        lb.SelectionMode = SelectionMode.MultiSimple;
        lb.Items.AddRange(new object[] { "a", "b", "c", "d" });
        Form f = UI.Show(lb);
        lb.SetSelected(1, true);
        lb.SetSelected(3, true);
        // With this key code nothing is removed. With 46, the items selected at 1 and 3 ("b", "d")
        // go, leaving "a" and "c".
        new ldDelListItems().DeleteSelectedItems(13, lb);
        Assert.Equal(4, lb.Items.Count);
        new ldDelListItems().DeleteSelectedItems(46, lb);
        Assert.Equal(new object[] { "a", "c" }, new ArrayList(lb.Items).ToArray());
        f.Close();
    }

    [Fact]
    public void FillsAComboBoxFromAFileAndWritesItBack()
    {
        string file = Path.Combine(UI.TempDir(), "cb.txt");
        File.WriteAllLines(file, new[] { "x", "y" });
        ComboBox cb = new ComboBox();
        // ReadIt returns the number of lines it loaded, 2 here.
        Assert.Equal(2, ldReadFromWriteToComboBox.ReadIt(file, ref cb));
        cb.Items.Add("z");
        ldReadFromWriteToComboBox.WriteIt(file, ref cb, false);
        Assert.Equal(new[] { "x", "y", "z" }, File.ReadAllLines(file));
        // With true, the file ends with six lines: the three already there plus the three items
        // written again.
        ldReadFromWriteToComboBox.WriteIt(file, ref cb, true);
        Assert.Equal(6, File.ReadAllLines(file).Length);
    }

    [Fact]
    public void ListBoxKeepsItsSelectionAndHandlesItsItems()
    {
        UI.Forget("keptList");
        ldListBox lb = new ldListBox();
        lb.Name = "keptList";
        lb.SaveFiles = true;
        lb.SelectionMode = SelectionMode.MultiExtended;
        lb.Fill(new ArrayList { "a", "b", "c" });
        // "B" is rejected because "b" matches when case is ignored, and "d" is added, giving 4
        // items.
        lb.AddIfUnique("B");
        lb.AddIfUnique("d");
        Form f = UI.Show(lb);
        Assert.Equal(4, lb.GetCountAsInt);
        Assert.Equal("4", lb.GetCountAsString);
        lb.SelectAllItems();
        Assert.Equal(3, lb.GetLastSelectedIndex());
        lb.UnSelectAllItems();
        Assert.Equal(-1, lb.GetLastSelectedIndex());
        lb.SetSelected(0, true);
        lb.SetSelected(2, true);
        ArrayList heard = UI.Heard(lb);
        // The Delete key removes the selected "a" and "c", and KeyDown is still raised to
        // listeners.
        UI.Press(lb, Keys.Delete);
        Assert.Equal(new ArrayList { "b", "d" }, lb.GetAllItems());
        Assert.True(heard.Contains("KeyDown"));
        lb.SetSelected(0, true);
        lb.DeleteSelectedItems();
        Assert.Equal(new ArrayList { "d" }, lb.GetAllItems());
        lb.Items.Add("e");
        // Index 1 ("e") is the selection that a later instance named "keptList" is expected to
        // restore.
        lb.SelectedIndex = 1;
        f.ValidateChildren();
        f.Close();

        ldListBox again = new ldListBox();
        again.Name = "keptList";
        again.SaveFilesFlag = true;
        again.Items.AddRange(new object[] { "d", "e" });
        f = UI.Show(again);
        Assert.Equal(1, again.SelectedIndex);
        f.Close();
        // A saved index of 5 is beyond a one-item list, so the next instance restores no selection
        // (-1).
        File.WriteAllText(UI.Kept("keptList"), "5");
        again = new ldListBox { Name = "keptList", SaveFilesFlag = true };
        again.Items.Add("d");
        f = UI.Show(again);
        Assert.Equal(-1, again.SelectedIndex);
        f.Close();
        UI.Forget("keptList");
    }

    [Fact]
    public void ListViewLoadsSavedRowsAndHandlesItsItems()
    {
        // Two saved rows of six fields each, the text plus five subitems. They load after the
        // "top" row added before showing, so "r1" is at 1 and "r2" at 2.
        File.WriteAllLines(UI.Kept("keptView"), new[] { "r1", "2", "3", "4", "5", "6", "r2", "b", "c", "d", "e", "f" });
        ldListView lv = new ldListView();
        lv.Name = "keptView";
        lv.SaveFilesFlag = true;
        lv.AddToListView(new ArrayList { new ArrayList { "top", "t1" } });
        Form f = UI.Show(lv);
        Assert.Equal(3, lv.GetCountAsInt);
        Assert.Equal("r2", lv.Items[2].Text);
        Assert.Equal("6", lv.Items[1].SubItems[5].Text);
        // The colour goes to the subitems: row 3's second cell is red.
        lv.AddToListView(new ArrayList { "red", "r" }, Color.Red);
        Assert.Equal(Color.Red, lv.Items[3].SubItems[1].ForeColor);
        ArrayList flat = new ArrayList { "a", "a1", "b", "b1" };
        // The flat list splits every 2 values into a row: rows 4 and 5, then blue rows 6 and 7,
        // then the green "warning" row 8, for 9 in all.
        lv.Fill(ref flat, 2);
        lv.Fill(ref flat, 2, Color.Blue);
        lv.Fill("warning", Color.Green);
        Assert.Equal("9", lv.GetCountAsString);
        Assert.Equal("b1", lv.Items[5].SubItems[1].Text);
        Assert.Equal(Color.Blue, lv.Items[6].ForeColor);
        lv.SelectAll();
        Assert.Equal(9, lv.GetSelectedIndexes().Count);
        lv.UnSelectAll();
        Assert.Empty(lv.GetSelectedIndexes());
        lv.Items[0].Selected = true;
        lv.Items[8].Selected = true;
        Assert.Equal(new ArrayList { 0, 8 }, lv.GetSelectedIndexes());
        // Removing rows 0 and 8 leaves 7, with "r1" now first.
        lv.DeleteSelected();
        Assert.Equal(7, lv.GetCountAsInt);
        Assert.Equal("r1", lv.Items[0].Text);
        f.Close();
        UI.Forget("keptView");
    }

    [Fact]
    public void DataGridViewKeepsItsRowsAndHandlesThem()
    {
        UI.Forget("keptGrid");
        ldDataGridView dg = Grid();
        Form f = UI.Show(dg);
        dg.Rows.Add("a", "1");
        // A null cell is saved as an empty line. The file holds one line per cell, row by row.
        dg.Rows.Add("b", null);
        dg.Rows.Add("c", "3");
        Assert.Equal(2, dg.GetColCount);
        dg.SetColumnBackColor(0, Color.Yellow);
        dg.SetColumnForeColor(1, Color.Blue);
        dg.SetColumnFont(1, SystemFonts.DialogFont);
        Assert.Equal(Color.Yellow, dg.Columns[0].DefaultCellStyle.BackColor);
        Assert.Equal(Color.Blue, dg.Columns[1].DefaultCellStyle.ForeColor);
        Assert.Equal(SystemFonts.DialogFont, dg.Columns[1].DefaultCellStyle.Font);
        f.ValidateChildren();
        f.Close();
        Assert.Equal(new[] { "a", "1", "b", "", "c", "3" }, File.ReadAllLines(UI.Kept("keptGrid")));

        dg = Grid();
        f = UI.Show(dg);
        // Three restored rows plus the grid's new-row placeholder give 4.
        Assert.Equal(4, dg.GetRowCount);
        Assert.Equal("c", dg.Rows[2].Cells[0].Value);
        dg.ClearSelection();
        Assert.Equal(-1, dg.GetLastSelectedIndex());
        dg.Rows[0].Selected = true;
        dg.Rows[2].Selected = true;
        Assert.Equal(2, dg.GetSelectedIndexes().Count);
        // Either selected row may be reported, so both are accepted.
        Assert.Contains(dg.GetLastSelectedIndex(), new[] { 0, 2 });
        dg.DeleteSelected();
        Assert.Equal("b", dg.Rows[0].Cells[0].Value);
        Assert.Equal(2, dg.GetRowCount);
        dg.Rows[0].Selected = true;
        dg.UnSelectAll();
        Assert.Empty(dg.GetSelectedIndexes());
        f.Close();
        UI.Forget("keptGrid");
    }

    /// <summary>
    /// Both halves of the grid test need the same name, flag and column count, so the second grid
    /// reads back exactly what the first saved.
    /// </summary>
    static ldDataGridView Grid()
    {
        ldDataGridView dg = new ldDataGridView();
        dg.Name = "keptGrid";
        dg.SaveFilesFlag = true;
        dg.ColumnCount = 2;
        dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        return dg;
    }
}
