/*
 * Declares the row shapes of seven database tables: user sessions, per-user preferences, user
 * groups and their memberships, customers, privileges, and implications between privileges. Each
 * class is a plain set of auto-properties. Table names, keys, foreign keys, indexes, lengths and
 * defaults are stated only through attributes from Dorvotro.DB_interface, so the schema comes from
 * whatever reads those attributes. Several tables point at TUser or TUserGroup through foreign
 * keys. Composite keys use Key(Order=n) to fix the order of their columns.
 */
using System;
using Dorvotro.DB_interface;
namespace Dorvotro.ColorTunerWeb {
    [Table("TUserSession")]
    public class Ctw_UserSession {
        [Key]
        public int m_ID {get; set;}
        /// <summary>
        /// First column of the composite index named UserID, which the next three properties extend
        /// at positions 2, 3 and 4. The uniqueness flag is given only here, on position 1. Both
        /// constraint arguments for the TUser link are k_cascade.
        /// </summary>
        [ForeignKey("TUser3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID"), NoDefault, Index("UserID",1, is_unique=true)]
        public int m_UserID {get; set;}
        [StringLength(40), Index("UserID", 2), Required]
        public string m_ClientHostIP {get; set;}
        [Required, Index("UserID", 3), StringLength(40)]
        public string m_ServerHostIP {get; set;}
        /// <summary>
        /// Binary marks the session id column. At position 4 it is the last column of the UserID
        /// index.
        /// </summary>
        [Binary, StringLength(128), Index("UserID", 4)]
        public string m_SessID {get; set;}
        /// <summary>
        /// The default is passed as the text CURRENT_TIMESTAMP, while m_CreateTime below is marked
        /// NoDefault and gets no default.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime {get; set;}
        [NoDefault]
        public DateTime m_CreateTime {get; set;}
        [Index(is_unique=true)]
        public Db_user_session_is_console? m_IsConsole {get; set;}
        public int m_RequestCount {get; set;}
        [StringLength(255), Required]
        public string m_ClientHostName {get; set;}
        [StringLength(255), Required]
        public string m_ServerHostName {get; set;}
        public byte[] m_SessionData {get; set;}
    }
}
namespace Dorvotro.ColorTunerWeb {
    [Table("TUserSessionPreferences")]
    public class Ctw_UserSessionPreferences {
        /// <summary>
        /// Key(Order=1) makes the user the first column of the two-part key, with m_PrefKey second,
        /// so a user and preference key pair identifies one row.
        /// </summary>
        [NoDefault, Key(Order=1)]
        public int m_UserID {get; set;}
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime {get; set;}
        [Binary, StringLength(128)]
        public string m_ModifySess {get; set;}
        [Key(Order=2)]
        [Binary, StringLength(255), Required]
        public string m_PrefKey {get; set;}
        public byte[] m_PrefValue {get; set;}
    }
}
namespace Dorvotro.ColorTunerWeb {
    [Table("TUserGroup")]
    public class Ctw_UserGroup {
        [Key]
        public int m_ID {get; set;}
        [Index(is_unique=true), StringLength(255), Required]
        public string m_Name {get; set;}
        [StringLength(255), Index(is_unique=true)]
        public string m_InternalName {get; set;}
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime {get; set;}
        /// <summary>
        /// Nullable, so a group may record no modifying user. Unlike the cascading links elsewhere,
        /// no constraint name or action is given.
        /// </summary>
        [ForeignKey(table="TUser", column="ID")]
        public int? m_ModifyUserID {get; set;}
        /// <summary>
        /// Creation time carries Timestamp instead of the CURRENT_TIMESTAMP default used for
        /// m_ModifyTime.
        /// </summary>
        [Timestamp]
        public DateTime m_CreateTime {get; set;}
        [ForeignKey(table="TUser", column="ID")]
        public int? m_CreateUserID {get; set;}
        [Text, Required]
        public string m_Description {get; set;}
    }
}
namespace Dorvotro.ColorTunerWeb {
    [Table("TUserGroupMembership")]
    public class Ctw_UserGroupMembership {
        /// <summary>
        /// Key order and index order differ here: the key starts with the user, while the
        /// UserGroupID index starts with the group (position 1) and has the user at position 2.
        /// </summary>
        [NoDefault, ForeignKey("TUser1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID"), Index("UserGroupID",2), Key(Order=1)]
        public int m_UserID {get; set;}
        [ForeignKey("TUserGroup1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID"), Index("UserGroupID",1, is_unique=true), Key(Order=2), NoDefault]
        public int m_UserGroupID {get; set;}
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime {get; set;}
        [ForeignKey(table="TUser", column="ID")]
        public int? m_ModifyUserID {get; set;}
    }
}
namespace Dorvotro.ColorTunerWeb {
    [Table("TCustomer")]
    public class Ctw_Customer {
        [Key]
        public int m_ID {get; set;}
        [Index(is_unique=true), StringLength(60), Required]
        public string m_LoginName {get; set;}
        /// <summary>
        /// Marked with Password and capped at 60 characters, the same cap as the login name.
        /// </summary>
        [StringLength(60), Password, Required]
        public string m_Password {get; set;}
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime {get; set;}
        /// <summary>
        /// Unlike in TUserGroup, the audit user columns here carry no ForeignKey attribute.
        /// </summary>
        public int? m_ModifyUserID {get; set;}
        [Timestamp]
        public DateTime m_CreateTime {get; set;}
        public int? m_CreateUserID {get; set;}
        
