namespace Dorvotro.ColorTunerWeb {
using Dorvotro.DB_interface;

/// <summary>
/// Composite key (m_UserID, m_PrefKey): each user has at most one value per key. These rows have no
/// foreign key to TUser, so they can outlive the user's sessions.
/// </summary>
[Table("TUserSessionPreferences")]
public class Ctw_UserSessionPreferences {
	// user
	[NoDefault][Key(Order=1)] public int			m_UserID { get; set; }
	// when writing was last completed
	[DefaultValue("CURRENT_TIMESTAMP")] public System.DateTime	m_ModifyTime { get; set; }
	// session-id of the session that last wrote data
	[StringLength(128)][Binary] public string		m_ModifySess { get; set; }
	// key identifying the stored value; by default the name of a session-variable
	[Required][StringLength(255)][Key(Order=2)][Binary] public string		m_PrefKey { get; set; }
	// session/user-specific values of preferences / session-variables that
	// should be kept at least for some time after the session to which they belong has ended
	public byte[]			m_PrefValue { get; set; }
}
}
