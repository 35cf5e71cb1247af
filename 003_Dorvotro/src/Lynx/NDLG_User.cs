/*
 * Describes one row of the TUser table: a login account with its credentials, audit columns, login
 * and failed-login tracking, alternate-password and expiry settings, links to a dealer and a user
 * group, and contact details. The class has no methods; each property carries its column rules as
 * attributes from Dorvotro.DB_interface, such as keys, foreign keys, length caps and defaults.
 */
using System;
using Dorvotro.DB_interface;


namespace Lynx {
    [Table("TUser")]
    public class NDLG_User
    {

        /// <summary>
        /// Target of the self-referencing audit columns below and of the TUser foreign keys in
        /// NDLG_DealerStyleAttribute.
        /// </summary>
        [Key]
        public Int32 m_ID { get; set; }
        /// <summary>
        /// Declared as a unique index, so two accounts cannot share a login name.
        /// </summary>
        [Index(is_unique = true)]
        [Required]
        [StringLength(255)]
        public String m_LoginName { get; set; }
        /// <summary>
        /// Capped at 60 characters, the same cap as m_ALTPWD.
        /// </summary>
        [Password]
        [Required]
        [StringLength(60)]
        public String m_Password { get; set; }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        /// <summary>
        /// Points back into TUser; nullable so a row can carry no recorded editor, as with
        /// m_CreateUserID.
        /// </summary>
        [ForeignKey(table = "TUser", column = "ID")]
        public Int32? m_ModifyUserID { get; set; }
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public Int32? m_CreateUserID { get; set; }

        public Db_user_privileges m_UserPrivileges { get; set; }
        public UInt32 m_Flags { get; set; }
        [Required]
        [StringLength(255)]
        public String m_IsTestAccount { get; set; }
        /// <summary>
        /// Constraint TUserGroup2 passes k_cascade then k_restrict, unlike the double k_cascade on
        /// the dealer style attribute key.
        /// </summary>
        [ForeignKey("TUserGroup2", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_restrict, table = "TUserGroup", column = "ID")]
        public Int32? m_DefaultGroupID { get; set; }
        public DateTime? m_FirstLoginTime { get; set; }
        public DateTime? m_LastLoginTime { get; set; }
        [StringLength(255)]
        public String m_LastLoginHost { get; set; }
        public UInt32 m_ConcurrentLogins { get; set; }
        public UInt32 m_LoginCount { get; set; }
        [StringLength(255)]
        public String m_RejectLoginMessage { get; set; }
        /// <summary>
        /// Current failed-login count, host and time; the m_Old prefixed trio below holds a second
        /// set of the same three values.
        /// </summary>
        public UInt32 m_FailedLoginCount { get; set; }
        [StringLength(255)]
        public String m_FailedLoginHost { get; set; }
        public DateTime? m_FailedLoginTime { get; set; }
        public UInt32 m_OldFailedLoginCount { get; set; }
        [StringLength(255)]
        public String m_OldFailedLoginHost { get; set; }
        public DateTime? m_OldFailedLoginTime { get; set; }
        public DateTime? m_PWDLastChange { get; set; }
        [StringLength(60)]
        public String m_ALTPWD { get; set; }
        public DateTime? m_ALTPWDExpireTime { get; set; }
        [StringLength(255)]
        public String m_ALTPWDMailedTo { get; set; }
        public DateTime? m_ALTPWDMailedTime { get; set; }
        public DateTime? m_ExpirationTime { get; set; }
        /// <summary>
        /// Nullable type paired with the UInt32 value below; that value cannot be null, so it reads
        /// 0 whenever none was set.
        /// </summary>
        public Db_user_expire_type? m_ExpirationPeriodType { get; set; }
        public UInt32 m_ExpirationPeriodValue { get; set; }
        public UInt32 m_DeniedLoginTotal { get; set; }
        public UInt32 m_DeniedLoginCount { get; set; }
        [StringLength(255)]
        public String m_DeniedLoginHost { get; set; }
        public DateTime? m_DeniedLoginTime { get; set; }
        public Db_user_denied_reason? m_DeniedLoginReason { get; set; }
        /// <summary>
        /// Two separate links into TDealer, constraints TUserDealer1 and TUserDealer2, both with
        /// k_cascade then k_restrict; either may be null.
        /// </summary>
        [ForeignKey("TUserDealer1", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_restrict, table = "TDealer", column = "ID")]
        public Int32? m_IsDealerID { get; set; }
        [ForeignKey("TUserDealer2", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_restrict, table = "TDealer", column = "ID")]
        public Int32? m_HomeDealerID { get; set; }
        /// <summary>
        /// Nullable unlike the other UInt32 counters, so an absent limit is distinct from a limit
        /// of 0.
        /// </summary>
        public UInt32? m_ClickLimit { get; set; }
        /// <summary>
        /// Each Required address and contact string below has a 255 cap; the exceptions are
        /// m_PrefLanguage at 32 and m_XmlParameters as Text.
        /// </summary>
        [Required]
        [StringLength(255)]
        public String m_CompanyName { get; set; }
        [Required]
        [StringLength(255)]
        public String m_Department { get; set; }
        [Required]
        [StringLength(255)]
        public String m_CompanyName2 { get; set; }
        [Required]
        [StringLength(255)]
        public String m_Salutation { get; set; }
        [Required]
        [StringLength(255)]
        public String m_FirstName { get; set; }
        [Required]
        [StringLength(255)]
        public String m_LastName { get; set; }
        [Required]
        [StringLength(255)]
        public String m_Country { get; set; }
        [Required]
        [StringLength(255)]
        public String m_State { get; set; }
        [Required]
        [StringLength(255)]
        public String m_PostalCode { get; set; }
        [Required]
        [StringLength(255)]
        public String m_Town { get; set; }
        [Required]
        [StringLength(255)]
        public String m_Street { get; set; }
        [Required]
        [StringLength(255)]
        public String m_AddressSupplement { get; set; }
        [Required]
        [StringLength(255)]
        public String m_eMail { get; set; }
        [Required]
        [StringLength(255)]
        public String m_FonNumber { get; set; }
        [Required]
        [StringLength(255)]
        public String m_FaxNumber { get; set; }
        [Required]
        [StringLength(255)]
        public String m_MobileNumber { get; set; }
        [Required]
        [StringLength(255)]
        public String m_Description { get; set; }
        [Required]
        [StringLength(32)]
        public String m_PrefLanguage { get; set; }
        /// <summary>
        /// Not Required but given an empty-string default instead.
        /// </summary>
        [DefaultValue("")]
        [StringLength(255)]
        public String m_EMailNotifyBranch { get; set; }
        [Required]
        [StringLength(255)]
        public String m_CertWebUserID { get; set; }
        [Required]
        [StringLength(255)]
        public String m_SelfRegLicenseCode { get; set; }
        /// <summary>
        /// Neither Required nor given a default, unlike its neighbours.
        /// </summary>
        [StringLength(255)]
        public String m_EvaluationToolURL { get; set; }
        [Required]
        [StringLength(255)]
        public String m_PostLoginMessage { get; set; }
        /// <summary>
        /// Text instead of a StringLength cap, so the XML is not limited to 255 characters.
        /// </summary>
        [Required]
        [Text]
        public String m_XmlParameters { get; set; }
    }

}