        [StringLength(255), Required]
        public string m_CompanyName {get; set;}
        [StringLength(255), Required]
        public string m_FirstName {get; set;}
        [StringLength(255), Required]
        public string m_LastName {get; set;}
        [StringLength(255), Required]
        public string m_Country {get; set;}
        [StringLength(255), Required]
        public string m_State {get; set;}
        [StringLength(255), Required]
        public string m_PostalCode {get; set;}
        [StringLength(255), Required]
        public string m_Town {get; set;}
        [StringLength(255), Required]
        public string m_Street {get; set;}
        [StringLength(255), Required]
        public string m_eMail {get; set;}
        [StringLength(255), Required]
        public string m_FonNumber {get; set;}
        [StringLength(255), Required]
        public string m_FaxNumber {get; set;}
        [StringLength(255), Required]
        public string m_MobileNumber {get; set;}
        [StringLength(32), Required]
        public string m_PrefLanguage {get; set;}
        [Text, Required]
        public string m_Description {get; set;}
    }
}
namespace Dorvotro.ColorTunerWeb {
    [Table("TPriv")]
    public class Ctw_Priv {
        /// <summary>
        /// AutoIncrement=false together with NoDefault means each inserted row has to supply its
        /// own ID.
        /// </summary>
        [Key(AutoIncrement=false), NoDefault]
        public int m_ID {get; set;}
        [Index(is_unique=true), StringLength(255)]
        public string m_Name {get; set;}
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime {get; set;}
        public int? m_ModifyUserID {get; set;}
        [Timestamp]
        public DateTime m_CreateTime {get; set;}
        public int? m_CreateUserID {get; set;}
        [StringLength(255)]
        public string m_RequireHost {get; set;}
        /// <summary>
        /// The Accept* columns and m_AcceptOwner are all nullable and declare no foreign keys.
        /// </summary>
        public int? m_AcceptUserID {get; set;}
        public int? m_AcceptUserGroupID {get; set;}
        public int? m_AcceptCustomerID {get; set;}
        public Db_priv_accept_owner? m_AcceptOwner {get; set;}
        [StringLength(255), Required]
        public string m_Description {get; set;}
        /// <summary>
        /// Non-nullable enum, unlike m_AcceptOwner, so every row holds some option value.
        /// </summary>
        public Db_priv_options m_Options {get; set;}
    }
}
namespace Dorvotro.ColorTunerWeb {
    [Table("TImpliedPriv")]
    public class Ctw_ImpliedPriv {
        /// <summary>
        /// Privilege first, implied privilege second in the composite key. Neither column declares
        /// a foreign key.
        /// </summary>
        [NoDefault]  [Key(Order=1)]
        public int m_PrivID {get; set;}
        [NoDefault] [Key(Order=2)]
        public int m_ImpliedPrivID {get; set;}
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime {get; set;}
        public int? m_ModifyUserID {get; set;}
        [Timestamp]
        public DateTime m_CreateTime {get; set;}
        public int? m_CreateUserID {get; set;}
        [Required, StringLength(255)]
        public string m_Description {get; set;}
 
    }
}
