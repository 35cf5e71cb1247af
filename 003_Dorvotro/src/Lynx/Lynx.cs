using System;
using Dorvotro.DB_interface;

namespace Lynx
{
/// <summary>
/// Contains T_ID references defined as reactive print objects
/// </summary>
[Table("TUserPrintObjectSet")]
public class NDLG_UserPrintObjectSet {

    /// <summary>
    /// One row per user: the unique index "UserID" starts with this column, so a second row for the
    /// same user is rejected. Deleting or rekeying the TUser row cascades here.
    /// </summary>
    private int m_UserID_h;
    /// <summary>TUser T_ID</summary>
    [NoDefault]
    [Index("UserID", 1, is_unique=true), ForeignKey("TCPPrintObjectRealmUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column= "ID")]
    public int m_UserID {
        get { 
            int prop_ret = m_UserID_h; 
            return prop_ret; 
        }
        set { 
           m_UserID_h = value; 
        }
    }

    /// <summary>
    /// Second column of the unique "UserID" index, which adds nothing to uniqueness because the
    /// user column alone is already unique. Deleting a realm removes the rows that point at it.
    /// </summary>
    private int m_PORealmID_h;
    /// <summary>TCPPrintObjectRealm T_ID</summary>
    [ForeignKey("TCPPrintObjectRealm4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="tcpprintobjectrealm", column= "ID"), NoDefault, Index("UserID", 2)]
    public int m_PORealmID {
        get { 
            int prop_ret = m_PORealmID_h; 
            return prop_ret; 
        }
        set { 
           m_PORealmID_h = value; 
        }
    }

    /// <summary>
    /// Optional and capped at 255 characters; null means the column was not given.
    /// </summary>
    private string m_RuleParameter_h;
    /// <summary>Parameters of the rule parameter matching method</summary>
    [ StringLength(255)]
    public string m_RuleParameter {
        get { 
            string prop_ret = m_RuleParameter_h; 
            return prop_ret; 
        }
        set { 
           m_RuleParameter_h = value; 
        }
    }

    /// <summary>
    /// The database fills this only when no value is sent. An unset DateTime property holds
    /// DateTime.MinValue, so callers must set it themselves when updating.
    /// </summary>
    private DateTime m_ModifyTime_h;
    /// <summary>Last modification time</summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime {
        get { 
            System.DateTime prop_ret = m_ModifyTime_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyTime_h = value; 
        }
    }

    /// <summary>
    /// Null is allowed. Unlike the user column, this key declares no cascade rule.
    /// </summary>
    private int? m_ModifyUserID_h;
    /// <summary>TUser T_ID of the user who performed last modification</summary>
    [ForeignKey(table="TUser", column= "ID")]
    public int? m_ModifyUserID {
        get { 
            int? prop_ret = m_ModifyUserID_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyUserID_h = value; 
        }
    }

} // NDLG_UserPrintObjectSet class
} // Lynx namespace

namespace Lynx
{

/// <summary>
/// Holds Empower user sessions
/// </summary>
[Table("TUserSession")]
public class NDLG_UserSession {

    /// <summary>
    /// Surrogate primary key for the session row.
    /// </summary>
    private int m_ID_h;
    /// <summary>Internal T_ID.</summary>
    [Key]
    public int m_ID {
        get { 
            int prop_ret = m_ID_h; 
            return prop_ret; 
        }
        set { 
           m_ID_h = value; 
        }
    }

    /// <summary>
    /// Unique index "UserID" leads with this column, so each user holds at most one session row. A
    /// new login must update or replace the existing row, not insert a second one. Removing the
    /// user cascades to the session.
    /// </summary>
    private int m_UserID_h;
    /// <summary>
    /// TUser T_ID
    /// </summary>
    [Index("UserID", 1, is_unique=true), ForeignKey("TUser3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column= "ID")]
    [NoDefault]
    public int m_UserID {
        get { 
            int prop_ret = m_UserID_h; 
            return prop_ret; 
        }
        set { 
           m_UserID_h = value; 
        }
    }

    /// <summary>
    /// 46 characters is enough for the longest textual IPv6 form, including one with an embedded
    /// IPv4 tail.
    /// </summary>
    private string m_ClientHostIP_h;
    /// <summary>
    /// Client host IP address
    /// </summary>
    [Index("UserID", 2)]
    [StringLength(46), Required]
    public string m_ClientHostIP {
        get { 
            string prop_ret = m_ClientHostIP_h; 
            return prop_ret; 
        }
        set { 
           m_ClientHostIP_h = value; 
        }
    }

    /// <summary>
    /// Same 46-character limit as the client address; required, so an empty string rather than null
    /// is needed when unknown.
    /// </summary>
    private string m_ServerHostIP_h;
    /// <summary>
    /// Server host IP address
    /// </summary>
    [Index("UserID", 3)]
    [StringLength(46), Required]
    public string m_ServerHostIP {
        get { 
            string prop_ret = m_ServerHostIP_h; 
            return prop_ret; 
        }
        set { 
           m_ServerHostIP_h = value; 
        }
    }

    /// <summary>
    /// Trailing column of the "UserID" index and not required, so it may be null.
    /// </summary>
    private string m_SessID_h;
    /// <summary>
    /// Session ID
    /// </summary>
    [StringLength(128)]
    [Index("UserID", 4)]
    public string m_SessID {
        get { 
            string prop_ret = m_SessID_h; 
            return prop_ret; 
        }
        set { 
           m_SessID_h = value; 
        }
    }

    /// <summary>
    /// Serves as the activity time. The database default applies on insert only, so touching a
    /// session means writing this value explicitly.
    /// </summary>
    private DateTime m_ModifyTime_h;
    /// <summary>
    /// Session activity time
    /// </summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime {
        get { 
            System.DateTime prop_ret = m_ModifyTime_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyTime_h = value; 
        }
    }

    /// <summary>
    /// No default or attribute, so an unset value is stored as DateTime.MinValue.
    /// </summary>
    private DateTime m_CreateTime_h;
    /// <summary>
    /// Session creation time
    /// </summary>
    public System.DateTime m_CreateTime {
        get { 
            System.DateTime prop_ret = m_CreateTime_h; 
            return prop_ret; 
        }
        set { 
           m_CreateTime_h = value; 
        }
    }

    /// <summary>
    /// Plain int with no overflow guard; an increment past int.MaxValue wraps to a negative value
    /// unless done in a checked context.
    /// </summary>
    private int m_RequestCount_h;
    /// <summary>
    /// Session requests count
    /// </summary>
    public int m_RequestCount {
        get { 
            int prop_ret = m_RequestCount_h; 
            return prop_ret; 
        }
        set { 
           m_RequestCount_h = value; 
        }
    }

    private string m_ClientHostName_h;
    /// <summary>
    /// Client host name
    /// </summary>
    [StringLength(255), Required]
    public string m_ClientHostName {
        get { 
            string prop_ret = m_ClientHostName_h; 
            return prop_ret; 
        }
        set { 
           m_ClientHostName_h = value; 
        }
    }

    private string m_ServerHostName_h;
    /// <summary>
    /// Server host name
    /// </summary>
    [Required, StringLength(255)]
    public string m_ServerHostName {
        get { 
            string prop_ret = m_ServerHostName_h; 
            return prop_ret; 
        }
        set { 
           m_ServerHostName_h = value; 
        }
    }

    /// <summary>
    /// Opaque payload; null is permitted because the column carries no Required attribute.
    /// </summary>
    private byte[] m_SessionData_h;
    /// <summary>
    /// Session data
    /// </summary>
    public byte[] m_SessionData {
        get { 
            byte[] prop_ret = m_SessionData_h; 
            return prop_ret; 
        }
        set { 
           m_SessionData_h = value; 
        }
    }

} // NDLG_UserSession class
} // Lynx namespace

namespace Lynx
{

/// <summary>
/// Contains Empower system parameters as key-value pairs
/// </summary>
[Table("TSystemParameter")]
public class NDLG_SystemParameter {

    /// <summary>
    /// Database default applies on insert only; updates must set the time themselves.
    /// </summary>
    private DateTime m_ModifyTime_h;
    /// <summary>Time of the last modification</summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime {
        get { 
            System.DateTime prop_ret = m_ModifyTime_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyTime_h = value; 
        }
    }

    private int? m_ModifyUserID_h;
    /// <summary>T_User T_ID of the user who performed last modification</summary>
    [ForeignKey(table="TUser", column= "ID")]
    public int? m_ModifyUserID {
        get { 
            int? prop_ret = m_ModifyUserID_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyUserID_h = value; 
        }
    }

    /// <summary>
    /// Primary key: the parameter name is unique, up to 255 characters, and must always be
    /// supplied.
    /// </summary>
    private string m_Name_h;
    /// <summary>Name</summary>
    [ NoDefault, Key, StringLength(255), Required]
    public string m_Name {
        get { 
            string prop_ret = m_Name_h; 
            return prop_ret; 
        }
        set { 
           m_Name_h = value; 
        }
    }

    /// <summary>
    /// Text column, so there is no length cap as there is on the name; null is refused.
    /// </summary>
    private string m_Value_h;
    /// <summary>Value</summary>
    [Text, Required]
    public string m_Value {
        get { 
            string prop_ret = m_Value_h; 
            return prop_ret; 
        }
        set { 
           m_Value_h = value; 
        }
    }

} // NDLG_SystemParameter class
} // Lynx namespace

namespace Lynx
{

/// <summary>
/// TestAccountPurpose holds login purpose entries
/// </summary>
/// <remarks>
/// This table allows assigning attributes and their values to testaccount purposes.
/// Such entry typically holds the behavior of the testaccount.
/// </remarks>
[Table("TTestAccountPurpose")]
public class NDLG_TestAccountPurpose {

    private DateTime m_ModifyTime_h;
    /// <summary>Time of the last modification</summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime {
        get { 
            System.DateTime prop_ret = m_ModifyTime_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyTime_h = value; 
        }
    }

    private int? m_ModifyUserID_h;
    /// <summary>T_User T_ID of the user who performed last modification</summary>
    [ForeignKey(table="TUser", column= "ID")]
    public int? m_ModifyUserID {
        get { 
            int? prop_ret = m_ModifyUserID_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyUserID_h = value; 
        }
    }

    /// <summary>
    /// First part of the composite key (PurposeName, Attribute). One purpose can have many
    /// attributes, but each attribute only once.
    /// </summary>
    private string m_PurposeName_h;
    /// <summary>Testaccount name</summary>
    [ NoDefault, Required, Key(Order=1), StringLength(128)]
    public string m_PurposeName {
        get { 
            string prop_ret = m_PurposeName_h; 
            return prop_ret; 
        }
        set { 
           m_PurposeName_h = value; 
        }
    }

    /// <summary>
    /// Second key part; the same attribute name may repeat under different purposes.
    /// </summary>
    private string m_Attribute_h;
    /// <summary>Attribute name</summary>
    [StringLength(128), Required, Key(Order=2), NoDefault]
    public string m_Attribute {
        get { 
            string prop_ret = m_Attribute_h; 
            return prop_ret; 
        }
        set { 
           m_Attribute_h = value; 
        }
    }

    /// <summary>
    /// Unbounded text and required, so an empty string stands for "no value".
    /// </summary>
    private string m_Value_h;
    /// <summary>Value</summary>
    [Text, Required]
    public string m_Value {
        get { 
            string prop_ret = m_Value_h; 
            return prop_ret; 
        }
        set { 
           m_Value_h = value; 
        }
    }

} // NDLG_TestAccountPurpose class
} // Lynx namespace

namespace Lynx
{

/// <summary>
/// Holds the credential pair for the HGN interface
/// </summary>
[Table("THgnCredentials")]
public class NDLG_HgnCredentials {

