using System;
using System.Collections;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldCheckedListBox.
    /// </summary>
    public class ldCheckedListBox : CheckedListBox
    {
        public bool SaveFilesFlag = false;


        //
        // Do this after a listbox is created
        //
        protected override void OnCreateControl()
        {
            if (SaveFilesFlag)
            {
                ArrayList mArrList = ldCommon.ReadSettings(Application.StartupPath + "\\" + Name + ".txt");
                // An empty list is treated as no saved state, and the items keep their current
                // checks.
                if (mArrList.Count != 0)  // if file exists
                {
                    // Saved entries are matched to items by position, so the items must be added
                    // in the same order before the control is created. Items past the saved
                    // entries keep their current checks.
                    for (int i = 0; i < Items.Count && i < mArrList.Count; ++i)
                    {
                        if (mArrList[i].ToString() == "1")
                        {
                            SetItemChecked(i, true);
                        }
                        else
                        {
                            SetItemChecked(i, false);
                        }
                    }
                }
            }
        }


        //
        // Do this after a listbox is validated
        //
        protected override void OnValidated(EventArgs e)
        {
            if (SaveFilesFlag)
            {
                ArrayList mArrList = new ArrayList();
                // One entry per item, in item order: "1" for checked, "0" otherwise.
                for (int i = 0; i < Items.Count; ++i)
                {
                    if (GetItemChecked(i))
                    {
                        mArrList.Add("1");
                    }
                    else
                    {
                        mArrList.Add("0");
                    }
                }
                ldCommon.WriteSettings(Application.StartupPath + "\\" + Name + ".txt", ref mArrList);
            }
            base.OnValidated(e);
        }




    }
}
