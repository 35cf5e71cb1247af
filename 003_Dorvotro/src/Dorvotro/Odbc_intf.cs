/*
 * Wraps System.Data.Odbc for the database code. Connections are opened directly, or taken from and
 * returned to a pool per connection string. SQL runs with positional '?' arguments, and errors
 * come back as a message beside a null or -1 result instead of as exceptions. Routine and trigger
 * definitions bypass OdbcCommand and go straight to the ODBC API on the connection's native
 * handle. The schema readers query information_schema of the current database and turn the rows
 * into Column_description and Db_key_description entries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Dorvotro.DB_interface;

namespace Dorvotro
{
    /// <summary>
    /// Thin layer over System.Data.Odbc: a pool of open connections keyed by connection string,
    /// queries whose '?' placeholders are bound from the arguments, and the column and key lists
    /// of a MySQL/MariaDB table that Column_manager compares with the table classes.
    /// </summary>
    public static class Odbc_intf
    {
        /// <summary>
        /// Holds idle connections, one bag per connection string. A connection sits here only
        /// between return_persistent_connection and the next get_persistent_connection that takes
        /// it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentBag<OdbcConnection>> s_pool =
            new ConcurrentDictionary<string, ConcurrentBag<OdbcConnection>>();
        /// <summary>
        /// Remembers the connection string of every connection that get_persistent_connection
        /// opened, so a returned connection can find its bag. A connection missing from this map is
        /// disposed on return rather than pooled.
        /// </summary>
        private static readonly ConcurrentDictionary<OdbcConnection, string> s_pool_keys =
            new ConcurrentDictionary<OdbcConnection, string>();

        /// <summary>
        /// Opens a fresh connection outside the pool. On failure, the half-built object is disposed
        /// and null comes back with the message.
        /// </summary>
        public static OdbcConnection db_connect(string p_connection_string, out string p_error_msg)
        {
            p_error_msg = null;
            OdbcConnection connection = new OdbcConnection(p_connection_string);
            try
            {
                connection.Open();
                return connection;
            }
            catch (Exception ex)
            {
                connection.Dispose();
                p_error_msg = ex.Message;
                return null;
            }
        }

        public static OdbcConnection get_persistent_connection(string p_connection_string, out string p_error_msg)
        {
            OdbcConnection connection;
            string pooled_key;
            ConcurrentBag<OdbcConnection> bag = s_pool.GetOrAdd(p_connection_string, key => new ConcurrentBag<OdbcConnection>());
            // Idle connections that are no longer Open are removed from the key map, disposed, and
            // skipped. A new connection is opened only when the bag holds no open one.
            while (bag.TryTake(out connection))
            {
                if (connection.State == ConnectionState.Open)
                {
                    p_error_msg = null;
                    return connection;
                }
                s_pool_keys.TryRemove(connection, out pooled_key);
                connection.Dispose();
            }
            connection = db_connect(p_connection_string, out p_error_msg);
            if (connection != null)
                s_pool_keys[connection] = p_connection_string;
            return connection;
        }

        public static void return_persistent_connection(OdbcConnection p_connection)
        {
            string key;
            if (p_connection == null)
                return;
            // A null argument is ignored. An open connection known to the key map goes back to its
            // bag; anything else, including a connection from db_connect, is disposed.
            if (p_connection.State == ConnectionState.Open && s_pool_keys.TryGetValue(p_connection, out key))
                s_pool.GetOrAdd(key, k => new ConcurrentBag<OdbcConnection>()).Add(p_connection);
            else
            {
                s_pool_keys.TryRemove(p_connection, out key);
                p_connection.Dispose();
            }
        }

        private static OdbcCommand make_command(OdbcConnection p_connection, string p_sql, object[] p_args)
        {
            OdbcCommand command = new OdbcCommand(p_sql, p_connection);
            if (p_args != null)
            {
                // ODBC binds '?' markers by position, so the parameter name does not matter and
                // the arguments must come in the order of the markers. Null is sent as SQL NULL.
                // Example: "WHERE a=? AND b=?" with (5, null) binds a to 5 and b to NULL.
                foreach (object arg in p_args)
                    command.Parameters.AddWithValue("?", arg ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>
        /// Returns the open reader, or null with p_error_msg set when the statement fails.
        /// </summary>
        public static OdbcDataReader db_query_ex(OdbcConnection p_connection, string p_sql, ref string p_error_msg, params object[] p_args)
        {
            // The command is not disposed here: the caller owns the returned reader and must
            // dispose it. p_error_msg is written only on failure.
            try
            {
                return make_command(p_connection, p_sql, p_args).ExecuteReader();
            }
            catch (Exception ex)
            {
                p_error_msg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Raw ODBC entry points used only by exec_compound_statement. Each returns an ODBC return
        /// code: 0 for success and 1 for success with information.
        /// </summary>
        [DllImport("odbc32.dll")]
        private static extern short SQLAllocHandle(short p_type, IntPtr p_input, out IntPtr p_output);
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLExecDirectW(IntPtr p_statement, string p_text, int p_length);
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLGetDiagRecW(short p_type, IntPtr p_handle, short p_record, StringBuilder p_state,
            out int p_native_error, StringBuilder p_message, short p_buffer_length, out short p_text_length);
        [DllImport("odbc32.dll")]
        private static extern short SQLFreeHandle(short p_type, IntPtr p_handle);

        /// <summary>
        /// A stored routine or trigger body holds ';'. The MariaDB driver runs it, but asking it for
        /// further results afterwards (which OdbcCommand always does) crashes the process, so such a
        /// statement is executed directly on the connection's ODBC handle.
        /// </summary>
        private static int exec_compound_statement(OdbcConnection p_connection, string p_sql, ref string p_error_msg)
        {
            const short k_handle_stmt = 3;
            // OdbcConnection exposes no public native handle, so its non-public _connectionHandle
            // field is read by reflection, and the statement handle is allocated under it.
            SafeHandle connection_handle = (SafeHandle)typeof(OdbcConnection)
                .GetField("_connectionHandle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_connection);
            IntPtr statement;
            if (SQLAllocHandle(k_handle_stmt, connection_handle.DangerousGetHandle(), out statement) != 0)
            {
                p_error_msg = "Cannot allocate an ODBC statement.";
                return -1;
            }
            try
            {
                // The length is passed in UTF-16 characters, as the wide-character call expects.
                // Success returns 0, not a row count. No arguments are bound on this path, so the
                // SQL text must be complete.
                short rc = SQLExecDirectW(statement, p_sql, p_sql.Length);
                if (rc == 0 || rc == 1)
                    return 0;
                StringBuilder state = new StringBuilder(6), message = new StringBuilder(1024);
                int native_error;
                short length;
                // Only the first diagnostic record is read. The five-character SQLSTATE plus
                // terminator fits the buffer of 6, and the text is limited by the 1024-character
                // buffer, giving for example "ERROR [42000] " followed by the driver's text.
                SQLGetDiagRecW(k_handle_stmt, statement, 1, state, out native_error, message, (short)message.Capacity, out length);
                p_error_msg = "ERROR [" + state + "] " + message;
                return -1;
            }
            finally
            {
                // The statement handle is freed whether execution succeeded or not.
                SQLFreeHandle(k_handle_stmt, statement);
            }
        }

        /// <summary>
        /// Returns the number of rows affected, or -1 with p_error_msg set when the statement fails.
        /// </summary>
        public static int db_nonquery_ex(OdbcConnection p_connection, string p_sql, ref string p_error_msg, params object[] p_args)
        {
            // Compound statements are recognised by prefix, case-insensitively, after leading
            // white space is trimmed. Other spellings, such as two spaces after CREATE or a
            // DEFINER clause, take the OdbcCommand path.
            string head = p_sql.TrimStart().ToUpperInvariant();
            if (head.StartsWith("CREATE PROCEDURE") || head.StartsWith("CREATE FUNCTION") || head.StartsWith("CREATE TRIGGER"))
                return exec_compound_statement(p_connection, p_sql, ref p_error_msg);
            try
            {
                using (OdbcCommand command = make_command(p_connection, p_sql, p_args))
                    return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                p_error_msg = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Runs without arguments. A null result means either a failure, with p_error_msg set, or
        /// an empty result set; an SQL NULL value comes back as DBNull.
        /// </summary>
        public static object db_scalar_query(OdbcConnection p_connection, string p_sql, ref string p_error_msg)
        {
            try
            {
                using (OdbcCommand command = make_command(p_connection, p_sql, null))
                    return command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                p_error_msg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Normalises an information_schema default to one form whatever the server returned.
        /// "NULL" or a null value gives null. Anything starting with current_timestamp, such as
        /// "current_timestamp()", gives "CURRENT_TIMESTAMP". A quoted literal is unquoted with
        /// doubled quotes undone, so 'it''s' gives it's.
        /// </summary>
        private static string unquote_default(object p_default)
        {
            if (p_default == null || p_default is DBNull)
                return null;
            string value = p_default.ToString();
            if (value == "NULL")
                return null;
            if (value.StartsWith("current_timestamp", StringComparison.OrdinalIgnoreCase))
                return "CURRENT_TIMESTAMP";
            if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                return value.Substring(1, value.Length - 2).Replace("''", "'");
            return value;
        }

        /// <summary>
        /// Appends the table's columns as Column_manager writes them; an empty list means the
        /// table does not exist. Returns false when the listing fails.
        /// </summary>
        public static bool get_column_list(OdbcConnection p_connection, string p_table_name, List<Column_description> p_columns)
        {
            string error = null;
            using (OdbcDataReader rdr = db_query_ex(p_connection,
                "SELECT COLUMN_NAME, DATA_TYPE, COLUMN_TYPE, IS_NULLABLE, COLUMN_DEFAULT, EXTRA, CHARACTER_MAXIMUM_LENGTH, COLLATION_NAME"
                + " FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND TABLE_NAME=? ORDER BY ORDINAL_POSITION",
                ref error, p_table_name))
            {
                // Only a failing query returns false; a table with no columns returns true and
                // leaves p_columns unchanged.
                if (rdr == null)
                    return false;
                while (rdr.Read())
                {
                    Column_description col = new Column_description();
                    string data_type = rdr.GetString(1).ToLowerInvariant();
                    string column_type = rdr.GetString(2).ToLowerInvariant();
                    // Signedness comes from COLUMN_TYPE, for example "int(10) unsigned", because
                    // DATA_TYPE holds just "int".
                    bool unsigned = column_type.Contains("unsigned");
                    col.m_name = rdr.GetString(0);
                    col.m_allow_null = rdr.GetString(3) == "YES";
                    col.m_default_value = unquote_default(rdr.GetValue(4));
                    // An auto_increment column reports that keyword as its default, replacing
                    // whatever COLUMN_DEFAULT held.
                    if (!rdr.IsDBNull(5) && rdr.GetString(5).Contains("auto_increment"))
                        col.m_default_value = "auto_increment";
                    // The length is clamped to UInt32.MaxValue before the uint cast, so a larger
                    // value cannot wrap.
                    if (!rdr.IsDBNull(6))
                        col.m_column_size = (uint)Math.Min(Convert.ToUInt64(rdr.GetValue(6)), UInt32.MaxValue);
                    switch (data_type)
                    {
                        case "int": col.m_datatype = unsigned ? Column_type.k_uint32 : Column_type.k_int32; break;
                        case "smallint": col.m_datatype = unsigned ? Column_type.k_uint16 : Column_type.k_int16; break;
                        case "bigint": col.m_datatype = unsigned ? Column_type.k_uint64 : Column_type.k_int64; break;
                        case "tinyint":
                            // Only a tinyint written as "tinyint(1)" counts as bool. "tinyint(4)"
                            // reads as k_int8, and "tinyint(3) unsigned" reads as k_uint8.
                            col.m_datatype = column_type.StartsWith("tinyint(1)") ? Column_type.k_bool
                                : unsigned ? Column_type.k_uint8 : Column_type.k_int8;
                            break;
                        case "float": col.m_datatype = Column_type.k_float; break;
                        case "decimal": col.m_datatype = Column_type.k_decimal; break;
                        case "timestamp": col.m_datatype = Column_type.k_mysql_timestamp; break;
                        case "datetime": col.m_datatype = Column_type.k_date_time; break;
                        case "date": col.m_datatype = Column_type.k_date; break;
                        case "blob": case "longblob": case "mediumblob": case "tinyblob":
                            col.m_datatype = Column_type.k_byte_array; break;
                        case "set": case "enum":
                            col.m_datatype = data_type == "set" ? Column_type.k_mysql_set : Column_type.k_mysql_enum;
                            // Cuts the type name and the brackets off the original-case
                            // COLUMN_TYPE and keeps the quoted list. Example: "enum('a','b')", 13
                            // characters long, gives Substring(5, 7) = "'a','b'".
                            col.m_set_enum_values = rdr.GetString(2).Substring(data_type.Length + 1, rdr.GetString(2).Length - data_type.Length - 2);
                            break;
                        default:
                            // Every other type maps to k_string, except a varchar whose collation
                            // ends in "_bin", which maps to k_binary_string.
                            col.m_datatype = (!rdr.IsDBNull(7) && rdr.GetString(7).EndsWith("_bin") && data_type == "varchar")
                                ? Column_type.k_binary_string : Column_type.k_string;
                            break;
                    }
                    p_columns.Add(col);
                }
            }
            return true;
        }

        private static Fk_constraint parse_fk_rule(string p_rule)
        {
            // "NO ACTION" and any rule not listed map to k_nothing.
            switch (p_rule)
            {
                case "CASCADE": return Fk_constraint.k_cascade;
                case "SET NULL": return Fk_constraint.k_set_null;
                case "RESTRICT": return Fk_constraint.k_restrict;
                default: return Fk_constraint.k_nothing;
            }
        }

        /// <summary>
        /// Appends the table's primary key, unique keys, indexes and foreign keys. An index that
        /// InnoDB made for a foreign key (same name) is folded into that key as its implicit index.
        /// </summary>
        public static bool get_db_key_list(OdbcConnection p_connection, string p_table_name, List<Db_key_description> p_keys)
        {
            string error = null;
            Dictionary<string, Db_key_description> foreign = new Dictionary<string, Db_key_description>();
            // The join with REFERENTIAL_CONSTRAINTS keeps only foreign-key rows. Ordering by
            // constraint and position lets later rows append their column, so a two-column key
            // gives "a,b". The referenced table, column and rules come from the key's first row.
            using (OdbcDataReader rdr = db_query_ex(p_connection,
                "SELECT k.CONSTRAINT_NAME, k.COLUMN_NAME, k.REFERENCED_TABLE_NAME, k.REFERENCED_COLUMN_NAME, r.UPDATE_RULE, r.DELETE_RULE"
                + " FROM information_schema.KEY_COLUMN_USAGE k JOIN information_schema.REFERENTIAL_CONSTRAINTS r"
                + " ON r.CONSTRAINT_SCHEMA=k.CONSTRAINT_SCHEMA AND r.CONSTRAINT_NAME=k.CONSTRAINT_NAME AND r.TABLE_NAME=k.TABLE_NAME"
                + " WHERE k.TABLE_SCHEMA=DATABASE() AND k.TABLE_NAME=? ORDER BY k.CONSTRAINT_NAME, k.ORDINAL_POSITION",
                ref error, p_table_name))
            {
                if (rdr == null)
                    return false;
                while (rdr.Read())
                {
                    Db_key_description key;
                    if (foreign.TryGetValue(rdr.GetString(0), out key))
                    {
                        key.m_index_columns += "," + rdr.GetString(1);
                        continue;
                    }
                    key = new Db_key_description();
                    key.m_key_name = rdr.GetString(0);
                    key.m_key_type = Db_key_type.k_foreign_key;
                    key.m_index_columns = rdr.GetString(1);
                    key.m_foreign_table = rdr.GetString(2);
                    key.m_foreign_column = rdr.GetString(3);
                    key.m_foreign_on_update = parse_fk_rule(rdr.GetString(4));
                    key.m_foreign_on_delete = parse_fk_rule(rdr.GetString(5));
                    foreign[key.m_key_name] = key;
                }
            }
            Dictionary<string, Db_key_description> indexes = new Dictionary<string, Db_key_description>();
            // The second pass reads all indexes in name and sequence order. An index named like a
            // foreign key only marks that key as having an implicit index. PRIMARY becomes the
            // primary key, NON_UNIQUE 0 becomes a unique key, and anything else becomes a plain
            // index, with columns joined as in the first pass.
            using (OdbcDataReader rdr = db_query_ex(p_connection,
                "SELECT INDEX_NAME, NON_UNIQUE, COLUMN_NAME FROM information_schema.STATISTICS"
                + " WHERE TABLE_SCHEMA=DATABASE() AND TABLE_NAME=? ORDER BY INDEX_NAME, SEQ_IN_INDEX",
                ref error, p_table_name))
            {
                // A query that cannot run returns before any key is added, so p_keys is left as it
                // was.
                if (rdr == null)
                    return false;
                while (rdr.Read())
                {
                    Db_key_description key;
                    string name = rdr.GetString(0);
                    if (foreign.TryGetValue(name, out key))
                    {
                        key.m_has_implicit_index = true;
                        continue;
                    }
                    if (indexes.TryGetValue(name, out key))
                    {
                        key.m_index_columns += "," + rdr.GetString(2);
                        continue;
                    }
                    key = new Db_key_description();
                    key.m_key_name = name;
                    key.m_index_name = name;
                    key.m_key_type = name == "PRIMARY" ? Db_key_type.k_primary_key
                        : Convert.ToInt32(rdr.GetValue(1)) == 0 ? Db_key_type.k_unique_key : Db_key_type.k_index;
                    key.m_index_columns = rdr.GetString(2);
                    indexes[name] = key;
                    p_keys.Add(key);
                }
            }
            // Foreign keys are added after all indexes.
            p_keys.AddRange(foreign.Values);
            return true;
        }
    }
}
