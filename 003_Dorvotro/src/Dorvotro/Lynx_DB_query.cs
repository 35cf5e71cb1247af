/*
 * Wraps an ODBC data reader as a forward-only row cursor whose constructor already reads the first
 * row, so IsEOF is valid at once and callers loop on IsEOF, Fetch and MoveNext. Each Fetch
 * overload converts the current column's boxed value into a string, int or float, and the
 * name-based overloads look up the column ordinal first. The subclass adds IDisposable for using
 * blocks, while the base class needs manual_dispose.
 */
using System;
using System.Data.Odbc;

namespace Dorvotro
{
	// Lynx_DB_query - object oriented wrapper to Lynx DB odbc client query
	// do not use multiple reader constructors with Lynx_odbc_intf.query, nonquery
	public class Lynx_DB_query_no_dispose // use for const local reference or pointer
	{
		/// <summary>
		/// Owned by this wrapper: manual_dispose or Dispose releases it and sets it to null, after
		/// which no other member may be called.
		/// </summary>
		protected OdbcDataReader m_reader;
		/// <summary>
		/// True while the reader is positioned on a row; only the constructor and MoveNext change
		/// it.
		/// </summary>
		private bool m_have_data;
		
		public Lynx_DB_query_no_dispose (OdbcDataReader p_reader) // do not allow multiple readers from single connection (!!!)
		{
			m_reader = p_reader;
			m_have_data = m_reader.Read();
		}
		
		/// <summary>
		/// Returns 1 past the last row, including for an empty result, and 0 while a row is
		/// current.
		/// </summary>
		public int IsEOF()
		{
			return m_have_data ? 0 : 1;
		}
		
		public int GetAffectedRowsCount()
		{
			return m_reader.RecordsAffected;
		}

		/// <summary>
		/// Returns 0 only for a database null, which yields an empty string; a value of an unlisted
		/// type also yields an empty string but returns 1, and dates use a 24-hour yyyy-MM-dd
		/// HH:mm:ss form.
		/// </summary>
		public int Fetch(int iCol, ref string p_str)
		{
			object l_val = m_reader[iCol];
			
			if (l_val is string)
				p_str = (string)l_val;
			else if (l_val == System.DBNull.Value)
				{p_str = ""; return 0;}
			else if (l_val is DateTime)
				p_str = ((DateTime)l_val).ToString("yyyy-MM-dd HH:mm:ss");
			else if (l_val is int)
				p_str = ((int)l_val).ToString();
			else if (l_val is long)
				p_str = ((long)l_val).ToString();
			else 
				p_str = "";

			return 1;
		}

		public int Fetch(int iCol, ref int val) // returns 0 for a null value, 1 otherwise
		{
			object l_val = m_reader[iCol];
			
			// Floating and decimal values are truncated toward zero by the cast, so 2.9 gives 2.
			if (l_val is int)
				val = (int)l_val;
			else if (l_val is uint)
				val = (int)(uint)l_val;
			else if (l_val == System.DBNull.Value)
				{val = 0; return 0;}
			else if (l_val is long)
				val = (int)(long)l_val;
			else if (l_val is ulong)
				val = (int)(ulong)l_val;
			else if (l_val is byte)
				val = (byte)l_val;
			else if (l_val is sbyte)
				val = (sbyte)l_val;
			else if (l_val is Int16)
				val = (Int16)l_val;
			else if (l_val is ushort)
				val = (ushort)l_val;
			else if (l_val is float)
				val = (int)(float)l_val;
			else if (l_val is double)
				val = (int)(double)l_val;
			else if (l_val is decimal)
				val = (int)(decimal)l_val;
			else if (l_val is string) 
				int.TryParse((string)l_val, out val);
			else if (l_val is DateTime)
				val = (int)((DateTime)l_val - new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc)).TotalSeconds;
			else
				val = 0;
			
			// A string that does not parse still returns 1, with val set to 0 by TryParse; a
			// DateTime becomes whole seconds since the Unix epoch, so one day after it gives
			// 86400.
			return 1;
		}

		public int Fetch(int iCol, ref float val) // returns 0 for a null value, 1 otherwise
		{
			object l_val = m_reader[iCol];
			
			// Strings parse with the invariant culture and allow thousands separators, so
			// "1,234.5" gives 1234.5; a failed parse leaves 0 and still returns 1, as do unlisted
			// types.
			if (l_val is float)
				val = (float)l_val;
			else if (l_val is double)
				val = (float)(double)l_val;
			else if (l_val is decimal)
				val = (float)(decimal)l_val;
			else if (l_val is int)
				val = (float)(int)l_val;
			else if (l_val is uint)
				val = (float)(uint)l_val;
			else if (l_val == System.DBNull.Value)
				{val = 0; return 0;}
			else if (l_val is byte)
				val = (byte)l_val;
			else if (l_val is Int16)
				val = (Int16)l_val;
			else if (l_val is ushort)
				val = (ushort)l_val;
			else if (l_val is string) 
				float.TryParse((string)l_val, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.NumberFormatInfo.InvariantInfo, out val);
			else
				val = 0;
			
			return 1;
		}

		/// <summary>
		/// The name overloads look up the ordinal on every call, and GetOrdinal throws for an
		/// unknown column.
		/// </summary>
		public int Fetch(string p_field_name, ref string p_str)
		{
			return Fetch(m_reader.GetOrdinal(p_field_name), ref p_str);
		}

		public int Fetch(string p_field_name, ref int val)
		{
			return Fetch(m_reader.GetOrdinal(p_field_name), ref val);
		}

		public int Fetch(string p_field_name, ref float val)
		{
			return Fetch(m_reader.GetOrdinal(p_field_name), ref val);
		}
		
		/// <summary>
		/// Advances one row; once the reader is exhausted, IsEOF starts returning 1.
		/// </summary>
		public void MoveNext()
		{
			m_have_data = m_reader.Read();
		}
		
		/// <summary>
		/// Reports RecordsAffected exactly as GetAffectedRowsCount does, not a count of the rows
		/// read.
		/// </summary>
		public int GetRecordCount()
		{
			return m_reader.RecordsAffected;
		}
		
		/// <summary>
		/// Setting the field to null makes repeated calls harmless.
		/// </summary>
		public void manual_dispose()
		{
			if (m_reader != null)
			{
				m_reader.Dispose();
				m_reader = null;
			}
		}
	}


	// Lynx_DB_query - object oriented wrapper to Lynx odbc client query
	// do not use multiple reader constructors with Lynx_odbc_intf.query, nonquery
	public class Lynx_DB_query : Lynx_DB_query_no_dispose, IDisposable
	{
		/// <summary>
		/// Reads the first row through the base constructor.
		/// </summary>
		public Lynx_DB_query (OdbcDataReader p_reader) : base(p_reader)
		{
		}

		/// <summary>
		/// Same release as manual_dispose, exposed through IDisposable so a using block frees the
		/// reader.
		/// </summary>
		public void Dispose ()
		{
			if (m_reader != null)
			{
				m_reader.Dispose();
				m_reader = null;
			}
		}
	}

}