    /// <summary>
    /// Surrogate primary key.
    /// </summary>
    private int m_ID_h;
    /// <summary>Internal T_ID</summary>
    [Key]
    public int m_ID {
        get { 
            int prop_ret = m_ID_h; 
            return prop_ret; 
        }
        set { 
           m_ID_h = value; 
        }
    }

    private DateTime m_ModifyTime_h;
    /// <summary>Time of the last modification</summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime {
        get { 
            System.DateTime prop_ret = m_ModifyTime_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyTime_h = value; 
        }
    }

    private int? m_ModifyUserID_h;
    /// <summary>TUser T_ID of the user who performed last modification</summary>
    [ForeignKey(table="TUser", column= "ID")]
    public int? m_ModifyUserID {
        get { 
            int? prop_ret = m_ModifyUserID_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyUserID_h = value; 
        }
    }

    /// <summary>
    /// Marked as a timestamp column, as opposed to the CURRENT_TIMESTAMP default used on the modify
    /// time.
    /// </summary>
    private DateTime m_CreateTime_h;
    /// <summary>Creation time</summary>
    [Timestamp]
    public System.DateTime m_CreateTime {
        get { 
            System.DateTime prop_ret = m_CreateTime_h; 
            return prop_ret; 
        }
        set { 
           m_CreateTime_h = value; 
        }
    }

