namespace Dorvotro.ColorTunerWeb {
using Dorvotro.DB_interface;

/// <summary>
/// Directed edge between privileges: when m_PrivID is granted, m_ImpliedPrivID is granted too. The
/// composite key stops duplicate edges. Neither column has a foreign key to TPriv, so dangling IDs
/// are not rejected by these definitions.
/// </summary>
[Table("TImpliedPriv")]
public class Ctw_ImpliedPriv {
	// The privilege with the implied privilege ("Privilege")
	[NoDefault][Key(Order=1)] public int			m_PrivID { get; set; }
	// This "sub"- or implied privilege is granted if the "super"-/"root"-privilege is also granted ("Implied privilege")
	[NoDefault][Key(Order=2)] public int			m_ImpliedPrivID { get; set; }
	// This is the time the entry was modified the last time ("Modification time").
	[DefaultValue("CURRENT_TIMESTAMP")] public System.DateTime	m_ModifyTime { get; set; }
	// This is the user id which modified this entry ("Modified by user ID").
	public System.Nullable<int>	m_ModifyUserID { get; set; }
	/// <summary>
	/// Creation time as a timestamp column, kept apart from m_ModifyTime.
	/// </summary>
	[Timestamp] public System.DateTime	m_CreateTime { get; set; }
	/// <summary>
	/// Nullable and not constrained by a foreign key.
	/// </summary>
	public System.Nullable<int>	m_CreateUserID { get; set; }
	// Description of this relation ("Description")
	[Required][StringLength(255)] public string		m_Description { get; set; }
}
}
