using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

/// <summary>
/// A small SQLite helper. The database file lies in a folder of the program and is made from
/// schema.sql when it is new. One command at a time is built with ClearQueue, BeginCommand,
/// AddQueue, AddCondition and ExecQueue, its values as parameters, and run by sqliteProcSave.
/// </summary>
internal sealed class Database
{
    private const string FileName = "database.sqlite";

    private string path;
    private string table = string.Empty;
    private readonly List<KeyValuePair<string, object>> columns = new List<KeyValuePair<string, object>>();
    private readonly StringBuilder conditions = new StringBuilder();
    private readonly List<object> conditionValues = new List<object>();
    private string commandText = string.Empty;

    public Database()
    {
        // By default, the database sits directly in the program's base directory.
        SpBegin(".");
    }

    public void SpBegin(string folder)
    {
        this.path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder, FileName);
    }

    private SQLiteConnection Open()
    {
        // Checked before opening, because opening creates the file, and schema.sql runs only for a
        // file that did not exist yet.
        bool isNew = !File.Exists(this.path);
        SQLiteConnection connection = new SQLiteConnection("Data Source=" + this.path);
        connection.Open();
        if (isNew)
        {
            using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")), connection))
            {
                command.ExecuteNonQuery();
            }
        }
        return connection;
    }

    /// <summary>
    /// Returns 0 on success, or -1 with the exception's message. table is replaced with a new one.
    /// </summary>
    public int sqliteProcQuery(string sql, ref DataTable table, out string message)
    {
        message = string.Empty;
        try
        {
            using (SQLiteConnection connection = Open())
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                table = new DataTable();
                table.Load(reader);
            }
            return 0;
        }
        catch (Exception ex)
        {
            message = ex.Message;
            return -1;
        }
    }

    public void ClearQueue()
    {
        this.columns.Clear();
        this.conditions.Clear();
        this.conditionValues.Clear();
        this.commandText = string.Empty;
    }

    /// <summary>
    /// Update is the one kind of command there is, so ExecQueue always builds an UPDATE.
    /// </summary>
    public void BeginCommand(ConfigFile.PCType type, string table)
    {
        this.table = table;
    }

    public void AddQueue(string column, object value)
    {
        this.columns.Add(new KeyValuePair<string, object>(column, value));
    }

    public void AddCondition(string column, string op, object value, string joiner)
    {
        // Only values become parameters, while column, operator and joiner go into the text as
        // given. E.g. ("id","=",5,"AND") then ("name","=","x","") gives "id = @w0 AND name = @w1".
        // The last call's joiner ends the text.
        this.conditions.Append(column + " " + op + " @w" + this.conditionValues.Count + " " + joiner + " ");
        this.conditionValues.Add(value);
    }

    /// <summary>
    /// Only builds the text. It must follow the last AddQueue and AddCondition and come before
    /// sqliteProcSave.
    /// </summary>
    public void ExecQueue()
    {
        List<string> sets = new List<string>();
        for (int i = 0; i < this.columns.Count; i++)
        {
            sets.Add(this.columns[i].Key + " = @v" + i);
        }
        // The table name is placed into the text as given.
        this.commandText = "UPDATE " + this.table + " SET " + string.Join(", ", sets);
        if (this.conditions.Length > 0)
        {
            this.commandText += " WHERE " + this.conditions.ToString().Trim();
        }
    }

    public int sqliteProcSave(out string message)
    {
        message = string.Empty;
        try
        {
            using (SQLiteConnection connection = Open())
            using (SQLiteCommand command = new SQLiteCommand(this.commandText, connection))
            {
                for (int i = 0; i < this.columns.Count; i++)
                {
                    command.Parameters.AddWithValue("@v" + i, this.columns[i].Value);
                }
                for (int i = 0; i < this.conditionValues.Count; i++)
                {
                    command.Parameters.AddWithValue("@w" + i, this.conditionValues[i]);
                }
                command.ExecuteNonQuery();
            }
            return 0;
        }
        catch (Exception ex)
        {
            message = ex.Message;
            return -1;
        }
    }
}