    private int? m_CreateUserID_h;
    /// <summary>TUser T_ID of the user who created this entry</summary>
    [ForeignKey(table="TUser", column= "ID")]
    public int? m_CreateUserID {
        get { 
            int? prop_ret = m_CreateUserID_h; 
            return prop_ret; 
        }
        set { 
           m_CreateUserID_h = value; 
        }
    }

    /// <summary>
    /// Nullable, but the index "UserGroupID" is unique, so at most one credential pair belongs to
    /// each group. No foreign key is declared for it.
    /// </summary>
    private int? m_UserGroupID_h;
    /// <summary>TUserGroup T_ID</summary>
    [ NoDefault, Index("UserGroupID", 1, is_unique=true)]
    public int? m_UserGroupID {
        get { 
            int? prop_ret = m_UserGroupID_h; 
            return prop_ret; 
        }
        set { 
           m_UserGroupID_h = value; 
        }
    }

    /// <summary>
    /// Both the ID and the password are required and limited to 255 characters each.
    /// </summary>
    private string m_HgnID_h;
    /// <summary>HGN ID for the HGN interface</summary>
    [Required, StringLength(255)]
    public string m_HgnID {
        get { 
            string prop_ret = m_HgnID_h; 
            return prop_ret; 
        }
        set { 
           m_HgnID_h = value; 
        }
    }

