/*
 * Maps rows of one database table to TABLE_CLASS objects and back over ODBC connections. The
 * constructor reads the table name and the column metadata of each public property once. Reads run
 * SELECT * statements and pass each row to parse_db_data. On its first call, parse_db_data records
 * which result column feeds which property, and that map is reused by every later read and write
 * on this instance. Writes go through db_operation, which builds one MySQL-style INSERT, REPLACE,
 * UPDATE or DELETE statement with the object's values as literals, runs it, and can copy a
 * generated ID back onto the object. Methods that take no connection argument borrow a persistent
 * connection from Odbc_intf and hand it back afterwards.
 */
using System ;
using System.Collections.Generic ;
using System.Data.Odbc ;
using System.Globalization ;
using System.Linq ;
using System.Reflection ;
using System.Reflection.Emit ;
using System.Text ;

namespace Dorvotro.DB_interface
{
  /// <summary>
  /// TABLE_CLASS must be a reference type with a parameterless constructor. parse_db_data creates
  /// one new instance per row, and the find methods use null to mean "no result".
  /// </summary>
  public class Dorvotro_db_set<TABLE_CLASS> where TABLE_CLASS : class, new()
  {
    /// <summary>
    /// Selects the verb and side tasks of db_operation; flags can be combined. The verb is picked
    /// by priority: update, then delete, then replace, then insert ignore. A plain INSERT is used
    /// when none of these is set, so the value 0 means plain insert without an ID fetch.
    /// </summary>
    [Flags]
    private enum Db_xqt_options
    {
      /// <summary>
      /// After the statement runs, reads last_insert_id() into the key property that was zero.
      /// </summary>
      k_get_insert_id     = 0x0001,
      /// <summary>
      /// Stamps ModifyTime with the current time and ModifyUserID with the caller's user ID before
      /// they are written.
      /// </summary>
      k_set_modify        = 0x0002,
      /// <summary>
      /// Stamps CreateTime and CreateUserID. Without this flag those two columns are left out of
      /// the statement entirely.
      /// </summary>
      k_set_create        = 0x0004,
      k_do_update         = 0x0008,
      k_do_delete         = 0x0010,
      k_do_insert_ignore  = 0x0020,
      k_do_replace        = 0x0040,
    }
    /// <summary>
    /// One entry per public instance property, in GetProperties order. The same index is used in
    /// m_db_property_to_column_map.
    /// </summary>
    private Property_info[]   m_property_info ;
    /// <summary>
    /// Null until the first row is parsed. After that it maps each property index to a result
    /// column index, with -1 for a property that has no column. From then on db_operation also
    /// skips the -1 properties.
    /// </summary>
    private int[]             m_db_property_to_column_map ;
    /// <summary>
    /// Decides between single-key and composite-key handling in db_operation. Composite keys fit in
    /// at most six slots there.
    /// </summary>
    private int               m_num_primary_key_columns ;
    /// <summary>
    /// Inserted verbatim into every statement this class builds.
    /// </summary>
    private string            m_table_name ;
    private Dorvotro_db_context   m_db_context ;

    /// <summary>
    /// Same as calling the constructor. Each instance builds its own property map on its first
    /// read.
    /// </summary>
    public static Dorvotro_db_set<TABLE_CLASS> Create( Dorvotro_db_context p_db_context )
    {
      return new Dorvotro_db_set<TABLE_CLASS>( p_db_context ) ;
    }

    /// <summary>
    /// Filled together with the table name by gen_columns_from_type in the constructor.
    /// </summary>
    private List<Column_description>    m_column_list = new List<Column_description>() ;
    private List<Db_key_description>    m_key_list = new List<Db_key_description>() ;

    /// <summary>
    /// Gathers the table name, column lists and per-property metadata once, so later reads and
    /// writes do no attribute scanning. It also counts the key properties, which selects the
    /// single-key or composite-key path in db_operation.
    /// </summary>
    public Dorvotro_db_set( Dorvotro_db_context p_db_context )
    {
      m_db_context = p_db_context ;
      Column_manager.gen_columns_from_type( typeof( TABLE_CLASS ), m_column_list, m_key_list, out m_table_name ) ;

      var l_property_info = typeof( TABLE_CLASS ).GetProperties( BindingFlags.Public | BindingFlags.Instance ) ;
      m_property_info = new Property_info[ l_property_info.Length ] ;
      m_num_primary_key_columns = 0 ;
      for ( int  i = 0 ; i < l_property_info.Length ; ++i )
      {
        var l_item = Property_info.create_from_property( l_property_info[ i ] ) ;
        m_property_info[ i ] = l_item ;
        if ( l_item.m_is_primary_key_column )
          ++m_num_primary_key_columns ;
      }
    }

    /// <summary>
    /// Builds the property-to-column map from the reader's column names. Matching ignores case, and
    /// each column goes to the first property with that field name. Example: columns (ID, Name) and
    /// properties [Name, ID, Extra] give the map [1, 0, -1]. Because the map is built only once, a
    /// later query that returns other columns still uses this first map.
    /// </summary>
    private void gen_property_map( OdbcDataReader p_db_data )
    {
      // Find all the fields in the table.
      int  l_num_properties = m_property_info.Length ;
      int  l_num_fields = p_db_data.FieldCount ;

      // Every entry starts at -1, so a property with no matching column is skipped both when
      // reading and, later, in db_operation.
      m_db_property_to_column_map = new int[ l_num_properties ] ;
      for ( int i = 0 ; i < l_num_properties ; ++i )
        m_db_property_to_column_map[ i ] = -1 ;
      for ( int i = 0 ; i < l_num_fields ; ++i )
      {
        string l_field_name = p_db_data.GetName( i ) ;
        for ( int j = 0 ; j < l_num_properties ; ++j )
        {
          if ( l_field_name.Equals( m_property_info[ j ].m_db_field_name, StringComparison.OrdinalIgnoreCase ) )
          {
            m_db_property_to_column_map[ j ] = i ;
            break ;
          }
        }
      }
    }

