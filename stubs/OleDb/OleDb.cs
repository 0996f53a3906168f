// Stand-in for System.Data.OleDb and the Jet provider, which Mono does not implement: it opens
// the file named by the connection string's Data Source as an SQLite database through
// Mono.Data.Sqlite, runs the SQL as it is given and binds the values by position.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection
    {
        internal readonly SqliteConnection Connection;
        public OleDbConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Connection = new SqliteConnection("Data Source=" + builder["Data Source"]);
        }
    }

    internal class OleDbCommand
    {
        internal readonly SqliteCommand Command;
        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            Command = new SqliteCommand(commandText, connection.Connection);
            Parameters = new OleDbParameterCollection(Command);
        }
        public OleDbParameterCollection Parameters { get; }
    }

    internal class OleDbParameterCollection
    {
        readonly SqliteCommand command;
        internal OleDbParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }
        // The name is not kept: Mono.Data.Sqlite refuses two parameters that share one, and
        // unnamed parameters are bound in the order they are added, as OleDb binds them.
        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    internal class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }
        public int Fill(DataSet dataSet, string srcTable)
        {
            return new SqliteDataAdapter(SelectCommand.Command).Fill(dataSet, srcTable);
        }
    }
}