    private string m_HgnPassword_h;
    /// <summary>HGN Password for the HGN interface</summary>
    [Required, StringLength(255)]
    public string m_HgnPassword {
        get { 
            string prop_ret = m_HgnPassword_h; 
            return prop_ret; 
        }
        set { 
           m_HgnPassword_h = value; 
        }
    }

} // NDLG_HgnCredentials class
} // Lynx namespace

namespace Lynx
{

/// <summary>
/// License data of a single Syvoza Minolta MarketPlace activation
/// </summary>
[Table("TLicenseSyvozaMP")]
public class NDLG_LicenseSyvozaMP {

    /// <summary>
    /// Surrogate primary key; the external identifiers below are kept unique through their own
    /// indexes.
    /// </summary>
    private int m_ID_h;
    /// <summary>Internal T_ID</summary>
    [Key]
    public int m_ID {
        get { 
            int prop_ret = m_ID_h; 
            return prop_ret; 
        }
        set { 
           m_ID_h = value; 
        }
    }

    private DateTime m_ModifyTime_h;
    /// <summary>Time of the last modification</summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime {
        get { 
            System.DateTime prop_ret = m_ModifyTime_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyTime_h = value; 
        }
    }

    private int? m_ModifyUserID_h;
    /// <summary>TUser T_ID of the user who performed last modification</summary>
    [ForeignKey(table="TUser", column= "ID")]
    public int? m_ModifyUserID {
        get { 
            int? prop_ret = m_ModifyUserID_h; 
            return prop_ret; 
        }
        set { 
           m_ModifyUserID_h = value; 
        }
    }

    private DateTime m_CreateTime_h;
    /// <summary>Creation time</summary>
    [Timestamp]
    public System.DateTime m_CreateTime {
        get { 
            System.DateTime prop_ret = m_CreateTime_h; 
            return prop_ret; 
        }
        set { 
           m_CreateTime_h = value; 
        }
    }

    private int? m_CreateUserID_h;
    /// <summary>TUser T_ID of the user who created this entry</summary>
    [ForeignKey(table="TUser", column= "ID")]
    public int? m_CreateUserID {
        get { 
            int? prop_ret = m_CreateUserID_h; 
            return prop_ret; 
        }
        set { 
           m_CreateUserID_h = value; 
        }
    }

    /// <summary>
    /// Required yet defaulted to an empty string, so an insert that omits it stores "" rather than
    /// failing.
    /// </summary>
    private string m_CatalogUID_h;
    /// <summary>Catalog UID in string representation</summary>
    [DefaultValue (""), Required, StringLength(255)]
    public string m_CatalogUID {
        get { 
            string prop_ret = m_CatalogUID_h; 
            return prop_ret; 
        }
        set { 
           m_CatalogUID_h = value; 
        }
    }

    /// <summary>
    /// Defaults to 1 when omitted; the value range is not checked here.
    /// </summary>
    private int m_Quantity_h;
    /// <summary>License quantity</summary>
    [Required, DefaultValue ("1")]
    public int m_Quantity {
        get { 
            int prop_ret = m_Quantity_h; 
            return prop_ret; 
        }
        set { 
           m_Quantity_h = value; 
        }
    }

