using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using DorsaNor.Database;

namespace DorsaNor.Controls
{
	public class ldDataFillComboBox : ldComboBox
	{
		private OleDbConnection m_dbConn;
		private string m_Field;
		private string m_Table;

		public OleDbConnection dbConn
		{
			set
			{
				m_dbConn = value;
			}
		}

		public string Field
		{
			set
			{
				m_Field = value;
			}
		}

		public string Table
		{
			set
			{
				m_Table = value;
			}
		}

		/// <summary>
		/// The list is queried again each time the box gains focus, and any current text is cleared
		/// first.
		/// </summary>
		protected override void OnGotFocus(EventArgs ea)
		{
			base.OnGotFocus(ea);
			// Check to make sure we are filled out correctly with data
			if( m_dbConn == null || m_Field == null || m_Table == null)
			{
				System.Windows.Forms.MessageBox.Show( "Class lfDataFillComboBox: Missing arguments");
				return;
			}
			try
			{
				this.Text = "";

				Cursor.Current = Cursors.WaitCursor;

				ldSQLSelect sql = new ldSQLSelect();
				sql.SqlCmd = "SELECT " + m_Field + " FROM " + m_Table;
				// The result table is named after m_Table so it can be found in the dataset below.
				sql.TableName = m_Table;
				DataSet ds = new DataSet();
				if (sql.Execute( m_dbConn, ds ))
				{
					// Bind to the filled table itself and display its field.
					this.DisplayMember = m_Field;
					this.DataSource = ds.Tables[m_Table];
				}
				Cursor.Current = Cursors.Default;
			}
			catch( Exception e)
			{
				System.Windows.Forms.MessageBox.Show( e.ToString());
			}
		}
	}
}
