using System;
using Dorvotro.DB_interface;

namespace Dorvotro.Setup
{
    /// <summary>
    /// The schema start: Db_setup ctw|lynx "DSN=..." builds or alters the site's (or the Lynx)
    /// tables from the table classes and prints the statements it ran, or the error.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] p_args)
        {
            if (p_args.Length != 2 || (p_args[0] != "ctw" && p_args[0] != "lynx"))
            {
                Console.Error.WriteLine("usage: Db_setup ctw|lynx \"DSN=<name>\"");
                return 2;
            }
            string report, error;
            bool ok = p_args[0] == "ctw"
                ? DB_struct_updater.update_ctw_db_tables(true, p_args[1], out report, out error)
                : DB_struct_updater.update_lynx_db_tables(true, p_args[1], out report, out error);
            Console.WriteLine(report ?? (p_args[0] + " tables: no change"));
            if (!ok)
            {
                Console.Error.WriteLine("error: " + error);
                return 1;
            }
            return 0;
        }
    }
}
