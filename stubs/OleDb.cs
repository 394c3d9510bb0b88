// Stand-in for System.Data.OleDb under Mono, whose own OleDb throws NotImplementedException: not an
// OLE DB provider, only the members that DorsaNor calls, handed on to SQLite through Mono.Data.Sqlite.
// The database is the file named by Data Source in the connection string. Like OLE DB, parameters
// bind to the ? placeholders by position, not by name. Compiled into DorsaNor off Windows only.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection m_Conn;

        public OleDbConnection(string ConnectionString)
        {
            DbConnectionStringBuilder mBuilder = new DbConnectionStringBuilder();
            mBuilder.ConnectionString = ConnectionString;
            m_Conn = new SqliteConnection("Data Source=" + mBuilder["Data Source"]);
        }

        public void Open()
        {
            m_Conn.Open();
        }

        public void Close()
        {
            m_Conn.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }
    }

    public class OleDbParameter
    {
        public object Value;
    }

    public class OleDbParameterCollection
    {
        internal ArrayList m_Params = new ArrayList();

        // The name and type are not kept: the value binds by position, and SQLite types by value
        public OleDbParameter Add(string ParameterName, OleDbType Type)
        {
            OleDbParameter mParam = new OleDbParameter();
            m_Params.Add(mParam);
            return mParam;
        }
    }

    public class OleDbCommand
    {
        private SqliteCommand m_Cmd;
        private OleDbParameterCollection m_Params = new OleDbParameterCollection();

        public OleDbCommand(string CmdText, OleDbConnection Conn)
        {
            m_Cmd = new SqliteCommand(CmdText, Conn.m_Conn);
        }

        public string CommandText
        {
            get { return m_Cmd.CommandText; }
            set { m_Cmd.CommandText = value; }
        }

        public OleDbParameterCollection Parameters
        {
            get { return m_Params; }
        }

        public int ExecuteNonQuery()
        {
            return Bound().ExecuteNonQuery();
        }

        // The SQLite command with this command's parameters, unnamed so that they bind by position
        internal SqliteCommand Bound()
        {
            m_Cmd.Parameters.Clear();
            foreach (OleDbParameter mParam in m_Params.m_Params)
                m_Cmd.Parameters.Add(new SqliteParameter(null, mParam.Value));
            return m_Cmd;
        }
    }

    public class OleDbDataAdapter
    {
        private OleDbCommand m_Cmd;

        public OleDbDataAdapter(OleDbCommand SelectCommand)
        {
            m_Cmd = SelectCommand;
        }

        public int Fill(DataSet ds)
        {
            return new SqliteDataAdapter(m_Cmd.Bound()).Fill(ds);
        }

        public int Fill(DataSet ds, string TableName)
        {
            return new SqliteDataAdapter(m_Cmd.Bound()).Fill(ds, TableName);
        }
    }
}
