using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace HouseRemind
{
    /// <summary>
    /// One SQLite database file behind one connection. The connection opens on the first query,
    /// so the caller can still write the file (e.g. from a template) after constructing this;
    /// without createIfMissing a missing file fails the query instead of becoming an empty one.
    /// </summary>
    public class DBOperator : IDisposable
    {
        private string _databasePath;
        private bool _createIfMissing;
        private SQLiteConnection _connection;

        public string DatabasePath
        {
            get { return _databasePath; }
        }

        public DBOperator(string databasePath, bool createIfMissing)
        {
            _databasePath = databasePath;
            _createIfMissing = createIfMissing;
        }

        private SQLiteConnection GetConnection()
        {
            if (_connection == null)
            {
                SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
                builder.DataSource = _databasePath;
                builder.FailIfMissing = !_createIfMissing;
                _connection = new SQLiteConnection(builder.ToString());
                _connection.Open();
            }
            return _connection;
        }

        private SQLiteCommand CreateCommand(string sql, DbParameter[] parameters)
        {
            SQLiteCommand command = GetConnection().CreateCommand();
            command.CommandText = sql;
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            return command;
        }

        /// <summary>
        /// One table per statement that returns rows, in order.
        /// </summary>
        public DataSet ExecuteQuery(string sql, params DbParameter[] parameters)
        {
            using (SQLiteCommand command = CreateCommand(sql, parameters))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        public int ExecuteNonQuery(string sql, params DbParameter[] parameters)
        {
            using (SQLiteCommand command = CreateCommand(sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }
    }
}
