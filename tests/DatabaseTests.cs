extern alias DorsaNorLib;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorsaNor.Controls;
using DorsaNor.Database;
using DorsaNor.Database.Common;
using Xunit;
using OleDbConnection = DorsaNorLib::System.Data.OleDb.OleDbConnection;
using OleDbCommand = DorsaNorLib::System.Data.OleDb.OleDbCommand;
using OleDbDataAdapter = DorsaNorLib::System.Data.OleDb.OleDbDataAdapter;
using OleDbType = System.Data.OleDb.OleDbType;

// Against a database file in a temporary folder, through the OleDb stand-in
public class DatabaseTests : IDisposable
{
    readonly OleDbConnection m_Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(UI.TempDir(), "db.sqlite"));
    readonly ldEditTable m_Edit;

    public DatabaseTests()
    {
        m_Conn.Open();
        m_Edit = new ldEditTable(m_Conn);
        m_Edit.Update("CREATE TABLE Items (Id INT, Name TEXT, Price MONEY, Added DATETIME)");
        m_Edit.Insert("Items", "Id, Name, Price", "1, 'pen', 2.5");
        // Row 2 gets no Price, so its Price and Added are NULL; the row-reading test depends on
        // this.
        m_Edit.Insert("Items", "Id, Name", "2, 'ink'");
    }

    public void Dispose()
    {
        m_Conn.Close();
    }

    /// <summary>
    /// Runs a query through ldSQLSelect into table "T" of a new DataSet and fails the test if
    /// Execute reports failure.
    /// </summary>
    DataTable Select(string sql)
    {
        ldSQLSelect select = new ldSQLSelect();
        select.SqlCmd = sql;
        select.TableName = "T";
        DataSet ds = new DataSet();
        Assert.True(select.Execute(m_Conn, ds));
        return ds.Tables["T"];
    }

    [Fact]
    public void EditsATableAndSelectsFromIt()
    {
        Assert.Equal(2, Select("SELECT * FROM Items").Rows.Count);
        m_Edit.Update("UPDATE Items SET Name = 'nib' WHERE Id = 2");
        Assert.Equal("nib", Select("SELECT Name FROM Items WHERE Id = 2").Rows[0][0]);
        m_Edit.Delete("DELETE FROM Items WHERE Id = 1");
        // After Id 1 is deleted, only Id 2 is left. Convert avoids depending on which integer type
        // the provider returns.
        Assert.Equal(2, Convert.ToInt32(Select("SELECT Id FROM Items").Rows[0][0]));
        m_Edit.DeleteAll("Items");
        Assert.Empty(Select("SELECT * FROM Items").Rows);
        // An insert into a missing table reports exactly one dialog.
        Assert.Single(UI.Answer(() => m_Edit.Insert("NoTable", "Id", "1")));
        // A select with no command set returns false and reports once.
        Assert.Single(UI.Answer(() => Assert.False(new ldSQLSelect().Execute(m_Conn, new DataSet()))));
    }

    [Fact]
    public void SelectsWithOneParameter()
    {
        ldSQLSelectParam select = new ldSQLSelectParam();
        select.SqlCmd = "SELECT Id FROM Items WHERE Name = ?";
        select.TableName = "T";
        select.VariableField = "Name";
        select.Value = "ink";
        DataSet ds = new DataSet();
        // With no dbType set, Execute fails and reports once. Once VarChar is set, "ink" binds to
        // the ? placeholder and only Id 2 matches.
        Assert.Single(UI.Answer(() => Assert.False(select.Execute(m_Conn, ds))));
        select.dbType = OleDbType.VarChar;
        Assert.True(select.Execute(m_Conn, ds));
        Assert.Equal(2, Convert.ToInt32(Assert.Single(ds.Tables["T"].Rows.Cast<DataRow>())[0]));
    }

    [Fact]
    public void ComboBoxesFillFromTheDatabaseOnFocus()
    {
        ldDataFillComboBox fill = new ldDataFillComboBox();
        ldDataSetComboBox set = new ldDataSetComboBox();
        fill.dbConn = m_Conn;
        fill.Field = "Name";
        fill.Table = "Items";
        DataSet ds = new DataSet();
        set.CBDataSet = ds;
        set.CBAdapter = new OleDbDataAdapter(new OleDbCommand("SELECT Name FROM Items", m_Conn));
        // The plain TextBox comes first so focus can move away from the combo boxes and back; both
        // of them fill when they get focus.
        Form f = UI.Show(new TextBox(), fill, set);
        fill.Focus();
        // GetItemText reads each item's display text, whatever type the items are.
        Assert.Equal(new[] { "pen", "ink" }, fill.Items.Cast<object>().Select(fill.GetItemText).ToArray());
        set.Focus();
        fill.Focus();
        set.Focus();
        // Focusing the DataSet combo box a second time still leaves two rows, not four, so
        // refilling does not pile rows onto the table.
        Assert.Equal(2, ds.Tables[0].Rows.Count);
        f.Close();
    }

    [Fact]
    public void ReadsFirstRowValuesAndFormatsThem()
    {
        DataSet ds = new DataSet();
        // Sorting DESC puts Id 2 first, so the first-row readers see "ink". Copy is needed because
        // a DataTable can belong to only one DataSet.
        ds.Tables.Add(Select("SELECT * FROM Items ORDER BY Id DESC").Copy());
        Assert.Equal("ink", ldDBCommon.GetRowData(ref ds, "T", "Name"));
        Assert.Equal(2, ldDBCommon.GetRowDataAsInt(ref ds, "T", "Id"));
        // NULL Price and NULL Added both read as "".
        Assert.Equal("", ldDBCommon.GetDecRowData(ref ds, "T", "Price"));
        Assert.Equal("", ldDBCommon.GetRowData(ref ds, "T", "Added"));
        DataRow dr = ds.Tables["T"].Rows[0];
        dr["Price"] = 2.5m;
        dr["Id"] = DBNull.Value;
        // A decimal in the row is formatted as currency: 2.5 gives "$2.50".
        Assert.Equal("$2.50", ldDBCommon.GetDecRowData(ref ds, "T", "Price"));
        // DBNull read as an int gives 0.
        Assert.Equal(0, ldDBCommon.GetRowDataAsInt(ref ds, "T", "Id"));
        // An empty string is stored as DBNull; any other text is stored as given.
        ldDBCommon.SaveDBTextValues(ref dr, "Name", "");
        Assert.Equal(DBNull.Value, dr["Name"]);
        ldDBCommon.SaveDBTextValues(ref dr, "Name", "x");
        Assert.Equal("x", dr["Name"]);
        Assert.Equal(new DateTime(2003, 3, 4).ToShortDateString(), ldDBCommon.DBDateToStr(new DateTime(2003, 3, 4, 10, 0, 0)));
        Assert.Equal("2.50", ldDBCommon.DBCurrencyToStr(2.50m));
        DataGridTableStyle ts = new DataGridTableStyle();
        ldDBCommon.SetDataGridStyle(ref ts, "Price", "Cost", 80, "c");
        DataGridTextBoxColumn col = (DataGridTextBoxColumn)ts.GridColumnStyles[0];
        // Joining the four column properties checks them all in one assertion.
        Assert.Equal("Price Cost 80 c", col.MappingName + " " + col.HeaderText + " " + col.Width + " " + col.Format);
    }
}
