/*
 * Declares three attribute-mapped table classes for links between user groups: the link row
 * itself, items shared over a link, and a log of link events. Item rows and log rows each point to
 * a link through m_UserGroupCompanyLinkID. A log row may also point to one item and carry an
 * operation value. Group and user columns reference TUserGroup and TUser by ID, and the attributes
 * from Dorvotro.DB_interface give keys, indexes, defaults and lengths.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx {
    #region DLG_UserGroupCompanyLink - Company link relation.
    /// <summary>
    /// One row per link between a planning group and optional provider and acceptor groups. It
    /// holds status, purpose, the invited email, notes, and a time and user pair for each step from
    /// planned to closed.
    /// </summary>
    [Table("TUserGroupCompanyLink")]
    public class NDLG_UserGroupCompanyLink {
        [Key]
        public int m_ID { get; set; }
        /// <summary>
        /// The three group references use named constraints with the same cascade/restrict argument
        /// pair, while the audit user columns give only table and column.
        /// </summary>
        [ForeignKey("TUserGroupCompanyLink1", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
            table = "TUserGroup", column = "ID")]
        public int m_PlanningGroupID { get; set; }
        /// <summary>
        /// Part 1 of the unique index named ProviderGroupID, with acceptor as part 2 and purpose as
        /// part 3. For example, provider 5, acceptor 9 and one purpose value can appear in only one
        /// link row.
        /// </summary>
        [Index("ProviderGroupID", 1, is_unique = true)]
        [ForeignKey("TUserGroupCompanyLink2", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
            table = "TUserGroup", column = "ID")]
        public Int32? m_ProviderGroupID { get; set; }
        /// <summary>
        /// This plain index is kept alongside part 2 of the composite index, because an index led
        /// by the provider column does not serve lookups by acceptor alone.
        /// </summary>
        [Index]
        [Index("ProviderGroupID", 2, is_unique = true)]
        [ForeignKey("TUserGroupCompanyLink3", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
            table = "TUserGroup", column = "ID")]
        public Int32? m_AcceptorGroupID { get; set; }
        [Index("ProviderGroupID", 3, is_unique = true)]
        public Db_company_link_purpose m_LinkPurpose { get; set; }
        /// <summary>
        /// Modify time gets a CURRENT_TIMESTAMP database default and create time is marked
        /// Timestamp; the same audit set recurs in all three tables.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get; set; }
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_CreateUserID { get; set; }
        public Db_company_link_status m_LinkStatus { get; set; }
        /// <summary>
        /// Planned time and planned user are non-nullable, while the time and user columns of the
        /// later steps are nullable, so a row can be stored without them.
        /// </summary>
        public DateTime m_PlannedTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int m_PlannedUserID { get; set; }
        public DateTime? m_ExaminedTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ExaminedUserID { get; set; }
        public DateTime? m_RefusedTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_RefusedUserID { get; set; }
        public DateTime? m_AcceptedTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_AcceptedUserID { get; set; }
        public DateTime? m_UtilizedTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_UtilizedUserID { get; set; }
        public DateTime? m_ClosedTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ClosedUserID { get; set; }
        [StringLength(255)]
        [Required]
        public string m_InvitedEmail { get; set; }
        /// <summary>
        /// Secret and m_MultiLinkInvitation together form the unique index OpenerSecret, so the
        /// same secret may repeat only with different invitation numbers.
        /// </summary>
        [Index("OpenerSecret", 1, is_unique = true)]
        [StringLength(50)]
        public string m_OpenerSecret { get; set; }
        [Index("OpenerSecret", 2, is_unique = true)]
        public Int32 m_MultiLinkInvitation { get; set; }
        [Required]
        [StringLength(255)]
        public string m_ProviderNotes { get; set; }
        [Required]
        [StringLength(255)]
        public string m_AcceptorNotes { get; set; }
    }
    #endregion TABLE DLG_UserGroupCompanyLink

    #region DLG_UserGroupLinkItem - Item shared over a company link relation.
    /// <summary>
    /// One row per item shared over a link. It references a device link gen row, a measurement or a
    /// print object, with name or origin text columns next to each reference.
    /// </summary>
    [Table("TUserGroupLinkItem")]
    public class NDLG_UserGroupLinkItem {
        [Key]
        public int m_ID { get; set; }
        /// <summary>
        /// The link ID is part 2 of two unique indexes, so a given measurement or device link gen
        /// entry can be attached to one link only once. It is marked NoDefault and uses cascade in
        /// both constraint positions.
        /// </summary>
        [Index("CPMeasurementID", 2, is_unique = true)]
        [Index("DeviceLinkGenID", 2, is_unique = true)]
        [ForeignKey("TUserGroupLinkItem1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroupCompanyLink", column = "ID")]
        [NoDefault]
        public int m_UserGroupCompanyLinkID { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get; set; }
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_CreateUserID { get; set; }
        /// <summary>
        /// The provided, accepted, revoked and released steps each pair a user ID with a nullable
        /// time.
        /// </summary>
        [ForeignKey("TUserGroupLinkItem2", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TUserGroup", column = "ID")]
        public int? m_CreateUserGroupID { get; set; }
        [ForeignKey("TUserGroupLinkItem3", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TUser", column = "ID")]
        public int? m_ProvidedByUserID { get; set; }
        public DateTime? m_ProvidedAtTime { get; set; }
        [ForeignKey("TUserGroupLinkItem4", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TUser", column = "ID")]
        public int? m_AcceptedByUserID { get; set; }
        public DateTime? m_AcceptedAtTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_RevokedByUserID { get; set; }
        public DateTime? m_RevokedAtTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ReleasedByUserID { get; set; }
        public DateTime? m_ReleasedAtTime { get; set; }
        /// <summary>
        /// Marked Text, so it has no StringLength bound, unlike the name and origin columns.
        /// </summary>
        [Text]
        public string m_Notification { get; set; }
        [ForeignKey("TUserGroupLinkItem8", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TDeviceLinkGen", column = "ID")]
        [Index("DeviceLinkGenID", 1, is_unique = true)]
        public Int32? m_DeviceLinkGenID { get; set; }
        [StringLength(255)]
        public string m_DeviceLinkGenName { get; set; }
        [StringLength(255)]
        public string m_DeviceLinkGenOrigin { get; set; }
        [Index("CPMeasurementID", 1, is_unique = true)]
        [ForeignKey("TUserGroupLinkItem9", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TCPMeasurement", column = "ID")]
        public Int32? m_CPMeasurementID { get; set; }
        [StringLength(255)]
        public string m_CPMeasurementOrigin { get; set; }
        [ForeignKey("TUserGroupLinkItem10", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TCPPrintObject", column = "ID")]
        public Int32? m_CPPrintObjectID { get; set; }
        /// <summary>
        /// The print object name is limited to 120 characters rather than 255, and print objects
        /// have no unique index, unlike measurements and device link gen entries.
        /// </summary>
        [StringLength(120)]
        public string m_CPPrintObjectName { get; set; }
    }
    #endregion TABLE DLG_UserGroupLinkItem

    #region DLG_UserGroupLinkLog - Log for company link relation.
    /// <summary>
    /// One row per recorded event on a link, holding the link status, an event value and the group
    /// that created the row.
    /// </summary>
    [Table("TUserGroupLinkLog")]
    public class NDLG_UserGroupLinkLog {
        [Key]
        public int m_ID { get; set; }
        [ForeignKey("TUserGroupLinkLog1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroupCompanyLink", column = "ID")]
        [NoDefault]
        public int m_UserGroupCompanyLinkID { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get; set; }
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_CreateUserID { get; set; }
        [ForeignKey("TUserGroupLinkLog2", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TUserGroup", column = "ID")]
        public int? m_CreateUserGroupID { get; set; }
        public Db_company_link_event m_SpecialEvents { get; set; }
        public Db_company_link_status m_LinkStatus { get; set; }
        /// <summary>
        /// The optional item reference uses cascade in both positions, like the link reference. The
        /// nullable m_UserGroupLinkItemOP carries an operation value for that item.
        /// </summary>
        [ForeignKey("TUserGroupLinkLog3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroupLinkItem", column = "ID")]
        public int? m_UserGroupLinkItemID { get; set; }
        public Db_company_link_op? m_UserGroupLinkItemOP { get; set; }
    }
    #endregion TABLE DLG_UserGroupLinkLog
}
