/*
 * Keeps a radio button's checked state in a file named after it in the startup folder. The state
 * is written on every change and read back when the control is created.
 */
using System;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
	public class ldRadioButton : RadioButton
	{
        public bool SaveFilesFlag = false;


        //
        // Stores checked value of radio button
        //
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (SaveFilesFlag)
            {
                // Unchecking fires this too, so when another button in the group takes the check,
                // this button's file is rewritten with 0.
                string mStr = (Checked) ? "1" : "0";
                ldCommon.WriteSetting(Application.StartupPath + "\\" + Name + ".txt", mStr);
            }
            base.OnCheckedChanged(e);
        }


        //
        // Do this after a radio button is created
        //
        protected override void OnCreateControl()
        {
            if (SaveFilesFlag)
            {
                string mStr = ldCommon.ReadSetting(Application.StartupPath + "\\" + Name + ".txt");
                if (mStr == null)
                {
                    Checked = false;
                    return;
                }
                Checked = (mStr == "0") ? false : true;
            }
        }




    }
}
