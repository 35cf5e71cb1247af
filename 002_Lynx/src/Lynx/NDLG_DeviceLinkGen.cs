using System;
using System.Xml.Serialization;
using Dorvotro.DB_interface;

namespace Lynx
{
    /// <summary>
    /// A device link generator. Currently limited to generation of CMYK profiles based on a measured GWG testchart.
    /// </summary>
    [Table("TDeviceLinkGen")]
    public class NDLG_DeviceLinkGen
    {
        #region fields
        /// <summary>
        /// Primary key of generator.
        /// </summary>
        [Key]
        public int m_ID { get; set; }

        /// <summary>
        /// Time of last modification.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }

        /// <summary>
        /// Id if user responsible for last modification.
        /// </summary>
        [ForeignKey(table="TUser", column="ID")]
        public int? m_ModifyUserID { get; set; }

        /// <summary>
        /// Creation time of object. This field is not changed on updates.
        /// </summary>
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        
        /// <summary>
        /// Id of user creating this object.
        /// </summary>
        [ForeignKey(table="TUser", column="ID")]
        public int? m_CreateUserID { get; set; }

        /// <summary>
        /// Name and version are unique within a selected user group and valid objects.
        /// </summary>
        [Index("UserGroupID", 1, is_unique=true)]
        public int? m_UserGroupID { get; set; }

        /// <summary>
        /// Name and version are unique within a selected user group and valid objects.
        /// </summary>
        [Index("TemplateForDealerID", 2)]
        [Index("UserGroupID", 2)]
        [Index("TemplateForUserID", 2)]
        [Index("TemplateForGroupID", 2)]
        [StringLength(255)]
        [Required]
        public string m_Name { get; set; }

        /// <summary>
        /// Optional output name for calibration. Does not need to be unique.
        /// </summary>
        [StringLength(255)]
        public string m_OutputName { get; set; }

        /// <summary>
        /// Name and version are unique within a selected user group and valid objects.
        /// </summary>
        [Index("UserGroupID", 3)]
        [DefaultValue(true)]
        [BoolIsEnum]
        public bool m_IsValid { get; set; }
        
        /// <summary>
        /// A license for a user needed to generate proofs by device link.
        /// </summary>
        [ForeignKey("TDeviceLinkTrackingLicensePool", Fk_constraint.k_cascade, Fk_constraint.k_set_null, table="TLicensePool", column="ID")]
        public int? m_TrackingLicensePoolID { get; set; }

        /// <summary>
        /// Number of checks for tracking num chips.
        /// </summary>
        public uint? m_TrackingLimit { get; set; }

        /// <summary>
        /// Expiration time for tracking start time + interval.
        /// </summary>
        public DateTime? m_TrackingEndTime { get; set; }

        /// <summary>
        /// Default for user. There may be only one default for each user.
        /// </summary>
        [Index(is_unique=true)]
        [ForeignKey("TDeviceLinkUser2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")]
        public int? m_DefaultForUserID { get; set; }

        /// <summary>
        /// Default for group. There may be only one default for
        /// each group.
        /// </summary>
        [Index(is_unique=true)]
        [ForeignKey("TDeviceLinkUserGroup2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID")]
        public int? m_DefaultForGroupID { get; set; }

        /// <summary>
        /// Default for current dealer. There may be only one default for
        /// each dealer.
        /// </summary>
        [Index(is_unique=true)]
        [ForeignKey("TDeviceLinkDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TDealer", column="ID")]
        public int? m_DefaultForDealerID { get; set; }

        /// <summary>
        /// A generator to be used for editing.
        /// </summary>
        [Index("TemplateForUserID", 1, is_unique=true)]
        [ForeignKey("TDeviceLinkUser3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")]
        public int? m_TemplateForUserID { get; set; }

        /// <summary>
        /// A generator displayed in user group context.
        /// </summary>
        [ForeignKey("TDeviceLinkUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID")]
        [Index("TemplateForGroupID", 1, is_unique=true)]
        public int? m_TemplateForGroupID { get; set; }

