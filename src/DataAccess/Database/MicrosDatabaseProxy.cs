using System;
using System.Data;
using System.Data.Odbc;

namespace TalbeDor.DataAccess.Database
{
    /// <summary>
    /// Runs SQL statements on the MICROS database through the ODBC data source "micros". One
    /// connection is opened on the first statement and kept until Dispose; statements from several
    /// threads take turns on it.
    /// </summary>
    public class MicrosDatabaseProxy : IDisposable
    {
        private readonly OdbcConnection connection = new OdbcConnection("DSN=micros");

        /// <summary>
        /// Returns the rows of a query; a statement without a result set (an update) returns an
        /// empty table.
        /// </summary>
        public DataTable ExecuteQuery(string sql)
        {
            DataTable table = new DataTable();
            lock (connection)
            {
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                using (OdbcDataAdapter adapter = new OdbcDataAdapter(sql, connection))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
