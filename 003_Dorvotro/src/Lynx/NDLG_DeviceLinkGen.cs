using System;
using System.Linq;

using Dorvotro.DB_interface;

namespace Lynx {
  // database version of DeviceLinkGen

  [Dorvotro.DB_interface.Table ("TDeviceLinkGen")]
  public class NDLG_DeviceLinkGen {

    // management fields
    [Dorvotro.DB_interface.Key]
    public int m_ID { get; set; }
    /// <summary>
    /// Filled by the database with the current time when an insert gives no value, so new rows
    /// carry a modify time without the caller setting one.
    /// </summary>
    [DefaultValue ("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime { get; set; }
    [ForeignKey (table="TUser", column="ID")]
    public int? m_ModifyUserID { get; set; }
    [Timestamp]
    public DateTime m_CreateTime { get; set; }
    [ForeignKey (table="TUser", column="ID")]
    public int? m_CreateUserID { get; set; }
    /// <summary>
    /// Unique together with m_Name, m_IsValid and m_ProfileType, so a group cannot hold two
    /// profiles that agree on all four.
    /// </summary>
    [Index ("UserGroupID", 1, is_unique = true)]
    public int? m_UserGroupID { get; set; }
    [Index ("TemplateForUserID", 2)]
    [Index ("TemplateForDealerID", 2)]
    [Index ("TemplateForGroupID", 2)]
    [Index ("UserGroupID", 2)]
    [Required]
    [StringLength (255u)]
    public string m_Name { get; set; }
    [StringLength (255u)]
    public string m_OutputName { get; set; }
    [DefaultValue (true)]
    [BoolIsEnum]
    [Index ("UserGroupID", 3)]
    public bool m_IsValid { get; set; }
    /// <summary>
    /// Deleting the license pool sets this to null rather than removing the profile, which then
    /// reads as having a trial license through m_TrackingLimit and m_TrackingEndTime.
    /// </summary>
    [ForeignKey ("TDeviceLinkTrackingLicensePool", Fk_constraint.k_cascade, Fk_constraint.k_set_null,
      table="TLicensePool", column="ID")] // null on def profile means none yet
    public int? m_TrackingLicensePoolID { get; set; }
    // if m_TrackingLicensePoolID is null, m_TrackingLimit
    // and m_TrackingEndTime specify a trial license
    public uint? m_TrackingLimit { get; set; }
    public DateTime? m_TrackingEndTime { get; set; }

    /// <summary>
    /// The unique index allows at most one default profile per user; deleting the user deletes the
    /// profile along with it.
    /// </summary>
    [ForeignKey ("TDeviceLinkUser2", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
      table="TUser", column="ID")]
    [Index (is_unique = true)]
    public int? m_DefaultForUserID { get; set; }
    [ForeignKey ("TDeviceLinkUserGroup2", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
      table="TUserGroup", column="ID")]
    [Index (is_unique = true)]
    public int? m_DefaultForGroupID { get; set; }
    [ForeignKey ("TDeviceLinkDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
      table="TDealer", column="ID")]
    [Index (is_unique = true)]
    public int? m_DefaultForDealerID { get; set; }
    /// <summary>
    /// The unique index covers this column as its first part, with m_Name second, so each user has
    /// at most one template of a given name, and deleting the user also deletes that user's
    /// templates.
    /// </summary>
    [ForeignKey ("TDeviceLinkUser3", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
      table="TUser", column="ID")]
    [Index ("TemplateForUserID", 1, is_unique = true)]
    public int? m_TemplateForUserID { get; set; }
    [ForeignKey ("TDeviceLinkUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
      table="TUserGroup", column="ID")]
    [Index ("TemplateForGroupID", 1, is_unique = true)]
    public int? m_TemplateForGroupID { get; set; }
    [ForeignKey ("TDeviceLinkDealer3", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
      table="TDealer", column="ID")]
    [Index ("TemplateForDealerID", 1, is_unique = true)]
    public int? m_TemplateForDealerID { get; set; }

    /// <summary>
    /// Points back into this same table. The restrict rule blocks deleting a template while any
    /// profile still follows its values.
    /// </summary>
    [ForeignKey ("TDeviceLinkFollowValue", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
      table="TDeviceLinkGen", column="ID")]
    public int? m_ValuesFollowTemplateID { get; set; }
    /// <summary>
    /// Paired with m_ValuesFollowTemplateID; null when no values have been taken from the template.
    /// </summary>
    public DateTime? m_ValuesFollowLastTime { get; set; }
    /// <summary>
    /// Same self-reference and delete rule as m_ValuesFollowTemplateID, but for the protection
    /// settings, so values and protections can follow different templates.
    /// </summary>
    [ForeignKey ("TDeviceLinkFollowProt", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
      table="TDeviceLinkGen", column="ID")]
    public int? m_ProtectionsFollowTemplateID { get; set; }
    public DateTime? m_ProtectionsFollowLastTime { get; set; }

    // lock state of non-default profiles, see el.Viper.Lock_params
    // (except m_LockRequestCount, which is not stored in database)
    // null on default users' profiles always
    public int? m_LockedByUserID { get; set; }
    /// <summary>
    /// The lock period runs from m_LockedSinceTime to m_LockedUntilTime; both stay null when no
    /// lock is held.
    /// </summary>
    public DateTime? m_LockedSinceTime { get; set; }
    public DateTime? m_LockedUntilTime { get; set; }
    /// <summary>
    /// Required here, so an unlocked profile must still hold a string for the session rather than
    /// null.
    /// </summary>
    [Required]
    [StringLength (255u)]
    public string m_LockedBySession { get; set; }
    [Required]
    [StringLength (255u)]
    public string m_LockedByHostIP { get; set; }
    /// <summary>
    /// Unsigned, so the count can never go below zero.
    /// </summary>
    public uint m_LockRefreshCount { get; set; }

    // print-related settings
    // printer name - the same as in TKnownPrinter
    [Required]
    [StringLength (255u)]
    public string m_PrinterName { get; set; }
    /// <summary>
    /// Deleting the known printer sets this to null; m_PrinterName is still kept as text, so the
    /// profile keeps its printer name.
    /// </summary>
    [ForeignKey ("TDeviceLinkPrinter1", Fk_constraint.k_cascade, Fk_constraint.k_set_null,
      table="TKnownPrinter", column="ID")]
    public int? m_PrinterID { get; set; }

   // print target name
    [Required]
    [StringLength (255u)]
    public string m_PrintTargetName { get; set; }
    // print target supplier
    [Required]
    [StringLength (255u)]
    public string m_PrintTargetSupplier { get; set; }
    // print target if from a database - this is supplier file, thus allowing
    // to reconstruct any print target
    public int? m_PrintTargetID { get; set; }

    // paper name - the same as in TKnownPaper
    [Index]
    [Required]
    [StringLength (255u)]
    public string m_PaperName { get; set; }
    /// <summary>
    /// Deleting the known paper sets this to null while m_PaperName stays, in the same way as for
    /// the printer.
    /// </summary>
    [ForeignKey ("TDeviceLinkPaperName1", Fk_constraint.k_cascade, Fk_constraint.k_set_null,
      table="TKnownPaper", column="ID")]
    public int? m_PaperID { get; set; }
    // printer debug flags
    [Required]
    [StringLength (255u)]
    public string m_DebugFlags { get; set; }
    // printer profile definition file name
    [Required]
    [StringLength (255u)]
    public string m_PrinterProfileName { get; set; }
    // file name for profile editor; will save there automatically
    // if edited.
    [StringLength (255u)]
    public string m_PrinterProfileCustomName { get; set; }
    // input and output ICC profiles as files - may be *both* absent if
    // m_PrinterProfileName is FIDUCIAL, or CMYK input with SRC ICC profile set
    // to none (use the printer data directly in the output if CMYK input)
    [Required]
    [StringLength (255u)]
    public string m_ICCProfileName { get; set; }
    /// <summary>
    /// Optional, unlike m_ICCProfileName, which is required.
    /// </summary>
    [StringLength (255u)]
    public string m_ICCProfileCustomName { get; set; }
    // rendering intent
    [DefaultValue (Db_rendering_intent.k_relative)]
    public Db_rendering_intent m_RenderingIntent { get; set; }
    // filename of the testchart
    [Required]
    [StringLength (255u)]
    public string m_TestchartName { get; set; }
    // all remaining options, stored inside a structure of bits
    public Db_devlink_options m_Options { get; set; }
    // other options that do not matcha bit pattern
    public float m_BlackStartPercent { get; set; }
    // GCR level, from 0 to 100 (0 is no GCR)
    public float m_GCRLevel { get; set; }
    // total ink coverage, from 0 to 400
    [DefaultValue ("400")]
    public float m_TotalInkCoverage { get; set; }
    // used when matching profiles on default or group level
    [Index ("UserGroupID", 4)]
    public Db_profile_type m_ProfileType { get; set; }

    // values applicable only for profiles that emulate RGB
    [Required]
    [StringLength (255u)]
    [DefaultValue ("ECI-RGB.V1.0.ICC")]
    public string m_RGBICCProfileName { get; set; }
    /// <summary>
    /// The RGB settings default on their own: perceptual intent here, while m_RenderingIntent
    /// defaults to relative.
    /// </summary>
    [DefaultValue (Db_rgb_rendering_intent.k_perceptual)]
    public Db_rgb_rendering_intent m_RGBRenderingIntent { get; set; }
    /// <summary>
    /// No default is given, so an insert without a value stores the first value of the enum.
    /// </summary>
    public Db_measure_mode m_MeasureMode { get; set; }
    public Db_delta_e_type m_DeltaEType { get; set; }

    // copy which user should have read (but not edit)
    [Required]
    [Text]
    public string m_XmlParameters { get; set; }

    // folder from which the profile material is loaded
    [StringLength (255u)]
    public string m_RootFolderName { get; set; }
    
    // who can edit stuff in this profile
    [DefaultValue (Db_devlink_settings.k_user_default)]
    public Db_devlink_settings m_OptionsVisibleByUser { get; set; }
    /// <summary>
    /// Visibility and editing are stored as separate settings, for users and for dealers, all
    /// defaulting to k_user_default.
    /// </summary>
    [DefaultValue (Db_devlink_settings.k_user_default)]
    public Db_devlink_settings m_OptionsEditableByUser { get; set; }
    [DefaultValue (Db_devlink_settings.k_user_default)]
    public Db_devlink_settings m_OptionsVisibleByDealer { get; set; }
    [DefaultValue (Db_devlink_settings.k_user_default)]
    public Db_devlink_settings m_OptionsEditableByDealer { get; set; }

    // description
    [Text]
    [Required]
    public string m_Description { get; set; }
  }
}
