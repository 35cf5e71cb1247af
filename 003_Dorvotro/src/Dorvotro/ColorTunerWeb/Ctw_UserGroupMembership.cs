namespace Dorvotro.ColorTunerWeb {
using Dorvotro.DB_interface;

/// <summary>
/// Link row between a user and a group. The composite key (m_UserID, m_UserGroupID) allows each
/// pairing only once. Deleting or re-keying either the user or the group cascades to the
/// membership.
/// </summary>
[Table("TUserGroupMembership")]
public class Ctw_UserGroupMembership {
	// This is the unique ID of the user which belongs to that membership ("User ID").
	[Key(Order=1)][NoDefault][ForeignKey("TUser1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")][Index("UserGroupID", 2)] public int			m_UserID { get; set; }
	// This is the unique ID of the user group the user should be member of ("User Group ID").
	[Key(Order=2)][NoDefault][ForeignKey("TUserGroup1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID")][Index("UserGroupID", 1, is_unique=true)] public int			m_UserGroupID { get; set; }
	// This is the time the entry was modified the last time ("Modification time").
	[DefaultValue("CURRENT_TIMESTAMP")] public System.DateTime	m_ModifyTime { get; set; }
	// This is the unique ID of the user which modified the membership entry ("Modified by user ID").
	[ForeignKey(table="TUser", column="ID")] public System.Nullable<int>	m_ModifyUserID { get; set; }
}
}
