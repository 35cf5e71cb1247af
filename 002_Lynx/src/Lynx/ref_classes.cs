/*
 * Defines two persisted record classes, one for the TLicenseLog table and one for the TDealer
 * table, whose column shape comes entirely from attributes of Dorvotro.DB_interface placed on
 * plain get/set properties. Each property only reads and writes its own private backing field, so
 * the classes carry no logic or shared state and impose no call order. Keys, composite indexes,
 * foreign keys to TLicensePool, TUser and other tables, defaults and string limits are all
 * declared here. Any change to an attribute argument changes the table description the library
 * receives for that column.
 */
using System;

using System.Data.Common;

using Dorvotro.DB_interface;


namespace Lynx
{
/// <summary>
/// Row type for TLicenseLog: alongside keys and audit columns it holds a block of m_Old* values,
/// the tracking, click and flatrate amounts and limits, optional links to other rows, and invoice
/// and client-host text.
/// </summary>
[Table("TLicenseLog")]
public class NDLG_LicenseLog
{
    private int _ID;

    /// <summary>
    /// Composite key, part one of two: m_ID has Order 1 and is auto-incremented, and
    /// m_LicensePoolID below is Order 2. The Index argument also makes m_ID the second column of
    /// the "LicensePoolID" index.
    /// </summary>
    [Key(Order = 1, AutoIncrement = true)]
    [Index("LicensePoolID", 2)]
    public int m_ID
    {
        get { return _ID; }
        set { _ID = value; }
    }

    private int _LicensePoolID;

