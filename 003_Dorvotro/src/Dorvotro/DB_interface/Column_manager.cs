/*
 * Derives MySQL column and key descriptions from a record type's public properties and their
 * attributes, compares them with the columns and keys read over ODBC, and returns one CREATE TABLE
 * or ALTER TABLE statement as text without running it. update_table drives the flow:
 * gen_columns_from_type builds the wanted lists, Odbc_intf supplies the actual ones,
 * compare_column_list and compare_key_list sort the differences into changed, removed and new
 * lists, and gen_new_odbc_columns turns those into clauses through gen_odbc_column_definition,
 * gen_odbc_drop_keys and gen_odbc_new_keys. Enum member names pass through gen_odbc_enum_name in
 * both value lists and defaults. All state travels in lists passed as arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.Odbc;

namespace Dorvotro.DB_interface
{
    /// <summary>
    /// Holds only static methods and no fields, so separate calls share nothing except the lists a
    /// caller passes between them.
    /// </summary>
    public class Column_manager
    {
        /// <summary>
        /// Appends to the caller's lists without clearing them, so entries already in p_key_list
        /// also take part in the key merge below. Each public instance property adds exactly one
        /// column, and its attributes may add several key entries. After all properties are read,
        /// multi-part keys are merged, and auto-increment columns that do not lead a key get an
        /// index of their own.
        /// </summary>
        public static void gen_columns_from_type( Type p_record_type,
                                                  List<Column_description> p_column_list,
                                                  List<Db_key_description> p_key_list,
                                                  out string p_table_name )
        {
            // Stays null when the type carries no TableAttribute; with several, the last one in
            // the returned array wins. Passing false means attributes inherited from base types
            // are not considered.
            p_table_name = null;
            object[] custom_attr_list = p_record_type.GetCustomAttributes( false );
            foreach (object attr in custom_attr_list)
            {
                TableAttribute ta = attr as TableAttribute;
                if (ta != null)
                    p_table_name = ta.Name;
            }

            // Only public instance properties become columns, in whatever order GetProperties
            // returns them; the runtime does not guarantee that order, and it fixes the column
            // order of a CREATE TABLE statement.
            foreach (PropertyInfo p_info in p_record_type.GetProperties( BindingFlags.Instance | BindingFlags.Public ))
            {
                Column_description col_desc = new Column_description();

                Type p_type = p_info.PropertyType;
                string prop_name = p_info.Name;
                object[] prop_attr_list = p_info.GetCustomAttributes( false );

                // A leading m_ is dropped, so a property m_user_id maps to column user_id, and
                // every key built below refers to that stripped name.
                if (prop_name.StartsWith( "m_" ))
                    prop_name = prop_name.Substring( 2 );
                col_desc.m_name = prop_name;

                //
                // Get all the important attributes
                //

                // column size for string types
                uint col_size = 0;

                // allow null
                bool allow_null = true;

                // text, longtext, mediumtext, longblob columns
                bool is_text = false;
                bool is_longtext = false;
                bool is_mediumtext = false;
                bool is_longblob = false;

                // no default value
                bool no_default_attr_seen = false;

                // binary string - BINARY attribute present
                bool is_bin_str = false;

                // timestamp attribute present - the column becomes a mysql timestamp column
                bool time_stamp_auto_update = false;

                // true-false column that should have an enum with 0 = false, 1 = true
                bool bool_is_enum = false;

                // mysql date column - return a date and not a time when creating/updating column
                bool db_date_column = false;

                // default value and auto increment flag
                object def_value = null;
                // Set by a KeyAttribute or IndexAttribute below; it becomes the auto_increment
                // marker only in the int, uint and ushort branches and has no effect for other
                // types.
                bool auto_inc = false;

                // create key descriptions for any key attributes found in this attribute's list
                Db_key_description pk_key = null;
                Db_key_description fk_key = null;
                Db_key_description key = null;

                //
                // And add the key attributes
                //
                foreach (object attr in prop_attr_list)
                {
                    // MaximumLength is read only by the string branch, where it becomes the
                    // VARCHAR length unless a text size attribute overrides it; without
                    // StringLength the size stays 0, which gen_odbc_column_definition writes as
                    // TEXT.
                    StringLengthAttribute sla = attr as StringLengthAttribute;
                    if (sla != null)
                    {
                        col_size = sla.MaximumLength;
                    }

                    // If a property carries more than one text size attribute, the string branch
                    // checks Text, then LongText, then MediumText, so Text wins.
                    TextAttribute ta = attr as TextAttribute;
                    if (ta != null)
                    {
                        is_text = true;
                    }

                    LongTextAttribute lta = attr as LongTextAttribute;
                    if (lta != null)
                    {
                        is_longtext = true;
                    }

                    MediumTextAttribute mta = attr as MediumTextAttribute;
                    if (mta != null)
                    {
                        is_mediumtext = true;
                    }

                    // Read only by the byte[] branch, which otherwise uses the BLOB size.
                    LongBlobAttribute lba = attr as LongBlobAttribute;
                    if (lba != null)
                    {
                        is_longblob = true;
                    }

                    // Clearing allow_null only matters for string and byte[] properties; every
                    // other recognised type sets allow_null itself from whether it is a Nullable
                    // type, overriding this.
                    RequiredAttribute ra = attr as RequiredAttribute;
                    if (ra != null)
                    {
                        allow_null = false;
                    }

                    BinaryAttribute bina = attr as BinaryAttribute;
                    if (bina != null)
                    {
                        is_bin_str = true;
                    }

                    // The default is kept as an object. The numeric and string branches read it
                    // with 'as string', so a non-string value there, such as DefaultValue(5),
                    // leaves the column with no default and also skips the implied one. The bool
                    // branch casts it to bool, and the enum branches compare its type with the
                    // enum.
                    DefaultValueAttribute da = attr as DefaultValueAttribute;
                    if (da != null)
                    {
                        def_value = da.Default;
                    }

                    // Suppresses the implied defaults the branches below would otherwise add (0,
                    // the empty string, the zero datetime, the first enum name or the empty set);
                    // an explicit DefaultValue still applies.
                    NoDefaultAttribute nsa = attr as NoDefaultAttribute;
                    if ( nsa != null )
                    {
                        no_default_attr_seen = true;
                    }

                    // Read only by the DateTime and DateTime? branches, and there only when the
                    // default is not CURRENT_TIMESTAMP; it makes the column TIMESTAMP instead of
                    // DATETIME or DATE.
                    TimestampAttribute ts = attr as TimestampAttribute;
                    if ( ts != null )
                    {
                        time_stamp_auto_update = true;
                    }

                    // Takes effect only when no Timestamp attribute is present, giving a DATE
                    // column.
                    DateAttribute dba = attr as DateAttribute;
                    if ( dba != null )
                    {
                        db_date_column = true;
                    }

                    // Read only by the bool branch.
                    BoolIsEnumAttribute beat = attr as BoolIsEnumAttribute;
                    if ( beat != null )
                    {
                        bool_is_enum = true;
                    }

                    // Order 0 means a single-column primary key: its column list is filled now and
                    // the key is named PRIMARY. A positive Order marks one part of a composite
                    // primary key: m_key_name holds the column name for now and m_index_columns is
                    // not set, so the merge loop after the property loop can collect the parts in
                    // Order sequence.
                    KeyAttribute ka = attr as KeyAttribute;
                    if (ka != null)
                    {
                        pk_key = new Db_key_description();                        
                        pk_key.m_key_type = Db_key_type.k_primary_key;
                        // For a single-column key the attribute's implicit_auto_increment()
                        // decides auto increment; for a composite part its AutoIncrement flag
                        // decides.
                        if (ka.Order == 0)
                        {
                            pk_key.m_key_name = "PRIMARY";
                            pk_key.m_index_columns = prop_name;
                            if (ka.implicit_auto_increment())
                            {
                                auto_inc = true;
                            }
                        }
                        else
                        {
                            pk_key.m_key_name = prop_name;
                            if (ka.AutoIncrement)
                            {
                                auto_inc = true;
                            }
                        }
                        // Both paths share the index name PRIMARY, which is the name the merge
                        // loop groups composite parts by.
                        pk_key.m_index_name = "PRIMARY";
                        pk_key.m_index_order = ka.Order;
                        
                        p_key_list.Add( pk_key );
                    }

                    // A foreign key always covers just this property's column and is named by the
                    // attribute; its table, column and update and delete actions are copied for
                    // compare_key_list and gen_odbc_new_keys.
                    ForeignKeyAttribute fka = attr as ForeignKeyAttribute;
                    if (fka != null)
                    {
                        fk_key = new Db_key_description();
                        fk_key.m_key_name = fka.Name;
                        fk_key.m_key_type = Db_key_type.k_foreign_key;
                        fk_key.m_index_columns = prop_name;
                        fk_key.m_foreign_table = fka.table;
                        fk_key.m_foreign_column = fka.column;
                        fk_key.m_foreign_on_update = fka.on_update;
                        fk_key.m_foreign_on_delete = fka.on_delete;
                        p_key_list.Add( fk_key );
                    }

                    IndexAttribute ia = attr as IndexAttribute;
                    if (ia != null)
                    {
                        key = new Db_key_description();

                        // For an index part the key name starts as the column name; the index name
                        // from the attribute is what the merge and the SQL generators use when it
                        // is set.
                        key.m_key_name = prop_name;
                        if ( ia.is_unique )
                        {
                            key.m_key_type = Db_key_type.k_unique_key;
                        }
                        else
                        {
                            key.m_key_type = Db_key_type.k_index;
                        }
                        // A negative or zero Order fills the column list here. Positive orders get
                        // their column list in the merge loop. m_key_name holds the column name so
                        // that the merge can collect it.
                        if (ia.Order <= 0)
                        {
                            key.m_index_columns = prop_name;
                        }

                        // Parts of one multi-column index must share this name; when it is null or
                        // empty, gen_odbc_new_keys and gen_odbc_drop_keys fall back to m_key_name.
                        key.m_index_name = ia.Name;
                        key.m_index_order = ia.Order;
                        // An auto-increment index gives the column the auto_increment marker, in
                        // the same types as an auto-increment primary key does.
                        if (ia.AutoIncrement)
                        {
                            auto_inc = true;
                        }
                        p_key_list.Add( key );
                    }
                }

                //
                // Analyze and create column object
                //
                if (p_type == typeof( int ))
                {
                    // Precedence for non-nullable integers: an explicit string default, then no
                    // default when NoDefault is set, then the auto_increment marker for
                    // auto-increment columns, else "0". For example, an int id whose Key attribute
                    // reports implicit auto increment ends as "id INTEGER NOT NULL
                    // auto_increment".
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        if (auto_inc)
                        {
                            col_desc.m_default_value = "auto_increment";
                        }
                        else
                        {
                            col_desc.m_default_value = "0";
                        }
                    }
                    col_desc.m_datatype = Column_type.k_int32;
                    // Forced, so a plain int column is NOT NULL even without Required, while int?
                    // below is always NULL.
                    allow_null = false;
                }
                else if (p_type == typeof( int? ))
                {
                    // Nullable integers take only an explicit default; none is implied.
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    col_desc.m_datatype = Column_type.k_int32;
                    allow_null = true;
                }
                else if (p_type == typeof( uint )
                         || p_type == typeof( UInt32 ))
                {
                    // Same rules as int, but the type becomes INTEGER UNSIGNED.
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        if (auto_inc)
                        {
                            col_desc.m_default_value = "auto_increment";
                        }
                        else
                        {
                            col_desc.m_default_value = "0";
                        }
                    }
                    col_desc.m_datatype = Column_type.k_uint32;
                    allow_null = false;
                }
                else if (p_type == typeof( uint? ))
                {
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    col_desc.m_datatype = Column_type.k_uint32;
                    allow_null = true;
                }
                else if (p_type == typeof( byte )
                    || p_type == typeof( Byte ))
                {
                    // byte, sbyte, float, long, ulong and short have no auto-increment case, so an
                    // auto-increment key on them still yields the default "0".
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        col_desc.m_default_value = "0";
                    }
                    col_desc.m_datatype = Column_type.k_uint8;
                    allow_null = false;
                }
                else if (p_type == typeof( byte? ))
                {
                    // A DefaultValue on a byte? or sbyte? property is not read here.
                    col_desc.m_datatype = Column_type.k_uint8;
                    allow_null = true;
                }
                else if (p_type == typeof( sbyte ))
                {
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        col_desc.m_default_value = "0";
                    }
                    col_desc.m_datatype = Column_type.k_int8;
                    allow_null = false;
                }
                else if (p_type == typeof( sbyte? ))
                {
                    col_desc.m_datatype = Column_type.k_int8;
                    allow_null = true;
                }
                else if (p_type == typeof( float ))
                {
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        col_desc.m_default_value = "0";
                    }
                    // The "0" default is quoted later by gen_odbc_column_definition, giving FLOAT
                    // ... DEFAULT '0'.
                    col_desc.m_datatype = Column_type.k_float;
                    allow_null = false;
                }
                else if (p_type == typeof( float? ))
                {
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    col_desc.m_datatype = Column_type.k_float;
                    allow_null = true;
                }
                else if (p_type == typeof( string ))
                {
                    // Only Required strings get the implied empty default; a nullable string
                    // without DefaultValue has none. compare_column_list treats an empty wanted
                    // default and a missing actual one as equal for strings.
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if ( !allow_null && !no_default_attr_seen )
                    {
                        col_desc.m_default_value = "";
                    }
                    // Sizes chosen here map one to one onto types in gen_odbc_column_definition:
                    // 65535 gives TEXT, 4294967295 LONGTEXT, 16777215 MEDIUMTEXT, and for example
                    // StringLength 64 gives VARCHAR(64).
                    if (is_text)
                    {
                        col_desc.m_column_size = UInt16.MaxValue;
                    }
                    else if (is_longtext)
                    {
                        col_desc.m_column_size = UInt32.MaxValue;
                    }
                    else if (is_mediumtext)
                    {
                        col_desc.m_column_size = 16777215;
                    }
                    else
                    {
                        col_desc.m_column_size = col_size;
                    }
                    // A Binary string is always written as VARCHAR with the stored size plus
                    // BINARY, so a text size attribute on it only changes the length.
                    if (is_bin_str)
                    {
                        col_desc.m_datatype = Column_type.k_binary_string;
                    }
                    else
                    {
                        col_desc.m_datatype = Column_type.k_string;
                    }
                }                
                else if (p_type == typeof( DateTime ))
                {
                    // A string default of exactly CURRENT_TIMESTAMP, compared case-sensitively,
                    // makes the column a TIMESTAMP that gen_odbc_column_definition writes with ON
                    // UPDATE CURRENT_TIMESTAMP; the Timestamp and Date attributes are then not
                    // consulted.
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    if (col_desc.m_default_value == "CURRENT_TIMESTAMP")
                    {
                        col_desc.m_datatype = Column_type.k_mysql_timestamp;
                    }
                    else
                    {
                        // Any other non-nullable DateTime without an explicit string default is
                        // given the all-zero datetime literal as its default, unless NoDefault is
                        // set.
                        if (!no_default_attr_seen && col_desc.m_default_value == null)
                        {
                            col_desc.m_default_value = "0000-00-00 00:00:00";
                        }
                        // The default chosen above is kept; the attributes only pick the type,
                        // with Timestamp taking precedence over Date.
                        if (time_stamp_auto_update)
                        {
                            col_desc.m_datatype = Column_type.k_mysql_timestamp;
                        }
                        else if ( db_date_column )
                        {
                            col_desc.m_datatype = Column_type.k_date;
                        }
                        else
                        {
                            col_desc.m_datatype = Column_type.k_date_time;
                        }
                    }
                    // Non-nullable DateTime is NOT NULL regardless of Required.
                    allow_null = false;
                }
                else if (p_type == typeof( DateTime? ))
                {
                    // DateTime? ignores DefaultValue and NoDefault; only the column type is chosen
                    // here, and the column is nullable.
                    if (time_stamp_auto_update)
                    {
                        col_desc.m_datatype = Column_type.k_mysql_timestamp;
                    }
                    else if ( db_date_column )
                    {
                        col_desc.m_datatype = Column_type.k_date;
                    }
                    else
                    {
                        col_desc.m_datatype = Column_type.k_date_time;
                    }
                    allow_null = true;
                }
                else if ( p_type == typeof( bool )
                          || p_type == typeof( Boolean ))
                {
                    // Only DefaultValue(true) produces a default, "1"; DefaultValue(false) or none
                    // leaves no DEFAULT clause. A DefaultValue whose value is not a bool makes
                    // this cast throw InvalidCastException.
                    if ( def_value != null )
                    {
                        if ( (bool)def_value == true )
                            col_desc.m_default_value = "1";
                    }
                    // As an enum the column is ENUM('1') and nullable, so it holds either '1' or
                    // NULL; a true default becomes DEFAULT '1', because enum defaults are quoted.
                    if (bool_is_enum)
                    {
                        col_desc.m_datatype = Column_type.k_mysql_enum;
                        col_desc.m_set_enum_values = "'1'";
                        allow_null = true;
                    }
                    else
                    {
                        // A plain bool is written as BOOLEAN NOT NULL, with DEFAULT 1 when the
                        // default is true.
                        col_desc.m_datatype = Column_type.k_bool;
                        allow_null = false;
                    }
                }
                else if ( p_type.BaseType == typeof( Enum ) )
                {
                    // An enum type's BaseType is System.Enum, which is how it is recognised here;
                    // analyze_enum_column sets the type, the value list and the default.
                    analyze_enum_column( p_type, def_value, no_default_attr_seen, col_desc );
                    allow_null = false;
                }
                else if ( p_type.IsGenericType
                          && p_type.GetGenericTypeDefinition() == typeof( Nullable<> ) 
                          && p_type.GetGenericArguments()[0].BaseType == typeof( Enum ) )
                {
                    // The value list comes from the underlying enum type, then any default the
                    // analysis produced is discarded, so a nullable enum column gets no default.
                    analyze_enum_column( p_type.GetGenericArguments()[0], def_value, no_default_attr_seen, col_desc );
                    col_desc.m_default_value = null;
                    allow_null = true;
                }
                else if ( p_type == typeof( byte[] ) )
                {
                    // byte[] keeps the nullability from Required, unlike the value types above,
                    // and no default is read; LongBlob gives LONGBLOB, anything else BLOB.
                    col_desc.m_datatype = Column_type.k_byte_array;
                    if (is_longblob)
                    {
                        col_desc.m_column_size = UInt32.MaxValue;
                    }
                    else
                    {
                        col_desc.m_column_size = UInt16.MaxValue;
                    }
                }
                else if (p_type == typeof( long ))
                {
                    // long, ulong and short follow the byte pattern: an explicit string default,
                    // else "0" unless NoDefault is set, and always NOT NULL.
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        col_desc.m_default_value = "0";
                    }
                    col_desc.m_datatype = Column_type.k_int64;
                    allow_null = false;
                }
                else if (p_type == typeof( ulong ))
                {
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        col_desc.m_default_value = "0";
                    }
                    col_desc.m_datatype = Column_type.k_uint64;
                    allow_null = false;
                }
                else if (p_type == typeof( short ))
                {
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        col_desc.m_default_value = "0";
                    }
                    col_desc.m_datatype = Column_type.k_int16;
                    allow_null = false;
                }
                else if (p_type == typeof( ushort ))
                {
                    // ushort is the third type, with int and uint, that turns an auto-increment
                    // key into the auto_increment marker.
                    if (def_value != null)
                    {
                        col_desc.m_default_value = def_value as string;
                    }
                    else if (!no_default_attr_seen)
                    {
                        if (auto_inc)
                        {
                            col_desc.m_default_value = "auto_increment";
                        }
                        else
                        {
                            col_desc.m_default_value = "0";
                        }
                    }
                    col_desc.m_datatype = Column_type.k_uint16;
                    allow_null = false;
                }
                // A property of any other type matches no branch; it still adds a column whose
                // nullability comes from Required alone and whose type and default this method
                // does not set.
                col_desc.m_allow_null = allow_null;

                p_column_list.Add( col_desc );
            } // Done iterating through properties

            //
            // Merge the key descriptions with a search order above 0 that share
            // an index name into one multi-column key
            //
            for (int i = 0; i < p_key_list.Count; i++)
            {
                // Only keys with a positive order take part, and the first entry of a group the
                // loop reaches becomes the merged key. For example, [Index("ix", Order 1)] on a
                // and a unique [Index("ix", Order 2)] on b give two entries; at a's entry the
                // search finds order 1 at j == i, sets columns "a" and renames the key "ix", then
                // finds order 2, appends ",b", makes the key unique and removes b's entry.
                if (p_key_list[i].m_index_order > 0)
                {
                    Db_key_description kd = p_key_list[i];

                    // Search for each following order of the same-named index and
                    // append its column to this key
                    string name = kd.m_index_name;
                    // The search always starts at order 1 and stops at the first order it cannot
                    // find, so orders must run 1, 2, 3 without gaps; a part whose order is never
                    // reached stays a separate entry with its column name as key name and no
                    // column list set by this method.
                    int order = 1;
                    bool found_key = true;
                    while (found_key)
                    {
                        found_key = false;
                        // Starting at i rather than 0 is enough, because any earlier entry of the
                        // same group would already have merged this one away.
                        for (int j = i; j < p_key_list.Count; j++)
                        {
                            if (p_key_list[j].m_index_name == name 
                                && p_key_list[j].m_index_order == order)
                            {
                                // Columns are listed in Order sequence, not property order: order
                                // 1 starts the list, and each later part appends a comma and its
                                // name.
                                if (order == 1)
                                {
                                    kd.m_index_columns = p_key_list[j].m_key_name;
                                }
                                else
                                {
                                    kd.m_index_columns = kd.m_index_columns + "," + p_key_list[j].m_key_name;
                                }
                                if (i != j)
                                {
                                    // A plain index becomes unique when any later part is unique;
                                    // a primary key or an already unique first part keeps its
                                    // type.
                                    if (kd.m_key_type == Db_key_type.k_index
                                        && p_key_list[j].m_key_type == Db_key_type.k_unique_key)
                                    {
                                        kd.m_key_type = Db_key_type.k_unique_key;
                                    }
                                    // Removing shifts the later entries, which does no harm
                                    // because the break restarts the scan at i for the next order.
                                    p_key_list.RemoveAt( j );
                                }
                                else
                                {
                                    // When the part found is kd itself, its key name switches from
                                    // the column name to the shared index name.
                                    kd.m_key_name = name;
                                }
                                order++;
                                found_key = true;
                                break;
                            }
                        }
                    }
                    // Names a composite primary key PRIMARY even when kd's own order was never
                    // reached in the search.
                    if (name == "PRIMARY")
                    {
                        kd.m_key_name = "PRIMARY";
                    }
                }
                
            }

            // InnoDB takes an auto-increment column only as the first column of a key. One that
            // stands later in a multi-column key gets a plain index of its own.
            foreach (Column_description col in p_column_list)
            {
                // Only int, uint and ushort columns can carry the auto_increment marker. A column
                // that leads any key, as id does in PRIMARY KEY (id) or (id,site), is skipped;
                // with a key (site,id), an auto-increment id gets an extra index named id on (id),
                // which has no index name and is therefore written under its key name.
                if (col.m_default_value != "auto_increment"
                    || p_key_list.Exists( k => k.m_index_columns != null && k.m_index_columns.Split( ',' )[0] == col.m_name ))
                    continue;
                Db_key_description auto_key = new Db_key_description();
                auto_key.m_key_name = col.m_name;
                auto_key.m_key_type = Db_key_type.k_index;
                auto_key.m_index_columns = col.m_name;
                auto_key.m_index_order = -1;
                p_key_list.Add( auto_key );
            }
        }

        /// <summary>
        /// This reads the underlying value of an enum member as a long. Int64-based enums are
        /// unboxed as long and every other enum is converted from its own type. Callers cast the
        /// result to ulong for the bit tests.
        /// </summary>
        public static long get_enum_value( Array p_enum_values, int p_index, TypeCode p_enum_int_type )
        {
            long enum_value;
            // Unboxing a boxed enum directly to long succeeds only when its underlying type is
            // Int64, so other types go through Convert.ToInt64, which throws OverflowException for
            // a UInt64 member above Int64.MaxValue. A negative member such as -1 comes back as -1,
            // which the callers' ulong cast turns into all bits set.
            if ( p_enum_int_type == TypeCode.Int64 )
            {
                enum_value = (long)p_enum_values.GetValue( p_index );
            }
            else
            {
                enum_value = Convert.ToInt64( p_enum_values.GetValue( p_index ) );
            }
            return enum_value;
        }

        /// <summary>
        /// Turns an enum type into an ENUM column, or a SET column when the type has [Flags], and
        /// fills m_set_enum_values and m_default_value using the name form from gen_odbc_enum_name.
        /// GetEnumNames orders members by their unsigned value rather than by declaration order, so
        /// the first name below is the one with the smallest value.
        /// </summary>
        private static void analyze_enum_column( Type p_prop_type, 
                                                 Object p_default_value,
                                                 bool p_no_default_attr_seen,
                                                 Column_description p_col_desc )
        {
            string default_value_string;

            //
            // Figure out if there's a flags attribute on this enum
            //
            bool flags_enum = false;
            // Only attributes declared on the enum type itself are checked; FlagsAttribute is what
            // makes the column a SET.
            object[] prop_attr_list = p_prop_type.GetCustomAttributes( false );
            foreach ( object attr in prop_attr_list )
            {
                FlagsAttribute fa = attr as FlagsAttribute;
                if ( fa != null )
                {
                    flags_enum = true;
                }
            }

            string[] enum_names = p_prop_type.GetEnumNames();
            Array enum_values = p_prop_type.GetEnumValues();
            // For an enum type this is the type code of its underlying integer type, which
            // get_enum_value uses to choose how it reads each value.
            TypeCode enum_int_type = Type.GetTypeCode( p_prop_type );

            //
            // Figure out if there's a default value assigned to this enum
            //
            ulong max_value_seen = 0;
            if (p_default_value != null)
            {
                // A default of any other type, such as a string or an int, is ignored, and no
                // default is assigned here, not even the implied one in the else branch.
                if (p_default_value.GetType() == p_prop_type)
                {
                    // For a named value ToString gives the member name, e.g. k_read, which is then
                    // matched against the names.
                    default_value_string = p_default_value.ToString();
                    if (flags_enum)
                    {
                        int i;
                        for (i = 0; i < enum_names.Length; i++)
                        {
                            if (default_value_string == enum_names[i])
                            {
                                ulong flag_value = (ulong)get_enum_value( enum_values, i, enum_int_type );
                                // v & (v - 1) clears the lowest set bit, so it is non-zero only
                                // when two or more bits are set: for v = 3, 3 & 2 = 2 marks a
                                // combination, while for v = 2, 2 & 1 = 0 marks a single flag.
                                if ( flag_value != 0 && (flag_value & (flag_value - 1)) != 0 )
                                {
                                    // The combination's bits are kept for the listing loop below,
                                    // which builds the default from the single flags they contain
                                    // instead of from the combination's own name.
                                    max_value_seen = (ulong)flag_value;
                                }
                                break;
                            }
                        }
                    }
                    // A plain enum default or a single-flag default keeps its converted name as
                    // the default, e.g. k_high becomes high.
                    if ( max_value_seen == 0 )
                    {
                        default_value_string = gen_odbc_enum_name( default_value_string );
                        p_col_desc.m_default_value = default_value_string;
                    }
                }
            }
            else
            {
                if (p_no_default_attr_seen)
                {
                    // NoDefault leaves the column without a default.
                    p_col_desc.m_default_value = null;
                }
                else if ( flags_enum )
                {
                    // A SET without DefaultValue defaults to the empty set, which is written later
                    // as DEFAULT ''.
                    p_col_desc.m_default_value = "";
                }
                else
                {
                    // A plain ENUM without DefaultValue defaults to its first name, e.g. enum {
                    // k_low = 0, k_high = 1 } gives low; an enum with no members makes this index
                    // throw IndexOutOfRangeException.
                    p_col_desc.m_default_value = gen_odbc_enum_name( enum_names[0] );
                }
            }

            if ( flags_enum )
            {
                p_col_desc.m_datatype = Column_type.k_mysql_set;
            }
            else
            {
                p_col_desc.m_datatype = Column_type.k_mysql_enum;
            }

            // Example for [Flags] enum { k_read = 1, k_write = 2, k_all = 3 } with
            // DefaultValue(k_all): above, k_all set max_value_seen to 3; here read and write are
            // listed and both share bits with 3, so the default grows to "read,write", while
            // k_all, having two bits, is left out of the list.
            List<string> enum_list = new List<string>();
            for ( int i = 0; i < enum_names.Length; i++ )
            {
                string enum_value = gen_odbc_enum_name( enum_names[i] );
                if ( flags_enum )
                {
                    ulong flag_value = (ulong)get_enum_value( enum_values, i, enum_int_type );
                    // A SET lists only single-bit members; zero and combined members are left out
                    // of its definition.
                    if ( flag_value != 0 && (flag_value & (flag_value - 1)) == 0 )
                    {
                        enum_list.Add( "'" + enum_value + "'" );
                        if ( (flag_value & max_value_seen) != 0 )
                        {
                            // The first matching name replaces a null or empty default, such as
                            // the empty set assigned above, and later names are joined with
                            // commas.
                            if (String.IsNullOrEmpty( p_col_desc.m_default_value ))
                            {
                                p_col_desc.m_default_value = enum_value;
                            }
                            else
                            {
                                p_col_desc.m_default_value = p_col_desc.m_default_value + "," + enum_value;
                            }
                        }
                    }
                }
                else
                {
                    enum_list.Add( "'" + enum_value + "'" );
                }
            }
            
            // Each name is quoted, giving e.g. 'read','write', ready to sit inside SET(...) or
            // ENUM(...).
            p_col_desc.m_set_enum_values = string.Join( ",", enum_list );
        }

        public static string gen_odbc_enum_name( string p_enum_name )
        {
            // Only the first double underscore is replaced, and only when it is not at the very
            // start: k_utf8__bin gives utf8-bin, a__b__c gives a-b__c, and __x stays unchanged.
            string formatted_name = p_enum_name;

            // Remove the k_ from the enum names for mysql column definitions
            if (formatted_name.StartsWith( "k_" ))
            {
                formatted_name = formatted_name.Substring( 2 );
            }

            // Replace __ with a - in the enum names for mysql column definitions
            int double_underscore = formatted_name.IndexOf( "__" );
            if (double_underscore > 0)
            {
                formatted_name = formatted_name.Substring( 0, double_underscore ) + '-' + formatted_name.Substring( double_underscore + 2 );
            }

            return formatted_name;
        }

        private static void compare_column_list( List<Column_description> p_wanted_columns,
                                                 List<Column_description> p_actual_columns,
                                                 List<Column_description> p_changed_columns,
                                                 List<Column_description> p_removed_columns,
                                                 List<Column_description> p_new_columns )
        {
            // Pairs each wanted column with the first actual column whose name matches ignoring
            // case, and files it as changed when a difference below is found or as new when
            // nothing matches. Actual columns left unclaimed, tracked by index in this array, are
            // filed as removed. The changed and new lists receive wanted descriptions and the
            // removed list actual ones, which is what gen_new_odbc_columns needs for CHANGE, ADD
            // and DROP.
            bool[] actual_col_used = new bool[p_actual_columns.Count];
            for (int i = 0; i < p_wanted_columns.Count; i++)
            {
                Column_description w_col = p_wanted_columns[i];
                Column_description a_col = null;

                // search for the particular column
                for (int j = 0; j < p_actual_columns.Count; j++)
                {
                    if (String.Equals( w_col.m_name, p_actual_columns[j].m_name, StringComparison.OrdinalIgnoreCase ))
                    {
                        actual_col_used[j] = true;
                        a_col = p_actual_columns[j];
                        break;
                    }
                }

                if (a_col != null)
                {
                    // we found a match so compare the two descriptions
                    bool changed_column = false;
                    // Checks run in a fixed order and stop at the first difference. Sizes take
                    // part only for string and binary string columns, and value lists only for SET
                    // and ENUM columns.
                    if ( w_col.m_datatype != a_col.m_datatype )
                    {
                        changed_column = true;
                    }
                    else if ( w_col.m_allow_null != a_col.m_allow_null )
                    {
                        changed_column = true;
                    }
                    else if ( w_col.m_datatype == Column_type.k_mysql_set && (w_col.m_set_enum_values != a_col.m_set_enum_values) )
                    {
                        changed_column = true;
                    }
                    else if ( w_col.m_datatype == Column_type.k_mysql_enum && (w_col.m_set_enum_values != a_col.m_set_enum_values) )
                    {
                        changed_column = true;
                    }
                    else if ( w_col.m_datatype == Column_type.k_string && (w_col.m_column_size != a_col.m_column_size) )
                    {
                        changed_column = true;
                    }
                    else if ( w_col.m_datatype == Column_type.k_binary_string && (w_col.m_column_size != a_col.m_column_size) )
                    {
                        changed_column = true;
                    }
                    else if (w_col.m_default_value != a_col.m_default_value)
                    {
                        // do nothing if the wanted default value is an empty string and there isn't one assigned
                        // in the actual column
                        if ( !( (w_col.m_datatype == Column_type.k_string || w_col.m_datatype == Column_type.k_binary_string)
                                 && a_col.m_default_value == null
                                 && String.IsNullOrEmpty( w_col.m_default_value )
                                 ) )
                        {
                            // Any other default difference counts, compared as exact strings, so
                            // for instance "0" against null differs for an int column.
                            changed_column = true;
                        }
                    }

                    if ( changed_column )
                    {
                        // The wanted description is stored, so CHANGE COLUMN uses the wanted name
                        // and definition.
                        p_changed_columns.Add( w_col );
                    }
                }
                else
                {
                    // new column found
                    p_new_columns.Add( w_col );
                }
            }

            // Unclaimed actual columns, such as a column with no matching property, become DROP
            // COLUMN clauses.
            for (int i = 0; i < actual_col_used.Length; i++)
            {
                if (actual_col_used[i] == false)
                {
                    p_removed_columns.Add( p_actual_columns[i] );
                }
            }
        }

        // Make sure to remove any auto added keys before calling this function
        public static void compare_key_list( List<Db_key_description> p_wanted_keys,
                                             List<Db_key_description> p_actual_keys,
                                             List<Db_key_description> p_changed_keys,
                                             List<Db_key_description> p_removed_keys,
                                             List<Db_key_description> p_new_keys )
        {
            // As with columns, keys are paired and unclaimed actual keys are filed as removed. A
            // wanted key matches the first actual key that either has the same name and type or,
            // for plain and unique indexes, is named like the wanted index name. All three tests
            // run on each actual key in turn, so an earlier index-name match wins over a later
            // exact match.
            bool[] actual_seen = new bool[p_actual_keys.Count];

            // Look for changed or new wanted keys in the actual key list
            for (int i = 0; i < p_wanted_keys.Count; i++)
            {
                Db_key_description w_key = p_wanted_keys[i];
                Db_key_description a_key = null;

                // Look for an exact match on name and type
                for (int j = 0; j < p_actual_keys.Count; j++)
                {
                    if ( p_actual_keys[j].m_key_name == w_key.m_key_name
                         && p_actual_keys[j].m_key_type == w_key.m_key_type )
                    {
                        actual_seen[j] = true;
                        a_key = p_actual_keys[j];
                        break;
                    }
                    // Then if not found, look for the keys with differing names but equal index names
                    if ( w_key.m_key_type == Db_key_type.k_index 
                         && p_actual_keys[j].m_key_type == Db_key_type.k_index
                         && p_actual_keys[j].m_key_name == w_key.m_index_name )
                    {
                        actual_seen[j] = true;
                        a_key = p_actual_keys[j];
                        break;
                    }
                    // Then if not found, look for the keys with differing names but equal index names for unique keys
                    if ( w_key.m_key_type == Db_key_type.k_unique_key
                         && p_actual_keys[j].m_key_type == Db_key_type.k_unique_key
                         && p_actual_keys[j].m_key_name == w_key.m_index_name )
                    {
                        actual_seen[j] = true;
                        a_key = p_actual_keys[j];
                        break;
                    }

                }

                
                // A matched key counts as changed when its column list differs as an exact string,
                // e.g. "a,b" against "b,a", or, for a foreign key, when the referenced table
                // differs ignoring case or when the column or either action differs.
                if (a_key != null)
                {
                    // A key matched
                    bool changed_key = false;

                    if ( w_key.m_key_type != a_key.m_key_type )
                    {
                        changed_key = true;
                    }
                    else if ( w_key.m_key_type == Db_key_type.k_primary_key )
                    {
                        if ( w_key.m_index_columns != a_key.m_index_columns )
                        {
                            changed_key = true;
                        }
                    }
                    else if ( w_key.m_key_type == Db_key_type.k_unique_key )
                    {
                        if ( w_key.m_index_columns != a_key.m_index_columns )
                        {
                            changed_key = true;
                        }
                    }
                    else if ( w_key.m_key_type == Db_key_type.k_index )
                    {
                        if ( w_key.m_index_columns != a_key.m_index_columns )
                        {
                            changed_key = true;
                        }
                    }
                    else if ( w_key.m_key_type == Db_key_type.k_foreign_key )
                    {
                        if ( w_key.m_index_columns != a_key.m_index_columns
                             || !w_key.m_foreign_table.Equals( a_key.m_foreign_table, StringComparison.InvariantCultureIgnoreCase ) )
                        {
                            changed_key = true;
                        }
                        else if ( w_key.m_foreign_column != a_key.m_foreign_column
                             || w_key.m_foreign_on_update != a_key.m_foreign_on_update
                             || w_key.m_foreign_on_delete != a_key.m_foreign_on_delete )
                        {
                            changed_key = true;
                        }
                    }

                    if ( changed_key )
                    {
                        // The wanted key is stored; gen_new_odbc_columns drops it by its index or
                        // key name and then adds it again with the wanted columns.
                        p_changed_keys.Add( w_key );
                    }
                }
                else
                {
                    // no key found, so schedule it to be added

                    // but don't add foreign key constraints which are nothing/nothing
                    if ( !( w_key.m_key_type == Db_key_type.k_foreign_key
                            && w_key.m_foreign_on_update == Fk_constraint.k_nothing
                            && w_key.m_foreign_on_delete == Fk_constraint.k_nothing ) )
                    {
                        // Skipping foreign keys with no action on either side matches
                        // gen_odbc_new_keys, which writes no clause for them.
                        p_new_keys.Add( w_key );
                    }
                }
            }

            // Look for removed keys in the actual key list
            for (int i = 0; i < actual_seen.Length; i++)
            {
                // Each unclaimed actual key is filed for removal; gen_odbc_drop_keys writes a DROP
                // only for primary, unique and plain keys and for foreign keys with an action.
                if (actual_seen[i] == false)
                {
                    p_removed_keys.Add( p_actual_keys[i] );
                }
            }
        }

        public static bool update_table( OdbcConnection p_odbc_connection,
                                         Type p_record_type,
                                         out string p_table_name,
                                         out string p_create_alter_code,
                                         out bool p_needs_seeding,
                                         bool p_gen_create_code )
        {
            // Returns false only when reading the table's columns or keys fails; on true, a null
            // p_create_alter_code means the table already matches. p_table_name comes from the
            // record type before any database call, so it is set even on failure.
            p_create_alter_code = null;
            p_needs_seeding = false;

            List<Column_description> c_columns = new List<Column_description>();
            List<Db_key_description> c_keys = new List<Db_key_description>();
            gen_columns_from_type( p_record_type, c_columns, c_keys, out p_table_name );
            List<Column_description> db_columns = new List<Column_description>();
            if (!Odbc_intf.get_column_list( p_odbc_connection, p_table_name, db_columns ))
            {
                return false;
            }

            // No columns is taken to mean the table does not exist, and p_gen_create_code forces
            // the create text even when it does; either way the keys are not read and
            // p_needs_seeding is set.
            if ( db_columns.Count == 0
                 || p_gen_create_code )
            {
                // Generate the create table statement
                p_needs_seeding = true;
                // Create mode ignores the change and removal lists, so nulls are passed, and every
                // wanted column and key, including the auto-increment indexes added by
                // gen_columns_from_type, goes in as new.
                p_create_alter_code = gen_new_odbc_columns( p_table_name, 
                                                            true,
                                                            null,
                                                            null,
                                                            c_columns,
                                                            null,
                                                            null,    // key deletion list
                                                            c_keys );
                return true;
            }

            List<Db_key_description> db_keys = new List<Db_key_description>();
            if (!Odbc_intf.get_db_key_list( p_odbc_connection, p_table_name, db_keys ))
            {
                return false;
            }

            //
            // Find differences in the columns
            //
            List<Column_description> col_changed_columns = new List<Column_description>();
            List<Column_description> col_removed_columns = new List<Column_description>();
            List<Column_description> col_new_columns = new List<Column_description>();
            // Columns and keys are compared independently, so a key on a new column shows up both
            // as a new column and as a new key in the same statement.
            compare_column_list( c_columns,
                                 db_columns,
                                 col_changed_columns,
                                 col_removed_columns,
                                 col_new_columns );
            
            //
            // Find differences in the key list. This has to be a more neat search because when we 
            // ask for a list of keys they all come back individually and we need to search for collisions in name
            // and type
            //
            List<Db_key_description> key_changed_keys = new List<Db_key_description>();
            List<Db_key_description> key_removed_keys = new List<Db_key_description>();
            List<Db_key_description> key_new_keys = new List<Db_key_description>();
            compare_key_list( c_keys,
                              db_keys,
                              key_changed_keys,
                              key_removed_keys,
                              key_new_keys );


            // With all six lists empty nothing is generated, and p_create_alter_code stays null.
            if ( col_changed_columns.Count > 0
                 || col_removed_columns.Count > 0
                 || col_new_columns.Count > 0
                 || key_changed_keys.Count > 0
                 || key_removed_keys.Count > 0 
                 || key_new_keys.Count > 0 )
            {
                p_create_alter_code = gen_new_odbc_columns( p_table_name, 
                                                            false,
                                                            col_changed_columns,
                                                            col_removed_columns,
                                                            col_new_columns,
                                                            key_changed_keys,
                                                            key_removed_keys,
                                                            key_new_keys );
            }

            return true;
        }

        private static string gen_new_odbc_columns( string p_table_name, 
                                                    bool p_create_table,
                                                    List<Column_description> p_changed_columns,
                                                    List<Column_description> p_removed_columns,
                                                    List<Column_description> p_new_columns,
                                                    List<Db_key_description> p_changed_keys,
                                                    List<Db_key_description> p_removed_keys,
                                                    List<Db_key_description> p_new_keys )
        {
            // Clauses are appended to a string that starts null; concatenating null in C# yields
            // the other operand, so only the first clause goes in without the comma and line break
            // separator. In ALTER mode the order is CHANGE COLUMN, ADD COLUMN, DROP COLUMN, then
            // key drops and adds; in CREATE mode only plain column definitions and key definitions
            // are written.
            string additional_commands = null;


            //
            // Add columns text
            //
            if ( p_create_table == false && p_changed_columns != null && p_changed_columns.Count > 0)
            {
                for (int i = 0; i < p_changed_columns.Count; i++)
                {
                    // The name appears twice, as the old name and at the start of the definition,
                    // e.g. CHANGE COLUMN name name VARCHAR(64) NOT NULL DEFAULT '', so a column is
                    // never renamed here.
                    string temp = "CHANGE COLUMN " + p_changed_columns[i].m_name + " ";
                    temp = temp + gen_odbc_column_definition( p_changed_columns[i] );
                    if (additional_commands != null )
                    {
                        additional_commands = additional_commands + ",\r\n";
                    }
                    additional_commands = additional_commands + temp;
                }
            }

            if (p_new_columns != null)
            {
                for (int i = 0; i < p_new_columns.Count; i++)
                {
                    string temp = gen_odbc_column_definition( p_new_columns[i] );
                    // In CREATE mode the definition stands alone, e.g. id INTEGER NOT NULL
                    // auto_increment.
                    if ( p_create_table == false )
                    {
                        temp = "ADD COLUMN " + temp;
                    }
                    if (additional_commands != null)
                    {
                        additional_commands = additional_commands + ",\r\n";
                    }
                    additional_commands = additional_commands + temp;
                }
            }

            if ( p_create_table == false
                 && p_removed_columns != null && p_removed_columns.Count > 0 )
            {
                for ( int i = 0; i < p_removed_columns.Count; i++ )
                {
                    // Removed columns come from the actual list, so DROP COLUMN uses the
                    // database's own spelling of the name.
                    string temp = "DROP COLUMN " + p_removed_columns[i].m_name;
                    if ( additional_commands != null )
                    {
                        additional_commands = additional_commands + ",\r\n";
                    }
                    additional_commands = additional_commands + temp;
                }
            }

            //
            // Add keys text
            //
            string keys_string = null;
            // Key drops come before key adds, so a changed key, which keeps its name, is dropped
            // and re-created within one statement.
            if ( p_create_table == false && p_removed_keys != null && p_removed_keys.Count > 0)
            {
                keys_string = gen_odbc_drop_keys( keys_string, p_removed_keys );
            }
            if (p_create_table == false && p_changed_keys != null && p_changed_keys.Count > 0)
            {
                // A changed key is dropped under its name and then added again with the wanted
                // definition.
                keys_string = gen_odbc_drop_keys( keys_string, p_changed_keys );
                keys_string = gen_odbc_new_keys( keys_string, p_create_table, p_changed_keys );
            }
            if (p_new_keys != null && p_new_keys.Count > 0)
            {
                keys_string = gen_odbc_new_keys( keys_string, p_create_table, p_new_keys );
            }
            // Joins the column part and the key part with one separator only when both exist.
            if ( keys_string != null && additional_commands != null )
            {
                additional_commands = additional_commands + ",\r\n";
            }
            string retval;
            if ( p_create_table )
            {
                // Create the table with the InnoDB engine
                retval = "CREATE TABLE " + p_table_name + " (\r\n"
                         + additional_commands + keys_string
                         + "\r\n)  ENGINE=InnoDB;";
            }
            else
            {
                // ALTER mode puts every clause into one statement, e.g. ALTER TABLE t, a line
                // break, ADD COLUMN note TEXT NULL, a line break, and the closing semicolon.
                retval = "ALTER TABLE " + p_table_name + " \r\n"
                         + additional_commands + keys_string
                         + "\r\n;";
            }
            return retval;
        }

        /// <summary>
        /// Produces e.g. "name VARCHAR(64) NOT NULL DEFAULT ''". Integer and bool defaults are
        /// written unquoted. Float, enum, set, date, time, text, binary string and blob defaults are
        /// quoted.
        /// </summary>
        public static string gen_odbc_column_definition( Column_description p_column )
        {
            string column_def = p_column.m_name;
            
            // A local copy of the default, so the quoting and the ON UPDATE suffix below do not
            // change the description.
            string default_value = p_column.m_default_value;
            bool quote_string = false;

            if ( p_column.m_datatype == Column_type.k_int32 )
            {
                column_def = column_def + " INTEGER";
            }
            else if ( p_column.m_datatype == Column_type.k_uint32 )
            {
                column_def = column_def + " INTEGER UNSIGNED";
            }
            else if ( p_column.m_datatype == Column_type.k_int8 )
            {
                column_def = column_def + " TINYINT";
            }
            else if ( p_column.m_datatype == Column_type.k_uint8 )
            {
                column_def = column_def + " TINYINT UNSIGNED";
            }
            else if ( p_column.m_datatype == Column_type.k_bool )
            {
                column_def = column_def + " BOOLEAN";
            }
            else if ( p_column.m_datatype == Column_type.k_float )
            {
                column_def = column_def + " FLOAT";
                quote_string = true;
            }
            else if ( p_column.m_datatype == Column_type.k_mysql_set )
            {
                column_def = column_def + " SET(" + p_column.m_set_enum_values + ")";
                quote_string = true;
            }
            else if ( p_column.m_datatype == Column_type.k_mysql_enum )
            {
                column_def = column_def + " ENUM(" + p_column.m_set_enum_values + ")";
                quote_string = true;
            }
            else if ( p_column.m_datatype == Column_type.k_mysql_timestamp )
            {
                column_def = column_def + " TIMESTAMP";
                // CURRENT_TIMESTAMP stays unquoted and gains ON UPDATE CURRENT_TIMESTAMP; any
                // other timestamp default, such as the zero datetime, is quoted.
                if (default_value == "CURRENT_TIMESTAMP")
                {
                    default_value = default_value + " ON UPDATE CURRENT_TIMESTAMP";
                }
                else
                {
                    quote_string = true;
                }
            }
            else if ( p_column.m_datatype == Column_type.k_date_time )
            {
                column_def = column_def + " DATETIME";
                quote_string = true;
            }
            else if ( p_column.m_datatype == Column_type.k_date )
            {
                column_def = column_def + " DATE";
                quote_string = true;
            }
            else if ( p_column.m_datatype == Column_type.k_string )
            {
                // Size 0, meaning no StringLength was given, is also written as TEXT.
                if (p_column.m_column_size == 0 || p_column.m_column_size == UInt16.MaxValue)
                {
                    column_def = column_def + " TEXT";
                }
                else if ( p_column.m_column_size == UInt32.MaxValue )
                {
                    column_def = column_def + " LONGTEXT";
                }
                else if ( p_column.m_column_size == 16777215 )
                {
                    column_def = column_def + " MEDIUMTEXT";
                }
                else
                {
                    column_def = column_def + " VARCHAR(" + p_column.m_column_size.ToString() + ")";
                }
                quote_string = true;
            }
            else if ( p_column.m_datatype == Column_type.k_binary_string )
            {
                // The binary string type ignores the text sizes and always writes VARCHAR with the
                // stored length, followed by BINARY.
                column_def = column_def + " VARCHAR(" + p_column.m_column_size.ToString() + ") BINARY";
                quote_string = true;
            }
            else if ( p_column.m_datatype == Column_type.k_byte_array )
            {
                // Only the size 4294967295 gives LONGBLOB; every other size gives BLOB.
                if ( p_column.m_column_size == UInt32.MaxValue )
                {
                    column_def = column_def + " LONGBLOB";
                }
                else
                {
                    column_def = column_def + " BLOB";
                }
                quote_string = true;
            }
            else if (p_column.m_datatype == Column_type.k_int64)
            {
                column_def = column_def + " BIGINT";
            }
            else if (p_column.m_datatype == Column_type.k_uint64)
            {
                column_def = column_def + " BIGINT UNSIGNED";
            }
            else if (p_column.m_datatype == Column_type.k_int16)
            {
                column_def = column_def + " SMALLINT";
            }
            else if (p_column.m_datatype == Column_type.k_uint16)
            {
                column_def = column_def + " SMALLINT UNSIGNED";
            }

            // Nullability is always written explicitly, as NULL or NOT NULL.
            if ( p_column.m_allow_null )
            {
                column_def = column_def + " NULL";
            }
            else
            {
                column_def = column_def + " NOT NULL";
            }

            if (default_value != null )
            {
                if (quote_string)
                {
                    default_value = "'" + default_value + "'";
                }

                // The auto_increment marker is appended without DEFAULT, e.g. id INTEGER UNSIGNED
                // NOT NULL auto_increment; gen_columns_from_type gives it only to integer types,
                // so it is never quoted. Any other default follows DEFAULT, e.g. DEFAULT 0 or
                // DEFAULT 'low'.
                if (default_value != "auto_increment")
                {
                    column_def = column_def + " DEFAULT";
                }
                column_def = column_def + " " + default_value;
            }
            return column_def;
        }

        /// <summary>
        /// Appends DROP clauses to p_keys_string. A primary key drop comes first. Foreign keys are
        /// dropped only when at least one of their actions is not k_nothing, which mirrors the keys
        /// that gen_odbc_new_keys creates.
        /// </summary>
        private static string gen_odbc_drop_keys( string p_keys_string, List<Db_key_description> p_removed_keys )
        {
            // Continues the caller's key text, so the drops follow whatever p_keys_string already
            // holds, with the usual separator.
            string keys_string = p_keys_string;

            // Drop any primary key first in the set
            Db_key_description primary_pk = null;
            // Only whether a primary key is present matters; a single DROP PRIMARY KEY is written
            // however many entries are primary.
            for (int i = 0; i < p_removed_keys.Count; i++)
            {
                if (p_removed_keys[i].m_key_type == Db_key_type.k_primary_key)
                {
                    primary_pk = p_removed_keys[i];
                }
            }
            if (primary_pk != null)
            {
                if (keys_string != null)
                {
                    keys_string = keys_string + ",\r\n";
                }
                keys_string = keys_string + "DROP PRIMARY KEY";
            }
            for ( int i = 0; i < p_removed_keys.Count; i++ )
            {
                if ( p_removed_keys[i].m_key_type == Db_key_type.k_unique_key
                     || p_removed_keys[i].m_key_type == Db_key_type.k_index )
                {
                    if (keys_string != null)
                    {
                        keys_string = keys_string + ",\r\n";
                    }
                    // A named index is dropped by m_index_name, which is also the actual key's
                    // name when compare_key_list matched by index name; otherwise the key name is
                    // used.
                    if (!String.IsNullOrEmpty( p_removed_keys[i].m_index_name ))
                    {
                        keys_string = keys_string + "DROP INDEX " + p_removed_keys[i].m_index_name;
                    }
                    else
                    {
                        keys_string = keys_string + "DROP INDEX " + p_removed_keys[i].m_key_name;
                    }
                }
                else if ( p_removed_keys[i].m_key_type == Db_key_type.k_foreign_key
                          && ( p_removed_keys[i].m_foreign_on_update != Fk_constraint.k_nothing
                               || p_removed_keys[i].m_foreign_on_delete != Fk_constraint.k_nothing ) )                    
                {
                    if (keys_string != null)
                    {
                        keys_string = keys_string + ",\r\n";
                    }
                    keys_string = keys_string + "DROP FOREIGN KEY " + p_removed_keys[i].m_key_name;
                    // A foreign key flagged with m_has_implicit_index also loses the index of the
                    // same name, written as a second DROP INDEX clause.
                    if ( p_removed_keys[i].m_has_implicit_index )
                    {
                        keys_string = keys_string + ",\r\nDROP INDEX " + p_removed_keys[i].m_key_name;
                    }
                }
            }

            return keys_string;
        }

        /// <summary>
        /// Appends key clauses, with ADD in front of each clause in ALTER mode. The order is
        /// primary key, then unique indexes, then plain indexes, then foreign keys.
        /// </summary>
        private static string gen_odbc_new_keys( string p_keys_string, bool p_create_table, List<Db_key_description> p_new_keys )
        {
            // Builds on the text passed in, which in ALTER mode already holds the drops.
            string keys_string = p_keys_string;

            // Do the primary key first
            Db_key_description primary_pk = null;
            for ( int i = 0; i < p_new_keys.Count; i++ )
            {
                if ( p_new_keys[i].m_key_type == Db_key_type.k_primary_key )
                {
                    primary_pk = p_new_keys[i];
                }
            }
            // Only the last primary key in the list is written; its m_index_columns holds one
            // column or the merged comma list, e.g. PRIMARY KEY (site,id).
            if (primary_pk != null)
            {
                if ( keys_string != null )
                {
                    keys_string = keys_string + ",\r\n";
                }
                if (p_create_table == false)
                {
                    keys_string = keys_string + "ADD ";
                }
                keys_string = keys_string + "PRIMARY KEY (" + primary_pk.m_index_columns + ")";
            }
            for (int i = 0; i < p_new_keys.Count; i++)
            {
                if (p_new_keys[i].m_key_type == Db_key_type.k_unique_key)
                {
                    if (keys_string != null)
                    {
                        keys_string = keys_string + ",\r\n";
                    }
                    if ( p_create_table == false )
                    {
                        keys_string = keys_string + "ADD ";
                    }

                    // The attribute's index name takes precedence over the key name, so a merged
                    // index comes out as e.g. UNIQUE INDEX ix (a,b).
                    if (!String.IsNullOrEmpty( p_new_keys[i].m_index_name ))
                    {
                        keys_string = keys_string + "UNIQUE INDEX " + p_new_keys[i].m_index_name + " (" + p_new_keys[i].m_index_columns + ")";
                    }
                    else
                    {
                        keys_string = keys_string + "UNIQUE INDEX " + p_new_keys[i].m_key_name + " (" + p_new_keys[i].m_index_columns + ")";
                    }
                }
            }

            for (int i = 0; i < p_new_keys.Count; i++)
            {
                if (p_new_keys[i].m_key_type == Db_key_type.k_index)
                {
                    if (keys_string != null)
                    {
                        keys_string = keys_string + ",\r\n";
                    }
                    if ( p_create_table == false )
                    {
                        keys_string = keys_string + "ADD ";
                    }

                    // The same naming rule as for unique indexes applies, so the index added for
                    // an auto-increment column, which has no index name, comes out as INDEX id
                    // (id).
                    if (!String.IsNullOrEmpty( p_new_keys[i].m_index_name ))
                    {
                        keys_string = keys_string + "INDEX " + p_new_keys[i].m_index_name + " (" + p_new_keys[i].m_index_columns + ")";
                    }
                    else
                    {
                        keys_string = keys_string + "INDEX " + p_new_keys[i].m_key_name + " (" + p_new_keys[i].m_index_columns + ")";
                    }
                }
            }

            for (int i = 0; i < p_new_keys.Count; i++)
            {
                // Foreign keys with no action on either side are never written, in CREATE or ALTER
                // mode. Example: ADD CONSTRAINT fk_user FOREIGN KEY (user_id) REFERENCES users
                // (id) ON UPDATE CASCADE ON DELETE SET NULL.
                if ( p_new_keys[i].m_key_type == Db_key_type.k_foreign_key 
                     && ( p_new_keys[i].m_foreign_on_update != Fk_constraint.k_nothing
                          || p_new_keys[i].m_foreign_on_delete != Fk_constraint.k_nothing ) )
                {
                    if (keys_string != null)
                    {
                        keys_string = keys_string + ",\r\n";
                    }
                    if ( p_create_table == false )
                    {
                        keys_string = keys_string + "ADD ";
                    }
                    keys_string = keys_string + "CONSTRAINT " + p_new_keys[i].m_key_name 
                                  + " FOREIGN KEY (" + p_new_keys[i].m_index_columns + ")"
                                  + " REFERENCES " + p_new_keys[i].m_foreign_table + " (" + p_new_keys[i].m_foreign_column + ")";
                    // Only CASCADE and no action are written for ON UPDATE. Any other update
                    // action adds no clause. No action is written out, because the database
                    // reports an omitted clause as RESTRICT.
                    switch (p_new_keys[i].m_foreign_on_update)
                    {
                    case Fk_constraint.k_cascade:
                        keys_string = keys_string + " ON UPDATE CASCADE";
                        break;
                    case Fk_constraint.k_nothing:
                        keys_string = keys_string + " ON UPDATE NO ACTION";
                        break;
                    }
                    // ON DELETE has clauses for no action, cascade, restrict and set null; any
                    // other action adds none.
                    switch (p_new_keys[i].m_foreign_on_delete)
                    {
                    case Fk_constraint.k_nothing:
                        keys_string = keys_string + " ON DELETE NO ACTION";
                        break;
                    case Fk_constraint.k_cascade:
                        keys_string = keys_string + " ON DELETE CASCADE";
                        break;
                    case Fk_constraint.k_restrict:
                        keys_string = keys_string + " ON DELETE RESTRICT";
                        break;
                    case Fk_constraint.k_set_null:
                        keys_string = keys_string + " ON DELETE SET NULL";
                        break;
                    }
                }
            }

            // Returns null when the incoming text was null and no key produced a clause.
            return keys_string;
        }
    }
}
