/*
 * Holds one license log entry as a plain data object mapped onto the TLicenseLog table, with every
 * property passing straight through to its private backing field. The key is composite: m_ID comes
 * first and is auto-incremented, and m_LicensePoolID comes second. The same pair also forms the
 * LicensePoolID index, in reverse order. Fields prefixed Old sit in the same row beside amount,
 * end-time and assignment fields, and the class computes nothing between them, so whoever fills an
 * entry sets each value. Foreign keys tie entries to TLicensePool, TUser, TLicenseFlatrate,
 * TDeviceLinkLog and to another TLicenseLog row.
 */
using System;
using Dorvotro.DB_interface;

namespace Lynx
{
  [Table("TLicenseLog")]
  public class NDLG_LicenseLog
  {
    private  int _ID;

    /// <summary>
    /// First key column and auto-incremented; it is also column 2 of the LicensePoolID index. For
    /// entry 42 in pool 7, the key reads (42, 7) and the index reads (7, 42).
    /// </summary>
    [Key( Order = 1, AutoIncrement = true )]
    [Index("LicensePoolID",2)]
    public  int m_ID
    {
      get { int result = _ID; return result; }
      set {  _ID = value; }
    }
    private  int _LicensePoolID;

    /// <summary>
    /// Second key column, marked [NoDefault], and column 1 of the unique LicensePoolID index. It
    /// references TLicensePool.ID through constraint TLicenseLogPool, with k_cascade and k_restrict
    /// given by position. As a non-nullable int, it holds 0 until it is set.
    /// </summary>
    [Key( Order = 2)]
    [NoDefault]
    [Index("LicensePoolID",1, is_unique = true)]
    [ForeignKey("TLicenseLogPool", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicensePool", column = "ID")]
    public  int m_LicensePoolID
    {
      get { int result = _LicensePoolID; return result; }
      set {  _LicensePoolID = value; }
    }
    private  DateTime _ModifyTime;

    [DefaultValue("CURRENT_TIMESTAMP")]
    public  DateTime m_ModifyTime
    {
      get { DateTime result = _ModifyTime; return result; }
      set {  _ModifyTime = value; }
    }
    private  int? _ModifyUserID;

    [ForeignKey(table = "TUser", column = "ID")]
    public  int? m_ModifyUserID
    {
      get { int? result = _ModifyUserID; return result; }
      set {  _ModifyUserID = value; }
    }
    private  DateTime _CreateTime;

    /// <summary>
    /// Both indexed and marked [Timestamp], whereas the dealer's m_CreateTime carries only
    /// [Timestamp].
    /// </summary>
    [Index]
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
    private  DateTime? _ValuedTime;

    /// <summary>
    /// Nullable and indexed without an index name; null means no time is set.
    /// </summary>
    [Index]
    public  DateTime? m_ValuedTime
    {
      get { DateTime? result = _ValuedTime; return result; }
      set {  _ValuedTime = value; }
    }
    private  Db_license_costly_ops _OldCostlyOps;

    /// <summary>
    /// Marked [NoDefault], like m_LicensePoolID; its type comes from DB_interface.
    /// </summary>
    [NoDefault]
    public  Db_license_costly_ops m_OldCostlyOps
    {
      get { Db_license_costly_ops result = _OldCostlyOps; return result; }
      set {  _OldCostlyOps = value; }
    }
    private  uint? _OldTrackingLimit;

    /// <summary>
    /// The Old counters use uint, so they cannot hold negative values, while m_TrackingAmount,
    /// m_ClickAmount and m_FlatratesAmount use int and can. The Old limits are nullable, but the
    /// Old free counts are not and read 0 when unset.
    /// </summary>
    public  uint? m_OldTrackingLimit
    {
      get { uint? result = _OldTrackingLimit; return result; }
      set {  _OldTrackingLimit = value; }
    }
    private  DateTime? _OldTrackingEndTime;

    public  DateTime? m_OldTrackingEndTime
    {
      get { DateTime? result = _OldTrackingEndTime; return result; }
      set {  _OldTrackingEndTime = value; }
    }
    private  uint _OldTrackingsFree;

    public  uint m_OldTrackingsFree
    {
      get { uint result = _OldTrackingsFree; return result; }
      set {  _OldTrackingsFree = value; }
    }
    private  uint? _OldClickLimit;

    public  uint? m_OldClickLimit
    {
      get { uint? result = _OldClickLimit; return result; }
      set {  _OldClickLimit = value; }
    }
    private  uint _OldClicksFree;

    public  uint m_OldClicksFree
    {
      get { uint result = _OldClicksFree; return result; }
      set {  _OldClicksFree = value; }
    }
    private  uint _OldFlatratesFree;

    public  uint m_OldFlatratesFree
    {
      get { uint result = _OldFlatratesFree; return result; }
      set {  _OldFlatratesFree = value; }
    }
    private  DateTime? _OldFlatrateEndTime;

    public  DateTime? m_OldFlatrateEndTime
    {
      get { DateTime? result = _OldFlatrateEndTime; return result; }
      set {  _OldFlatrateEndTime = value; }
    }
    private  DateTime? _NewFlatrateEndTime;

    public  DateTime? m_NewFlatrateEndTime
    {
      get { DateTime? result = _NewFlatrateEndTime; return result; }
      set {  _NewFlatrateEndTime = value; }
    }
    private  int _TrackingAmount;

    /// <summary>
    /// A signed int, so a negative amount can be stored; no check limits its sign or range.
    /// </summary>
    public  int m_TrackingAmount
    {
      get { int result = _TrackingAmount; return result; }
      set {  _TrackingAmount = value; }
    }
    private  DateTime? _TrackingEndTime;

    public  DateTime? m_TrackingEndTime
    {
      get { DateTime? result = _TrackingEndTime; return result; }
      set {  _TrackingEndTime = value; }
    }
    private  uint? _TrackingDurationDays;

    /// <summary>
    /// Duration in days and duration in months are separate nullable values, and nothing here
    /// reconciles them with m_TrackingEndTime.
    /// </summary>
    public  uint? m_TrackingDurationDays
    {
      get { uint? result = _TrackingDurationDays; return result; }
      set {  _TrackingDurationDays = value; }
    }
    private  uint? _TrackingDurationMonths;

    public  uint? m_TrackingDurationMonths
    {
      get { uint? result = _TrackingDurationMonths; return result; }
      set {  _TrackingDurationMonths = value; }
    }
    private  DateTime? _TrackingLimit;

    /// <summary>
    /// Typed DateTime? while m_OldTrackingLimit is uint?, so the two properties cannot be compared
    /// directly in code.
    /// </summary>
    public  DateTime? m_TrackingLimit
    {
      get { DateTime? result = _TrackingLimit; return result; }
      set {  _TrackingLimit = value; }
    }
    private  int _ClickAmount;

    public  int m_ClickAmount
    {
      get { int result = _ClickAmount; return result; }
      set {  _ClickAmount = value; }
    }
    private  int _FlatratesAmount;

    public  int m_FlatratesAmount
    {
      get { int result = _FlatratesAmount; return result; }
      set {  _FlatratesAmount = value; }
    }
    private  int? _FlatratesAssignedToUserID;

    /// <summary>
    /// Unlike m_CreateUserID and m_ModifyUserID, this user ID has no ForeignKey attribute.
    /// </summary>
    public  int? m_FlatratesAssignedToUserID
    {
      get { int? result = _FlatratesAssignedToUserID; return result; }
      set {  _FlatratesAssignedToUserID = value; }
    }
    private  DateTime? _FlatratesAssignedEndTime;

    public  DateTime? m_FlatratesAssignedEndTime
    {
      get { DateTime? result = _FlatratesAssignedEndTime; return result; }
      set {  _FlatratesAssignedEndTime = value; }
    }
    private  uint? _FlatratesAssignedAndInUse;

    public  uint? m_FlatratesAssignedAndInUse
    {
      get { uint? result = _FlatratesAssignedAndInUse; return result; }
      set {  _FlatratesAssignedAndInUse = value; }
    }
    private  int? _LicenseFlatrateID;

    /// <summary>
    /// References TLicenseFlatrate.ID without a constraint name and carries an unnamed index.
    /// </summary>
    [ForeignKey(table = "TLicenseFlatrate", column = "ID")]
    [Index]
    public  int? m_LicenseFlatrateID
    {
      get { int? result = _LicenseFlatrateID; return result; }
      set {  _LicenseFlatrateID = value; }
    }
    private  int? _OtherLicenseLogID;

    /// <summary>
    /// Points at another row of this same table through constraint TLicenseLogOtherID, with cascade
    /// and restrict given by position; null means no linked entry.
    /// </summary>
    [ForeignKey("TLicenseLogOtherID", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicenseLog", column = "ID")]
    public  int? m_OtherLicenseLogID
    {
      get { int? result = _OtherLicenseLogID; return result; }
      set {  _OtherLicenseLogID = value; }
    }
    private  int? _OtherLicensePoolID;

    /// <summary>
    /// Links to a second pool besides m_LicensePoolID, using the same positional cascade and
    /// restrict pair.
    /// </summary>
    [ForeignKey("TLicenseLogOtherPool", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicensePool", column = "ID")]
    public  int? m_OtherLicensePoolID
    {
      get { int? result = _OtherLicensePoolID; return result; }
      set {  _OtherLicensePoolID = value; }
    }
    private  int? _DeviceLinkLogID;

    /// <summary>
    /// Unique index on a nullable reference to TDeviceLinkLog.ID, so each device link log entry
    /// maps to at most one license log entry.
    /// </summary>
    [ForeignKey("TLicenseLogAppl", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TDeviceLinkLog", column = "ID")]
    [Index(is_unique = true)]
    public  int? m_DeviceLinkLogID
    {
      get { int? result = _DeviceLinkLogID; return result; }
      set {  _DeviceLinkLogID = value; }
    }
    private  string _Description;

    [Required]
    [StringLength(255)]
    public  string m_Description
    {
      get { string result = _Description; return result; }
      set {  _Description = value; }
    }
    private  string _InvoiceNumber;

    [Required]
    [StringLength(255)]
    public  string m_InvoiceNumber
    {
      get { string result = _InvoiceNumber; return result; }
      set {  _InvoiceNumber = value; }
    }
    private  DateTime? _InvoiceDate;

    /// <summary>
    /// Marked [Date], unlike the other DateTime? properties; the invoice number above, by contrast,
    /// is a required string.
    /// </summary>
    [Date]
    public  DateTime? m_InvoiceDate
    {
      get { DateTime? result = _InvoiceDate; return result; }
      set {  _InvoiceDate = value; }
    }
    private  string _ClientHostIP;

    /// <summary>
    /// The client host fields have a length limit but no [Required], so nothing here requires a
    /// value for them.
    /// </summary>
    [StringLength(255)]
    public  string m_ClientHostIP
    {
      get { string result = _ClientHostIP; return result; }
      set {  _ClientHostIP = value; }
    }
    private  string _ClientHostName;

    [StringLength(255)]
    public  string m_ClientHostName
    {
      get { string result = _ClientHostName; return result; }
      set {  _ClientHostName = value; }
    }
  }
}
