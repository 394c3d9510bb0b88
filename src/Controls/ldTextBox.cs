using System;
using System.Windows.Forms;
using System.Data.OleDb;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldTextBox.
    /// </summary>
    public class ldTextBox : TextBox
    {
        /// <summary>
        /// When true, Text is restored from and saved to a file named after the control in the
        /// program folder.
        /// </summary>
        public bool SaveFilesFlag = false;


        //
        // Do this after a textbox is created
        //
        protected override void OnCreateControl()
        {
            if (SaveFilesFlag)
            {
                // This runs once, when the control is first created, so the flag must be set
                // before that.
                Text = ldCommon.ReadSetting(Application.StartupPath + "\\" + Name + ".txt");
            }
        }


        //
        // Do this after a textbox is validated
        //
        protected override void OnValidated(EventArgs e)
        {
            if (SaveFilesFlag)
            {
                ldCommon.WriteSetting(Application.StartupPath + "\\" + Name + ".txt", Text);
            }
            base.OnValidated(e);
        }




    }
}