        /// <summary>
        /// A generator to be used for editing.
        /// </summary>
        [Index("TemplateForDealerID", 1, is_unique=true)]
        [ForeignKey("TDeviceLinkDealer3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TDealer", column="ID")]
        public int? m_TemplateForDealerID { get; set; }

        /// <summary>
        /// All parameters will follow another template if set (from TDeviceLinkValue).
        /// </summary>
        [ForeignKey("TDeviceLinkFollowValue", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table="TDeviceLinkGen", column="ID")]
        public int? m_ValuesFollowTemplateID { get; set; }

        /// <summary>
        /// All parameters were taken from this template (TDeviceLinkValue).
        /// </summary>
        public DateTime? m_ValuesFollowLastTime { get; set; }

        /// <summary>
        /// Backlink for cleanup.
        /// </summary>
        [ForeignKey("TDeviceLinkFollowProt", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table="TDeviceLinkGen", column="ID")]
        public int? m_ProtectionsFollowTemplateID { get; set; }

        /// <summary>
        /// The template is only followed if protections are allowed to be changed.
        /// </summary>
        public DateTime? m_ProtectionsFollowLastTime { get; set; }

        /// <summary>
        /// Lock control: User id who locked this object.
        /// The object is only locked if lock time is set.
        /// </summary>
        public int? m_LockedByUserID { get; set; }

        /// <summary>
        /// Lock control: Time the lock was created.
        /// Not set if not locked.
        /// </summary>
        public DateTime? m_LockedSinceTime { get; set; }

        /// <summary>
        /// Lock control: Time the lock expires.
        /// Not set if not locked.
        /// </summary>
        public DateTime? m_LockedUntilTime { get; set; }
                
        /// <summary>
        /// Lock control: Session the object was locked for.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_LockedBySession { get; set; }

        /// <summary>
        /// Lock control: Host the object was locked for.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_LockedByHostIP { get; set; }

        /// <summary>
        /// Lock control: A counter used to measure lock refreshes.
        /// </summary>
        public uint m_LockRefreshCount { get; set; }

        /// <summary>
        /// Printer name (comPrint).
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_PrinterName { get; set; }

        /// <summary>
        /// Optional database id of the known printer that goes with m_PrinterName. Unlike the
        /// default and template links, which use cascade for both constraints, this key uses
        /// set-null as its second constraint. Losing the printer row can therefore leave this id
        /// null instead of removing the generator, while the required m_PrinterName keeps its text.
        /// Code reading the printer should allow for a null id beside a filled name.
        /// </summary>
        [ForeignKey("TDeviceLinkPrinter1", Fk_constraint.k_cascade, Fk_constraint.k_set_null, table="TKnownPrinter", column="ID")]
        public int? m_PrinterID { get; set; }

        /// <summary>
        /// Print target device (comPrint).
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_PrintTargetName { get; set; }

        /// <summary>
        /// Print target supplier (comPrint).
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_PrintTargetSupplier { get; set; }

        /// <summary>
        /// Not used anymore.
        /// </summary>
        public int? m_PrintTargetID { get; set; }

        /// <summary>
        /// Paper name (comPrint).
        /// </summary>
        [Index]
        [Required]
        [StringLength(255)]
        public string m_PaperName { get; set; }

        /// <summary>
        /// Database id of paper.
        /// </summary>
        [ForeignKey("TDeviceLinkPaperName1", Fk_constraint.k_cascade, Fk_constraint.k_set_null, table="TKnownPaper", column="ID")]
        public int? m_PaperID { get; set; }

        /// <summary>
        /// Free-form debug flags for the generator, at most 255 characters. The column is required,
        /// so a row with no flags must still store a non-null string.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_DebugFlags { get; set; }

        /// <summary>
        /// Printer profile name (comPrint).
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_PrinterProfileName { get; set; }

        /// <summary>
        /// Printer custom profile name, e.g. driver submitted name (comPrint).
        /// </summary>
        [StringLength(255)]
        public string m_PrinterProfileCustomName { get; set; }

        /// <summary>
        /// Profile name to generate new profile into (comPrint).
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_ICCProfileName { get; set; }

