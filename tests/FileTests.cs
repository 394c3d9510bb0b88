/*
 * Covers the directory tree filler, the file and folder dialogs that remember their last folder in
 * files beside the program, the search for the newest file or folder, and reading environment
 * variables. Dialogs are answered through UI.Answer. The remembered-folder files are deleted
 * afterwards so other tests do not start in this folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using DorsaNor.Controls;
using DorsaNor.GetEnvVariables;
using DorsaNor.Time;
using Xunit;

public class FileTests
{
    readonly string m_Dir = UI.TempDir();

    [Fact]
    public void FillsATreeViewWithDrivesAndFolders()
    {
        TreeView tv = new TreeView();
        ldFillDirTree fill = new ldFillDirTree();
        fill.FillDirTreeView(ref tv);
        // There is one root node per logical drive, in the same order.
        Assert.Equal(Environment.GetLogicalDrives().Length, tv.Nodes.Count);
        Assert.Equal(Environment.GetLogicalDrives()[0], tv.Nodes[0].Text);
        // The first drive's node already has child nodes before it is expanded.
        Assert.NotEmpty(tv.Nodes[0].Nodes);
        // "Recycled" and "System Volume Information" are created so the test can show that they
        // are left out.
        foreach (string sub in new[] { "a", "a/deep", "b", "Recycled", "System Volume Information" })
            Directory.CreateDirectory(Path.Combine(m_Dir, sub));
        DirectoryNode root = new DirectoryNode(m_Dir);
        tv.Nodes.Add(root);
        // Only one level is added: "a" has no children until AddSubDirectories runs.
        fill.AddDirectories(root);
        Assert.Equal(new[] { "a", "b" }, Names(root));
        // The node order is not assumed, so "a" is found by its text.
        TreeNode a = root.Nodes[root.Nodes[0].Text == "a" ? 0 : 1];
        Assert.Empty(a.Nodes);
        fill.AddSubDirectories(root);
        Assert.True(root.SubDirectoriesAdded);
        Assert.Equal(new[] { "deep" }, Names(a));
        Assert.Equal(Path.Combine(m_Dir, "a", "deep"), fill.GetPathFromNode(a.Nodes[0]));
    }

    /// <summary>
    /// Sorting makes the comparison independent of the order in which folders are listed.
    /// </summary>
    static string[] Names(TreeNode node)
    {
        ArrayList names = new ArrayList();
        foreach (TreeNode n in node.Nodes)
            names.Add(n.Text);
        names.Sort();
        return (string[])names.ToArray(typeof(string));
    }

    [Fact]
    public void FindFileStartsInAndRemembersTheLastFolder()
    {
        File.WriteAllText(Path.Combine(m_Dir, "one.txt"), "");
        File.WriteAllText(Path.Combine(m_Dir, "two.txt"), "");
        string found = null;
        UI.Answer(() => found = new ldFindFile().FindFile(), Path.Combine(m_Dir, "one.txt"));
        Assert.Equal(Path.Combine(m_Dir, "one.txt"), found);
        // A bare name resolves in the folder the dialog opened in, which is the folder remembered
        // from the previous pick.
        UI.Answer(() => found = new ldFindFile().FindFile(), "two.txt");
        Assert.Equal(Path.Combine(m_Dir, "two.txt"), found);
        // Cancelling gives "".
        UI.Answer(() => found = new ldFindFile().FindFile());
        Assert.Equal("", found);
        // The last folder is kept in FileDialogDir.txt.
        Assert.Equal(m_Dir, File.ReadAllText(UI.Kept("FileDialogDir")).Trim());
        UI.Forget("FileDialogDir");
    }

    [Fact]
    public void FindFolderRemembersTheLastFolder()
    {
        // Presets the remembered folder, so the dialog opens there and an empty answer accepts it.
        File.WriteAllText(UI.Kept("FolderDialogDir"), m_Dir);
        string found = null;
        UI.Answer(() => found = new ldFindFolder().FindFolder(), "");
        Assert.Equal(m_Dir, found);
        // Closing the dialog without an answer still gives the remembered folder.
        UI.Answer(() => found = new ldFindFolder().FindFolder());
        Assert.Equal(m_Dir, found);
        Assert.Equal(m_Dir, File.ReadAllText(UI.Kept("FolderDialogDir")).Trim());
        UI.Forget("FolderDialogDir");
    }

    [Fact]
    public void FindsTheNewestFileOrFolderAndTheOlderOfTwo()
    {
        string[] files = { "old.txt", "new.txt", "newest.txt" };
        for (int i = 0; i < files.Length; ++i)
        {
            files[i] = Path.Combine(m_Dir, files[i]);
            File.WriteAllText(files[i], "");
            // The dates are one day apart, so newest.txt is the newest file and old.txt the
            // oldest.
            File.SetLastWriteTime(files[i], new DateTime(2020, 1, 1).AddDays(i));
        }
        Directory.SetLastWriteTime(Directory.CreateDirectory(Path.Combine(m_Dir, "d1")).FullName, new DateTime(2021, 1, 1));
        Directory.SetLastWriteTime(Directory.CreateDirectory(Path.Combine(m_Dir, "d2")).FullName, new DateTime(2019, 1, 1));
        ldLatestDirFile latest = new ldLatestDirFile();
        Assert.Equal(files[2], latest.GetLatestDirFiles(m_Dir, true, null));
        // The excluded name matches despite different case and a trailing space, so the next
        // newest file, new.txt, is returned.
        Assert.Equal(files[1], latest.GetLatestDirFiles(m_Dir, true, new ArrayList { files[2].ToUpper() + " " }));
        // With false, folders are compared: d1 (2021) is newer than d2 (2019).
        Assert.Equal(Path.Combine(m_Dir, "d1"), latest.GetLatestDirFiles(m_Dir, false, new ArrayList()));
        // The older of the two files is returned, whichever order they are passed in.
        Assert.Equal(files[0], latest.FileDiffByTime(files[0], files[2]));
        Assert.Equal(files[0], latest.FileDiffByTime(files[2], files[0]));
        // A missing folder gives null and one dialog.
        Assert.Single(UI.Answer(() => Assert.Null(latest.GetLatestDirFiles(Path.Combine(m_Dir, "none"), true, null))));
    }

    [Fact]
    public void ReadsWindowsEnvironmentVariablesOnlyOnWindowsNT()
    {
        string[] names = { "OS", "SystemDrive", "COMPUTERNAME", "USERNAME", "USERPROFILE" };
        string[] values = { "Windows_NT", "C:", "PC", "me", @"C:\Users\me" };
        // Saves the current values so the finally block can restore them.
        string[] was = Array.ConvertAll(names, Environment.GetEnvironmentVariable);
        try
        {
            for (int i = 0; i < names.Length; ++i)
                Environment.SetEnvironmentVariable(names[i], values[i]);
            ldGetEnvVariablesCls env = new ldGetEnvVariablesCls();
            Assert.Equal(values, new[] { env.OS, env.SYSTEMDRIVE, env.COMPUTERNAME, env.USERNAME, env.USERPROFILE });
            Environment.SetEnvironmentVariable("OS", "Linux");
            env = new ldGetEnvVariablesCls();
            // When OS is not Windows_NT, OS is still read but USERNAME comes back null.
            Assert.Equal("Linux", env.OS);
            Assert.Null(env.USERNAME);
        }
        finally
        {
            for (int i = 0; i < names.Length; ++i)
                Environment.SetEnvironmentVariable(names[i], was[i]);
        }
    }
}