    /// <summary>
    /// Turns the current reader row into a new TABLE_CLASS object, converting the driver's value
    /// types to the property types. A property with no mapped column keeps whatever value the
    /// parameterless constructor gave it.
    /// </summary>
    private TABLE_CLASS parse_db_data( OdbcDataReader p_db_data, Read_option p_options )
    {
      // The map is built lazily from the first reader seen, because column order is only known
      // once a result set exists.
      if ( m_db_property_to_column_map == null )
      {
        gen_property_map( p_db_data ) ;
      }

      object    l_field_value ;

      var       l_object = new TABLE_CLASS() ;
      for ( int i = 0 ; i < m_property_info.Length ; ++i )
      {
        int     l_field_index = m_db_property_to_column_map[ i ] ;
        if ( l_field_index >= 0 )
        {
          var l_info = m_property_info[ i ] ;
          var l_property = l_info.m_property ;
          var l_prop_type = l_property.PropertyType ;

          // Read by column ordinal through the map rather than by name.
          l_field_value = p_db_data[ l_field_index ] ;
          // Branch order matters. Bool is tested first, so a DBNull in a bool column gives false,
          // not null. DBNull is tested before any cast. Password clearing applies only to values
          // that none of the earlier branches took.
          try
          {
            // Deal with differences in case support and datatypes for null.
            if ( l_prop_type == typeof( bool ) )
            {
              // A short of 2 or -1 gives true and 0 gives false. For the string form only exactly
              // "1" gives true, so "0" and "true" both give false.
              if ( l_field_value is short )           // for `mysql://
                l_property.SetValue( l_object, ( (short) l_field_value == 0 ) == false, null ) ;
              else if ( l_field_value is bool )       // for sqlite://
                l_property.SetValue( l_object, (bool) l_field_value, null ) ;
              else if ( l_field_value is string )     // for lynx_odbc://
                l_property.SetValue( l_object, ( (string) l_field_value ) == "1", null ) ; 
              else
                l_property.SetValue( l_object, false, null ) ;
            }
            else if ( l_field_value is DBNull )
            {
              // DBNull is written to the property as null.
              l_property.SetValue( l_object, null, null ) ;
            }
            else if (( l_prop_type == typeof( uint ) ) && ( l_field_value is long ) )
            {
              // The driver returns long for these columns, so the value is unboxed as long before
              // being narrowed to uint.
              l_property.SetValue( l_object, (uint) (long) l_field_value, null ) ;
            }
            else if ( ( l_prop_type == typeof( uint? ) ) && ( l_field_value is long ) )
            {
              l_property.SetValue( l_object, (uint) (long) l_field_value, null ) ;
            }
            else if ( ( l_prop_type == typeof( byte? ) ) && ( l_field_value is short ) )
            {
              // Small integer columns arrive as short and are narrowed with explicit casts to byte
              // or sbyte.
              l_property.SetValue( l_object, (byte) (short) l_field_value, null ) ;
            }
            else if ( ( l_prop_type == typeof( sbyte? ) ) && ( l_field_value is short ) )
            {
              l_property.SetValue( l_object, (sbyte) (short) l_field_value, null ) ;
            }
            else if ( ( l_prop_type == typeof( sbyte ) ) && ( l_field_value is short ) )
            {
              l_property.SetValue( l_object, (sbyte) (short) l_field_value, null ) ;
            }
            else if ( l_info.m_enum_property != null )
            {
              // Enum columns are stored as text. A non-string value makes this cast throw, which
              // the catch below swallows, leaving the property unchanged.
              set_enum_value_from_string( l_object, l_info, (string) l_field_value ) ;
            }
            else if ( ( l_prop_type == typeof( ulong ) ) && ( l_field_value is decimal ) )
            {
              // Decimal values from the driver are converted to ulong for unsigned 64-bit
              // properties.
              l_property.SetValue( l_object, (ulong) (decimal) l_field_value, null ) ;
            }
            // Any password hashes on database retreive, clobber the read with null.
            else if ( l_info.m_is_password_field && ( ( p_options & Read_option.k_read_password_hashes ) == 0 ) )
            {
              // Unless the caller passes k_read_password_hashes, objects read from the table carry
              // null passwords. db_operation then skips null password strings, so updating such an
              // object leaves the stored hash alone.
              l_property.SetValue( l_object, null, null ) ;
            }
            else
            {
              // Any other value is set as returned by the driver. A type mismatch throws and is
              // swallowed below.
              l_property.SetValue( l_object, l_field_value, null ) ;
            }
          }
          catch ( Exception e )
          {
            // If there is a problem reading a single field, we can not let that fail
            // the rest of the read.
            string  l_error_msg = e.Message ;
          }
        }
      }
      return l_object ;
    }

    /// <summary>
    /// Discards the error message. Use an overload with an out parameter to tell an error apart
    /// from a missing row.
    /// </summary>
    public TABLE_CLASS find_id( int p_id )
    {
      string    l_error_msg ;
      return find_id( p_id, out l_error_msg ) ;
    }

    public TABLE_CLASS find_id( OdbcConnection p_db, int p_id )
    {
      string    l_error_msg ;
      return find_id( p_db, p_id, out l_error_msg ) ;
    }

    /// <summary>
    /// Borrows a persistent connection for a single lookup. A null result can mean no connection, a
    /// query error or no matching row; p_error_msg tells these apart.
    /// </summary>
    public TABLE_CLASS find_id( int p_id, out string p_error_msg )
    {
      var  l_db = Odbc_intf.get_persistent_connection( m_db_context.m_odbc_connection_string, out p_error_msg ) ;
      if ( l_db == null )
        return null ;
      var  l_result = find_id( l_db, p_id, out p_error_msg ) ;
      Odbc_intf.return_persistent_connection( l_db ) ;
      return l_result ;
    }

