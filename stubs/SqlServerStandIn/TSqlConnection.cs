// Stand-in for SQL Server used here (SQL Server can't be had here): a connection to a SQLite file that,
// when the file does not exist yet, creates it and runs the schema and seed scripts through the translator.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>Connection string keys: Data Source (the SQLite file), Schema and Seed (T-SQL scripts);
    /// relative paths are taken from the program's folder.</summary>
    public sealed class TSqlConnection : DbConnection
    {
        #region Members
        string connectionString = "";
        string path = "";
        internal SqliteConnection Inner { get; private set; }
        #endregion

        #region Properties
        public override string ConnectionString { get => connectionString; set => connectionString = value ?? ""; }
        public override string Database => "main";
        public override string DataSource => path;
        public override string ServerVersion => "SQLite " + SqliteConnection.SQLiteVersion;
        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;
        #endregion

        #region Methods
        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            TSqlFunctions.Register();
            var keys = new DbConnectionStringBuilder { ConnectionString = connectionString };
            path = FullPath(keys, "Data Source");
            bool create = !File.Exists(path);
            Inner = new SqliteConnection("Data Source=" + path + ";Version=3");
            Inner.Open();
            if (!create) return;
            try
            {
                foreach (string key in new[] { "Schema", "Seed" })
                {
                    string script = FullPath(keys, key);
                    if (script != null) new TSqlCommand { Connection = this, CommandText = File.ReadAllText(script) }.ExecuteNonQuery();
                }
            }
            catch
            {
                Close();
                File.Delete(path);
                throw;
            }
        }

        public override void Close()
        {
            Inner?.Dispose();
            Inner = null;
        }

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction();
        protected override DbCommand CreateDbCommand() => new TSqlCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        static string FullPath(DbConnectionStringBuilder keys, string key) =>
            keys.TryGetValue(key, out object value) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value.ToString()) : null;
        #endregion
    }
}
