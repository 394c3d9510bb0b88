using System;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldCheckBox.
    /// </summary>
    public class ldCheckBox : CheckBox
    {
        public bool SaveFilesFlag = false;


        //
        // Do this after a checkbox is created
        //
        protected override void OnCreateControl()
        {
            if (SaveFilesFlag)
            {
                string mStr = ldCommon.ReadSetting(Application.StartupPath + "\\" + Name + ".txt");
                // Any stored value other than exactly "0" checks the box.
                Checked = (mStr == "0") ? false : true;
            }
        }


        //
        // Do this after a checkbox is validated
        //
        protected override void OnValidated(EventArgs e)
        {
            if (SaveFilesFlag)
            {
                // Stored as "1" or "0" to match the read in OnCreateControl.
                string mStr = (Checked) ? "1" : "0";
                ldCommon.WriteSetting(Application.StartupPath + "\\" + Name + ".txt", mStr);
            }
            base.OnValidated(e);
        }




    }
}
