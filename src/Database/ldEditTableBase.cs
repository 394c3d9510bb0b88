/*
 * Runs data-changing SQL through one OleDbCommand, created once from the given connection and
 * reused for every call. Insert builds its statement by joining the table, field list and values
 * exactly as given, so the values must already carry their own quoting. DeleteAll empties a whole
 * table, and Delete simply hands the caller's full statement to Update. Failures are caught and
 * shown in a message box, never thrown.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DorsaNor.Database
{
    public abstract class ldEditTableBase
    {
        public abstract void Insert(string TableName, string FieldNames, string Values);
        public abstract void Delete(string SQLCmd);
        public abstract void DeleteAll(string TableName);
        public abstract void Update(string SQLCmd);
    }
    public class ldEditTable : ldEditTableBase
    {
        private OleDbConnection m_Conn;
        private OleDbCommand m_dbCmd;
        private string m_SQLCmd;

        public ldEditTable(OleDbConnection Conn)
        {
            m_Conn = Conn;
            m_dbCmd = m_Conn.CreateCommand();
        }

        public override void Insert(string TableName, string FieldNames, string Values)
        {
            // For example, TableName "T", FieldNames "A,B" and Values "1,'x'" give Insert Into
            // T(A,B) Values(1,'x').
            m_SQLCmd = "Insert Into " + TableName + "("+FieldNames+") Values("+Values+")";
            m_dbCmd.CommandText = m_SQLCmd;
            try
            {
                // The connection is not opened here; ExecuteNonQuery on a closed connection throws
                // InvalidOperationException, which is shown together with the statement text.
                m_dbCmd.ExecuteNonQuery();
            }
            catch (System.InvalidOperationException ex1)
            {
                MessageBox.Show(m_SQLCmd + '\n' + ex1.ToString());
            }
            catch (System.Exception ex2)
            {
                MessageBox.Show(m_SQLCmd + '\n' + ex2.ToString());
            }

        }
        public override void Delete(string SQLCmd)
        {
            Update(SQLCmd);
        }
        public override void DeleteAll(string TableName)
        {
            try
            {
                m_SQLCmd = "Delete from " + TableName;
                m_dbCmd.CommandText = m_SQLCmd;
                m_dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        public override void Update(string SQLCmd)
        {
            m_dbCmd.CommandText = SQLCmd;
            try
            {
                m_dbCmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

    }
}
