using System;
using System.Data.Odbc;

namespace MelnoRel.Tests
{
    /// <summary>
    /// The local MariaDB through the DSN that scripts/setup.sh makes; a test database is the same
    /// DSN pointed at another database, made fresh on request.
    /// </summary>
    public static class Db
    {
        public static readonly string Dsn = Environment.GetEnvironmentVariable("MELNOREL_DSN") ?? "melnorel";

        public static string Fresh(string p_name)
        {
            string database = "melnorel_test_" + p_name;
            using (OdbcConnection connection = new OdbcConnection("DSN=" + Dsn))
            {
                connection.Open();
                foreach (string sql in new[] { "DROP DATABASE IF EXISTS " + database, "CREATE DATABASE " + database })
                    using (OdbcCommand command = new OdbcCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
            return "DSN=" + Dsn + ";Database=" + database;
        }
    }
}
