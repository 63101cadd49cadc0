// Stand-in for SQL Server used here (SQL Server can't be had here): the ADO.NET provider factory that
// App.config registers as "SqlServerStandIn"; its objects run the program's T-SQL on SQLite.
using System.Data;
using System.Linq;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>Creates the stand-in's connection, command, parameter and data adapter.</summary>
    public sealed class TSqlProviderFactory : DbProviderFactory
    {
        #region Members
        public static readonly TSqlProviderFactory Instance = new TSqlProviderFactory();
        #endregion

        #region Methods
        public override DbConnection CreateConnection() => new TSqlConnection();
        public override DbCommand CreateCommand() => new TSqlCommand();
        public override DbParameter CreateParameter() => new SqliteParameter();
        public override DbDataAdapter CreateDataAdapter() => new TSqlDataAdapter();
        #endregion
    }

    /// <summary>A plain data adapter; also loads a reader into a table for TSqlCommand.</summary>
    public sealed class TSqlDataAdapter : DbDataAdapter
    {
        /// <summary>The reader's rows as a table; the identity columns (SQLite INTEGER, 64-bit) come back as SQL Server's int.</summary>
        internal DataTable Load(IDataReader reader)
        {
            var identity = Enumerable.Range(0, reader.FieldCount).Where(i => reader.GetDataTypeName(i) == "INTEGER").ToList();
            var table = new DataTable();
            Fill(new[] { table }, reader, 0, 0);
            if (identity.Count == 0) return table;
            DataTable copy = table.Clone();
            foreach (int i in identity) copy.Columns[i].DataType = typeof(int);
            foreach (DataRow r in table.Rows) copy.Rows.Add(r.ItemArray);
            return copy;
        }
    }
}