        /// <summary>
        /// Profile custom name, e.g. profile product description to generate new profile into (comPrint).
        /// </summary>
        [StringLength(255)]
        public string m_ICCProfileCustomName { get; set; }

        /// <summary>
        /// Rendering intent used for the device link by LCMS
        /// </summary>
        [DefaultValue(Db_rendering_intent.k_relative)]
        public Db_rendering_intent m_RenderingIntent { get; set; }

        /// <summary>
        /// Testchart name (comPrint).
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_TestchartName { get; set; }

        /// <summary>
        /// Generator options. Bit field using the same values as comPrint::DLDataVersion::NewTransferStructOptions,
        /// but without the first six options.
        /// </summary>
        public Db_devlink_options m_Options { get; set; }

        /// <summary>
        /// Print black start as volume percent for first black patch. Black start is controlled by the previous
        /// option k_blackstart.
        /// </summary>
        public float m_BlackStartPercent { get; set; }

        /// <summary>
        /// GCR level (black generation). Formerly known as black channel rate. 32.0 = UCR, 64.0 = GCR.
        /// </summary>
        public float m_GCRLevel { get; set; }

        /// <summary>
        /// Total ink limit used for black generation algorithm (SFG_K=%total).
        /// </summary>
        [DefaultValue("400")]
        public float m_TotalInkCoverage { get; set; }

        /// <summary>
        /// Profile mode: use ECI RGB or classic algorithm to generate profiles.
        /// </summary>
        [Index("UserGroupID", 4)]
        public Db_profile_type m_ProfileType { get; set; }

        /// <summary>
        /// Name of standard RGB ICC profile used for profile type ECI RGB (k_eci_rgb_relative and k_eci_rgb_absolute then map to k_user_defined).
        /// </summary>
        [DefaultValue("ECI-RGB.V1.0.ICC")]
        [Required]
        [StringLength(255)]
        public string m_RGBICCProfileName { get; set; }

        /// <summary>
        /// Profile type used for RGB2CMYK transform.
        /// </summary>
        [DefaultValue(Db_rgb_rendering_intent.k_perceptual)]
        public Db_rgb_rendering_intent m_RGBRenderingIntent { get; set; }

        /// <summary>
        /// Transmission or reflection remission measure mode.
        /// </summary>
        public Db_measure_mode m_MeasureMode { get; set; }
	
        /// <summary>
        /// Algorithm for privacy control.
        /// </summary>
        public Db_delta_e_type m_DeltaEType { get; set; }

        /// <summary>
        /// TemplateParameter as xml, configured by a number of possibly user visible/editable fields.
        /// </summary>
        [Required]
        [Text]
        public string m_XmlParameters { get; set; }

        /// <summary>
        /// This string is either the root folder for objects using this object as a parent, or an empty
        /// string.
        /// </summary>
        [StringLength(255)]
        public string m_RootFolderName { get; set; }

        /// <summary>
        /// Describe if some options are visible for hidden because a dealer account is limited.
        /// </summary>
        [DefaultValue(Db_devlink_settings.k_user_default)]
        public Db_devlink_settings m_OptionsVisibleByUser { get; set; }

        /// <summary>
        /// Describe if some options are editable or read only due to their lifetime.
        /// </summary>
        [DefaultValue(Db_devlink_settings.k_user_default)]
        public Db_devlink_settings m_OptionsEditableByUser { get; set; }

        /// <summary>
        /// The dealer may set default visibility for his users here.
        /// </summary>
        [DefaultValue(Db_devlink_settings.k_user_default)]
        public Db_devlink_settings m_OptionsVisibleByDealer { get; set; }
        
        /// <summary>
        /// The dealer may set default editability for his users here.
        /// </summary>
        [DefaultValue(Db_devlink_settings.k_user_default)]
        public Db_devlink_settings m_OptionsEditableByDealer { get; set; }

        /// <summary>
        /// Description Text. Remarks, comments.
        /// </summary>
        [Required]
        [Text]
        public string m_Description { get; set; }

        #endregion
    }
}
