/*
 * Works like a plain select but binds one parameter. All five write-only properties must be set
 * before Execute, or it shows a message and returns false.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
namespace DorsaNor.Database
{
	public class ldSQLSelectParam
	{
		public ldSQLSelectParam()
		{
		}
		private string m_SqlCmd;
		public string SqlCmd { set { m_SqlCmd = value; } }
		private string m_TableName;
		public string TableName { set { m_TableName = value; } }
		private string m_VariableField;
		public string VariableField { set { m_VariableField = value; } }
		private string m_Value;
		public string Value { set { m_Value = value; } }
		private object m_DbType;
		public object dbType { set { m_DbType = value; } }

		public bool Execute(OleDbConnection dbConn, DataSet ds)
		{
			if(m_SqlCmd == null || m_TableName == null || m_VariableField == null || m_Value == null || m_DbType == null)
				{
				MessageBox.Show("Class ldSQLSelectParam: Missing arguments");
				return false;
				}
			System.Data.OleDb.OleDbCommand dbCmd = new OleDbCommand(m_SqlCmd, dbConn);
			// dbType must hold an OleDbType value for the cast to succeed. OleDb matches
			// parameters by position, not name, so m_Value fills the command's first placeholder.
			dbCmd.Parameters.Add(m_VariableField, (OleDbType)m_DbType).Value = m_Value;
			System.Data.OleDb.OleDbDataAdapter dbDataAdapter = new OleDbDataAdapter(dbCmd);
			dbDataAdapter.Fill(ds, m_TableName);
			return true;
		}
	}
}
