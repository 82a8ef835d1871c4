// Stand-in for the Jet OLE DB provider, which these machines lack (Mono's System.Data.OleDb is
// not implemented). Only the members that AccessDbHelper calls; the work goes to SQLite through
// Mono.Data.Sqlite, on the file named by the connection string's Data Source.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            Inner = new SqliteConnection("Data Source=" + builder["Data Source"]);
        }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand inner;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            inner = new SqliteCommand(cmdText, connection.Inner);
        }

        public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
    }

    public class OleDbDataAdapter
    {
        private readonly SqliteDataAdapter inner;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            inner = new SqliteDataAdapter(selectCommandText, selectConnection.Inner);
        }

        public int Fill(DataSet dataSet, string srcTable) { return inner.Fill(dataSet, srcTable); }
    }
}
