/*
 * Exercises the static ldCommon helpers: reading and writing files, showing dialogs, formatting
 * numbers and currency, mending paths, cursors, window lookup and timing. Any dialog a helper
 * opens is answered through UI.Answer, which also returns what the dialog said, so a test can
 * check whether a call reported anything. File tests work in a folder of their own under the temp
 * path.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DorsaNor.Common;
using Xunit;

public class CommonTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so each test gets a fresh empty
    /// folder.
    /// </summary>
    readonly string m_Dir = UI.TempDir();

    [Fact]
    public void ReadsLinesAndSettingsFromAFile()
    {
        string file = Path.Combine(m_Dir, "s.txt");
        File.WriteAllLines(file, new[] { "one", "two" });
        // The second argument turns on reporting a missing file, as the next test shows; here the
        // file exists, so nothing is shown.
        Assert.Equal(new ArrayList { "one", "two" }, ldCommon.ReadStringsFromFile(file, true));
        Assert.Equal("one", ldCommon.ReadStringFromFile(file));
        Assert.Equal("one", ldCommon.ReadSetting(file));
        Assert.Equal(new ArrayList { "one", "two" }, ldCommon.ReadSettings(file));
        ToolStripComboBox cb = new ToolStripComboBox();
        ldCommon.ReadSettings(file, cb);
        Assert.Equal(2, cb.Items.Count);
        Label lbl = new Label();
        ldCommon.ReadToLabelFromFile(file, ref lbl, true);
        // Each line is added to the label with a "\n" after it, including the last line.
        Assert.Equal("one\ntwo\n", lbl.Text);
    }

    [Fact]
    public void AMissingFileReadsAsNothingAndIsReportedOnlyWhenAsked()
    {
        string file = Path.Combine(m_Dir, "none.txt");
        ArrayList bytes = new ArrayList();
        // With reporting off, a missing file reads as an empty list and no dialog opens, so Answer
        // returns nothing.
        Assert.Empty(UI.Answer(() => Assert.Empty(ldCommon.ReadStringsFromFile(file, false))));
        Assert.Null(ldCommon.ReadStringFromFile(file));
        // With reporting off, the byte reader still returns true for a missing file.
        Assert.True(ldCommon.ReadBytesFromFile(file, ref bytes, false));
        Label lbl = new Label();
        ldCommon.ReadToLabelFromFile(file, ref lbl, false);
        Assert.Equal("", lbl.Text);
        // With reporting on, exactly one dialog opens, and its message names the missing path.
        ArrayList seen = UI.Answer(() => Assert.Empty(ldCommon.ReadStringsFromFile(file, true)));
        Assert.Contains("Could not find the file: " + file, (string)Assert.Single(seen));
        Assert.Single(UI.Answer(() => Assert.False(ldCommon.ReadBytesFromFile(file, ref bytes, true))));
        string noDir = Path.Combine(m_Dir, "no", "x.txt");
        // Writing into a folder that does not exist returns false and reports the directory, not
        // the file.
        seen = UI.Answer(() => Assert.False(ldCommon.WriteToFile(noDir, "x", false, true)));
        Assert.Contains("Could not find the directory", (string)Assert.Single(seen));
    }

    [Fact]
    public void ReadsAFilesBytes()
    {
        string file = Path.Combine(m_Dir, "b.bin");
        File.WriteAllBytes(file, new byte[] { 65, 0, 255 });
        ArrayList bytes = new ArrayList();
        Assert.True(ldCommon.ReadBytesFromFile(file, ref bytes, true));
        // Each byte comes back as a char with the same code: 65 gives 'A', 0 gives '\0', and 255
        // gives (char)255.
        Assert.Equal(new ArrayList { 'A', '\0', (char)255 }, bytes);
    }

    [Fact]
    public void WritesLinesAndSettingsToAFile()
    {
        string file = Path.Combine(m_Dir, "w.txt");
        // The third argument chooses appending; false starts the file afresh, and the later true
        // calls add lines after it.
        Assert.True(ldCommon.WriteToFile(file, "a", false, true));
        Assert.True(ldCommon.WriteToFile(file, "b", true, true));
        ArrayList al = new ArrayList { "c" };
        Assert.True(ldCommon.WriteToFile(file, ref al, true, true));
        string[] arr = { "d", "e" };
        Assert.True(ldCommon.WriteToFile(file, ref arr, true, true));
        Assert.Equal(new[] { "a", "b", "c", "d", "e" }, File.ReadAllLines(file));
        // The settings writers replace the whole file instead of appending: five lines become one.
        ldCommon.WriteSettings(file, ref al);
        Assert.Equal(new[] { "c" }, File.ReadAllLines(file));
        ToolStripComboBox cb = new ToolStripComboBox();
        cb.Items.AddRange(new object[] { "x", "y" });
        ldCommon.WriteSettings(file, cb);
        Assert.Equal(new[] { "x", "y" }, File.ReadAllLines(file));
        ldCommon.WriteSetting(file, "z");
        Assert.Equal(new[] { "z" }, File.ReadAllLines(file));
    }

    [Fact]
    public void SavesTextThroughASaveDialog()
    {
        string file = Path.Combine(m_Dir, "saved.txt");
        // Answer types the path into the save dialog's editable combo box and clicks Save. The
        // text is written with a line break after it.
        UI.Answer(() => ldCommon.SaveFile("txt", "Text|*.txt", "kept text"), file);
        Assert.Equal("kept text" + Environment.NewLine, File.ReadAllText(file));
    }

    [Fact]
    public void PicksAFileThroughAnOpenDialog()
    {
        string file = Path.Combine(m_Dir, "pick.txt");
        File.WriteAllText(file, "");
        string picked = null;
        // The same answer given to both open dialogs comes back as the full path.
        UI.Answer(() => picked = ldCommon.BrowseForTextFile(), file);
        Assert.Equal(file, picked);
        UI.Answer(() => picked = ldCommon.BrowseForFile(), file);
        Assert.Equal(file, picked);
    }

    [Fact]
    public void ShowsAnErrorBoxAndTheCursors()
    {
        ArrayList seen = UI.Answer(() => ldCommon.Error("Went wrong", "Title"));
        // Answer records each dialog as "caption: message".
        Assert.Equal("Title: Went wrong", Assert.Single(seen));
        ldCommon.CursorWait();
        Assert.Equal(Cursors.WaitCursor, Cursor.Current);
        ldCommon.CursorDefault();
        Assert.Equal(Cursors.Default, Cursor.Current);
    }

    [Fact]
    public void TellsWhetherTheProgramAlreadyRuns()
    {
        // Under the test runner no other copy is expected, and the list of rectangles stays empty.
        Assert.False(ldCommon.IsInstanceRunning());
        ArrayList rects = new ArrayList();
        Assert.False(ldCommon.GetInstancesRunning(ref rects));
        Assert.Empty(rects);
    }

    [Fact]
    public void FindsAndFlashesAWindowByItsTitle()
    {
        Form f = UI.Show();
        // A fresh Guid makes the title unique, so the lookup cannot match some other window.
        f.Text = "DorsaNor window " + Guid.NewGuid();
        // DoEvents lets the new title reach the window before it is searched for by title.
        Application.DoEvents();
        int handle = ldCommon.GetHandleToWindow(f.Text);
        Assert.NotEqual(0, handle);
        Assert.Equal(0, ldCommon.GetHandleToWindow("No window has this title"));
        ldCommon.FlashThisWindow((IntPtr)handle);
        // The test expects FlashWindow with 0 as its second argument to return 0 for this window.
        Assert.Equal(0, ldCommon.FlashWindow((IntPtr)handle, 0));
        f.Close();
    }

    [Fact]
    public void FormatsNumbersAndCurrency()
    {
        // Commas go every three digits from the right: 1234567 gives 1,234,567. Three digits or
        // fewer are left as they are.
        Assert.Equal("1,234,567", ldCommon.AddCommasToStrNumber("1234567"));
        Assert.Equal("123", ldCommon.AddCommasToStrNumber("123"));
        // Given fractional digits are kept as given ("1234.5" keeps ".5"); a string with no point
        // gets ".00".
        Assert.Equal("1,234.5", ldCommon.AddCommasToStrDecimal("1234.5"));
        Assert.Equal("123,456.00", ldCommon.AddCommasToStrDecimal("123456"));
        Assert.Equal("$9.50", ldCommon.DecimalToCurrencyStr(9.5m));
        Assert.Equal("$9.00", ldCommon.DecimalToCurrencyStr(9m));
        Assert.Equal("$9.25", ldCommon.DecimalToCurrencyStr(9.25m));
        Assert.Equal(10.5m, ldCommon.CurrencyStrToDecimal("$10.50"));
        // A string without a leading "$" converts to 0, not to its number.
        Assert.Equal(0m, ldCommon.CurrencyStrToDecimal("10.50"));
    }

    [Fact]
    public void ChecksBlanks()
    {
        Assert.True(ldCommon.NotBlankNotNull("a"));
        Assert.False(ldCommon.NotBlankNotNull(""));
        Assert.False(ldCommon.NotBlankNotNull(null));
        Assert.True(ldCommon.IsBlankOrNull(null));
        Assert.True(ldCommon.IsBlankOrNull(""));
        Assert.False(ldCommon.IsBlankOrNull("a"));
    }

    [Fact]
    public void WritesReportLines()
    {
        StringWriter sw = new StringWriter();
        ldCommon.RptWrite(sw, "1", "2");
        ldCommon.RptWrite(sw, "3", "4", "5", "6");
        // Trimming and turning line breaks into spaces lets the six values be compared in order,
        // whether the calls wrote them on one line or several.
        Assert.Equal("1 2 3 4 5 6", sw.ToString().Trim().Replace(Environment.NewLine, " "));
    }

    [Fact]
    public void SplitsAndMendsPaths()
    {
        string name, dir;
        // The folder part keeps its trailing backslash.
        ldCommon.GetFileNameDir(@"C:\data\file.txt", out name, out dir);
        Assert.Equal("file.txt", name);
        Assert.Equal(@"C:\data\", dir);
        // A backslash is added only where one is missing, so the call can be repeated safely.
        Assert.Equal(@"C:\data\", ldCommon.CorrectFolderPath(@"C:\data"));
        Assert.Equal(@"C:\data\", ldCommon.CorrectFolderPath(@"C:\data\"));
    }

    [Fact]
    public void ChecksTheOperatingSystemsVersion()
    {
        // On the running system the check passes without opening a dialog.
        Assert.Empty(UI.Answer(() => Assert.True(ldCommon.CheckOSVersion())));
    }

    [Fact]
    public void StampsTimeAndWaits()
    {
        // The stamp has the form year.month.day-hour.minute.second with fixed-width fields, for
        // example 2024.01.05-09.30.00.
        Assert.Matches(new Regex(@"^\d{4}\.\d\d\.\d\d-\d\d\.\d\d\.\d\d$"), ldCommon.FileTimeStamp());
        int start = Environment.TickCount;
        ldCommon.Wait(100);
        // TickCount is in milliseconds, so Wait(100) must block at least that long.
        Assert.True(Environment.TickCount - start >= 100);
    }
}
