/*
 * Saves the box's Text to a file named after the control in the startup folder when validated, and
 * reads it back when the control is created.
 */
using System;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    public class ldRichTextBox : RichTextBox
    {
        public bool SaveFilesFlag = false;


        //
        // Do this after a textbox is created
        //
        protected override void OnCreateControl()
        {
            if (SaveFilesFlag)
            {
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
                // Text carries no rich formatting, so only the plain characters are kept.
                ldCommon.WriteSetting(Application.StartupPath + "\\" + Name + ".txt", Text);
            }
            base.OnValidated(e);
        }




    }
}
