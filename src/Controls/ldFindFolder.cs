/*
 * Wraps a folder dialog that starts at the path saved in FolderDialogDir.txt and saves the
 * selection after each use.
 */
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    public class ldFindFolder
    {
        private FolderBrowserDialog folderBrowserDialog1;

        public ldFindFolder()
        {
            folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.SelectedPath = ldCommon.ReadSetting(Application.StartupPath + "\\FolderDialogDir.txt");
        }

        public string FindFolder()
        {
            // The dialog result is not checked, so a cancel returns and saves the path that was
            // already selected.
            folderBrowserDialog1.ShowDialog();
            ldCommon.WriteSetting(Application.StartupPath + "\\FolderDialogDir.txt", folderBrowserDialog1.SelectedPath);
            return folderBrowserDialog1.SelectedPath;
        }
    }
}