    private string m_UserID_h;
    /// <summary>License user ID from the activation request</summary>
    [DefaultValue (""), StringLength(255), Required]
    public string m_UserID {
        get { 
            string prop_ret = m_UserID_h; 
            return prop_ret; 
        }
        set { 
           m_UserID_h = value; 
        }
    }

    /// <summary>
    /// 36 characters fits the canonical hyphenated GUID text form.
    /// </summary>
    private string m_RequestID_h;
    /// <summary>Request ID from activation</summary>
    [ Required, DefaultValue (""), StringLength(36)]
    public string m_RequestID {
        get { 
            string prop_ret = m_RequestID_h; 
            return prop_ret; 
        }
        set { 
           m_RequestID_h = value; 
        }
    }

    private string m_SubscriberID_h;
    /// <summary>Subscriber unique ID</summary>
    [Required, DefaultValue (""), StringLength(36)]
    public string m_SubscriberID {
        get { 
            string prop_ret = m_SubscriberID_h; 
            return prop_ret; 
        }
        set { 
           m_SubscriberID_h = value; 
        }
    }

    /// <summary>
    /// Unique index: a second activation with the same licence ID is rejected. Because the default
    /// is "", only one row can hold an empty licence ID.
    /// </summary>
    private string m_LicenseID_h;
    /// <summary>License unique ID</summary>
    [DefaultValue (""), Required, StringLength(36), Index("LicenseID", 1, is_unique=true)]
    public string m_LicenseID {
        get { 
            string prop_ret = m_LicenseID_h; 
            return prop_ret; 
        }
        set { 
           m_LicenseID_h = value; 
        }
    }

    /// <summary>
    /// Seconds since the Unix epoch in a signed 32-bit int, so values past 2038-01-19 do not fit. 0
    /// means no online activation supplied it.
    /// </summary>
    private int m_LicTimestamp_h;
    /// <summary>License timestamp of creation time.  Also part of the LicenseKey as a UNIX timestamp.  This value is only captured in the case of an Online Activation.</summary>
    [Required, DefaultValue ("0")]
    public int m_LicTimestamp {
        get { 
            int prop_ret = m_LicTimestamp_h; 
            return prop_ret; 
        }
        set { 
           m_LicTimestamp_h = value; 
        }
    }

    /// <summary>
    /// Same Unix-seconds encoding and 2038 limit as the licence timestamp; 0 means no expiration
    /// was captured.
    /// </summary>
    private int m_LicExpiration_h;
    /// <summary>License expiration date (Unix timestamp).  Also part of the LicenseKey.  This value is only captured in the case of an Online Activation.</summary>
    [DefaultValue ("0"), Required]
    public int m_LicExpiration {
        get { 
            int prop_ret = m_LicExpiration_h; 
            return prop_ret; 
        }
        set { 
           m_LicExpiration_h = value; 
        }
    }

    /// <summary>
    /// Unique index with a default of "": two rows that both omit the order number collide on the
    /// empty string.
    /// </summary>
    private string m_OrderNr_h;
    /// <summary>Syvoza Minolta MarketPlace order number</summary>
    [Index("OrderNr", 1, is_unique=true), Required, StringLength(255), DefaultValue ("")]
    public string m_OrderNr {
        get { 
            string prop_ret = m_OrderNr_h; 
            return prop_ret; 
        }
        set { 
           m_OrderNr_h = value; 
        }
    }

    private string m_CustomerName_h;
    /// <summary>Customer name</summary>
    [DefaultValue (""), Required, StringLength(255)]
    public string m_CustomerName {
        get { 
            string prop_ret = m_CustomerName_h; 
            return prop_ret; 
        }
        set { 
           m_CustomerName_h = value; 
        }
    }

    private string m_CallbackURL_h;
    /// <summary>Callback URL in case of online activation</summary>
    [DefaultValue (""), Required, StringLength(255)]
    public string m_CallbackURL {
        get { 
            string prop_ret = m_CallbackURL_h; 
            return prop_ret; 
        }
        set { 
           m_CallbackURL_h = value; 
        }
    }

    /// <summary>
    /// Null until the licence has been reported; no foreign key is declared, so the referenced row
    /// is not enforced.
    /// </summary>
    private int? m_LicenseFlatrateID_h;
    /// <summary>T_LicenseFlatrate T_ID, set when license was reported</summary>
    public int? m_LicenseFlatrateID {
        get { 
            int? prop_ret = m_LicenseFlatrateID_h; 
            return prop_ret; 
        }
        set { 
           m_LicenseFlatrateID_h = value; 
        }
    }

} // NDLG_LicenseSyvozaMP class
} // Lynx namespace
