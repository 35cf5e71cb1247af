/*
 * Holds one dealer record as a plain data object whose attributes map it onto the TDealer table,
 * declaring the key, column defaults, foreign keys, indexes, required flags and length limits.
 * Every property reads and writes its private backing field unchanged, and no getter or setter
 * validates, trims or converts. So nothing in this class enforces the attribute rules: an instance
 * can hold a null [Required] string or a value longer than its declared limit. A dealer links to
 * another dealer through m_ParentDealerID, to TUser for its audit user IDs and to TLicensePool for
 * its license pool.
 */
using System;
using Dorvotro.DB_interface;

namespace Lynx
{
  [Table("TDealer")]
  public class NDLG_Dealer
  {
    private  int _ID;

    /// <summary>
    /// The only [Key] in this table, given without Order or AutoIncrement arguments; a new instance
    /// holds 0 here until it is set.
    /// </summary>
    [Key]
    public  int m_ID
    {
      get { int result = _ID; return result; }
      set {  _ID = value; }
    }
    private  int _ParentDealerID;

    /// <summary>
    /// Defaults to "1" and references TDealer.ID in this same table, so dealers form parent chains.
    /// The constraint TDealerparent1 passes k_nothing twice by position and sets on_update to
    /// cascade and on_delete to restrict by name. The property is also column 5 of the CompanyName
    /// index.
    /// </summary>
    [DefaultValue("1")]
    [ForeignKey("TDealerparent1", Fk_constraint.k_nothing, Fk_constraint.k_nothing, on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_restrict, table = "TDealer", column = "ID")]
    [Index("CompanyName",5)]
    public  int m_ParentDealerID
    {
      get { int result = _ParentDealerID; return result; }
      set {  _ParentDealerID = value; }
    }
    private  DateTime _ModifyTime;

    /// <summary>
    /// The default is the string "CURRENT_TIMESTAMP" handed to the attribute; an object built in
    /// memory and never set still holds DateTime.MinValue, because DateTime is a value type.
    /// </summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public  DateTime m_ModifyTime
    {
      get { DateTime result = _ModifyTime; return result; }
      set {  _ModifyTime = value; }
    }
    private  int? _ModifyUserID;

    /// <summary>
    /// Nullable reference to TUser.ID with no constraint name or actions given; null means no user
    /// is recorded.
    /// </summary>
    [ForeignKey(table = "TUser", column = "ID")]
    public  int? m_ModifyUserID
    {
      get { int? result = _ModifyUserID; return result; }
      set {  _ModifyUserID = value; }
    }
    private  DateTime _CreateTime;

    /// <summary>
    /// Marked [Timestamp] instead of carrying a default string like m_ModifyTime.
    /// </summary>
    [Timestamp]
    public  DateTime m_CreateTime
    {
      get { DateTime result = _CreateTime; return result; }
      set {  _CreateTime = value; }
    }
    private  int? _CreateUserID;

    [ForeignKey(table = "TUser", column = "ID")]
    public  int? m_CreateUserID
    {
      get { int? result = _CreateUserID; return result; }
      set {  _CreateUserID = value; }
    }
    private  int? _SubDealerLimit;

    /// <summary>
    /// Declares a default of "0". m_CustomerLimit below declares no default at all, so until it is
    /// set it stays null both in memory and as far as these attributes say.
    /// </summary>
    [DefaultValue("0")]
    public  int? m_SubDealerLimit
    {
      get { int? result = _SubDealerLimit; return result; }
      set {  _SubDealerLimit = value; }
    }
    private  int? _CustomerLimit;

    public  int? m_CustomerLimit
    {
      get { int? result = _CustomerLimit; return result; }
      set {  _CustomerLimit = value; }
    }
    private  bool _IsValid;

    /// <summary>
    /// Declares a default of true, but a freshly constructed object holds false because bool
    /// defaults to false in C#. Code that builds dealers in memory must therefore set this property
    /// explicitly. It is also column 6 of the CompanyName index.
    /// </summary>
    [DefaultValue(true)]
    [BoolIsEnum]
    [Index("CompanyName",6)]
    public  bool m_IsValid
    {
      get { bool result = _IsValid; return result; }
      set {  _IsValid = value; }
    }
    private  string _IdentCode;

    /// <summary>
    /// Required strings start as null in memory, and the setter accepts any length. For example, a
    /// 300-character code passes the setter even though 255 is declared.
    /// </summary>
    [Required]
    [StringLength(255)]
    public  string m_IdentCode
    {
      get { string result = _IdentCode; return result; }
      set {  _IdentCode = value; }
    }
    private  string _CompanyName;

    [Required]
    [StringLength(140)]
    [Index("CompanyName",1, is_unique = true)]
    public  string m_CompanyName
    {
      get { string result = _CompanyName; return result; }
      set {  _CompanyName = value; }
    }
    private  string _Department;

    [Required]
    [StringLength(60)]
    [Index("CompanyName",2)]
    public  string m_Department
    {
      get { string result = _Department; return result; }
      set {  _Department = value; }
    }
    private  string _CompanyName2;

