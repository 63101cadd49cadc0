using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace AdvancedEsign.BLL
{
    /// <summary>
    /// The program's one way to the database. The provider and the connection string come from the
    /// "EsignDB" entry of App.config: System.Data.SqlClient and the server on a pharmacy install.
    /// </summary>
    public static class DB
    {
        #region Members
        public static DateTime CurrentDateTime;
        #endregion

        #region Methods
        /// <summary>Runs the statement(s) and returns the first result set, empty for updates and inserts.</summary>
        public static DataTable GetData(string query)
        {
            return GetData(query, new object[0]);
        }

        /// <summary>Same as GetData(query), with the values passed as the parameters @p0, @p1, ... in order.</summary>
        public static DataTable GetData(string query, params object[] values)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["EsignDB"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            using (DbCommand command = factory.CreateCommand())
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            {
                connection.ConnectionString = setting.ConnectionString;
                command.Connection = connection;
                command.CommandText = query;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = factory.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i] ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                adapter.SelectCommand = command;
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }
        #endregion
    }
}
