namespace Dorvotro.ColorTunerWeb {
using Dorvotro.DB_interface;

/// <summary>
/// One row per login session. The unique index "UserID" starts with m_UserID, so each user can hold
/// only one session row. Deleting or re-keying the user in TUser cascades to this row.
/// </summary>
[Table("TUserSession")]
public class Ctw_UserSession {
	// The unique ID of the session
	[Key] public int		m_ID { get; set; }
	// User identified with the session
	[NoDefault][ForeignKey("TUser3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")][Index("UserID", 1, is_unique=true)] public int			m_UserID { get; set; }
	// corresponding IP of ClientHostName
	[StringLength(40)][Required][Index("UserID", 2)] public string		m_ClientHostIP { get; set; }
	// corresponding IP of ServerHostName
	[StringLength(40)][Required][Index("UserID", 3)] public string		m_ServerHostIP { get; set; }
	// Unique-id of the session
	[Binary][StringLength(128)][Index("UserID", 4)] public string		m_SessID { get; set; }
	// Last request
	[DefaultValue("CURRENT_TIMESTAMP")] public System.DateTime	m_ModifyTime { get; set; }
	/// <summary>
	/// Has no default, so the creation time must be set on insert, unlike m_ModifyTime, which the
	/// database fills.
	/// </summary>
	[NoDefault] public System.DateTime	m_CreateTime { get; set; }
	// If it is a console-session, then it will have an enumeration value, otherwise null
	[Index(is_unique=true)] public System.Nullable<Db_user_session_is_console>	m_IsConsole { get; set; }
	/// <summary>
	/// Counts requests made within this session.
	/// </summary>
	public int			m_RequestCount { get; set; }
	// Name of the client host that started this session; is a copy of the same broker-variable in the context of the session at the time the session was opened
	[Required][StringLength(255)] public string		m_ClientHostName { get; set; }
	// network name of the server host that is mentioned in the access URLs that this user should use
	[Required][StringLength(255)] public string		m_ServerHostName { get; set; }
	/// <summary>
	/// Serialized session state as raw bytes. May be null.
	/// </summary>
	public byte[]			m_SessionData { get; set; }
}
}
