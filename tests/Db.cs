using System;
using System.Data;
using MySqlConnector;

namespace Sitio.Tests
{
    /// <summary>The test site's MariaDB (scripts/test starts it in RUN_DIR), for a test's own
    /// data and checks. Values go as parameters @p0, @p1 ...</summary>
    public static class Db
    {
        public static DataTable Query(string sql, params object[] values)
        {
            var run = Environment.GetEnvironmentVariable("RUN_DIR");
            using var con = new MySqlConnection($"Server={run}/mysql.sock;Protocol=Unix;User ID=root;Database=turismo");
            con.Open();
            using var cmd = new MySqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            var table = new DataTable();
            using (var reader = cmd.ExecuteReader()) table.Load(reader);
            return table;
        }

        public static object Scalar(string sql, params object[] values)
        {
            var rows = Query(sql, values).Rows;
            return rows.Count == 0 ? null : rows[0][0];
        }
    }
}
