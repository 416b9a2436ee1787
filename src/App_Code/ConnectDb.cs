using System;
using System.Data;
using Npgsql;

namespace Edu.com.Demo
{
    /// <summary>
    /// Runs the queries of the pages and of the data-layer classes against the database.
    /// </summary>
    public class ConnectDb
    {
        /// <summary>
        /// Fills a dataset with the rows of the query, in a table of the given name.
        /// </summary>
        public DataSet Fn_Populate_Datagrid(string qry, string tablename, string con)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection cn = new NpgsqlConnection(con))
            {
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(qry, cn);
                da.Fill(ds, tablename);
            }
            return ds;
        }

        /// <summary>
        /// Executes a statement and returns the number of rows it touched.
        /// </summary>
        public int Exefunc(string qry, string con)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(con))
            {
                cn.Open();
                NpgsqlCommand cmd = new NpgsqlCommand(qry, cn);
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
