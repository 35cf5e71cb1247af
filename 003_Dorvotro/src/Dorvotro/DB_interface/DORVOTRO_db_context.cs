/*
 * Runs ODBC statements and enum conversions for a database context that keeps one ODBC connection
 * string. The constructor fills every Dorvotro_db_set<X> property through reflection. The
 * non-query helpers and query_to_int_list borrow a persistent connection from Odbc_intf for each
 * call and hand it back afterwards; the overloads that take an OdbcConnection use the caller's
 * connection instead. The static enum helpers turn enum or Nullable<enum> values into Int64 or
 * into comma-separated names in the form Column_manager.gen_odbc_enum_name produces. They also
 * turn such strings back into enum values, using the name-to-value map that
 * Property_info.get_enum_type_info builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Web;
using System.Web.Script.Serialization;

namespace Dorvotro.DB_interface
{
    public class Dorvotro_db_context
    {
        /// <summary>
        /// Used by every overload that borrows its own persistent connection; the overloads taking
        /// an OdbcConnection never read it.
        /// </summary>
        public string m_odbc_connection_string = null;
        
        /// <summary>
        /// The connection string is assigned before the set properties are filled, so each set's
        /// constructor already sees a context with m_odbc_connection_string set.
        /// </summary>
        public Dorvotro_db_context
        (
            String p_config_conn_string,
            String p_odbc_connection_string

        )
        {
            m_odbc_connection_string = p_odbc_connection_string;

            // Every public instance property of type Dorvotro_db_set<X> gets a new set built with
            // this context, so derived contexts need no hand-written set setup.
            var db_set_properties = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            for (var i = 0; i < db_set_properties.Length; i++)
            {
                var db_set_property = db_set_properties[i];
                System.Type property_type = db_set_property.PropertyType;
                // Only closed Dorvotro_db_set<X> property types match; a non-generic class
                // deriving from a set is skipped.
                var isDbSet = property_type.IsGenericType && (property_type.GetGenericTypeDefinition()
                    == typeof(Dorvotro_db_set<>));

                if (isDbSet)
                {
                    // Each set type must have a public constructor taking exactly an
                    // Dorvotro_db_context; without one, theConstructor is null and Invoke throws.
                    ConstructorInfo theConstructor = property_type.GetConstructor(new Type[] { typeof(Dorvotro_db_context) });
                    db_set_property.SetValue(this, theConstructor.Invoke(new Object[] { this }), null);
                }
            }
        }


        /// <summary>
        /// Borrows a connection, runs the statement through the OdbcConnection overload, then
        /// returns the connection. If no connection is obtained, it returns false with
        /// p_rows_affected at 0 and p_error_msg as set by get_persistent_connection.
        /// </summary>
        public bool simple_non_query(String p_query, out Int32 p_rows_affected, out String p_error_msg, params Object[] p_params)
        {
            p_rows_affected = 0;

            OdbcConnection a_odbc_connection = Odbc_intf.get_persistent_connection(m_odbc_connection_string, out p_error_msg);
            if (a_odbc_connection == null)
                return false;
            
            bool retval = simple_non_query(a_odbc_connection, p_query, out p_rows_affected, p_params);

            Odbc_intf.return_persistent_connection(a_odbc_connection);

            return retval;
        }

        public bool simple_non_query(String p_query, out Int32 p_rows_affected, params Object[] p_params)
        {
            String a_error_msg;
            return simple_non_query(p_query, out p_rows_affected, out a_error_msg, p_params);
        }

        /// <summary>
        /// Success means db_nonquery_ex left the error message null or empty; p_rows_affected is
        /// copied from its return value even when an error is reported.
        /// </summary>
        public bool simple_non_query(OdbcConnection p_db, String p_query, out Int32 p_rows_affected, params Object[] p_params)
        {
            p_rows_affected = 0;

            String a_error_msg = null;
            p_rows_affected = Odbc_intf.db_nonquery_ex(p_db, p_query, ref a_error_msg, p_params);

            return String.IsNullOrEmpty(a_error_msg);
        }

        public bool simple_non_query(String p_query, params Object[] p_params)
        {
            Int32 rows_affected;
            return simple_non_query(p_query, out rows_affected, p_params);
        }


        public bool simple_non_query(String p_query)
        {
            Int32 a_rows_affected_temp;
            // The null literal binds to the params array itself, so p_params arrives as a null
            // array, not as a one-element array holding null.
            return simple_non_query(p_query, out a_rows_affected_temp, null);
        }

        public bool simple_non_query(String p_query, out String p_error_msg)
        {
            Int32 a_rows_affected_temp;
            return simple_non_query(p_query, out a_rows_affected_temp, out p_error_msg, null);
        }

        public bool simple_non_query(OdbcConnection p_db, String p_query)
        {
            Int32 a_rows_affected_temp;
            return simple_non_query(p_db, p_query, out a_rows_affected_temp, null);
        }


        /// <summary>
        /// Accepts an enum or a Nullable&lt;enum&gt; type; a Nullable with no value, or any type
        /// that is not an enum, yields null instead of throwing.
        /// </summary>
        public static Int64? get_enum_value_to_long(Type p_enum_type, Object p_enum_value)
        {
            if (p_enum_type.BaseType != typeof(System.Enum))
            {
                if (p_enum_type.IsGenericType && p_enum_type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    if (p_enum_type.GetGenericArguments()[0].BaseType == typeof(System.Enum))
                    {
                        if (p_enum_value == null)
                            return null;

                        p_enum_type = p_enum_type.GetGenericArguments()[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            // Int64-based enums are unboxed as Int64; UInt64-based enums keep their bit pattern;
            // every other underlying type is converted to Int64.
            TypeCode type_code = Type.GetTypeCode(p_enum_type);

            Int64 an_enum_value;
            if (type_code == TypeCode.Int64)
            {
                an_enum_value = (Int64)p_enum_value;
            }
            else if (type_code == TypeCode.UInt64)
            {
                // Example: a ulong-based value of 0xFFFFFFFFFFFFFFFF comes back as -1, with the
                // same 64 bits.
                an_enum_value = unchecked((Int64)Convert.ToUInt64(p_enum_value));
            }
            else
            {
                an_enum_value = Convert.ToInt64(p_enum_value);
            }

            return an_enum_value;
        }

        /// <summary>
        /// Lists the converted name of each set bit that has a member of its own. With A = 1 and B
        /// = 4, a value of 5 gives "A,B" after gen_odbc_enum_name. Zero gives "", while a non-enum
        /// type or an empty Nullable gives null. Set bits with no single-bit name are left out, and
        /// names of multi-bit members are never produced.
        /// </summary>
        public static String enum_flags_to_string(Type p_enum_type, Object p_enum_value)
        {
            if (p_enum_type.BaseType != typeof(System.Enum))
            {
                if (p_enum_type.IsGenericType && p_enum_type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    if (p_enum_type.GetGenericArguments()[0].BaseType == typeof(System.Enum))
                    {
                        if (p_enum_value == null)
                            return null;

                        p_enum_type = p_enum_type.GetGenericArguments()[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            Int64 an_enum_value = get_enum_value_to_long(p_enum_type, p_enum_value).Value;
    
            Int64 flag = 0x1;  // Initialize the flag to the least significant bit.

            String combined_enums_string = "";

            // A set bit without a name is never cleared, so in that case the early break cannot
            // fire and the loop walks all 64 positions.
            for (Int32 i = 0; i < 64; i++)
            {
                // Check for flags until you reach Zero, that indicates that there are no more flags.
                if (an_enum_value == 0)
                    break;

                // check whether this flag is set.
                if ((an_enum_value & flag) != 0)
                {
                    // Get enum value name string corresponding to this flag.   
                    String enum_name = Enum.GetName(p_enum_type, flag);
                    if (enum_name != null)
                    {
                        enum_name = Column_manager.gen_odbc_enum_name(enum_name);
                        if (!String.IsNullOrEmpty(combined_enums_string))
                            combined_enums_string += ",";
                        combined_enums_string += enum_name;
                        an_enum_value = (an_enum_value & ~flag);   //Reset the flag.
                    }
                }

                flag = flag << 1;   // Go to the next flag
            }
            
            return combined_enums_string;
        }

        // Takes an enum definition, returns the string representation of the enum value.
        public static String enum_to_string(Type p_enum_type, Object p_enum_value)
        {

            // Gives three outcomes: null for a non-enum type or a Nullable with no value, "" when
            // the value matches no member, otherwise the converted member name.
            if (p_enum_type.BaseType != typeof(System.Enum))
            {
                if (p_enum_type.IsGenericType && p_enum_type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    if (p_enum_type.GetGenericArguments()[0].BaseType == typeof(System.Enum))
                    {
                        if (p_enum_value == null)
                            return null;

                        p_enum_type = p_enum_type.GetGenericArguments()[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            // GetEnumName finds only exact members, so an OR of several flags lands on the ""
            // branch.
            String enum_name = p_enum_type.GetEnumName(p_enum_value);
            if (enum_name == null)
                return "";
            else
                return Column_manager.gen_odbc_enum_name(enum_name);
        }
        
        // Templated version with "keyword"-like syntax.
        public static String enum_to_string<T>(T p_enum_value)
        {
            // When T is Nullable<E>, an empty value boxes to null and the result is null.
            String result = enum_to_string(typeof(T), p_enum_value);
            return result;
        }

        // Templated version with "keyword"-like syntax.
        public static String enum_flags_to_string<T>(T p_enum_value)
        {
            String result = enum_flags_to_string(typeof(T), p_enum_value);
            return result;
        }

        // Takes enum type name and a string, returns an enum value from that string.
        public static T string_to_enum<T>(String p_enum_string)
        {
            // A null or empty string leaves this at 0, so the result is the enum's zero value.
            Int64 an_enum_value = 0;

            Type enum_type = typeof(T);

            if (!String.IsNullOrEmpty(p_enum_string))
            {
                Dictionary<String, Int64> prop_enum_values_map;
                Boolean prop_enum_is_flags;
                // Input names must use the form gen_odbc_enum_name produces, because the map is
                // keyed by those converted names.
                Property_info.get_enum_type_info(enum_type, out prop_enum_values_map, out prop_enum_is_flags);

                // Every recognised name is OR'ed in whether or not prop_enum_is_flags is set. For
                // example, "A,B" with A = 1 and B = 4 gives 5.
                an_enum_value = parse_enum_string(p_enum_string, prop_enum_values_map, prop_enum_is_flags);
            }

            T a_typed_enum_value = (T)Enum.ToObject(enum_type, an_enum_value);

            return a_typed_enum_value;
        }


        /// <summary>
        /// Splits on commas without trimming and ORs the mapped value of each piece. A piece
        /// missing from the map adds nothing, so " B" with its leading space is looked up as
        /// written.
        /// </summary>
        public static Int64 parse_enum_string(String p_enum_string, Dictionary<String, Int64> p_enum_values_map, Boolean p_enum_is_flags)
        {
            Int64 retval_enum_value = 0;

            if (!String.IsNullOrEmpty(p_enum_string))
            {
                String[] enum_strings;

                enum_strings = p_enum_string.Split(new char[] {','});

                for (Int32 i1 = 0; i1 < enum_strings.Length; i1++ )
                {
                    Int64 an_enum_value;
                    
                    if (p_enum_values_map.TryGetValue(enum_strings[i1], out an_enum_value))
                    {
                        retval_enum_value = retval_enum_value | an_enum_value;
                    }
                }
            }

            return retval_enum_value;
        }

        /// <summary>
        /// Returns the first column of each row, in read order, as Int32; no rows gives an empty
        /// list. It returns null when no connection is obtained, when the query reports an error,
        /// or when any first-column value is not a boxed Int32, which includes DBNull and 64-bit
        /// integers.
        /// </summary>
        public List<Int32> query_to_int_list(String p_query, out String p_error_msg)
        {
            List<Int32> retval_list = new List<Int32>();

            Boolean success = true;
            OdbcConnection a_odbc_connection = Odbc_intf.get_persistent_connection(m_odbc_connection_string, out p_error_msg);
            if (a_odbc_connection == null)
                return null;
            using (OdbcDataReader an_odbc_data_reader = Odbc_intf.db_query_ex(a_odbc_connection, p_query, ref p_error_msg))
            {
                if (!String.IsNullOrEmpty(p_error_msg))
                {
                    success = false;
                }
                else
                {
                    while (true)
                    {
                        if (!an_odbc_data_reader.Read())
                            break;

                        Object row_value = an_odbc_data_reader[0];
                        if (!(row_value is Int32))
                        {
                            // The rows collected so far are discarded; the caller gets only this
                            // message and null.
                            p_error_msg = "Query does not produce int.";
                            success = false;
                            break;
                        }

                        retval_list.Add((Int32)row_value);
                    }
                }
            }

            // This runs after the using block, so the reader is already disposed when the
            // connection is handed back.
            Odbc_intf.return_persistent_connection(a_odbc_connection);

            if (!success)
                return null;
        
            return retval_list;
        }

    } // end of class


}
