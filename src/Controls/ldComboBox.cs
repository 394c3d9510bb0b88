using System;
using System.Windows.Forms;
using System.Data.OleDb;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldComboBox.
    /// </summary>
    public class ldComboBox : ComboBox
    {
        /// <summary>
        /// When true, the text is restored from and saved to a file named after the control.
        /// </summary>
        public bool SaveFilesFlag = false;


        //
        // Do this after a combobox is created
        //
        protected override void OnCreateControl()
        {
            if (SaveFilesFlag)
            {
                // The text is restored rather than an index, so the stored value does not depend
                // on item order.
                Text = ldCommon.ReadSetting(Application.StartupPath + "\\" + Name + ".txt");
            }
        }


        //
        // Do this after a combobox is validated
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
