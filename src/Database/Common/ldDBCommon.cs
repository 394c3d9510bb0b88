/*
 * Reads one column of the first row of a named DataSet table as text, an int or a currency string.
 * Also stores text into a DataRow, formats dates and amounts, and adds text columns to a DataGrid
 * table style.
 */
using System;
using System.Windows.Forms;
using DorsaNor.Common;
using System.Data;
namespace DorsaNor.Database.Common
{
	/// <summary>
	/// Summary description for ldDBCommon.
	/// </summary>
	public class ldDBCommon
	{
		public ldDBCommon()
		{
		}
		static public string GetRowData(ref DataSet ds, string table, string row)
		{
			// Each getter reads only row 0, so the table must hold at least one row; a DBNull
			// value falls back to an empty string, 0 or an empty string.
			if (ds.Tables[table].Rows[0][row] != System.DBNull.Value)
				return ds.Tables[table].Rows[0][row].ToString();
			return "";
		}
		static public int GetRowDataAsInt(ref DataSet ds, string table, string row)
		{
			if (ds.Tables[table].Rows[0][row] != System.DBNull.Value)
				return (int)ds.Tables[table].Rows[0][row];
			return 0;
		}
		static public string GetDecRowData(ref DataSet ds, string table, string row)
		{
			if (ds.Tables[table].Rows[0][row] != System.DBNull.Value)
			{
				// The value is cast to decimal and formatted, for example 9.5 becomes "$9.50".
				decimal Num = (decimal)ds.Tables[table].Rows[0][row];
                return ldCommon.DecimalToCurrencyStr(Num);
			}
			return "";
		}
		static public void SaveDBTextValues(ref DataRow dr, string ColName, string Value)
		{
			// An empty string is passed on as null instead of as empty text.
			if (Value == "")
				Value = null;
			dr[ColName] = Value;
		}
        static public string DBDateToStr(DateTime DT)
        {
            return DT.ToShortDateString();
        }
        static public string DBCurrencyToStr(decimal Amt)
        {
            return Amt.ToString();
        }
        static public void SetDataGridStyle(ref DataGridTableStyle ts, string MappingName, string HeaderText, int Width, string lFormat)
        {
            DataGridTextBoxColumn DGT = new DataGridTextBoxColumn();
            DGT.MappingName = MappingName;
            DGT.HeaderText = HeaderText;
            DGT.Width = Width;
            DGT.Format = lFormat;
            ts.GridColumnStyles.Add(DGT);
        }
    }
}
