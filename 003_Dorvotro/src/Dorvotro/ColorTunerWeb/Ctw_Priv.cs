namespace Dorvotro.ColorTunerWeb {
using Dorvotro.DB_interface;

/// <summary>
/// Privilege definition. The ID is not auto-incremented and has no default, so every insert must
/// supply an explicit, unused ID. m_Name is unique but may be null. The owner columns
/// (m_AcceptUserID, m_AcceptUserGroupID, m_AcceptCustomerID) carry no foreign keys.
/// </summary>
[Table("TPriv")]
public class Ctw_Priv {
	// The unique ID of that privilege. ("Unique number")
	[NoDefault][Key(AutoIncrement=false)] public int		m_ID { get; set; }
	// Name of the privilege ("Name")
	[StringLength(255)][Index(is_unique=true)] public string		m_Name { get; set; }
	// This is the time the entry was modified the last time ("Modification time").
	[DefaultValue("CURRENT_TIMESTAMP")] public System.DateTime	m_ModifyTime { get; set; }
// This is the user id which modified this entry ("Modified by user ID").
	public System.Nullable<int>	m_ModifyUserID { get; set; }
	/// <summary>
	/// Creation time as a timestamp column. The creating user sits in m_CreateUserID below, which
	/// is null when unknown.
	/// </summary>
	[Timestamp] public System.DateTime	m_CreateTime { get; set; }
	/// <summary>
	/// Nullable and not constrained by a foreign key.
	/// </summary>
	public System.Nullable<int>	m_CreateUserID { get; set; }
	// Server host that must be specified in the URL to allow this privilege. Might be empty. You may use "*" for a wildcard or use colons to specify multiple server hosts. ("Require server host")
	[StringLength(255)] public string		m_RequireHost { get; set; }
	// User that can modify rights for this privilege ("User owner")
	public System.Nullable<int>	m_AcceptUserID { get; set; }
	// User groups that can modify rights for this privilege ("Group owner")
	public System.Nullable<int>	m_AcceptUserGroupID { get; set; }
	// You can be accepted as a special "owner" depending on relation of permits and owner-triples: customers of the accepted user, customers of the accepted user group, customers of the users which are members of this group ("Customer owner")
	public System.Nullable<int>	m_AcceptCustomerID { get; set; }
	// You can be accepted as a special "owner" depending on relation of permits and owner-triples.
	public System.Nullable<Db_priv_accept_owner>		m_AcceptOwner { get; set; }
	// A description ("Description")
	[Required][StringLength(255)] public string		m_Description { get; set; }
	// Additional options for this privilege ("Options")
	public Db_priv_options		m_Options { get; set; }
}
}
