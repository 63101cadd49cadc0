// Stand-in for SQL Server used here (SQL Server can't be had here): a command that translates its T-SQL
// and runs every statement of the batch on SQLite; the result is the first statement that returns columns.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>Runs a T-SQL batch with @-named parameters on the stand-in connection.</summary>
    public sealed class TSqlCommand : DbCommand
    {
        #region Members
        readonly SqliteCommand parameters = new SqliteCommand();
        #endregion

        #region Properties
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection => parameters.Parameters;
        #endregion

        #region Methods
        /// <summary>
        /// Cancel does nothing in this stub, unlike SqlCommand, which tries to stop a running
        /// command; Prepare likewise does nothing.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqliteParameter();
        public override int ExecuteNonQuery() { Run(out int affected); return affected; }

        public override object ExecuteScalar()
        {
            DataTable table = Run(out int affected);
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            DataTable table = Run(out int affected);
            // With CloseConnection this stub closes the connection before returning the reader,
            // while SqlClient closes it when the reader closes; the reader holds only the first
            // result set, so NextResult finds no more.
            if ((behavior & CommandBehavior.CloseConnection) != 0) Connection.Close();
            return table.CreateDataReader();
        }

        /// <summary>Runs the statements in order; returns the first result set (an empty table if none).</summary>
        DataTable Run(out int affected)
        {
            SqliteConnection connection = ((TSqlConnection)Connection).Inner;
            if (connection == null) throw new System.InvalidOperationException("The connection is not open.");
            DataTable result = null;
            affected = 0;
            foreach (string sql in TSqlTranslator.Translate(CommandText ?? ""))
                using (var command = new SqliteCommand(sql, connection))
                {
                    foreach (SqliteParameter p in parameters.Parameters)
                    {
                        string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                        if (Regex.IsMatch(sql, Regex.Escape(name) + @"\b", RegexOptions.IgnoreCase))
                            command.Parameters.Add(new SqliteParameter(name, TSqlFunctions.ToSqlite(p.Value)));
                    }
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        if (result == null && reader.FieldCount > 0) result = new TSqlDataAdapter().Load(reader);
                        reader.Close();
                        affected += System.Math.Max(reader.RecordsAffected, 0);
                    }
                }
            return result ?? new DataTable();
        }
        #endregion
    }
}
