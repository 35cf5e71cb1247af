/*
 * Maps one row of the TModificationLog table to a plain data class: each property only reads or
 * writes its own private field, and the Dorvotro.DB_interface attributes carry the table, key and
 * default settings.
 */
using System;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
	[Dorvotro.DB_interface.Table("TModificationLog")]
	public class Ctw_ModificationLog
	{
		private int m_ID_f;
		/// <summary>
		/// First of three key parts, so ID, version and table ID together identify a row, in this
		/// order.
		/// </summary>
		[Key(Order=1),NoDefault]
		public int m_ID
		{
			get { return m_ID_f; }
			set { m_ID_f=value; }
		}

		private int m_Version_f;
		[Key(Order=2),NoDefault]
		public int m_Version
		{
			get { return m_Version_f; }
			set { m_Version_f=value; }
		}

		private int m_TableID_f;
		[Key(Order=3),NoDefault]
		public int m_TableID
		{
			get { return m_TableID_f; }
			set { m_TableID_f=value; }
		}

		/// <summary>
		/// Nullable, so a row can leave the kind unset.
		/// </summary>
		private int? m_Kind_f;
		public int? m_Kind
		{
			get { return m_Kind_f; }
			set { m_Kind_f=value; }
		}

		private DateTime m_Timestamp_f;
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_Timestamp
		{
			get { return m_Timestamp_f; }
			set { m_Timestamp_f=value; }
		}

		private int m_TDataSource_ID_f;
		[NoDefault]
		public int m_TDataSource_ID
		{
			get { return m_TDataSource_ID_f; }
			set { m_TDataSource_ID_f=value; }
		}
	}
}