    /// <summary>
    /// Looks up the column named ID, whatever the key metadata says, passing the number as a string
    /// parameter. Only the first row is parsed. Both an error and no match return null; only
    /// p_error_msg differs.
    /// </summary>
    public TABLE_CLASS find_id( OdbcConnection p_db, int p_id, out string p_error_msg )
    {
      p_error_msg = null ;
      var l_result_object = default(TABLE_CLASS) ;
      bool l_success = true ;
      // The using block disposes the reader even when parsing throws.
      using ( var l_db_data = Odbc_intf.db_query_ex( p_db, "SELECT * FROM " + m_table_name + " WHERE ID=?", ref p_error_msg, p_id.ToString() ) )
      {
        if ( string.IsNullOrEmpty( p_error_msg ) == false )
          l_success = false ;
        else if ( l_db_data.Read() )
        {
          l_result_object = parse_db_data( l_db_data, Read_option.k_read_option_none ) ;
        }
      }
      if ( l_success == true )
        return l_result_object ;
      return null ;
    }

    /// <summary>
    /// These overloads all use k_read_option_none, so password fields always come back null.
    /// </summary>
    public List<TABLE_CLASS> find_list( string p_where_clause )
    {
      string    l_error_msg ;
      return find_list_ex( p_where_clause, Read_option.k_read_option_none, out l_error_msg ) ;
    }

    public List<TABLE_CLASS> find_list( OdbcConnection p_db, string p_where_clause )
    {
      string    l_error_msg ;
      return find_list_ex( p_db, p_where_clause, Read_option.k_read_option_none, out l_error_msg ) ;
    }

    public List<TABLE_CLASS> find_list( string p_where_clause, out string p_error_msg )
    {
      return find_list_ex( p_where_clause, Read_option.k_read_option_none, out p_error_msg ) ;
    }

    public List<TABLE_CLASS> find_list( OdbcConnection p_db, string p_where_clause, out string p_error_msg )
    {
      return find_list_ex( p_db, p_where_clause, Read_option.k_read_option_none, out p_error_msg ) ;
    }

    /// <summary>
    /// Same as the connection overload, but runs on a borrowed persistent connection. Returns null
    /// when no connection can be had.
    /// </summary>
    public List<TABLE_CLASS> find_list_ex( string p_where_clause, Read_option p_options, out string p_error_msg )
    {
      var  l_db = Odbc_intf.get_persistent_connection( m_db_context.m_odbc_connection_string, out p_error_msg ) ;
      if ( l_db == null )
        return null ;
      var  l_result = find_list_ex( l_db, p_where_clause, p_options, out p_error_msg ) ;
      Odbc_intf.return_persistent_connection( l_db ) ;
      return l_result ;
    }

    /// <summary>
    /// The where clause is appended after a single space, so it must carry its own WHERE, ORDER BY
    /// or LIMIT. An empty string selects every row. Returns null on a query error and an empty list
    /// when no rows match.
    /// </summary>
    public List<TABLE_CLASS> find_list_ex( OdbcConnection p_db, string p_where_clause, Read_option p_options, out string p_error_msg )
    {
      p_error_msg = null ;
      var l_result = new List<TABLE_CLASS>() ;
      var l_success = true ;
      using ( var l_db_data = Odbc_intf.db_query_ex( p_db, "SELECT * FROM " + m_table_name + " " + p_where_clause, ref p_error_msg ) )
      {
        if ( string.IsNullOrEmpty( p_error_msg ) == false )
          l_success = false ;
        else while ( l_db_data.Read() )
        {
          var l_object = parse_db_data( l_db_data, p_options ) ;
          l_result.Add( l_object ) ;
        }
      }
      if ( l_success == false )
        return null ;
      return l_result ;
    }

    /// <summary>
    /// Every matching row is read and parsed before the first one is kept, so the clause decides
    /// how many rows come back. Returns null on error or when nothing matches.
    /// </summary>
    public TABLE_CLASS find_single( string p_where_clause, out string p_error_msg )
    {
      var l_list = find_list( p_where_clause, out p_error_msg ) ;
      if ( string.IsNullOrEmpty( p_error_msg ) == false )
        return null ;
      if ( l_list.Count == 0 )
        return null ;
      return l_list[ 0 ] ;
    }

    public TABLE_CLASS find_single( OdbcConnection p_db, string p_where_clause, out string p_error_msg )
    {
      var l_list = find_list( p_db, p_where_clause, out p_error_msg ) ;
      if ( string.IsNullOrEmpty( p_error_msg ) == false )
        return null ;
      if ( l_list.Count == 0 )
        return null ;
      return l_list[ 0 ] ;
    }

