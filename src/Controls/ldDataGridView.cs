/*
 * Extends the grid with column styling, selection helpers and an optional save of cell values to a
 * text file named after the control in the startup folder. When SaveFilesFlag is set, creation
 * reads the file back as a flat list of strings and rebuilds rows of GetColCount values each.
 * Validation rewrites the file with every cell of every committed row, in row order. The column
 * count must match between save and load, or values shift into the wrong columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using DorsaNor.Common;

namespace DorsaNor.Controls
{
	/// <summary>
	/// Summary description for ldDataGridView.
	/// </summary>
    public class ldDataGridView : DataGridView
    {
        /// <summary>
        /// Must be set before the control is created, because the file is read only in
        /// OnCreateControl.
        /// </summary>
        public bool SaveFilesFlag = false;


        public ldDataGridView() : base()
        {
            // Double buffering reduces flicker when the grid repaints.
            DoubleBuffered = true;
        }



        //
        // Getters and Setters
        //
        public int GetRowCount
        {
            get
            {
                return RowCount;
            }
        }
        public int GetColCount
        {
            get
            {
                return ColumnCount;
            }
        }


        //
        // Sets the default back color for a column
        //
        public void SetColumnBackColor(byte pCol, Color pColor)
        {
            // The byte parameter limits the column index to 0 through 255, and an index at or past
            // ColumnCount throws from Columns.
            Columns[pCol].DefaultCellStyle.BackColor = pColor;
        }


        //
        // Sets the default text color for a column
        //
        public void SetColumnForeColor(byte pCol, Color pColor)
        {
            Columns[pCol].DefaultCellStyle.ForeColor = pColor;
        }


        //
        // Sets the default text font for a column
        //
        public void SetColumnFont(byte pCol, Font pFont)
        {
            Columns[pCol].DefaultCellStyle.Font = pFont;
        }


        //
        // Gathers all selected rows and returns indexes
        //
        public ArrayList GetSelectedIndexes()
        {
            ArrayList myArr = new ArrayList();
            DataGridViewSelectedRowCollection mDGSRC = SelectedRows;
            for (int i = 0; i < mDGSRC.Count; ++i)
            {
                myArr.Add(mDGSRC[i].Index);
            }
            return myArr;
        }


        //
        // Gets the last index that was selected
        //
        public int GetLastSelectedIndex()
        {
            DataGridViewSelectedRowCollection mDGSRC = SelectedRows;
            int DGIndex = -1;
            if (mDGSRC.Count > 0)
            {
                // Returns the row at the end of the SelectedRows collection, or -1 when nothing is
                // selected.
                DGIndex = mDGSRC[mDGSRC.Count - 1].Index;
            }
            return DGIndex;
        }


        //
        // Deselects all rows
        //
        public void UnSelectAll()
        {
            ClearSelection();
        }


        //
        // Deletes all selected rows in the data grid view
        //
        public void DeleteSelected()
        {
            DataGridViewSelectedRowCollection mDGSRC = SelectedRows;
            // Each row's Index is read at the moment it is removed, so earlier removals do not
            // leave later targets pointing at the wrong row.
            for (int i = mDGSRC.Count - 1; i >= 0; --i)
            {
                Rows.RemoveAt(mDGSRC[i].Index);
            }
        }


        //
        // Loads data to dgv from a text file
        //
        protected override void OnCreateControl()
        {
            if (SaveFilesFlag)
            {
                ArrayList mArrList = ldCommon.ReadStringsFromFile(Application.StartupPath + "\\" + Name + ".txt", false);
                string[] mStrArr = new string[GetColCount];
                // j is the column slot. After a full row is added it is set to -1, so the
                // increment below restarts it at 0. With three columns and seven strings, two rows
                // are added and the seventh string is left unused.
                int j = 0;
                for (int i = 0; i < mArrList.Count; ++i)
                {
                    mStrArr[j] = (string)mArrList[i];
                    if (j == GetColCount - 1)
                    {
                        Rows.Add(mStrArr);
                        j = -1;
                    }
                    ++j;
                }
            }
        }


        //
        // Saves data in dgv to a text file
        //
        protected override void OnValidated(EventArgs e)
        {
            // Nothing is written when RowCount is zero, so an existing file is kept.
            if (SaveFilesFlag && GetRowCount != 0)
            {
                if (System.IO.File.Exists(Application.StartupPath + "\\" + Name + ".txt"))
                {
                    // The file is deleted first and then filled by one WriteToFile call per cell.
                    System.IO.File.Delete(Application.StartupPath + "\\" + Name + ".txt");
                }
                foreach (DataGridViewRow mRow in Rows)
                {
                    // The empty row for new entries is skipped, so it is not saved and later
                    // reloaded as a blank row.
                    if (mRow.IsNewRow)
                    {
                        continue;
                    }
                    for (int mCol = 0; mCol < GetColCount; ++mCol)
                    {
                        ldCommon.WriteToFile(Application.StartupPath + "\\" + Name + ".txt", Convert.ToString(mRow.Cells[mCol].Value), true, false);
                    }
                }
            }
            base.OnValidated(e);
      }




    }
}