    /// <summary>
    /// Key part two and first column of the unique "LicensePoolID" index, so the pair (pool id,
    /// m_ID) must be distinct. The foreign key to TLicensePool.ID passes k_cascade then k_restrict
    /// positionally, and NDLG_Dealer's parent key spells the same pair out as named on_update and
    /// on_delete values.
    /// </summary>
    [Key(Order = 2)]
    [Index("LicensePoolID", 1, is_unique = true)]
    [ForeignKey("TLicenseLogPool", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicensePool", column = "ID")]
    [NoDefault]
    public int m_LicensePoolID
    {
        get { return _LicensePoolID; }
        set { _LicensePoolID = value; }
    }

    private DateTime _ModifyTime;

    /// <summary>
    /// The default is handed over as the SQL keyword text "CURRENT_TIMESTAMP". The property itself
    /// is a non-nullable DateTime, so an instance that was never set holds DateTime.MinValue.
    /// </summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime
    {
        get { return _ModifyTime; }
        set { _ModifyTime = value; }
    }

    private Nullable<int> _ModifyUserID;

    /// <summary>
    /// The foreign key names only the target table and column, with no constraint name or actions.
    /// Because the type is Nullable&lt;int&gt;, a row can exist with no modifying user.
    /// </summary>
    [ForeignKey(table="TUser", column = "ID")]
    public Nullable<int> m_ModifyUserID
    {
        get { return _ModifyUserID; }
        set { _ModifyUserID = value; }
    }

    private DateTime _CreateTime;

	/// <summary>
	/// m_CreateTime is the only column here with both a single-column index and the Timestamp
	/// attribute; NDLG_Dealer's m_CreateTime has Timestamp without the index.
	/// </summary>
	[Index]
	[Timestamp]
    public DateTime m_CreateTime
    {
        get { return _CreateTime; }
        set { _CreateTime = value; }
    }

    private Nullable<int> _CreateUserID;

    [ForeignKey(table="TUser", column = "ID")]
    public Nullable<int> m_CreateUserID
    {
        get { return _CreateUserID; }
        set { _CreateUserID = value; }
    }

	private Nullable<DateTime> _ValuedTime;

	[Index]
	public Nullable<DateTime> m_ValuedTime
	{
		get { return _ValuedTime; }
		set { _ValuedTime = value; }
	}



    /// <summary>
    /// NoDefault is placed here and on m_LicensePoolID and nowhere else in this class.
    /// </summary>
    private Db_license_costly_ops _OldCostlyOps;

    [NoDefault]
    public Db_license_costly_ops m_OldCostlyOps
    {
        get { return _OldCostlyOps; }
        set { _OldCostlyOps = value; }
    }

    private Nullable<uint> _OldTrackingLimit;

    public Nullable<uint> m_OldTrackingLimit
    {
        get { return _OldTrackingLimit; }
        set { _OldTrackingLimit = value; }
    }

    private Nullable<DateTime> _OldTrackingEndTime;

    public Nullable<DateTime> m_OldTrackingEndTime
    {
        get { return _OldTrackingEndTime; }
        set { _OldTrackingEndTime = value; }
    }

    /// <summary>
    /// m_OldTrackingsFree, m_OldClicksFree and m_OldFlatratesFree are non-nullable uint, so they
    /// always carry a value and read 0 when never assigned. m_OldTrackingLimit and m_OldClickLimit
    /// are Nullable&lt;uint&gt; and can be null.
    /// </summary>
    private uint _OldTrackingsFree;

    public uint m_OldTrackingsFree
    {
        get { return _OldTrackingsFree; }
        set { _OldTrackingsFree = value; }
    }

    private Nullable<uint> _OldClickLimit;

    public Nullable<uint> m_OldClickLimit
    {
        get { return _OldClickLimit; }
        set { _OldClickLimit = value; }
    }

    private uint _OldClicksFree;

    public uint m_OldClicksFree
    {
        get { return _OldClicksFree; }
        set { _OldClicksFree = value; }
    }

    private uint _OldFlatratesFree;

    public uint m_OldFlatratesFree
    {
        get { return _OldFlatratesFree; }
        set { _OldFlatratesFree = value; }
    }

    private Nullable<DateTime> _OldFlatrateEndTime;

    public Nullable<DateTime> m_OldFlatrateEndTime
    {
        get { return _OldFlatrateEndTime; }
        set { _OldFlatrateEndTime = value; }
    }

    private Nullable<DateTime> _NewFlatrateEndTime;

    public Nullable<DateTime> m_NewFlatrateEndTime
    {
        get { return _NewFlatrateEndTime; }
        set { _NewFlatrateEndTime = value; }
    }

    /// <summary>
    /// The amount columns are signed int, unlike the unsigned m_Old* counters, so a negative amount
    /// can be stored, for example -5 alongside an m_OldTrackingsFree of 20.
    /// </summary>
    private int _TrackingAmount;

    public int m_TrackingAmount
    {
        get { return _TrackingAmount; }
        set { _TrackingAmount = value; }
    }

    private Nullable<DateTime> _TrackingEndTime;

    public Nullable<DateTime> m_TrackingEndTime
    {
        get { return _TrackingEndTime; }
        set { _TrackingEndTime = value; }
    }

    /// <summary>
    /// Day and month durations are separate nullable unsigned columns, so either one, both or
    /// neither may be set on a row.
    /// </summary>
    private Nullable<uint> _TrackingDurationDays;

    public Nullable<uint> m_TrackingDurationDays
    {
        get { return _TrackingDurationDays; }
        set { _TrackingDurationDays = value; }
    }

    private Nullable<uint> _TrackingDurationMonths;

    public Nullable<uint> m_TrackingDurationMonths
    {
        get { return _TrackingDurationMonths; }
        set { _TrackingDurationMonths = value; }
    }

    private Nullable<DateTime> _TrackingLimit;

    public Nullable<DateTime> m_TrackingLimit
    {
        get { return _TrackingLimit; }
        set { _TrackingLimit = value; }
    }

    private int _ClickAmount;

    public int m_ClickAmount
    {
        get { return _ClickAmount; }
        set { _ClickAmount = value; }
    }

    private int _FlatratesAmount;

    public int m_FlatratesAmount
    {
        get { return _FlatratesAmount; }
        set { _FlatratesAmount = value; }
    }

    private Nullable<int> _FlatratesAssignedToUserID;

    public Nullable<int> m_FlatratesAssignedToUserID
    {
        get { return _FlatratesAssignedToUserID; }
        set { _FlatratesAssignedToUserID = value; }
    }

    private Nullable<DateTime> _FlatratesAssignedEndTime;

    public Nullable<DateTime> m_FlatratesAssignedEndTime
    {
        get { return _FlatratesAssignedEndTime; }
        set { _FlatratesAssignedEndTime = value; }
    }

    private Nullable<uint> _FlatratesAssignedAndInUse;

    public Nullable<uint> m_FlatratesAssignedAndInUse
    {
        get { return _FlatratesAssignedAndInUse; }
        set { _FlatratesAssignedAndInUse = value; }
    }

    /// <summary>
    /// The only column that both references another table (TLicenseFlatrate.ID) and has its own
    /// plain index. Being nullable, a log row need not point at any flatrate.
    /// </summary>
    private Nullable<int> _LicenseFlatrateID;

    [ForeignKey(table="TLicenseFlatrate", column="ID")]
	[Index]
    public Nullable<int> m_LicenseFlatrateID
    {
        get { return _LicenseFlatrateID; }
        set { _LicenseFlatrateID = value; }
    }

    private Nullable<int> _OtherLicenseLogID;

    /// <summary>
    /// Self-reference: names another TLicenseLog row by its ID column alone, even though this
    /// table's key is the pair (m_ID, m_LicensePoolID).
    /// </summary>
    [ForeignKey("TLicenseLogOtherID", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicenseLog", column = "ID")]
    public Nullable<int> m_OtherLicenseLogID
    {
        get { return _OtherLicenseLogID; }
        set { _OtherLicenseLogID = value; }
    }

    private Nullable<int> _OtherLicensePoolID;

    /// <summary>
    /// Companion to m_OtherLicenseLogID, pointing into TLicensePool with the same k_cascade and
    /// k_restrict pair as m_LicensePoolID.
    /// </summary>
    [ForeignKey("TLicenseLogOtherPool", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicensePool", column = "ID")]
    public Nullable<int> m_OtherLicensePoolID
    {
        get { return _OtherLicensePoolID; }
        set { _OtherLicensePoolID = value; }
    }

    private Nullable<int> _DeviceLinkLogID;

    /// <summary>
    /// The unique index allows at most one log row for each non-null device link log id.
    /// </summary>
    [ForeignKey("TLicenseLogAppl", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TDeviceLinkLog", column = "ID")]
	[Index(is_unique = true)]
    public Nullable<int> m_DeviceLinkLogID
    {
        get { return _DeviceLinkLogID; }
        set { _DeviceLinkLogID = value; }
    }

    private String _Description;

    /// <summary>
    /// Required plus a 255 limit; m_InvoiceNumber is declared the same way, whereas the client host
    /// columns below have the limit but no Required.
    /// </summary>
    [StringLength(255)]
    [Required]
    public String m_Description
    {
        get { return _Description; }
        set { _Description = value; }
    }

    private String _InvoiceNumber;

    [StringLength(255)]
    [Required]
    public String m_InvoiceNumber
    {
        get { return _InvoiceNumber; }
        set { _InvoiceNumber = value; }
    }

    private Nullable<DateTime> _InvoiceDate;

    /// <summary>
    /// The Date attribute is applied to m_InvoiceDate only; every other DateTime property in this
    /// file lacks it.
    /// </summary>
    [Date]
    public Nullable<DateTime> m_InvoiceDate
    {
        get { return _InvoiceDate; }
        set { _InvoiceDate = value; }
    }

    private String _ClientHostIP;

    [StringLength(255)]
    public String m_ClientHostIP
    {
        get { return _ClientHostIP; }
        set { _ClientHostIP = value; }
    }

    private String _ClientHostName;

    [StringLength(255)]
    public String m_ClientHostName
    {
        get { return _ClientHostName; }
        set { _ClientHostName = value; }
    }

}

/// <summary>
/// Row type for TDealer: a key, a self-referencing parent link, audit columns, limits, address and
/// contact text, an optional license pool link and login-related texts.
/// </summary>
[Table("TDealer")]
public class NDLG_Dealer
{
    private int _ID;

    /// <summary>
    /// Plain Key, with no Order and no AutoIncrement, unlike m_ID in NDLG_LicenseLog.
    /// </summary>
    [Key]
    public int m_ID
    {
        get { return _ID; }
        set { _ID = value; }
    }

    private int _ParentDealerID;

    /// <summary>
    /// Self-reference to TDealer.ID, so dealers form a parent chain. The positional actions are
    /// k_nothing, with on_update cascade and on_delete restrict given by name. The column defaults
    /// to "1" and is fifth in the "CompanyName" index.
    /// </summary>
    [ForeignKey("TDealerparent1", Fk_constraint.k_nothing, Fk_constraint.k_nothing, on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_restrict, table="TDealer", column="ID")]
	[Index("CompanyName", 5)]
	[DefaultValue("1")]
    public int m_ParentDealerID
    {
        get { return _ParentDealerID; }
        set { _ParentDealerID = value; }
    }

    private DateTime _ModifyTime;

	[DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime
    {
        get { return _ModifyTime; }
        set { _ModifyTime = value; }
    }

    private Nullable<int> _ModifyUserID;

    [ForeignKey(table="TUser", column = "ID")]
    public Nullable<int> m_ModifyUserID
    {
        get { return _ModifyUserID; }
        set { _ModifyUserID = value; }
    }

    private DateTime _CreateTime;

	[Timestamp]
    public DateTime m_CreateTime
    {
        get { return _CreateTime; }
        set { _CreateTime = value; }
    }

    private Nullable<int> _CreateUserID;

    [ForeignKey(table = "TUser", column = "ID")]
    public Nullable<int> m_CreateUserID
    {
        get { return _CreateUserID; }
        set { _CreateUserID = value; }
    }

	/// <summary>
	/// Declared as Nullable&lt;Int32&gt;, which is the same type as Nullable&lt;int&gt; used by
	/// m_CustomerLimit, but only this limit has a default ("0").
	/// </summary>
	private Nullable<Int32> _SubDealerLimit;

	[DefaultValue("0")]
	public Nullable<Int32> m_SubDealerLimit
	{
		get { return _SubDealerLimit; }
		set { _SubDealerLimit = value; }
	}

    private Nullable<int> _CustomerLimit;

    public Nullable<int> m_CustomerLimit
    {
        get { return _CustomerLimit; }
        set { _CustomerLimit = value; }
    }

    private Boolean _IsValid;

	/// <summary>
	/// The default is given as the bool true rather than as text, unlike the "1" and "0" defaults
	/// in this class. m_IsValid is the sixth and last column of the "CompanyName" index.
	/// </summary>
	[BoolIsEnum]
	[DefaultValue(true)]
	[Index("CompanyName", 6)]
    public Boolean m_IsValid
    {
        get { return _IsValid; }
        set { _IsValid = value; }
    }

    private String _IdentCode;

    [StringLength(255)]
    [Required]
    public String m_IdentCode
    {
        get { return _IdentCode; }
        set { _IdentCode = value; }
    }

    private String _CompanyName;

    /// <summary>
    /// First column of the unique "CompanyName" index, which runs CompanyName, Department, Country,
    /// Town, ParentDealerID, IsValid. Two rows with the same name, department, country, town and
    /// parent differ only by validity, so one valid and one invalid copy can coexist, but not two
    /// valid ones. The indexed text columns have the shorter limits 140, 60, 70 and 70.
    /// </summary>
    [StringLength(140)]
    [Required]
    [Index("CompanyName", 1, is_unique = true)]
    public String m_CompanyName
    {
        get { return _CompanyName; }
        set { _CompanyName = value; }
    }

    private String _Department;

    [StringLength(60)]
    [Required]
	[Index("CompanyName", 2)]
    public String m_Department
    {
        get { return _Department; }
        set { _Department = value; }
    }

    private String _CompanyName2;

    [StringLength(255)]
    [Required]
    public String m_CompanyName2
    {
        get { return _CompanyName2; }
        set { _CompanyName2 = value; }
    }

    private String _Salutation;

    [StringLength(255)]
    [Required]
    public String m_Salutation
    {
        get { return _Salutation; }
        set { _Salutation = value; }
    }

    private String _FirstName;

    [StringLength(255)]
    [Required]
    public String m_FirstName
    {
        get { return _FirstName; }
        set { _FirstName = value; }
    }

    private String _LastName;

    [StringLength(255)]
    [Required]
    public String m_LastName
    {
        get { return _LastName; }
        set { _LastName = value; }
    }

    private String _Country;

    [StringLength(70)]
    [Required]
    [Index("CompanyName", 3)]
    public String m_Country
    {
        get { return _Country; }
        set { _Country = value; }
    }

    private String _State;

    [StringLength(255)]
    [Required]
    public String m_State
    {
        get { return _State; }
        set { _State = value; }
    }

    private String _PostalCode;

    [StringLength(255)]
    [Required]
    public String m_PostalCode
    {
        get { return _PostalCode; }
        set { _PostalCode = value; }
    }

    private String _Town;

    [StringLength(70)]
    [Required]
    [Index("CompanyName", 4)]
    public String m_Town
    {
        get { return _Town; }
        set { _Town = value; }
    }

    private String _Street;

    [StringLength(255)]
    [Required]
    public String m_Street
    {
        get { return _Street; }
        set { _Street = value; }
    }

    private String _AddressSupplement;

    [StringLength(255)]
    [Required]
    public String m_AddressSupplement
    {
        get { return _AddressSupplement; }
        set { _AddressSupplement = value; }
    }

    private String _eMail;

    [StringLength(255)]
    [Required]
    public String m_eMail
    {
        get { return _eMail; }
        set { _eMail = value; }
    }

    private String _FonNumber;

    [StringLength(255)]
    [Required]
    public String m_FonNumber
    {
        get { return _FonNumber; }
        set { _FonNumber = value; }
    }

    private String _FaxNumber;

    [StringLength(255)]
    [Required]
    public String m_FaxNumber
    {
        get { return _FaxNumber; }
        set { _FaxNumber = value; }
    }

    private String _MobileNumber;

    [StringLength(255)]
    [Required]
    public String m_MobileNumber
    {
        get { return _MobileNumber; }
        set { _MobileNumber = value; }
    }

    private String _Description;

    [StringLength(255)]
    [Required]
    public String m_Description
    {
        get { return _Description; }
        set { _Description = value; }
    }

    private String _PrefLanguage;

    /// <summary>
    /// PrefLanguage has the smallest limit in the class, 32 characters.
    /// </summary>
    [StringLength(32)]
    [Required]
    public String m_PrefLanguage
    {
        get { return _PrefLanguage; }
        set { _PrefLanguage = value; }
    }

    private Nullable<int> _LicensePoolID;

    /// <summary>
    /// Nullable link into TLicensePool with a unique index, so no two dealer rows may hold the same
    /// non-null pool id. The index name "LicensePoolID" matches the one used in NDLG_LicenseLog.
    /// </summary>
    [ForeignKey("TDealerLic1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table="TLicensePool", column="ID")]
    [Index("LicensePoolID", 1, is_unique = true)]
    public Nullable<int> m_LicensePoolID
    {
        get { return _LicensePoolID; }
        set { _LicensePoolID = value; }
    }

    private String _LicenseShopURL;

    /// <summary>
    /// Uses the Text attribute instead of StringLength, so it has no 255 limit; it is still
    /// Required.
    /// </summary>
    [Text]
    [Required]
    public String m_LicenseShopURL
    {
        get { return _LicenseShopURL; }
        set { _LicenseShopURL = value; }
    }

    private String _EvaluationToolURL;

    /// <summary>
    /// The only URL column without Required.
    /// </summary>
    [StringLength(255)]
    public String m_EvaluationToolURL
    {
        get { return _EvaluationToolURL; }
        set { _EvaluationToolURL = value; }
    }
    
    private String _PreLoginMessage;

    /// <summary>
    /// m_PreLoginMessage and m_PostLoginMessage are declared identically: Required, 255 characters.
    /// </summary>
    [StringLength(255)]
    [Required]
    public String m_PreLoginMessage
    {
        get { return _PreLoginMessage; }
        set { _PreLoginMessage = value; }
    }
    
    private String _PostLoginMessage;

    [StringLength(255)]
    [Required]
    public String m_PostLoginMessage
    {
        get { return _PostLoginMessage; }
        set { _PostLoginMessage = value; }
    }
}

}//eo namespace
