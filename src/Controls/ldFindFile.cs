/*
 * Wraps a file dialog that opens in the folder saved in FileDialogDir.txt in the startup folder.
 * After a file is chosen, that file's folder is saved for the next time.
 */
using System.IO;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    public class ldFindFile
    {
        private OpenFileDialog openFileDialog1;

        public ldFindFile()
        {
            openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = ldCommon.ReadSetting(Application.StartupPath + "\\FileDialogDir.txt");
        }

        public string FindFile()
        {
            // A cancel keeps the stored folder and returns an empty string.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return "";
            if (openFileDialog1.FileName != "")
            {
                // Only the folder is kept, so the next dialog starts where this file was found.
                ldCommon.WriteSetting(Application.StartupPath + "\\FileDialogDir.txt",
                    Path.GetDirectoryName(openFileDialog1.FileName));
            }
            return openFileDialog1.FileName;
        }
    }
}
