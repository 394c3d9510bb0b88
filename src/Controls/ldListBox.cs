using System;
using System.Collections;
using System.Windows.Forms;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldListBox.
    /// </summary>
    public class ldListBox : ListBox
    {
        /// <summary>
        /// When true, the selected index is restored from and saved to a file named after the
        /// control.
        /// </summary>
        public bool SaveFilesFlag = false;


        //
        // Getters and Setters
        //
        public bool SaveFiles
        {
            set
            {
                SaveFilesFlag = value;
            }
        }
        public int GetCountAsInt
        {
            get
            {
                return Items.Count;
            }
        }
        public string GetCountAsString
        {
            get
            {
                return Items.Count.ToString();
            }
        }


        //
        // Fills the list box with an arraylist of strings
        //
        public void Fill(ArrayList Al)
        {
            // Items are appended after any existing ones. Every element must be a string, or the
            // foreach cast throws.
            foreach (string Str in Al)
            {
                Items.Add(Str);
            }
        }


        //
        // Adds a unique string to the list box
        //
        public void AddIfUnique(string AddStr)
        {
            // FindStringExact ignores case, so entries that differ only in case count as
            // duplicates.
            if (FindStringExact(AddStr) == -1)
            {
                Items.Add(AddStr);
            }
        }


        //
        // Deletes selected items
        //
        public void DeleteSelectedItems()
        {
            ldCommon.CursorWait();
            ListBox.SelectedIndexCollection mSIC = SelectedIndices;
            // Removes from the highest index down so the lower selected indices stay valid.
            for (int i = mSIC.Count - 1; i >= 0; --i)
            {
                Items.RemoveAt(mSIC[i]);
            }
            ldCommon.CursorDefault();
        }


        //
        // Deletes selected items if delete key is pressed
        //
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key is marked handled even when nothing is selected.
                e.Handled = true;
                if (SelectedIndex != -1)
                {
                    DeleteSelectedItems();
                }
            }
            base.OnKeyDown(e);
        }


        //
        // Gets all items as arraylist
        //
        public ArrayList GetAllItems()
        {
            ArrayList mArrayList = new ArrayList();
            int mCount = GetCountAsInt;
            for (int i = 0; i < mCount; ++i)
            {
                mArrayList.Add(Items[i].ToString());
            }
            return mArrayList;
        }


        //
        // Selects all items in listbox
        //
        public void SelectAllItems()
        {
            ldCommon.CursorWait();
            int mCount = GetCountAsInt;
            for (int i = 0; i < mCount; ++i)
            {
                SetSelected(i, true);
            }
            ldCommon.CursorDefault();
        }


        //
        // UnSelects all items in listbox
        //
        public void UnSelectAllItems()
        {
            ldCommon.CursorWait();
            int mCount = GetCountAsInt;
            for (int i = 0; i < mCount; ++i)
            {
                SetSelected(i, false);
            }
            ldCommon.CursorDefault();
        }


        //
        // Gets last selected index
        //
        public int GetLastSelectedIndex()
        {
            int LastIndex = -1;
            ListBox.SelectedIndexCollection mIC = SelectedIndices;
            // Only the final entry of SelectedIndices is taken. The loop breaks on its first pass,
            // so -1 is returned when nothing is selected.
            for (int i = mIC.Count - 1; i >= 0; --i)
            {
                LastIndex = mIC[i];
                break;
            }
            return LastIndex;
        }


        //
        // Do this after a listbox is created
        //
        protected override void OnCreateControl()
        {
            // The index is restored only when items already exist at creation, since a stored
            // index has to point at an item.
            if (SaveFilesFlag && GetCountAsInt != 0)
            {
                string StrVal = ldCommon.ReadSetting(Application.StartupPath + "\\" + Name + ".txt");
                // The file holds the index written on validation, where -1 means no selection. A
                // missing or unreadable value gives 0, and an index past the items is not restored.
                int Index;
                int.TryParse(StrVal, out Index);
                if (Index < GetCountAsInt)
                {
                    SelectedIndex = Index;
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
                // The index is saved, not the text, so the restore is only correct if the items
                // are added in the same order each run.
                ldCommon.WriteSetting(Application.StartupPath + "\\" + Name + ".txt", SelectedIndex.ToString());
            }
            base.OnValidated(e);
        }



    }
}
