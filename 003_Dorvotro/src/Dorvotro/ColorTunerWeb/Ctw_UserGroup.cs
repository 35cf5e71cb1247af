namespace Dorvotro.ColorTunerWeb {
using Dorvotro.DB_interface;

/// <summary>
/// Named group of users. Both m_Name and m_InternalName are unique, so renaming a group to an
/// existing name fails at the database.
/// </summary>
[Table("TUserGroup")]
public class Ctw_UserGroup {
	// This is the unique ID of the user group ("Eindeutige ID der Benutzergruppe").
	[Key] public int		m_ID { get; set; }
	// This is the name of the user group ("Name der Benutzergruppe").
	[StringLength(255)][Required][Index(is_unique=true)] public string		m_Name { get; set; }
	// This is an unique string that can be used together with a link to reference this entity ("Internal Name/InternalLink").
	[StringLength(255)][Index(is_unique=true)] public string		m_InternalName { get; set; }
	// This is the time the entry was modified the last time ("Modification time").
	[DefaultValue("CURRENT_TIMESTAMP")] public System.DateTime	m_ModifyTime { get; set; }
	// This is the user id which modified this entry ("Modified by user ID").
	[ForeignKey(table="TUser", column="ID")] public System.Nullable<int>	m_ModifyUserID { get; set; }
	/// <summary>
	/// Creation time as a timestamp column, separate from m_ModifyTime, which defaults to the
	/// current time.
	/// </summary>
	[Timestamp] public System.DateTime	m_CreateTime { get; set; }
	/// <summary>
	/// Nullable, so rows created without a known user can still be stored. Must reference an
	/// existing TUser.ID when set.
	/// </summary>
	[ForeignKey(table="TUser", column="ID")] public System.Nullable<int>	m_CreateUserID { get; set; }
	// This is the description given to this group ("Description") containing usefull information about the group.
	[Required][Text] public string		m_Description { get; set; }
}
}
