/*
 * Extends the list view with selection helpers and with ways to add rows, either as one list per
 * row or as a flat list split into rows of a given column count. When SaveFilesFlag is set and the
 * view already holds items at creation, strings read from a file named after the control are
 * appended as six-column rows. Nothing in this class writes that file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
	/// <summary>
	/// Summary description for ldListView.
	/// </summary>
    public class ldListView : ListView
    {
        public bool SaveFilesFlag = false;


        public ldListView() : base()
        {
            // Double buffering reduces flicker while many items are added or selected.
            DoubleBuffered = true;
        }


        //
        // Selects all items in the listview
        //
        public void SelectAll()
        {
            Cursor.Current = Cursors.WaitCursor;
            for (int i = 0; i < Items.Count; ++i)
            {
                Items[i].Selected = true;
            }
            Cursor.Current = Cursors.Default;
            // With the default HideSelection, a selection only shows while the view has focus.
            Focus();
        }


        //
        // Deselects all items in the listview
        //
        public void UnSelectAll()
        {
            Cursor.Current = Cursors.WaitCursor;
            for (int i = 0; i < Items.Count; ++i)
            {
                Items[i].Selected = false;
            }
            Cursor.Current = Cursors.Default;
            Focus();
        }


        //
        // Gathers all selected indexes and returns them
        //
        public ArrayList GetSelectedIndexes()
        {
            ArrayList myArr = new ArrayList();
            ListView.SelectedIndexCollection mSIC = SelectedIndices;
            for (int i = 0; i < mSIC.Count; ++i)
            {
                myArr.Add(mSIC[i]);
            }
            return myArr;
        }


        //
        // Deletes selected items in the listview
        //
        public void DeleteSelected()
        {
            // BeginUpdate holds repainting until EndUpdate, so the view redraws once.
            BeginUpdate();
            ListView.SelectedIndexCollection mSIC = SelectedIndices;
            // Removing from the highest selected index down keeps the lower selected indexes
            // pointing at the same items.
            for (int i = mSIC.Count - 1; i >= 0; --i)
            {
                Items.RemoveAt(mSIC[i]);
            }
            EndUpdate();
            Focus();
        }


        //
        // Adds a set of subitems to a listview
        //
        public void AddToListView(ArrayList pArrayList)
        {
            BeginUpdate();

            ListViewItem mLVI;
            foreach (ArrayList mStrArr in pArrayList)
            {
                // Each inner list is one row. Element 0 is the item text and every later element
                // is a subitem column.
                mLVI = new ListViewItem(mStrArr[0].ToString());
                for (byte j = 1; j < mStrArr.Count; ++j)
                {
                    mLVI.SubItems.Add(mStrArr[j].ToString());
                }
                Items.AddRange(new ListViewItem[] { mLVI });
            }

            EndUpdate();
        }


        //
        // Adds a set of subitems to a listview using a dif color
        //
        public void AddToListView(ArrayList pArrayList, Color pColor)
        {
            BeginUpdate();

            // Adds a single row from the list. The colour is set on the subitems only, so the
            // first column keeps the default colour.
            ListViewItem mLVI = new ListViewItem(pArrayList[0].ToString());
            for (byte j = 1; j < pArrayList.Count; ++j)
            {
                mLVI.SubItems.Add(pArrayList[j].ToString()).ForeColor = pColor;
            }
            Items.AddRange(new ListViewItem[] { mLVI });

            EndUpdate();
        }


        //
        // Fills the ldListView with an array of data
        //
        public void Fill(ref ArrayList arrayList, int columns)
        {
            BeginUpdate();

            // mCounter is the 1-based column of the next string, and mItemCount is the index of
            // the row being built, starting after the existing items so rows are appended. With
            // columns 3 and strings a b c d: a starts a new item, b and c become its subitems, and
            // d starts the next item, which is kept even though it has no subitems.
            int mCounter = 1;
            int mItemCount = Items.Count;

            foreach (string mStr in arrayList)
            {
                if (mCounter == 1)
                {
                    Items.Add(mStr);
                }
                else if (mCounter <= columns)
                {
                    Items[mItemCount].SubItems.Add(mStr);
                }
                ++mCounter;
                if (mCounter > columns)
                {
                    mCounter = 1;
                    ++mItemCount;
                }
            }
            EndUpdate();
        }


        //
        // Fills the ldListView with an array of data
        //
        public void Fill(ref ArrayList arrayList, int columns, Color pColor)
        {
            BeginUpdate();

            int mCounter = 1;
            int mItemCount = Items.Count;

            foreach (string mStr in arrayList)
            {
                if (mCounter == 1)
                {
                    // Only the item's own text gets the colour, and its subitems are added plain.
                    Items.Add(mStr).ForeColor = pColor;
                }
                else if (mCounter <= columns)
                {
                    Items[mItemCount].SubItems.Add(mStr);
                }
                ++mCounter;
                if (mCounter > columns)
                {
                    mCounter = 1;
                    ++mItemCount;
                }
            }
            EndUpdate();
        }


        //
        // Fills the ldListView with a string like a warning message
        //
        public void Fill(string pStr, Color pColor)
        {
            BeginUpdate();
            Items.Add(pStr).ForeColor = pColor;
            EndUpdate();
        }


        //
        // Getters and Setters
        //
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
        // Fills the listview with last file
        //
        protected override void OnCreateControl()
        {
            // Reading happens only when items are already present, and the file's rows are added
            // after them.
            if (SaveFilesFlag && GetCountAsInt != 0)
            {
                ArrayList mArr = ldCommon.ReadStringsFromFile(Application.StartupPath + "\\" + Name + ".txt", false);
                // The column count is fixed at 6, so the file must hold six strings per row.
                Fill(ref mArr, 6);
            }
        }


        /// <summary>
        /// The list view writes nothing on validation.
        /// </summary>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
        }


    }
}
