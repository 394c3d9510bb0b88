/*
 * Fills a named DataSet table by running the SQL set through write-only properties. Both must be
 * set before Execute, or it shows a message and returns false.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
namespace DorsaNor.Database
{
	public class ldSQLSelect
	{
		public ldSQLSelect()
		{
		}
		private string m_SqlCmd;
		public string SqlCmd { set { m_SqlCmd = value; } }
		private string m_TableName;
		public string TableName { set { m_TableName = value; } }

		public bool Execute(OleDbConnection dbConn, DataSet ds)
		{
			if(m_SqlCmd == null || m_TableName == null)
				{
				MessageBox.Show("Class ldSQLSelect: Missing arguments");
				return false;
				}
			System.Data.OleDb.OleDbCommand dbCmd = new OleDbCommand(m_SqlCmd, dbConn);
			System.Data.OleDb.OleDbDataAdapter dbDataAdapter = new OleDbDataAdapter(dbCmd);
			// Fill opens a closed connection itself, and its exceptions reach the caller.
			dbDataAdapter.Fill(ds, m_TableName);
			return true;
		}
	}
}
