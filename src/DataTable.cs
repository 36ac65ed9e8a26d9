using System.Collections.Generic;

/// <summary>
/// The result of a query: its column names in order and its rows.
/// </summary>
public class DataTable
{
	public List<string> Columns = new List<string>();
	public List<DataRow> Rows = new List<DataRow>();
}

/// <summary>
/// One row of a query, its values by column name.
/// </summary>
public class DataRow : Dictionary<string, object>
{
}