    /// <summary>
    /// Builds and runs one statement from p_object. The property values are quoted or formatted
    /// into the SQL text rather than sent as parameters. Returns true when p_error_msg is still
    /// empty at the end. When p_db is null, a persistent connection is borrowed and returned inside
    /// this method. The method can also write back to the object: create and modify stamps, insert
    /// defaults and a generated ID.
    /// </summary>
    private bool db_operation( OdbcConnection p_db, TABLE_CLASS p_object, Db_xqt_options p_options, int p_user_id, string p_update_if_exists_fields, out string p_error_msg )
    {
      p_error_msg = null ;
      bool l_is_insert = true ;
      string[] l_update_if_exist = null ;
      // A non-empty list of update-if-exists fields turns the statement into an upsert. It also
      // clears l_is_insert, so null values are written as NULL instead of being filled from column
      // defaults.
      if ( string.IsNullOrEmpty( p_update_if_exists_fields ) == false )
      {
        // The split does not trim, and names are compared case-sensitively with m_db_field_name.
        // So "Name,Count" matches both columns, but "Name, Count" leaves " Count" unmatched.
        l_update_if_exist = p_update_if_exists_fields.Split( ',' ) ;
        l_is_insert = false ;
      }
      var l_db_string = new StringBuilder() ;
      var l_update_if_exist_string = new StringBuilder() ;
      if ( ( p_options & Db_xqt_options.k_do_update ) != 0 )
      {
        l_db_string.Append( "UPDATE " ) ;
        l_is_insert = false ;
      }
      else if ( ( p_options & Db_xqt_options.k_do_delete ) != 0 )
      {
        l_db_string.Append( "DELETE FROM " ) ;
        l_is_insert = false ;
      }
      else if ( ( p_options & Db_xqt_options.k_do_replace ) != 0 )
        l_db_string.Append( "REPLACE " ) ;
      else if ( ( p_options & Db_xqt_options.k_do_insert_ignore ) != 0 )
        l_db_string.Append( "INSERT IGNORE " ) ;
      else
        l_db_string.Append( "INSERT " ) ;
      // Assignments are added in SET form, for example: INSERT T SET A = 1, B = "x".
      l_db_string.Append( m_table_name ) ;
      // Slot i holds key column i+1. Single keys use slot 0; composite keys use one slot per key
      // column, up to six.
      var l_primary_key_info = new Property_info[ 6 ] ;
      var l_primary_key_string = new string[ 6 ] ;
      // Set only for a key whose value is zero, meaning the database should generate it. It
      // receives last_insert_id() after the statement runs.
      Property_info l_id_field_to_update = null ;
      var l_first_assignment = true ;
      var l_first_update_if_exist = true ;
      for ( int i = 0 ; i < m_property_info.Length ; ++i )
      {
        // Once a read has built the map, columns that were absent from the SELECT * result are
        // left out of writes. Before the first read the map is null, and every property is
        // considered.
        if ( ( m_db_property_to_column_map != null ) && ( m_db_property_to_column_map[ i ] < 0 ) )
          continue ;
        try
        {
          var l_info = m_property_info[ i ] ;
          var l_db_column_name = l_info.m_db_field_name ;
          var l_property = l_info.m_property ;
          var l_property_type = l_property.PropertyType ;
          string l_column_value = null ;

          var l_is_handled = false ;

          if ( l_info.m_is_primary_key_column )
          {
            // Single key of int or uint type. For update and delete the value goes into the WHERE
            // clause. For inserts the zero check marks it for an ID fetch.
            if ( m_num_primary_key_columns == 1 )
            {
              // `mysql:// has no capablity of supporting an updateble insert_id field, so we cache the pointer
              // in l_id_field_to_update
              if ( ( l_property_type == typeof( int ) ) ||
                   ( l_property_type == typeof( uint ) ) )
              {
                l_primary_key_info[ 0 ] = l_info ;
                int l_id ;
                if ( l_property_type == typeof( int ) )
                  l_id = (int) l_property.GetValue( p_object, null ) ;
                else
                  l_id = (int) (uint) l_property.GetValue( p_object, null ) ;
                if ( ( p_options & ( Db_xqt_options.k_do_update | Db_xqt_options.k_do_delete ) ) != 0 )
                {
                  l_primary_key_string[ 0 ] = l_id.ToString() ;
                }
                else if ( l_id == 0 )
                {
                  l_id_field_to_update = l_info ;
                }
                // A replace names the ID it replaces; an insert always leaves the ID to the
                // database, also for an object that already holds one.
                l_is_handled = ( l_id == 0 ) || ( ( p_options & Db_xqt_options.k_do_replace ) == 0 ) ;
              }
              else if ( l_property_type == typeof( string ) )
              {
                // A single string key is written as an ordinary column for inserts. For update and
                // delete it goes quoted into the WHERE clause. A null key leaves slot 0 empty,
                // which later produces the "does not have an ID set" error.
                l_primary_key_info[ 0 ] = l_info ;
                var l_key = (string) l_property.GetValue( p_object, null ) ;
                if ( ( p_options & ( Db_xqt_options.k_do_update | Db_xqt_options.k_do_delete ) ) != 0 )
                {
                  if ( l_key != null )
                    l_primary_key_string[ 0 ] = "\"" + Lynx_odbc_intf_base.Quote( l_key ) + "\"" ;
                  l_is_handled = true ;
                }
              }
            }
            else
            {
              // Composite key. The slot is m_primary_key_order - 1, so the orders must run from 1
              // to m_num_primary_key_columns, because the WHERE loop reads exactly those slots in
              // order.
              if ( ( l_property_type == typeof( int ) ) ||
                   ( l_property_type == typeof( uint ) ) ||
                   ( l_property_type == typeof( string ) ) )
              {
                int j = l_info.m_primary_key_order - 1 ;
                l_primary_key_info[ j ] = l_info ;
                if ( l_property_type == typeof( string ) )
                {
                  l_primary_key_string[ j ] = (string) l_property.GetValue( p_object, null ) ;
                  if ( l_primary_key_string[ j ] == null )
                  {
                    // A null string key part becomes the literal NULL in the WHERE clause.
                    l_primary_key_string[ j ] = "NULL" ;
                  }
                  else
                  {
                    l_primary_key_string[ j ] = "\"" + Lynx_odbc_intf_base.Quote( l_primary_key_string[ j ] ) + "\"" ;
                  }
                }
                else
                {
                  int l_id ;
                  if ( l_property_type == typeof( uint ) )
                    l_id = (int) (uint) l_property.GetValue( p_object, null ) ;
                  else
                    l_id = (int) l_property.GetValue( p_object, null ) ;
                  // A zero key part on an auto-increment column is the one whose generated value
                  // is fetched back after an insert.
                  if ( l_id == 0 && l_info.m_is_auto_increment_column )
                    l_id_field_to_update = l_info ;
                  l_primary_key_string[ j ] = l_id.ToString() ;
                }
                // For an update or delete the primary key fields go into the WHERE clause
                // instead of the assignment list.
                if ( ( p_options & ( Db_xqt_options.k_do_update | Db_xqt_options.k_do_delete ) ) != 0 )
                {
                  // For inserts, composite key parts are not handled here; they fall through and
                  // are written as ordinary columns.
                  l_is_handled = true ;
                }
              }
            }
          }
          else if ( ( p_options & Db_xqt_options.k_do_delete ) != 0 )
          {
            // A delete writes no assignments. Only the key parts end up in the statement, in its
            // WHERE clause.
            l_is_handled = true ;
          }
          else if ( l_db_column_name == "CreateTime" )
          {
            // With k_set_create the property is set to local DateTime.Now and then written by the
            // normal path below. Without it the column is skipped, so updates never overwrite
            // creation data.
            if ( ( p_options & Db_xqt_options.k_set_create ) != 0 )
            {
              if ( l_property_type == typeof( DateTime ) )
                l_property.SetValue( p_object, DateTime.Now, null ) ;
            }
            else
            {
              l_is_handled = true ;
            }
          }
          else if ( l_db_column_name == "CreateUserID" )
          {
            // The user ID is written only to int or int? properties. With other types the property
            // keeps its own value.
            if ( ( p_options & Db_xqt_options.k_set_create ) != 0 )
            {
              if ( ( l_property_type == typeof( int ) ) ||
                   ( l_property_type == typeof( int? ) ) )
                l_property.SetValue( p_object, p_user_id, null ) ;
            }
            else
            {
              l_is_handled = true ;
            }
          }
          else if ( l_db_column_name == "ModifyTime" )
          {
            // Modify columns are written on every insert, replace and update. The flag only
            // decides whether they are refreshed first.
            if ( ( p_options & Db_xqt_options.k_set_modify ) != 0 )
            {
              if ( l_property_type == typeof( DateTime ) )
                l_property.SetValue( p_object, DateTime.Now, null ) ;
            }
          }
          else if ( l_db_column_name == "ModifyUserID" )
          {
            if ( ( p_options & Db_xqt_options.k_set_modify ) != 0 )
            {
              if ( ( l_property_type == typeof( int ) ) ||
                   ( l_property_type == typeof( int? ) ) )
                l_property.SetValue( p_object, p_user_id, null ) ;
            }
          }

          // Handled properties were either placed in the key slots or deliberately left out of the
          // assignment list.
          if ( l_is_handled == true )
            continue ;

          if ( l_property_type == typeof( bool ) )
          {
            bool l_value = (bool) l_property.GetValue( p_object, null ) ;
            // Bool columns flagged as enums take '1' for true and NULL for false. Other bool
            // columns take 1 or 0.
            if ( l_info.m_bool_is_enum )
            {
              if ( l_value == true )
                l_column_value = "'1'" ;
              else
                l_column_value = "NULL" ;
            }
            else
            {
              if ( l_value == true )
                l_column_value = "1" ;
              else
                l_column_value = "0" ;
            }
          }
          else if ( l_property_type == typeof( string ) )
          {
            var l_prop_value = (string) l_property.GetValue( p_object, null ) ;
            if ( l_prop_value == null )
            {
              // A null password is left out, so an update keeps the stored hash. This pairs with
              // the read path, which clears hashes by default.
              if ( l_info.m_is_password_field == true )
                continue ;
              // On a plain insert, a null string takes the column default, which is also stored on
              // the object. With no default the column is left out.
              if ( l_is_insert )
              {
                if ( l_info.m_default_value != null )
                {
                  l_prop_value = (string) l_info.m_default_value ;
                  if ( l_prop_value != null )
                  {
                    l_property.SetValue( p_object, l_prop_value, null ) ;
                    l_column_value = "\"" + Lynx_odbc_intf_base.Quote( l_prop_value ) + "\"" ;
                  }
                }
              }
              else
              {
                // On update, replace-with-upsert or any other non-insert, a null string explicitly
                // sets the column to NULL.
                l_column_value = "NULL" ;
              }
            }
            else
            {
              // The value is passed through Lynx_odbc_intf_base.Quote before the surrounding
              // double quotes are added.
              l_column_value = "\"" + Lynx_odbc_intf_base.Quote( (string) l_prop_value ) + "\"" ;
              // The quoted text is wrapped in the database's PASSWORD() function, so the statement
              // stores the function's result rather than the raw text.
              if ( l_info.m_is_password_field == true )
                l_column_value = "PASSWORD(" + l_column_value + ")" ;
            }
          }
          else if ( l_property_type == typeof( DateTime? ) )
          {
            var l_date = (DateTime?) l_property.GetValue( p_object, null ) ;
            // On an insert a null date is left out. Otherwise a null date becomes NULL.
            if ( ( l_is_insert == false ) || ( l_date != null ) )
            {
              if ( l_date != null )
              {
                if ( l_info.m_is_date_only == true )
                  l_column_value = l_date.Value.ToString( "'\"'yyyy'-'MM'-'dd'\"'" ) ;
                else
                  l_column_value = l_date.Value.ToString( "'\"'yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'ffffff'\"'" ) ;
              }
              else
              {
                l_column_value = "NULL" ;
              }
            }
          }
          else if ( l_property_type == typeof( DateTime ) )
          {
            var l_date_default = l_info.m_default_value as string ;
            // A column whose default is CURRENT_TIMESTAMP is never written, so the database keeps
            // filling it. This holds even after a k_set_create or k_set_modify stamp.
            if ( l_date_default != "CURRENT_TIMESTAMP" )
            {
              var l_date = (DateTime) l_property.GetValue( p_object, null ) ;
              if ( l_info.m_is_date_only == true )
                l_column_value = l_date.ToString( "'\"'yyyy'-'MM'-'dd'\"'" ) ;
              else
                l_column_value = l_date.ToString( "'\"'yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'ffffff'\"'" ) ;
            }
          }
          else if ( l_property_type == typeof( int? ) )
          {
            var l_int_value = (int?) l_property.GetValue( p_object, null ) ;
            // On an insert a null value takes the column default, parsed with the invariant
            // culture and stored back. For example, a default of "5" writes 5 and sets the
            // property to 5. With no default the column is left out.
            if ( l_is_insert && ( l_int_value == null ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = int.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else if ( l_int_value != null )
              l_column_value = l_int_value.Value.ToString() ;
            else
              l_column_value = "NULL" ;
          }
          else if ( l_property_type == typeof( int ) )
          {
            var l_prop_value = (int) l_property.GetValue( p_object, null ) ;
            // On an insert, zero counts as unset: with a default of "5", an object holding 0 is
            // written as 5. With no default the column is left out, so an explicit 0 is never sent
            // on insert.
            if ( l_is_insert && ( l_prop_value == 0 ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = int.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else
              l_column_value = l_prop_value.ToString() ;
          }
          else if ( l_property_type == typeof( uint? ) )
          {
            // Same rules as int?, with unsigned parsing of the default.
            var l_int_value = (uint?) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_int_value == null ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = uint.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else if ( l_int_value != null )
              l_column_value = l_int_value.Value.ToString() ;
            else
              l_column_value = "NULL" ;
          }
          else if ( l_property_type == typeof( uint ) )
          {
            // Same rules as int: on an insert, zero means the default or no column at all.
            uint  l_prop_value = (uint) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_prop_value == 0 ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = uint.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else
              l_column_value = l_prop_value.ToString() ;
          }
          else if ( l_property_type == typeof( byte? ) )
          {
            // byte, sbyte and their nullable forms follow the int and int? rules. Defaults that do
            // not fit the type make Parse throw, which ends the statement with that message.
            var l_uint_value = (byte?) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_uint_value == null ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = byte.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else if ( l_uint_value != null )
              l_column_value = l_uint_value.Value.ToString() ;
            else
              l_column_value = "NULL" ;
          }
          else if ( l_property_type == typeof( byte ) )
          {
            byte  l_prop_value = (byte) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_prop_value == 0 ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = byte.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else
              l_column_value = l_prop_value.ToString() ;
          }
          else if ( l_property_type == typeof( sbyte? ) )
          {
            var l_uint_value = (sbyte?) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_uint_value == null ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = sbyte.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else if ( l_uint_value != null )
              l_column_value = l_uint_value.Value.ToString() ;
            else
              l_column_value = "NULL" ;
          }
          else if ( l_property_type == typeof( sbyte ) )
          {
            sbyte  l_prop_value = (sbyte) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_prop_value == 0 ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = sbyte.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else
              l_column_value = l_prop_value.ToString() ;
          }
          else if ( l_property_type == typeof( float? ) )
          {
            // Invariant culture keeps the decimal point as '.', so 1.5 is written as 1.5 whatever
            // the thread culture.
            var l_prop_value = (float?) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_prop_value == null ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = float.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else if ( l_prop_value != null )
              l_column_value = l_prop_value.Value.ToString( CultureInfo.InvariantCulture ) ;
            else
              l_column_value = "NULL" ;
          }
          else if (( l_property_type == typeof( float ) ) )
          {
            var l_prop_value = (float) l_property.GetValue( p_object, null ) ;
            // On an insert, only an exact 0.0f counts as unset and is replaced by the default.
            if ( l_is_insert && ( l_prop_value == 0.0f ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = float.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else
              l_column_value = l_prop_value.ToString( CultureInfo.InvariantCulture ) ;
          }
          else if ( l_info.m_enum_property != null )
          {
            // The enum's numeric value decides the default handling. Its text form, built from the
            // names and joined for flags enums, is what gets written.
            var l_prop_value = l_property.GetValue( p_object, null ) ;
            var l_prop_value_long = Dorvotro_db_context.get_enum_value_to_long( l_property_type, l_prop_value ) ;
            if ( l_info.m_enum_is_flags )
            {
              l_column_value = Dorvotro_db_context.enum_flags_to_string( l_property_type, l_prop_value ) ;
            }
            else
            {
              l_column_value = Dorvotro_db_context.enum_to_string( l_property_type, l_prop_value ) ;
            }
            // An enum value with no text form becomes NULL outside inserts. On an insert the
            // column is left out.
            if ( l_column_value == null )
            {
              if ( l_is_insert == false )
              {
                l_column_value = "NULL" ;
              }
            }
            else if ( ( l_is_insert == true ) && ( ( l_prop_value_long ?? 0 ) == 0 ) )
            {
              if ( l_info.m_default_value != null )
              {
                var l_default_value_long = Dorvotro_db_context.get_enum_value_to_long( l_property_type, l_info.m_default_value ).Value ;
                if ( l_default_value_long != 0 )
                {
                  set_enum_value_from_long( p_object, l_info, l_default_value_long ) ;
                  if ( l_info.m_enum_is_flags )
                  {
                    // `mysql:// we have the mysql oddity (or byproduct of the design) of
                    // representing flag numbers in sets of bytes. This converts a flags enum
                    // to a list of bytes, suitable for use as a set of set members, and is
                    // what the database actually stores.
                    l_column_value = Dorvotro_db_context.enum_flags_to_string( l_property_type, Enum.ToObject( l_property_type, l_default_value_long ) ) ;
                  }
                  else
                  {
                    l_column_value = Dorvotro_db_context.enum_to_string( l_property_type, l_default_value_long ) ;
                  }
                }
              }
              // The enum text is wrapped in double quotes without passing through Quote.
              l_column_value = "\"" + l_column_value + "\"" ;
            }
            else
            {
              l_column_value = "\"" + l_column_value + "\"" ;
            }
          }
          else if ( l_property_type == typeof( byte[] ) )
          {
            var l_data = (byte[]) l_property.GetValue( p_object, null ) ;
            if ( l_data == null )
            {
              l_column_value = "NULL" ;
            }
            else
            {
              // Bytes become a hex literal of the form x'...'. A null array becomes NULL.
              var l_hex_data = Basics.convert_bin_to_hex( l_data ) ;
              l_column_value = "x'" + l_hex_data + "'" ;
            }
          }
          else if ( l_property_type == typeof( ulong ) )
          {
            // Same rules as uint: on an insert, zero means the default or no column at all.
            var l_prop_value = (ulong) l_property.GetValue( p_object, null ) ;
            if ( l_is_insert && ( l_prop_value == 0 ) )
            {
              if ( l_info.m_default_value != null )
              {
                l_column_value = (string) l_info.m_default_value ;
                var l_html_int = ulong.Parse( l_column_value, CultureInfo.InvariantCulture ) ;
                l_property.SetValue( p_object, l_html_int, null ) ;
              }
            }
            else
              l_column_value = l_prop_value.ToString() ;
          }
          // A null l_column_value means the column is left out. The first assignment opens with
          // SET and later ones are joined with commas.
          if ( l_column_value != null )
          {
            if ( l_first_assignment == true )
            {
              l_db_string.Append( " SET " ) ;
            }
            else
            {
              l_db_string.Append( ", " ) ;
            }
            l_first_assignment = false ;
            l_db_string.Append( l_info.m_db_field_name ) ;
            l_db_string.Append( " = " ) ;
            l_db_string.Append( l_column_value ) ;
            // A listed upsert column repeats the exact assignment just written, so on a duplicate
            // key the row takes the same values as the insert would have.
            if ( l_update_if_exist != null && Array.IndexOf( l_update_if_exist, l_info.m_db_field_name ) >= 0 )
            {
              if ( l_first_update_if_exist == false )
              {
                l_update_if_exist_string.Append( ", " ) ;
              }
              l_first_update_if_exist = false ;
              l_update_if_exist_string.Append( l_info.m_db_field_name ) ;
              l_update_if_exist_string.Append( " = " ) ;
              l_update_if_exist_string.Append( l_column_value ) ;
            }
          }
        }
        catch ( Exception e )
        {
          p_error_msg = e.Message ;
        }

        if ( string.IsNullOrEmpty( p_error_msg ) == false )
          break ;
      }

      if ( string.IsNullOrEmpty( p_error_msg ) == true )
      {
        if ( ( p_options & ( Db_xqt_options.k_do_update | Db_xqt_options.k_do_delete ) ) != 0 )
        {
          l_db_string.Append( " WHERE " ) ;
          // With a single key, a missing key value stops the method before any connection is
          // borrowed. The same message is used for delete.
          if ( m_num_primary_key_columns == 1 )
          {
            if ( l_primary_key_string[ 0 ] == null )
            {
              p_error_msg = "Update for a record that does not have an ID set." ;
              return false ;
            }
            l_db_string.Append( l_primary_key_info[ 0 ].m_db_field_name ) ;
            l_db_string.Append( " = " ) ;
            l_db_string.Append( l_primary_key_string[ 0 ] ) ;
          }
          else
          {
            // Composite keys are joined with AND in slot order, for example: WHERE A = 1 AND B =
            // "x".
            for ( int i = 0 ; i < m_num_primary_key_columns ; ++i )
            {
              if ( i > 0 )
                l_db_string.Append( " AND " ) ;
              l_db_string.Append( l_primary_key_info[ i ].m_db_field_name ) ;
              l_db_string.Append( " = " ) ;
              l_db_string.Append( l_primary_key_string[ i ] ) ;
            }
          }
        }
        else if ( l_first_update_if_exist == false )
        {
          l_db_string.Append( " ON DUPLICATE KEY UPDATE " ) ;
          l_db_string.Append( l_update_if_exist_string.ToString() ) ;
        }

        int  l_result = 0 ;
        // A caller-supplied connection is used as is. Otherwise one is borrowed here and returned
        // at the end.
        var  l_db = p_db ;
        if ( p_db == null )
          l_db = Odbc_intf.get_persistent_connection( m_db_context.m_odbc_connection_string, out p_error_msg ) ;
        if ( l_db != null )
          l_result = Odbc_intf.db_nonquery_ex( l_db, l_db_string.ToString(), ref p_error_msg ) ;

        if ( ( p_options & Db_xqt_options.k_get_insert_id ) != 0 )
        {
          if ( string.IsNullOrEmpty( p_error_msg ) == true )
          {
            if ( l_id_field_to_update != null )
            {
              try
              {
                var l_property = l_id_field_to_update.m_property ;
                var l_property_type = l_property.PropertyType ;
                // last_insert_id() is read on the same connection straight after the insert,
                // because the value belongs to that connection's latest insert.
                var l_id = Odbc_intf.db_scalar_query( l_db, "SELECT last_insert_id()", ref p_error_msg ) ;
                // The driver may return the ID as long or decimal, so it is narrowed to match an
                // int or uint property. Any other pairing is set as returned.
                if ( l_property_type == typeof( int ) && l_id is long )
                  l_property.SetValue( p_object, (int) (long) l_id, null ) ;
                else if ( l_property_type == typeof( int ) && l_id is decimal )
                  l_property.SetValue( p_object, (int) (decimal) l_id, null ) ;
                else if ( l_property_type == typeof( uint ) && l_id is long )
                  l_property.SetValue( p_object, (uint) (long) l_id, null ) ;
                else if ( l_property_type == typeof( uint ) && l_id is decimal )
                  l_property.SetValue( p_object, (uint) (decimal) l_id, null ) ;
                else
                  l_property.SetValue( p_object, l_id, null ) ;
              }
              catch ( Exception e )
              {
                p_error_msg = e.Message ;
              }
            }
          }
        }
        // Only a connection borrowed here is returned. A caller's connection stays open and owned
        // by the caller.
        if ( ( l_db != null ) && ( p_db == null ) )
          Odbc_intf.return_persistent_connection( l_db ) ;
      }
      return string.IsNullOrEmpty( p_error_msg ) ;
    }

    /// <summary>
    /// Plain INSERT with no ID fetch and no stamps. With update-if-exists fields it becomes an
    /// upsert, and null values are written as NULL rather than defaults.
    /// </summary>
    public bool add_record( TABLE_CLASS p_object, string p_update_if_exists_fields, out string p_error_msg )
    {
      return db_operation( null, p_object, 0, 0, p_update_if_exists_fields, out p_error_msg ) ;
    }

    /// <summary>
    /// A user ID of 0 skips both stamps, and the CreateTime and CreateUserID columns are then left
    /// out. A zero key is filled with the generated ID.
    /// </summary>
    public bool insert_record( TABLE_CLASS p_object, int p_user_id, out string p_error_msg )
    {
      var l_options = Db_xqt_options.k_get_insert_id ;
      if ( p_user_id != 0 )
        l_options |= Db_xqt_options.k_set_modify | Db_xqt_options.k_set_create ;

      return db_operation( null, p_object, l_options, p_user_id, null, out p_error_msg ) ;
    }

    public bool insert_record( TABLE_CLASS p_object, out string p_error_msg )
    {
      var l_options = Db_xqt_options.k_get_insert_id ;

      return db_operation( null, p_object, l_options, 0, null, out p_error_msg ) ;
    }

    /// <summary>
    /// INSERT IGNORE without an ID fetch, so a zero key on the object stays zero.
    /// </summary>
    public bool insert_ignore_record( TABLE_CLASS p_object, out string p_error_msg )
    {
      var l_options = Db_xqt_options.k_do_insert_ignore ;

      return db_operation( null, p_object, l_options, 0, null, out p_error_msg ) ;
    }

    /// <summary>
    /// REPLACE writes a nonzero ID so the matching row is replaced. A zero ID is left to the
    /// database and then fetched back.
    /// </summary>
    public bool replace_record( TABLE_CLASS p_object, out string p_error_msg )
    {
      var l_options = Db_xqt_options.k_get_insert_id | Db_xqt_options.k_do_replace ;

      return db_operation( null, p_object, l_options, 0, null, out p_error_msg ) ;
    }

    /// <summary>
    /// Updates by key. Create columns are never written. Modify columns are stamped only when
    /// p_user_id is nonzero.
    /// </summary>
    public bool update_record( OdbcConnection p_db, TABLE_CLASS p_object, int p_user_id, out string p_error_msg )
    {
      var l_options = Db_xqt_options.k_do_update ;
      if ( p_user_id != 0 )
        l_options |= Db_xqt_options.k_set_modify ;

      return db_operation( p_db, p_object, l_options, p_user_id, null, out p_error_msg ) ;
    }

    public bool update_record( TABLE_CLASS p_object, int p_user_id, out string p_error_msg )
    {
      return update_record( null, p_object, p_user_id, out p_error_msg ) ;
    }


    /// <summary>
    /// Updates without stamps. ModifyTime and ModifyUserID are still written with whatever the
    /// object holds.
    /// </summary>
    public bool update_record( OdbcConnection p_db, TABLE_CLASS p_object, out string p_error_msg )
    {
      Db_xqt_options l_options = Db_xqt_options.k_do_update ;

      return db_operation( p_db, p_object, l_options, 0, null, out p_error_msg ) ;
    }

    public bool update_record( TABLE_CLASS p_object, out string p_error_msg )
    {
      return update_record( null, p_object, out p_error_msg ) ;
    }

    /// <summary>
    /// The error message is discarded; only the success flag is returned.
    /// </summary>
    public bool delete_record( TABLE_CLASS p_object )
    {
      Db_xqt_options l_options = Db_xqt_options.k_do_delete ;

      string    l_error_msg ;
      return db_operation( null, p_object, l_options, 0, null, out l_error_msg ) ;
    }

    public bool delete_record( TABLE_CLASS p_object, out string p_error_msg )
    {
      Db_xqt_options l_options = Db_xqt_options.k_do_delete ;

      return db_operation( null, p_object, l_options, 0, null, out p_error_msg ) ;
    }

    /// <summary>
    /// Deletes one row at a time, each on its own borrowed connection, and stops at the first
    /// failure. Rows deleted before the failure stay deleted, and the error message is discarded.
    /// </summary>
    public bool delete_record_list( List<TABLE_CLASS> p_object )
    {
      Db_xqt_options l_options = Db_xqt_options.k_do_delete ;
      string    l_error_msg ;

      foreach ( var l_object in p_object )
      {
        if ( db_operation( null, l_object, l_options, 0, null, out l_error_msg ) == false )
          return false ;
      }
      return true ;
    }

    public bool delete_record_with_where( string p_where_clause )
    {
      string    l_error_msg ;
      return delete_record_with_where_clause( p_where_clause, out l_error_msg ) ;
    }

    /// <summary>
    /// The clause is appended after one space, so an empty clause deletes every row. The statement
    /// goes through db_query_ex, and the reader is disposed at once; success means no error message
    /// was set.
    /// </summary>
    public bool delete_record_with_where_clause( string p_where_clause, out string p_error_msg )
    {
      var l_success = false ;
      var l_db = Odbc_intf.get_persistent_connection( m_db_context.m_odbc_connection_string, out p_error_msg ) ;
      if ( l_db == null )
        return false ;
      var l_db_cmd = "delete FROM " + m_table_name + " " + p_where_clause ;
      using ( var l_db_data = Odbc_intf.db_query_ex( l_db, l_db_cmd, ref p_error_msg ) )
      {
        if ( string.IsNullOrEmpty( p_error_msg ) == true )
          l_success = true ;
      }
      Odbc_intf.return_persistent_connection( l_db ) ;
      return l_success ;
    }

    public int update_by_sql( string p_sql_string )
    {
      string l_error_msg = null ;
      return update_by_sql( p_sql_string, out l_error_msg ) ;
    }

    /// <summary>
    /// The caller supplies the assignments and any WHERE. For example, "Count = Count + 1 WHERE ID
    /// = 3" gives: UPDATE T SET Count = Count + 1 WHERE ID = 3. Returns what db_nonquery_ex
    /// returns, or 0 when no connection is available.
    /// </summary>
    public int update_by_sql( string p_sql_string, out string p_error_msg )
    {
      var l_db = Odbc_intf.get_persistent_connection( m_db_context.m_odbc_connection_string, out p_error_msg ) ;
      if ( l_db == null )
        return 0 ;
      var l_result = Odbc_intf.db_nonquery_ex( l_db, "UPDATE " + m_table_name + " SET " + p_sql_string, ref p_error_msg ) ;
      Odbc_intf.return_persistent_connection( l_db ) ;
      return l_result ;
    }

    /// <summary>
    /// Turns the stored text into a number using the property's value map and flags setting,
    /// converts that number to the enum type with Enum.ToObject, and assigns it.
    /// </summary>
    public static void set_enum_value_from_string( TABLE_CLASS p_the_object, Property_info p_property_info, string p_db_value )
    {
      var l_value = Dorvotro_db_context.parse_enum_string( p_db_value, p_property_info.m_enum_values_map, p_property_info.m_enum_is_flags ) ;
      var l_value_object = Enum.ToObject( p_property_info.m_enum_property, l_value ) ;
      p_property_info.m_property.SetValue( p_the_object, l_value_object, null ) ;
    }

    /// <summary>
    /// Picks long or int by the enum's underlying type code, as returned by Type.GetTypeCode for an
    /// enum type. Any underlying type other than Int64 receives the value cast to int.
    /// </summary>
    private static void set_enum_value_from_long( TABLE_CLASS p_the_object, Property_info p_property_info, long p_value )
    {
      var l_enum_type = Type.GetTypeCode( p_property_info.m_enum_property ) ;
      if ( l_enum_type == TypeCode.Int64 )
      {
          p_property_info.m_property.SetValue( p_the_object, p_value, null ) ;
      }
      else
      {
        p_property_info.m_property.SetValue( p_the_object, (int) p_value, null ) ;
      }
    }
  }
}
