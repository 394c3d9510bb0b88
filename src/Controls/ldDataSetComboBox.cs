/*
 * Refills a data set through an adapter, both assigned from outside, each time the combo box gets
 * focus, and clears the typed text first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace DorsaNor.Controls
{
    public class ldDataSetComboBox : ldComboBox
    {
        private DataSet ItemDataSet;
        private OleDbDataAdapter ItemAdapter;

        public DataSet CBDataSet
        {
            set
            {
                ItemDataSet = value;
            }
        }

        public OleDbDataAdapter CBAdapter
        {
            set
            {
                ItemAdapter = value;
            }
        }

        protected override void OnGotFocus(EventArgs ea)
        {
            base.OnGotFocus(ea);
            // Check to make sure we are filled out correctly with data
            if (ItemDataSet == null || ItemAdapter == null)
            {
                // Both setters must be called before the first focus, or only this message
                // appears.
                MessageBox.Show("Class lfDataSetComboBox: Missing arguments");
                return;
            }
            try
            {
                this.Text = "";

                Cursor.Current = Cursors.WaitCursor;

                // Clearing first keeps Fill from adding the rows again next to those of an earlier
                // fill. This method sets no DataSource or DisplayMember on the combo box.
                ItemDataSet.Clear();
                ItemAdapter.Fill(ItemDataSet);
                
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }




    }
}
