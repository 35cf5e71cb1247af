/*
 * Static helpers open and close an ODBC connection, run queries and statements through the
 * Odbc_intf layer, and escape string literals for SQL text. Each call reports success as 1 and
 * failure as 0, and passes results and error text back through ref parameters. query wraps the
 * returned reader in one of the Lynx_DB_query classes, and the derived class adds the overload
 * that yields the disposable wrapper.
 */
using System;
using System.Data.Odbc;

namespace Dorvotro
{
	// Lynx_odbc_intf - static utility class to connect and query Lynx odbc data base
	public class Lynx_odbc_intf_base
	{
		/// <summary>
		/// Takes the connection by value, so the caller's variable still refers to the closed
		/// object afterwards; null is ignored.
		/// </summary>
		public static void disconnect (OdbcConnection p_odbc_connection)
		{
			if (p_odbc_connection != null)
			{
				p_odbc_connection.Close();
				p_odbc_connection.Dispose();
			}
		}

		public static int connect (string p_connection_string, ref OdbcConnection p_odbc_connection, ref string p_exception_msg)
		{
			// On failure the returned connection is null and the message comes from db_connect.
			p_odbc_connection = Odbc_intf.db_connect(p_connection_string, out p_exception_msg);
			if (p_odbc_connection == null)
				return 0;
			
			// The setup statement's outcome is discarded, so connect returns 1 even if it fails.
			int l_dummy_int = 0;
			string l_dummy_str = null;
			nonquery(p_odbc_connection, "SET @@old_passwords = 0", ref l_dummy_int, ref l_dummy_str); // lynx server can run in with 323 password, but odbc can't, so we force new 41 passwords
			return 1;
		}

		public static int query (OdbcConnection p_odbc_connection, string p_sql_query, ref Lynx_DB_query_no_dispose p_query_result, ref int p_affected_rows_count, ref string p_exception_msg)
		{
			// On success the caller owns the reader through the wrapper and must call
			// manual_dispose; the wrapper constructor has already moved to the first row before
			// the affected count is read.
			OdbcDataReader l_reader = Odbc_intf.db_query_ex(p_odbc_connection, p_sql_query, ref p_exception_msg, null);
			if (l_reader == null)
				return 0;
			
			p_query_result = new Lynx_DB_query_no_dispose(l_reader);
			p_affected_rows_count = l_reader.RecordsAffected;
			return 1;
		}

		public static int nonquery (OdbcConnection p_odbc_connection, string p_sql_query, ref int p_affected_rows_count, ref string p_exception_msg)
		{
			string l_exception_msg = null;
			// Failure is judged by a message being set, not by the returned count, and
			// p_exception_msg is written only on failure.
			int l_result = Odbc_intf.db_nonquery_ex(p_odbc_connection, p_sql_query, ref l_exception_msg, null);
			if (l_exception_msg != null)
			{
				p_exception_msg = l_exception_msg;
				return 0;
			}
			p_affected_rows_count = l_result;
			return 1;
		}

		/// <summary>
		/// Puts a backslash before each backslash, double quote and single quote by cutting the
		/// string at each match, so it's becomes it\'s; a string with none is returned whole, and
		/// an empty string gives an empty result.
		/// </summary>
		public static string Quote(string str)
		{
			string quoted = null;
			char[] escape_chars = { '\\', '\"', '\'' };

			while(true)
			{
				int pos = str.IndexOfAny(escape_chars);
				if(pos < 0)
				{
					quoted += str;
					break;
				}

				quoted += str.Substring(0, pos);
				quoted += '\\';
				quoted += str[pos++];
				if(pos >= str.Length)
					break;

				str = str.Substring(pos);
			}
			return quoted;
		}
		
	}


	public class Lynx_odbc_intf : Lynx_odbc_intf_base
	{
		/// <summary>
		/// Chosen over the base overload when the caller passes a ref Lynx_DB_query, because ref
		/// arguments must match the parameter type exactly; the result can go in a using block.
		/// </summary>
		public static int query (OdbcConnection p_odbc_connection, string p_sql_query, ref Lynx_DB_query p_query_result, ref int p_affected_rows_count, ref string p_exception_msg)
		{
			OdbcDataReader l_reader = Odbc_intf.db_query_ex(p_odbc_connection, p_sql_query, ref p_exception_msg, null);
			if (l_reader == null)
				return 0;
			
			p_query_result = new Lynx_DB_query(l_reader);
			p_affected_rows_count = l_reader.RecordsAffected;
			return 1;
		}
	}
}