    [Required]
    [StringLength(255)]
    public  string m_CompanyName2
    {
      get { string result = _CompanyName2; return result; }
      set {  _CompanyName2 = value; }
    }
    private  string _Salutation;

    [Required]
    [StringLength(255)]
    public  string m_Salutation
    {
      get { string result = _Salutation; return result; }
      set {  _Salutation = value; }
    }
    private  string _FirstName;

    [Required]
    [StringLength(255)]
    public  string m_FirstName
    {
      get { string result = _FirstName; return result; }
      set {  _FirstName = value; }
    }
    private  string _LastName;

    [Required]
    [StringLength(255)]
    public  string m_LastName
    {
      get { string result = _LastName; return result; }
      set {  _LastName = value; }
    }
    private  string _Country;

    [Required]
    [StringLength(70)]
    [Index("CompanyName",3)]
    public  string m_Country
    {
      get { string result = _Country; return result; }
      set {  _Country = value; }
    }
    private  string _State;

    [Required]
    [StringLength(255)]
    public  string m_State
    {
      get { string result = _State; return result; }
      set {  _State = value; }
    }
    private  string _PostalCode;

    [Required]
    [StringLength(255)]
    public  string m_PostalCode
    {
      get { string result = _PostalCode; return result; }
      set {  _PostalCode = value; }
    }
    private  string _Town;

    [Required]
    [StringLength(70)]
    [Index("CompanyName",4)]
    public  string m_Town
    {
      get { string result = _Town; return result; }
      set {  _Town = value; }
    }
    private  string _Street;

    [Required]
    [StringLength(255)]
    public  string m_Street
    {
      get { string result = _Street; return result; }
      set {  _Street = value; }
    }
    private  string _AddressSupplement;

    [Required]
    [StringLength(255)]
    public  string m_AddressSupplement
    {
      get { string result = _AddressSupplement; return result; }
      set {  _AddressSupplement = value; }
    }
    private  string _eMail;

    [Required]
    [StringLength(255)]
    public  string m_eMail
    {
      get { string result = _eMail; return result; }
      set {  _eMail = value; }
    }
    private  string _FonNumber;

    [Required]
    [StringLength(255)]
    public  string m_FonNumber
    {
      get { string result = _FonNumber; return result; }
      set {  _FonNumber = value; }
    }
    private  string _FaxNumber;

    [Required]
    [StringLength(255)]
    public  string m_FaxNumber
    {
      get { string result = _FaxNumber; return result; }
      set {  _FaxNumber = value; }
    }
    private  string _MobileNumber;

    [Required]
    [StringLength(255)]
    public  string m_MobileNumber
    {
      get { string result = _MobileNumber; return result; }
      set {  _MobileNumber = value; }
    }
    private  string _Description;

    [Required]
    [StringLength(255)]
    public  string m_Description
    {
      get { string result = _Description; return result; }
      set {  _Description = value; }
    }
    private  string _PrefLanguage;

    /// <summary>
    /// Limited to 32 characters, shorter than most text columns here.
    /// </summary>
    [Required]
    [StringLength(32)]
    public  string m_PrefLanguage
    {
      get { string result = _PrefLanguage; return result; }
      set {  _PrefLanguage = value; }
    }
    private  int? _LicensePoolID;

    /// <summary>
    /// Alone in its own unique index named LicensePoolID. It references TLicensePool.ID through
    /// constraint TDealerLic1, with k_cascade and k_restrict given by position. A dealer without a
    /// pool holds null.
    /// </summary>
    [Index("LicensePoolID",1, is_unique = true)]
    [ForeignKey("TDealerLic1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicensePool", column = "ID")]
    public  int? m_LicensePoolID
    {
      get { int? result = _LicensePoolID; return result; }
      set {  _LicensePoolID = value; }
    }
    private  string _LicenseShopURL;

    /// <summary>
    /// Uses [Text] rather than StringLength, so no length limit is declared, yet the value is still
    /// marked required.
    /// </summary>
    [Required]
    [Text]
    public  string m_LicenseShopURL
    {
      get { string result = _LicenseShopURL; return result; }
      set {  _LicenseShopURL = value; }
    }
    private  string _EvaluationToolURL;

    /// <summary>
    /// The only string property of the dealer that has a length limit but no [Required].
    /// </summary>
    [StringLength(255)]
    public  string m_EvaluationToolURL
    {
      get { string result = _EvaluationToolURL; return result; }
      set {  _EvaluationToolURL = value; }
    }
    private  string _PreLoginMessage;

    [Required]
    [StringLength(255)]
    public  string m_PreLoginMessage
    {
      get { string result = _PreLoginMessage; return result; }
      set {  _PreLoginMessage = value; }
    }
    private  string _PostLoginMessage;

    [Required]
    [StringLength(255)]
    public  string m_PostLoginMessage
    {
      get { string result = _PostLoginMessage; return result; }
      set {  _PostLoginMessage = value; }
    }
  }
}
