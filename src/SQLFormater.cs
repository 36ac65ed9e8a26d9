
/// <summary>
/// Formats the SQL that DAL runs on one table.
/// </summary>
public class SQLFormater
{
	public string TableName;

	public SQLFormater(string strTableName)
	{
		TableName = strTableName;
	}

	public string SelectQuery()
	{
		return "SELECT * FROM " + TableName;
	}
}
