/*
 * Maps one row of the TResourceLockInfo table to a plain data class whose properties only pass
 * values to and from private fields.
 */
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
	[Dorvotro.DB_interface.Table("TResourceLockInfo")]
	public class Ctw_ResourceLockInfo
	{
		private string m_ResourceID_f;
		/// <summary>
		/// The resource ID alone is the key and is capped at 255 characters; the Text columns below
		/// carry no length limit, and all four strings are Required.
		/// </summary>
		[Key,StringLength(255),Required]
		public string m_ResourceID
		{
			get { return m_ResourceID_f; }
			set { m_ResourceID_f=value; }
		}

		private string m_LockedByUser_f;
		[Text,Required]
		public string m_LockedByUser
		{
			get { return m_LockedByUser_f; }
			set { m_LockedByUser_f=value; }
		}

		private string m_DBUserName_f;
		[Text,Required]
		public string m_DBUserName
		{
			get { return m_DBUserName_f; }
			set { m_DBUserName_f=value; }
		}

		private string m_Comment_f;
		[Text,Required]
		public string m_Comment
		{
			get { return m_Comment_f; }
			set { m_Comment_f=value; }
		}

		private int m_DBConnectionID_f;
		[NoDefault]
		public int m_DBConnectionID
		{
			get { return m_DBConnectionID_f; }
			set { m_DBConnectionID_f=value; }
		}
	}
}
