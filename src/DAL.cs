/*
 * Each public call opens its own SQLite connection to GameData.db under
 * Application.persistentDataPath, runs one statement and disposes the connection; a call that
 * finds no file first builds the database from GameData.sql beside the program. FreeSQLQuery
 * copies every row into a DataTable before the reader closes, so results outlive the connection.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Data access layer over the game's SQLite database, created from GameData.sql when it is absent.
/// </summary>
public static class DAL
{
	private const string DATABASE_FILE = "GameData.db";
	private const string SCRIPT_FILE = "GameData.sql";

	private static SqliteConnection Open()
	{
		string strPath = Path.Combine(Application.persistentDataPath, DATABASE_FILE);
		// Checked before Open, because opening a missing file creates it empty.
		bool bCreate = !File.Exists(strPath);

		Directory.CreateDirectory(Application.persistentDataPath);
		SqliteConnection o_Connection = new SqliteConnection("Data Source=" + strPath);
		o_Connection.Open();

		if (bCreate)
		{
			Command(o_Connection, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, SCRIPT_FILE))).ExecuteNonQuery();
		}
		return o_Connection;
	}

	private static SqliteCommand Command(SqliteConnection o_Connection, string strQuery)
	{
		SqliteCommand o_Command = o_Connection.CreateCommand();
		o_Command.CommandText = strQuery;
		return o_Command;
	}

	public static bool IsTableExist(SQLFormater o_SQLFormater)
	{
		using (SqliteConnection o_Connection = Open())
		{
			SqliteCommand o_Command = Command(o_Connection, "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = $name");
			o_Command.Parameters.AddWithValue("$name", o_SQLFormater.TableName);
			// SQLite's count(*) comes back as a boxed long, so the cast must be to long.
			return (long)o_Command.ExecuteScalar() > 0;
		}
	}

	public static DataTable Select(SQLFormater o_SQLFormater)
	{
		return FreeSQLQuery(o_SQLFormater.SelectQuery());
	}

	public static DataTable FreeSQLQuery(string strQuery)
	{
		using (SqliteConnection o_Connection = Open())
		using (SqliteDataReader o_Reader = Command(o_Connection, strQuery).ExecuteReader())
		{
			DataTable o_DataTable = new DataTable();
			for (int i = 0; i < o_Reader.FieldCount; i++)
			{
				o_DataTable.Columns.Add(o_Reader.GetName(i));
			}
			while (o_Reader.Read())
			{
				DataRow o_DataRow = new DataRow();
				for (int i = 0; i < o_Reader.FieldCount; i++)
				{
					// Rows are keyed by column name, so when two columns share a name the later
					// value wins; SQL NULL arrives as DBNull.Value.
					o_DataRow[o_Reader.GetName(i)] = o_Reader.GetValue(i);
				}
				o_DataTable.Rows.Add(o_DataRow);
			}
			return o_DataTable;
		}
	}

	public static void FreeSQLNonQuery(string strQuery)
	{
		using (SqliteConnection o_Connection = Open())
		{
			Command(o_Connection, strQuery).ExecuteNonQuery();
		}
	}
}
