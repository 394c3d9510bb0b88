/*
 * Keeps the label text in a file named after the label, saving on every text change once
 * SaveFiles(true) is called.
 */
using System;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    public class ldToolStripStatusLabel : ToolStripStatusLabel
    {
        private bool SaveFilesFlag = false;

        public void SaveFiles(bool SaveFiles)
        {
            SaveFilesFlag = SaveFiles;
            if (SaveFilesFlag)
            {
                // The flag is set before this read, so a loaded value that differs from the
                // current text is written straight back by OnTextChanged.
                Text = ldCommon.ReadSetting(Application.StartupPath + "\\" + Name + ".txt");
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (SaveFilesFlag)
            {
                ldCommon.WriteSetting(Application.StartupPath + "\\" + Name + ".txt", Text);
            }
            base.OnTextChanged(e);
        }
    }
}
